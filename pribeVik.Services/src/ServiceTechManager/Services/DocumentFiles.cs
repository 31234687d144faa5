using System.IO;
using pribeVik.ServiceTechManager.ServiceContract;

namespace pribeVik.ServiceTechManager.Services
{
    /// <summary>
    /// The document service's file streams at the address the document links name
    /// (DocumentFiles.svc, a web endpoint without metadata).
    /// </summary>
    public class DocumentFiles : IDocumentFiles
    {
        public Stream GetFiles(string filesUrl)
        {
            return new DocumentService().GetFiles(filesUrl);
        }
    }
}
