/*
 * Drives order creation and customer quick-add through the services in process, signed in as
 * TECH01. xUnit builds a new instance for each test, so the constructor saves and clears
 * eSchedulerAssignment on the shared configuration object before every test. Dispose restores that
 * flag after every test and deletes the rows the tests add, so the seeded orders, assignments and
 * customers are what the next test sees.
 */
using System;
using System.Linq;
using MySqlConnector;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.OrganisationManager.Services;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManager.Services;
using Xunit;

namespace Tests.Services
{
    using ServiceOrder = pribeVik.ServiceTechManager.DataContracts.ServiceOrder;

    /// <summary>
    /// A segment added to an order as the AddSegment popup adds it, through the ERP integrator and
    /// its release, the ERP assigning it, and a customer added for a new order (the ERP stand-in
    /// that test.sh starts).
    /// </summary>
    [Collection("Services")]
    public class OrderCreationTests : IDisposable
    {
        /// <summary>
        /// The flag is saved, cleared and restored on this object, which is the instance held by
        /// ApplicationParameters.
        /// </summary>
        private readonly pribeVik.Settings.DataContracts.Settings configs = pribeVik.Common.Core.ApplicationParameters.Instance.AppConfigs;
        private readonly bool schedulerAssigns;

        public OrderCreationTests(ServicesHost host)
        {
            schedulerAssigns = configs.eSchedulerAssignment;
            configs.eSchedulerAssignment = false;
        }

        /// <summary>The orders, assignments and customers stay as seeded for the other tests.</summary>
        public void Dispose()
        {
            configs.eSchedulerAssignment = schedulerAssigns;
            // The condition Segment > 1 keeps the seeded first segment of SO100003 and removes any
            // segment a test added, whatever number it was given. Deleting by name removes the
            // quick-added customer.
            using (MySqlConnection connection = new MySqlConnection(pribeVik.Common.Core.ApplicationParameters.Instance.pribeVikConnectionString))
            using (MySqlCommand command = new MySqlCommand("DELETE FROM erp_SegmentAssignment WHERE ServiceOrder = 'SO100003' AND Segment > 1; " +
                "DELETE FROM erp_ServiceOrderSegment WHERE ServiceOrder = 'SO100003' AND Segment > 1; DELETE FROM erp_Customer WHERE Name = 'Lakeside Bakery'", connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void ASegmentAddedToAnOrderIsReleasedAndAssignedToWhoAddedIt()
        {
            Employee technician = new AuthenticationService().Authenticate("TECH01", "Tech#2024", "100", "SC01", "Web", DateTime.UtcNow, false, "quicklms", "Web", "");
            ServiceOrderService service = new ServiceOrderService();
            // CreateNewServiceOrder returns key/value pairs. Each Single below fails if its key is
            // missing or appears twice.
            var result = service.CreateNewServiceOrder(technician.AccessToken, technician, new ServiceOrder
            {
                OrderCreationAction = OrderCreationAction.CreateSegment, ServiceOrderNo = "SO100003", CustomerCode = "C1002", UnitNo = "U-2001",
                JobGroup = "", JobCode = "INSPECT", JobCodeUniqueID = 3, ServiceType = "FS", ServiceCenter = "SC01", WorksiteAddress = new Address { AddressCode = "ADR-C1002" }
            });
            // The new segment number is read from the result rather than fixed. It is then used
            // both in the message check and to find the segment again.
            string segment = result.Single(pair => pair.Key == "ServiceSegmentNo").Value;
            Assert.Equal("Success", result.Single(pair => pair.Key == "OrderCreationStatus").Value);
            Assert.Contains("Segment(s) " + segment + " of order SO100003", result.Single(pair => pair.Key == "MessageDisplay").Value);

            // Finding the segment among the caller's own assigned orders shows it was assigned to
            // the technician who added it. Single fails if it is absent or listed twice.
            ServiceOrder added = service.GetAssignedServiceOrders(technician.AccessToken, technician, "100", "SC01", null, false, false)
                .Single(order => order.ServiceOrderNo == "SO100003" && order.ServiceOrderSegmentNo == segment);
            Assert.Equal("U-2001", added.UnitNo);
        }

        [Fact]
        public void ACustomerAddedForANewOrderIsFoundByTheOrdersCustomerLookUp()
        {
            Employee technician = new AuthenticationService().Authenticate("TECH01", "Tech#2024", "100", "SC01", "Web", DateTime.UtcNow, false, "quicklms", "Web", "");
            CustomerService service = new CustomerService();
            // The returned details carry the CustomerID given to the new customer, which the
            // lookup below must report.
            CustomerDetails customer = service.QuickAddCustomer(technician.AccessToken, "TECH01",
                new CustomerDetails { CustomerName = "Lakeside Bakery", Address1 = "7 Harbour Road", FirstName = "Dana", LastName = "Miller", LineOfBusiness = "FOOD" });

            // Comparing ID and name together checks that the search on "Lakeside" returns exactly
            // one customer, the one just added.
            Assert.Equal(new[] { customer.CustomerID + " Lakeside Bakery" },
                service.GetCustomers(technician.AccessToken, "TECH01", "100", "Lakeside", 0, 10, 0, "en_US").Select(found => found.CustomerID + " " + found.CustomerName));
        }
    }
}
