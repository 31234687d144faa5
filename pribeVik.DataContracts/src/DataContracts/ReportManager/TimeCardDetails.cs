/*
 * Bundles a header object and a body object into one time-card result.
 */
namespace DataContracts.ReportManager
{
    public class TimeCardDetails
    {
        public TC_Header Header { get; set; }

        public TC_ListBody Content { get; set; }

    }
}
