/*
 * Implements the ICommonComponents contract as a WCF service whose two operations return without
 * storing or passing on the values they receive.
 */
using System;
using System.ServiceModel;
using pribeVik.CommonComponents;
using pribeVik.CommonComponents.DataContracts;

namespace pribeVik.OrganisationManager.Services.Common_Components
{
    /// <summary>
    /// PerCall gives each incoming call its own new instance, so nothing carries over between
    /// calls.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class CommonComponent:ICommonComponents
    {
        public void LogException(CustomError ex, string ApplicationName, string companyName,string serviceCenter,string employeeNo)
        {
            Exception error = new Exception();
        }
        public void TraceInformation(string text)
        {
            
        }
    }
}
