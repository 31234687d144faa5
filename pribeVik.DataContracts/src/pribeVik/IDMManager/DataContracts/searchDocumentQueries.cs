/*
 * Wraps the query list that searchDocumentRequest.queries points to.
 */
using System.Collections.Generic;

namespace pribeVik.IDMManager.DataContracts
{
    public class searchDocumentQueries
    {
        public List<searchDocumentQuery> query { get; set; }
    }
}
