/*
 * Loads an iTextSharp tag mapping from the file path given.
 */
using iTextSharp.text.xml;

namespace pribeVik.ReportManager
{
    class MyMap : TagMap
    {
        public MyMap(string tagfile) : base(tagfile)
        {
        }
        
    }
}
