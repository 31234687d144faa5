/*
 * Links a numeric culture ID to a description and a string ERP ID.
 */
namespace pribeVik.Settings
{
    public class ERPCultureInfo
    {
        public int CultureID { get; set; }
        public string CultureDescription { get; set; }
        public string ERPCultureID { get; set; }
    }
}
