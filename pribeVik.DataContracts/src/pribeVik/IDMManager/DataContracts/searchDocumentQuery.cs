/*
 * One search query: the entity string, a text search flag and its argument wrapper.
 */
namespace pribeVik.IDMManager.DataContracts
{
    public class searchDocumentQuery
    {
        public string entities { get; set; }
        public bool useTextSearch { get; set; }
        public searchDocumentArguments arguments { get; set; }
    }
}
