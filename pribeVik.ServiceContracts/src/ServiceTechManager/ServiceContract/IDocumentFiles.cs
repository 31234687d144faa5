using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace pribeVik.ServiceTechManager.ServiceContract
{
    /// <summary>
    /// The files of the document lists over plain HTTP GET: the links that
    /// DocumentControl.FilePathToHttpConvertor makes are the settings' ServiceURI followed by
    /// searchBy=filesUrl&amp;filesUrl=…, implemented by DocumentFiles.
    /// </summary>
    [ServiceContract]
    public interface IDocumentFiles
    {
        [OperationContract]
        [WebGet(UriTemplate = "?filesUrl={filesUrl}")]
        Stream GetFiles(string filesUrl);
    }
}
