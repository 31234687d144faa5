/*
 * Wraps the argument list so that it nests one level under searchDocumentQuery.arguments.
 */
using System.Collections.Generic;

namespace pribeVik.IDMManager.DataContracts
{
    public class searchDocumentArguments
    {
        public List<searchDocumentArgument> argument { get; set; }
    }
}
