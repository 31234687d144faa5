/*
 * Reads a cXML punch-out cart with IxberiaXMLHelper and validates its parts through the Ixberia
 * service. The helper turns the cart into Items, and these become the code|quantity list. The
 * service then returns the ERP's parts with quantities and prices. The constructor signs the
 * technician in before the test and Dispose signs out after it.
 */
using System;
using System.IO;
using System.Linq;
using DataContracts.IxberiaSetup;
using pribeVik.OrganisationManager.Services;
using pribeVik.ServiceTechManager.DataContracts;
using ServiceOrder;
using Xunit;

namespace Tests.Services
{
    /// <summary>
    /// The cart the Ixberia catalogue sends back from a punch-out (a cXML PunchOutOrderMessage with its
    /// DOCTYPE), read by the site's IxberiaXMLHelper and validated by the Ixberia service into the ERP's parts.
    /// </summary>
    [Collection("Services")]
    public class IxberiaPunchOutTests : IDisposable
    {
        /// <summary>
        /// Two items: 2 of P-OF-100 at 38.50 and 1 of P-AF-200 at 64.00, totalling 2 × 38.50 +
        /// 64.00 = 141.00. The DOCTYPE makes the reader need the DTD.
        /// </summary>
        private const string Cart = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><!DOCTYPE cXML SYSTEM \"http://xml.cxml.org/schemas/cXML/1.1.007/cXML.dtd\">" +
            "<cXML payloadID=\"1@catalogue\" timestamp=\"2026-12-13T10:00:00+00:00\"><Header>" +
            "<From><Credential domain=\"DUNS\"><Identity>IXBERIA-CATALOGUE</Identity></Credential></From>" +
            "<To><Credential domain=\"DUNS\"><Identity>PVK-BUYER</Identity></Credential></To>" +
            "<Sender><Credential domain=\"DUNS\"><Identity>IXBERIA-CATALOGUE</Identity></Credential><UserAgent>catalogue</UserAgent></Sender></Header>" +
            "<Message><PunchOutOrderMessage><BuyerCookie>1</BuyerCookie><PunchOutOrderMessageHeader operationAllowed=\"edit\"><Total><Money currency=\"USD\">141.00</Money></Total></PunchOutOrderMessageHeader>" +
            "<ItemIn quantity=\"2\"><ItemID><SupplierPartID>P-OF-100</SupplierPartID></ItemID><ItemDetail><UnitPrice><Money currency=\"USD\">38.50</Money></UnitPrice>" +
            "<Description>Oil filter PG-500</Description><UnitOfMeasure>EA</UnitOfMeasure><Classification domain=\"UNSPSC\">40161505</Classification>" +
            "<ManufacturerPartID>PG-OF-100</ManufacturerPartID><ManufacturerName>PowerGen Industries</ManufacturerName></ItemDetail></ItemIn>" +
            "<ItemIn quantity=\"1\"><ItemID><SupplierPartID>P-AF-200</SupplierPartID></ItemID><ItemDetail><UnitPrice><Money currency=\"USD\">64.00</Money></UnitPrice>" +
            "<Description>Air filter element PG-500</Description><UnitOfMeasure>EA</UnitOfMeasure><Classification domain=\"UNSPSC\">40161504</Classification>" +
            "<ManufacturerPartID>PG-AF-200</ManufacturerPartID><ManufacturerName>PowerGen Industries</ManufacturerName></ItemDetail></ItemIn>" +
            "</PunchOutOrderMessage></Message></cXML>";

        /// <summary>
        /// The technician's access token for the service call.
        /// </summary>
        private readonly string token;

        public IxberiaPunchOutTests(ServicesHost host)
        {
            token = ServicesHost.SignInTechnician();
        }

        public void Dispose()
        {
            // Signs out the technician signed in by the constructor.
            new AuthenticationService().Logout("TECH01", "100", "SC01", "Web");
        }

        [Fact]
        public void TheCartsPartsAreValidatedIntoTheErpsPartsWithTheirPrices()
        {
            // The DTD is found three folders above the test output directory.
            string dtd = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../ServiceOrder/src/cXML/cXML.dtd");
            // The status and message outputs are not checked.
            Items[] items = IxberiaXMLHelper.GetItemsFromCart(Cart, dtd, out string status, out string message);
            Assert.Equal(new[] { "P-OF-100", "P-AF-200" }, items.Select(item => item.SupplierPartID));

            // The part list as WorkOrders builds it from the cart: code|quantity.
            string partList = string.Join(",", items.Select(item => item.SupplierPartID + "|" + item.Quantity));
            // The list and the Items are both passed, for customer C1001 in USD.
            ServiceOrderParts[] parts = new Ixberia().ValidatePartsFromIxberia(token, "TECH01", "100", "C1001", "USD",
                partList, items, "punch-out session", "", "tom.technician", 0, "en_US");

            Assert.Equal(new[] { "P-OF-100", "P-AF-200" }, parts.Select(part => part.PartCode));
            Assert.All(parts, part => Assert.True(part.IsEditable));
            // The quantities and unit prices come through from the cart in the cart's order.
            Assert.Equal(new[] { 2m, 1m }, parts.Select(part => part.Quantity));
            Assert.Equal(new[] { 38.50m, 64.00m }, parts.Select(part => part.SalesPrice));
            Assert.Equal("PowerGen Industries", parts[0].ManufacturerName);
        }
    }
}
