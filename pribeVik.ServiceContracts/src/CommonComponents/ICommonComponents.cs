using System.ServiceModel;
using pribeVik.CommonComponents.DataContracts;

namespace pribeVik.CommonComponents
{
    /// <summary>
    /// Error and trace reporting from clients, implemented by CommonComponent. The operations
    /// are the public methods of that class.
    /// </summary>
    [ServiceContract]
    public interface ICommonComponents
    {
        [OperationContract]
        void LogException(CustomError ex, string ApplicationName, string companyName, string serviceCenter, string employeeNo);

        [OperationContract]
        void TraceInformation(string text);
    }
}
