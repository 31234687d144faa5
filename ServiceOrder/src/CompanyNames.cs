/*
 * Holds one company name, set by the constructor and changeable later.
 */
using System.Web;



namespace ServiceOrder
{
    public class CompanyNames
    {
        public CompanyNames(string cname)
        {
            CompanyName = cname;
        }
        public string CompanyName { get; set; }
    }
}   
