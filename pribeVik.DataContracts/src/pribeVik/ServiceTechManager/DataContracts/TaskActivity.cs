/*
 * Pairs a ServiceOrder with a Task; the constructor leaves both null until a caller assigns them.
 */
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract()]
    public class TaskActivity
    {
        [DataMember()]
        public ServiceOrder startedorder
        {
            get;
            set;
        }

        [DataMember()]
        public Task startedtask
        {
            get;
            set;
        }

        #region Public Functions


        public TaskActivity()
        {

        }
        #endregion Public Functions
    }
}
