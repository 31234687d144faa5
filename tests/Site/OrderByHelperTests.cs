/*
 * Checks OrderByHelper's sorting of employees by a text naming a property and a direction. It
 * covers both the extension call and the call on a list, as well as ties and null values.
 */
using System.Linq;
using System.Web.UI.WebControls;
using pribeVik.OrganisationManager.DataContracts;
using ServiceOrder;
using Xunit;

namespace Tests.Site
{
    /// <summary>The grids' sorting by a "column direction" text (OrderByHelper).</summary>
    public class OrderByHelperTests
    {
        /// <summary>
        /// Two employees share the role name "Berg" and one has none, which gives the tie and null
        /// cases.
        /// </summary>
        private static readonly Employee[] Employees =
        {
            new Employee { EmployeeNo = "E2", RoleName = "Berg" },
            new Employee { EmployeeNo = "E1", RoleName = "Adams" },
            new Employee { EmployeeNo = "E3", RoleName = "Berg" },
            new Employee { EmployeeNo = "E4", RoleName = null },
        };

        private static string[] Numbers(System.Collections.Generic.IEnumerable<Employee> employees) => employees.Select(e => e.EmployeeNo).ToArray();

        [Fact]
        public void OrdersByTheNamedColumnInTheGridsSortDirection()
        {
            // Concatenating SortDirection.Ascending yields its name, so the text is "EmployeeNo
            // Ascending".
            Assert.Equal(new[] { "E1", "E2", "E3", "E4" }, Numbers(Employees.OrderBy("EmployeeNo " + SortDirection.Ascending)));
            Assert.Equal(new[] { "E4", "E3", "E2", "E1" }, Numbers(OrderByHelper.OrderBy(Employees.ToList(), "EmployeeNo " + SortDirection.Descending)));
        }

        [Fact]
        public void EqualValuesKeepTheirOrderAndEmptyValuesComeFirst()
        {
            // E2 and E3 both read "Berg" and keep their array order in both directions. The null
            // role of E4 sorts first ascending and last descending.
            Assert.Equal(new[] { "E4", "E1", "E2", "E3" }, Numbers(Employees.OrderBy("RoleName Ascending")));
            Assert.Equal(new[] { "E2", "E3", "E1", "E4" }, Numbers(Employees.OrderBy("RoleName Descending")));
        }
    }
}
