/*
 * Top of the search request tree: request, queries, query list, arguments, argument list.
 */
namespace pribeVik.IDMManager.DataContracts
{
    public class searchDocumentRequest
    {
        public searchDocumentQueries queries { get; set; }
    }
}
