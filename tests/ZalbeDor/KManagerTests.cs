/*
 * Tests KManager's distributor set-up and parts validation against the test database. The stored
 * procedures KManager calls are swapped for test bodies through TestProcedures.Replace, and each
 * swap is held by an IDisposable in a using block. The distributor procedures read and write a
 * test_Ixberia table that the constructor creates if needed and empties before every test, so rows
 * never carry over. The parts procedure is replaced with one returning no rows, so every ordered
 * part is unknown to the ERP.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.IxberiaSetup.DataContracts;
using pribeVik.Logging;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ZalbeDor;
using DataContracts.IxberiaSetup;
using Tests.OrganisationManager;
using Xunit;

namespace Tests.ZalbeDor
{
    /// <summary>The Ixberia distributor set-up and the parts validation, over procedures and a table of the tests' own.</summary>
    public class KManagerTests
    {
        /// <summary>
        /// This is the parameter list of the replacement save procedure; its body stores only the
        /// distributor name, id and password and ignores the rest.
        /// </summary>
        private const string SaveParameters = "(IN IxberiadistributerId VARCHAR(50), IN Ixberiadistributer VARCHAR(100), IN DistributerPassword VARCHAR(100), " +
            "IN DistributercallbackUrl VARCHAR(200), IN Distributerid VARCHAR(50), IN IxberiaCSSUrl VARCHAR(200), IN UserName VARCHAR(50)) ";

        public KManagerTests()
        {
            LoggingConstants.EnableLog = false;
            // Points both connection strings at the test database, so KManager's calls reach the
            // replaced procedures and the test table.
            ApplicationParameters.Instance.pribeVikConnectionString = TestProcedures.Connection;
            ApplicationParameters.Instance.eXtendConnectionString = TestProcedures.Connection;
            using (var connection = new MySqlConnection(TestProcedures.Connection))
            {
                connection.Open();
                // Creating the table only if it is missing and then deleting its rows gives each
                // test an empty table, whatever an earlier run left behind.
                new MySqlCommand("CREATE TABLE IF NOT EXISTS test_Ixberia (Distributer VARCHAR(100), DistributerId VARCHAR(50), DistributerPassword VARCHAR(100))", connection).ExecuteNonQuery();
                new MySqlCommand("DELETE FROM test_Ixberia", connection).ExecuteNonQuery();
            }
        }

        private static IDisposable Procedures()
        {
            // The read procedure returns the distributor id twice, as DistributerId and as
            // IxberiaDistributerId, and empty strings for the columns the table lacks.
            IDisposable all = TestProcedures.Replace(LocalDBProperties.GetAllIxberiaDetails,
                "() SELECT Distributer, DistributerId, DistributerPassword, '' AS CSSUrl, '' AS CallbackUrl, '' AS LastModifiedBy, '' AS LastModifiedDate, DistributerId AS IxberiaDistributerId FROM test_Ixberia");
            IDisposable save = TestProcedures.Replace(LocalDBProperties.SaveUpdateIxberiaSetupDetails, SaveParameters +
                "INSERT INTO test_Ixberia VALUES (Ixberiadistributer, Distributerid, DistributerPassword)");
            // Both disposes the read replacement first and then the save one, so a single using
            // block covers the two.
            return new Both(all, save);
        }

        private sealed class Both : IDisposable
        {
            private readonly IDisposable first, second;
            public Both(IDisposable first, IDisposable second) { this.first = first; this.second = second; }
            public void Dispose() { first.Dispose(); second.Dispose(); }
        }

        [Fact]
        public void ANewDistributorIsSavedAndASecondOfTheSameNameIsRefused()
        {
            using (Procedures())
            {
                // The first save of a new name with no id returns "Success".
                Assert.Equal("Success", KManager.SaveIxberiaDetails(null, "Acme", "pw", "http://127.0.0.1/cb", "D1", "http://127.0.0.1/css", "admin"));
                // "acme" differs from "Acme" only in case and is accepted, so the name check is
                // case-sensitive. This save returns "Data Updated Successfully".
                Assert.Equal("Data Updated Successfully", KManager.SaveIxberiaDetails(null, "acme", "secret", "", "D2", "", "admin"));
                // Repeating "Acme" exactly is refused with no row written, which the two ids read
                // back below confirm.
                Assert.Equal("Ixberia Distributer Already Exist", KManager.SaveIxberiaDetails(null, "Acme", "pw", "", "D3", "", "admin"));

                IxberiaDetails[] stored = KManager.GetAllIxberiaDetails();
                Assert.Equal(new[] { "D1", "D2" }, Array.ConvertAll(stored, d => d.DistributerId));
                // The password is masked character for character; the plain text goes alongside.
                Assert.Equal("******", stored[1].DistributerPassword);
                // "secret" has six characters, matching the six asterisks checked above, while
                // DistributerPasswordPText keeps the clear text.
                Assert.Equal("secret", stored[1].DistributerPasswordPText);
                // An update (an id given) is not checked against the names.
                Assert.Equal("Success", KManager.SaveIxberiaDetails("D1", "Acme", "pw2", "", "D1", "", "admin"));
            }
        }

        [Fact]
        public void AnUnknownDistributorIsInvalid()
        {
            // The replaced lookup selects by distributor id, so "D9", which the emptied table
            // never holds, finds no row.
            using (TestProcedures.Replace(LocalDBProperties.GetIxberiaDetails,
                "(IN Ixberiadistributer VARCHAR(50)) SELECT Distributer, DistributerId, DistributerPassword, '' AS CSSUrl, '' AS CallbackUrl FROM test_Ixberia WHERE DistributerId = Ixberiadistributer"))
            {
                // ThrowsAny accepts any exception type; only the message "Invalid Details" is
                // pinned down.
                Exception invalid = Assert.ThrowsAny<Exception>(() => KManager.GetIxberiaDetails("D9"));
                Assert.Equal("Invalid Details", invalid.Message);
            }
        }

        [Fact]
        public void PartsTheErpDoesNotKnowComeBackAsTheyWereOrderedNotEditableAndWithoutPrice()
        {
            // WHERE FALSE keeps the column list of a parts row while returning none, so no ordered
            // part is found.
            using (TestProcedures.Replace(LocalDBProperties.GET_PARTS_DETAILS,
                "(IN CompanyName VARCHAR(50), IN BusinessPartnerId VARCHAR(50), IN PartList VARCHAR(1000), IN SegmentLength INT) " +
                "SELECT '' AS PartCodeWS, '' AS ManufacturerCode, '' AS UnitCode, '' AS PartCode, 0 AS Qty, '' AS PartDescription, '' AS ManufacturerDescription FROM DUAL WHERE FALSE"))
            {
                // These are three ordered lines, the middle one without a supplier part id.
                Items[] items =
                {
                    new Items { SupplierPartID = "X-1", SupplierPartAuxiliaryID = "", Description = "Filter", ManufacturerName = "Maker", Quantity = "3", UnitPrice = "9.99" },
                    new Items { SupplierPartID = "", SupplierPartAuxiliaryID = "", Description = "blank line", ManufacturerName = "", Quantity = "1", UnitPrice = "" },
                    new Items { SupplierPartID = "X-2", SupplierPartAuxiliaryID = "", Description = "Belt", ManufacturerName = "Maker", Quantity = "1", UnitPrice = "5" },
                };

                // The part list is passed as quoted, comma-separated text holding the two supplier
                // ids.
                ServiceOrderParts[] parts = KManager.ValidatePartsFromIxberia("RPT", "BP1", "EUR", "'X-1','X-2'", items, "ixs", "us", "u1", 9, "en_US");

                // One entry per ordered line; a line without a part id is skipped, leaving the last entry empty.
                Assert.Equal(3, parts.Length);
                Assert.Equal("X-1", parts[0].PartCode);
                // The quantity text "3" becomes the decimal 3, while the ordered price 9.99 comes
                // back as 0 for an unknown part.
                Assert.Equal(3m, parts[0].Quantity);
                Assert.Equal(0m, parts[0].SalesPrice);
                Assert.False(parts[0].IsEditable);
                Assert.Equal("X-2", parts[1].PartCode);
                // The blank middle line is skipped, so X-2 takes index 1 and the third slot of the
                // three-entry array stays null.
                Assert.Null(parts[2]);
            }
        }
    }
}
