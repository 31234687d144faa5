namespace pribeVik.ServiceTechManager.eSchedulerAssignment {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="eSchedulerAssignment.IAssignments")]
    public interface IAssignments {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAssignments/InsertAssignments", ReplyAction="http://tempuri.org/IAssignments/InsertAssignmentsResponse")]
        AssignmentResponse[] InsertAssignments(AssignmentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAssignments/InsertAssignments", ReplyAction="http://tempuri.org/IAssignments/InsertAssignmentsResponse")]
        System.Threading.Tasks.Task<AssignmentResponse[]> InsertAssignmentsAsync(AssignmentRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IAssignmentsChannel : pribeVik.ServiceTechManager.eSchedulerAssignment.IAssignments, System.ServiceModel.IClientChannel {
    }
}
