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
        ServiceTextEntity GetText(ServiceOrderEntity order, string companyNo);

        /// <summary>
        /// Returns a bool to report whether the text was saved.
        /// </summary>
        [OperationContract]
        bool SetText(ServiceTextEntity text, string companyNo);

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
        string[] GetTextByNumber(string companyName, int[] pointerNumber, string language);

        #endregion "Public Methods"
    }
}
