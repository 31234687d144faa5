namespace pribeVik.ServiceTechManager.eSchedulerAssignment {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class AssignmentsClient : System.ServiceModel.ClientBase<IAssignments>, IAssignments {
        public AssignmentsClient() {
        }
        
        public AssignmentsClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AssignmentsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AssignmentsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AssignmentsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public AssignmentResponse[] InsertAssignments(AssignmentRequest request) {
            return base.Channel.InsertAssignments(request);
        }
        
        public System.Threading.Tasks.Task<AssignmentResponse[]> InsertAssignmentsAsync(AssignmentRequest request) {
            return base.Channel.InsertAssignmentsAsync(request);
        }
    }
}
