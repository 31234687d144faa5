using System.ServiceModel;
using pribeVik.ServiceText.DataContracts;

namespace pribeVik.ServiceText.ServiceContract
{
    /// <summary>
    /// This Interface handles the activities that are needed for 
    /// performing data retrieval and saving
    /// </summary>
    [ServiceContract]
    public partial interface IServiceText
    {
        #region "Public Methods"

        /// <summary>
        /// Reads the text held for an order in the given company.
        /// </summary>
        [OperationContract]
        ServiceTextEntity GetText(string accesstoken, ServiceOrderEntity order, string companyNo, string employeeNo, int serviceTextType);

        /// <summary>
        /// Returns a bool to report whether the text was saved.
        /// </summary>
        [OperationContract]
        bool SetText(string accesstoken, ServiceTextEntity text, string companyNo, string employeeNo);

        /// <summary>
        /// Takes no arguments, so the text configuration comes from the server side.
        /// </summary>
        [OperationContract]
        void SaveConfigForText();

        /// <summary>
        /// Looks up several texts at once, one result for each pointer number, in the language
        /// given.
        /// </summary>
        [OperationContract]
        string[] GetTextByNumber(string accesstoken, string companyName, int[] pointerNumber, string language, string employeeNo);

        /// <summary>
        /// To return the all service text entity for referenced Segment Text
        /// </summary>
        [OperationContract]
        ServiceTextEntity GetAllSegmentText(string accesstoken, ServiceOrderEntity order, string companyNo, string employeeNo, string segmentTextTypeList);

        #endregion "Public Methods"
    }
}
