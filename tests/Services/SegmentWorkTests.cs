/*
 * Works one segment of order SO100002 through the task, part, other-line, service-order and
 * document services. The constructor points the shared configs' two ERP URLs at a local prefix and
 * Dispose puts them back. Each test that calls the ERP opens a OneRequestServer on the matching
 * path with a canned SOAP or XML reply, then checks the request body the service sent. The
 * document tests save files and FileDetail rows in one of two ways: in-process through
 * DocumentService, or through a DocumentServiceClient to the running services host. Their finally
 * blocks delete both the files and the rows.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.ServiceModel;
using MySqlConnector;
using pribeVik.Common.Core;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.OrganisationManager.Services;
using pribeVik.OrganisationManager.Services.ServiceManager;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManager.Services;
using pribeVik.ServiceTechManager.Services.ServiceManager;
using ServiceOrder.DocumentService;
using Tests.ReportManager;
using Tests.ServiceTextBOI;
using Xunit;
using Task = pribeVik.ServiceTechManager.DataContracts.Task;

namespace Tests.Services
{
    /// <summary>
    /// The work on one segment of the seeded order SO100002 (unit U-1002, interface EST) through the
    /// services, with the ERP's answers given on 127.0.0.1:47312.
    /// </summary>
    [Collection("Services")]
    public class SegmentWorkTests : IDisposable
    {
        /// <summary>
        /// Base of the local ERP listeners; ESTServiceOrder/ and ERPIntegrator/ are appended to it
        /// for the two services.
        /// </summary>
        private const string Erp = "http://127.0.0.1:47312/";
        private readonly pribeVik.Settings.DataContracts.Settings configs = ApplicationParameters.Instance.AppConfigs;
        /// <summary>
        /// The real URLs, saved by the constructor for Dispose to restore.
        /// </summary>
        private readonly string serviceOrderUrl, integratorUrl;
        private readonly Employee technician;

        public SegmentWorkTests(ServicesHost host)
        {
            serviceOrderUrl = configs.BDEServiceOrderService;
            integratorUrl = configs.ERPIntegratorService;
            // Both URLs are switched before sign-in, so every service call in the test uses the
            // local listeners.
            configs.BDEServiceOrderService = Erp + "ESTServiceOrder/";
            configs.ERPIntegratorService = Erp + "ERPIntegrator/";
            // A new instance per test signs the technician in, and its token is used throughout.
            technician = new AuthenticationService().Authenticate("TECH01", "Tech#2024", "100", "SC01", "Web", DateTime.UtcNow, false, "quicklms", "Web", "");
        }

        public void Dispose()
        {
            configs.BDEServiceOrderService = serviceOrderUrl;
            configs.ERPIntegratorService = integratorUrl;
        }

        /// <summary>
        /// Builds a minimal SOAP reply. For example, "InsertLaborDetails" gives
        /// ns:InsertLaborDetailsResponse wrapping an empty &lt;InsertLaborDetailsResponse/&gt;,
        /// which a test can replace to add data, as the other-line test does.
        /// </summary>
        private static string SoapAnswer(string operation) =>
            "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
            "<ns:" + operation + "Response xmlns:ns=\"http://www.infor.com/businessinterface/ESTServiceOrder\"><" + operation + "Response/>" +
            "</ns:" + operation + "Response></soap:Body></soap:Envelope>";

        [Fact]
        public void ATaskPickedByPartOfItsCodeIsAddedToTheSegmentInTheERP()
        {
            TaskService service = new TaskService();
            // Searches for codes containing "INS" for model AF-75 and its serial, capped at 10
            // results, with the separate-search flag "False".
            var found = service.GetTasksForAutoSuggest(technician.AccessToken, "INS", false, "EST", "AF-75", "AF75-21-0007", 10, "100", "TECH01", "en_US", "", "False");
            Assert.Equal(new[] { "INSP" }, found.Select(t => t.TaskCode));
            // With the tasks searched separately the description narrows the codes.
            Assert.Equal(new[] { "DIAG" }, service.GetTasksForAutoSuggest(technician.AccessToken, "", false, "EST", "AF-75", "", 10, "100", "TECH01", "en_US", "Diag", "True").Select(t => t.TaskCode));

            // The listener sits at the ESTServiceOrder path that configs now points to.
            using (var erp = new OneRequestServer(Erp + "ESTServiceOrder/", "text/xml; charset=utf-8", SoapAnswer("InsertLaborDetails")))
            {
                // AddTask returns an empty string when the ERP answers without error, and the 1.25
                // estimated hours appear unchanged in the request.
                Assert.Equal("", service.AddTask(technician.AccessToken, "100", "SO100002", "1", 1.25m, "INSP", "TECH01", "en_US", "1"));
                Assert.Contains("<serviceTask>INSP</serviceTask>", erp.RequestBody);
                Assert.Contains("<serviceEstimatedHours>1.25</serviceEstimatedHours>", erp.RequestBody);
            }
        }

        [Fact]
        public void ATasksCompletionPercentageIsSavedAndShownWithTheSegmentsTasks()
        {
            TaskService service = new TaskService();
            // The segment's window runs from 13:00 to 17:00 UTC today.
            DateTime start = DateTime.UtcNow.Date.AddHours(13), end = start.AddHours(4);
            // REP is saved at 40% with no actual hours.
            service.SavePercentageTasks(technician.AccessToken, technician, new Task
            {
                SONumber = "SO100002", SOSNumber = "1", SegmentID = "20", TaskCode = "REP", ActualHours = 0, CompletionPercentage = 40,
                EstimatedStartTime = start, EstimatedEndTime = end
            });

            Task[] tasks = service.GetEstimatedTasksForSegment(technician.AccessToken, technician, "SO100002", "1", start, end, "100", "SC01", "TECH01");
            // The percentages are compared as floats; DIAG, which was not saved, shows 0.
            Assert.Equal(40f, tasks.Single(t => t.TaskCode == "REP").CompletionPercentage);
            Assert.Equal(0f, tasks.Single(t => t.TaskCode == "DIAG").CompletionPercentage);
        }

        [Fact]
        public void ASegmentsDetailsAreChangedInTheERPWithTheKeyOfItsInterface()
        {
            ServiceOrderService service = new ServiceOrderService();
            DateTime start = DateTime.UtcNow.Date.AddHours(13);
            // The order is read for the same window, and EEMSPAPIKey carries the key of the EST
            // interface.
            var order = service.GetServiceOrder(technician.AccessToken, technician, "SO100002", "1", start, start.AddHours(4), "100", "SC01", false, false, "TECH01");
            Assert.Equal("est-interface-key", order.EEMSPAPIKey);

            // The integrator's reply reports Success for the segment.
            using (var erp = new OneRequestServer(Erp + "ERPIntegrator/", "text/xml; charset=utf-8",
                "<External><ChangeServiceOrderResponse><SegmentDetails><Segment><Status>Success</Status></Segment></SegmentDetails></ChangeServiceOrderResponse></External>"))
            {
                // UpdateSegmentDetails returns true for a Success reply, and the key read from the
                // order is sent as APIKey.
                Assert.True(service.UpdateSegmentDetails(technician.AccessToken, "TECH01", "100", "SO100002", "1", "NonChargeable", "", "PM", "STD", "AIR", order.EEMSPAPIKey));
                Assert.Contains("<APIKey>est-interface-key</APIKey>", erp.RequestBody);
                Assert.Contains("<SaleType>NonChargeable</SaleType>", erp.RequestBody);
            }
        }
    
        [Fact]
        public void APartPickedByPartOfItsCodeIsAddedToTheSegmentFromItsWarehouse()
        {
            PartService service = new PartService();
            // "P-SEP" matches part codes in service center SC01, capped at 10 results.
            var found = service.GetPartsForAutoSuggest(technician.AccessToken, "P-SEP", 10, "100", "SC01", "", "False", "TECH01", "en_US");
            Assert.Equal(new[] { "P-SEP-75" }, found.Select(p => p.PartCode));
            // The part comes with the warehouse AddPart must use.
            Assert.Equal("WH01", found[0].SCWarehouse);
            // Searched separately, the description narrows the codes.
            Assert.Equal(new[] { "P-OF-100" }, service.GetPartsForAutoSuggest(technician.AccessToken, "P-OF", 10, "100", "SC01", "filter PG-500", "True", "TECH01", "en_US")
                .Where(p => !p.Description.Contains("old")).Select(p => p.PartCode));

            // Fresh listener for the part insert.
            using (var erp = new OneRequestServer(Erp + "ESTServiceOrder/", "text/xml; charset=utf-8", SoapAnswer("InsertPartDetails")))
            {
                // Two units from WH01; an empty return means the ERP accepted.
                Assert.Equal("", service.AddPart(technician.AccessToken, "100", "SO100002", "1", "P-SEP-75", 2, "WH01", "TECH01"));
                Assert.Contains("<servicePart>P-SEP-75</servicePart>", erp.RequestBody);
                Assert.Contains("<serviceWarehouse>WH01</serviceWarehouse>", erp.RequestBody);
            }
        }

        [Fact]
        public void AnOtherLineOfAKnownCostComponentIsSavedUnderTheLineNumberTheERPGives()
        {
            OthersService service = new OthersService();
            // "MIL" finds the cost component MILES.
            Assert.Equal(new[] { "MILES" }, service.GetCostComponentForAutoSuggest(technician.AccessToken, "MIL", 10, "100", "SC01", "TECH01", "en_US").Select(o => o.CostComponent));

            // The empty response element is swapped for one carrying serviceLineNumber 30.
            string answer = SoapAnswer("InsertOtherDetails").Replace("<InsertOtherDetailsResponse/>",
                "<InsertOtherDetailsResponse><DataArea><ESTServiceOrder><serviceLineNumber>30</serviceLineNumber></ESTServiceOrder></DataArea></InsertOtherDetailsResponse>");
            using (var erp = new OneRequestServer(Erp + "ESTServiceOrder/", "text/xml; charset=utf-8", answer))
            {
                // SaveOtherlines returns the line number from the ERP's reply, 30 here, rather
                // than one of its own.
                Assert.Equal(30, service.SaveOtherlines(technician.AccessToken, "100", "SO100002", "1", "MILES", 10, 12, "TECH01"));
                Assert.Contains("<serviceCostComponent>MILES</serviceCostComponent>", erp.RequestBody);
            }
        }

        [Fact]
        public void AnOtherLineIsDeletedByItsNumberAndTheSegmentsOtherLinesWithoutOne()
        {
            // Each listener takes its own request, so the two deletions get separate listeners.
            using (var erp = new OneRequestServer(Erp + "ESTServiceOrder/", "text/xml; charset=utf-8", SoapAnswer("DeleteOthersLines")))
            {
                // A single other line is deleted by its number, "30".
                new pribeVik.ServiceTechManager.ServiceOrderManager().DeleteOtherlines("100", "SO100002", "1", "30", "TECH01");
                Assert.Contains("DeleteOthersLines", erp.RequestBody);
                Assert.Contains("<lineNo>30</lineNo>", erp.RequestBody);
            }
            // Second listener, for the deletion of every other line of the segment.
            using (var erp = new OneRequestServer(Erp + "ESTServiceOrder/", "text/xml; charset=utf-8", SoapAnswer("DeleteOthersLines")))
            {
                // No line number is passed here; the request must ask to delete other lines only,
                // never parts.
                new pribeVik.ServiceTechManagerDAL.TaskDAL().DeleteOtherLines("100", "SO100002", "1", "TECH01");
                Assert.Contains("DeleteOthersLines", erp.RequestBody);
                Assert.DoesNotContain("DeletePartsLines", erp.RequestBody);
            }
        }

        [Fact]
        public void AnAnnotatedImageIsListedWithItsAnnotationAndItsOriginal()
        {
            // Both the saved image and its original are the same generated JPEG.
            byte[] jpeg = Jpeg();
            var documents = new DocumentService();
            // One annotation with two point bytes and AnnotationsDetailId "0" is saved together
            // with the image.
            var image = new FilesUserData
            {
                Company = "100", EmployeeNo = "TECH01", EmployeeName = "Tom Technician", UnitNo = "U-1002", ServiceOrderNumber = "SO100002", ServiceOrderSegment = "1",
                FileName = "belt.jpg", FileType = "images", FileData = jpeg, DateUploaded = DateTime.UtcNow,
                objAnnotationDetails = new[] { new AnnotationDetails { Points = new byte[] { 1, 2 }, Comments = "Worn belt", AnnotationsDetailId = "0" } }
            };
            // The company's folder settings are templates with {UnitNo}, {SO} and {SOS}
            // placeholders.
            var company = ApplicationParameters.Instance.CompanySettings["100"];
            // Fills the placeholders; a template such as "{UnitNo}/{SO}/{SOS}" would become
            // "U-1002/SO100002/1".
            Func<string, string> folder = setting => setting.Replace("{UnitNo}", "U-1002").Replace("{SO}", "SO100002").Replace("{SOS}", "1");
            string images = folder(company.ImageFolderPath), originals = folder(company.OriginalFolderPath);
            try
            {
                // SaveAllFiles returns more than 0 when the image was stored.
                Assert.True(documents.SaveAllFiles(technician.AccessToken, new[] { image }) > 0);
                // The original of the annotated image, kept in the company's folder of originals.
                Directory.CreateDirectory(originals);
                // The original is written straight into the originals folder, not uploaded.
                File.WriteAllBytes(Path.Combine(originals, "belt.jpg"), jpeg);

                // Assert.Single fails unless exactly one listed file is named belt.jpg.
                FilesUserData listed = Assert.Single(documents.GetAllFiles(technician.AccessToken, "100", "SO100002", "1", "U-1002", false, "images", "TECH01"), f => f.FileName == "belt.jpg");
                Assert.Equal("Worn belt", listed.objAnnotationDetails.Single().Comments);
                // OriginalUrl must include the original's absolute path.
                Assert.Contains(Path.GetFullPath(Path.Combine(originals, "belt.jpg")), listed.OriginalUrl);
            }
            finally
            {
                // Removes the image, its thumbnail and the original.
                foreach (string file in new[] { Path.Combine(images, "belt.jpg"), Path.Combine(images, "Thumbnails", "belt.jpg"), Path.Combine(originals, "belt.jpg") })
                {
                    File.Delete(file);
                }
                using (var connection = new MySqlConnection(ApplicationParameters.Instance.pribeVikConnectionString))
                {
                    connection.Open();
                    // Annotation rows go first, found through their FileDetail row, which is
                    // deleted after.
                    new MySqlCommand("DELETE a FROM Annotation a JOIN FileDetail f ON f.FileId = a.FileId WHERE f.FileName = 'belt.jpg'; DELETE FROM FileDetail WHERE FileName = 'belt.jpg'", connection).ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// A blank 16x12 bitmap saved as JPEG gives small but valid image bytes.
        /// </summary>
        private static byte[] Jpeg()
        {
            using (var bitmap = new Bitmap(16, 12))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }

        /// <summary>A chunk as the site's DocumentManagement sends it: part i of n of the file.</summary>
        private FilesUserData Chunk(string fileName, string fileType, byte[] data, int part, int parts) => new FilesUserData
        {
            Company = "100", EmployeeNo = "TECH01", EmployeeName = technician.EmployeeName, UnitNo = "U-1002", ServiceOrderNumber = "SO100002", ServiceOrderSegment = "1",
            FileName = fileName, FileType = fileType, chunkData = data, ChunkName = fileName + ".part_" + part + "." + parts, DateUploaded = DateTime.UtcNow, Source = "pribeVikWeb"
        };

        /// <summary>
        /// The documents of the services host that test.sh starts, as the site's client calls them; the host keeps chunks
        /// under its ~/ChunkFiles and the files in the company's folders under the folder it runs in (the project's).
        /// </summary>
        private static void WithHostDocuments(Action<DocumentServiceClient> use, params string[] fileNames)
        {
            // The host's base address comes from this test assembly's own configuration file.
            string address = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["ServicesHostAddress"].Value;
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            // The client is always built here; the caller only uses it.
            var client = new DocumentServiceClient(binding, new EndpointAddress(address + "DocumentService.svc"));
            try
            {
                // The login page's first call: the host loads its settings.
                new ServiceOrder.SettingsService.SettingsClient(binding, new EndpointAddress(address + "SettingsService.svc")).GetSettings();
                use(client);
            }
            finally
            {
                // Abort rather than Close, so a faulted channel cannot throw out of the finally
                // block.
                client.Abort();
                var company = ApplicationParameters.Instance.CompanySettings["100"];
                // The host's root folder is taken as two directories above the path
                // ReportFiles.HostFile gives for empty names, and the company's relative folders
                // are resolved from it.
                string root = Path.GetDirectoryName(Path.GetDirectoryName(ReportFiles.HostFile("", "")));
                string images = Path.Combine(root, company.ImageFolderPath.Replace("{UnitNo}", "U-1002").Replace("{SO}", "SO100002").Replace("{SOS}", "1"));
                using (var connection = new MySqlConnection(ApplicationParameters.Instance.pribeVikConnectionString))
                {
                    connection.Open();
                    foreach (string name in fileNames)
                    {
                        // Where(Directory.Exists) skips folders never created, since
                        // Directory.GetFiles would throw on them.
                        foreach (string folder in new[] { images, Path.Combine(images, "Thumbnails"), Path.Combine(root, company.SignOffFolderPath) }.Where(Directory.Exists))
                        {
                            // A name may be a pattern such as "SO100002_1_TECH01_*.pdf", matching
                            // the sign-off's generated name.
                            foreach (string file in Directory.GetFiles(folder, name))
                            {
                                File.Delete(file);
                            }
                        }
                        var delete = new MySqlCommand("DELETE FROM FileDetail WHERE FileName LIKE @name", connection);
                        // '*' becomes '%', so the same pattern works in the LIKE that deletes the
                        // rows.
                        delete.Parameters.AddWithValue("@name", name.Replace('*', '%'));
                        delete.ExecuteNonQuery();
                    }
                }
            }
        }

        [Fact]
        public void TheChunksOfSeveralImagesInOneCallAreEachMergedIntoTheirImage()
        {
            byte[] jpeg = Jpeg();
            // Splits the JPEG at its midpoint; a 631-byte file would give 315 and 316 bytes.
            byte[] first = jpeg.Take(jpeg.Length / 2).ToArray(), second = jpeg.Skip(jpeg.Length / 2).ToArray();
            WithHostDocuments(documents =>
            {
                // A whole image, then the first half of another, then its second half.
                documents.SaveChunkFiles(technician.AccessToken, new[] { Chunk("pump.jpg", "images", jpeg, 0, 1), Chunk("valve.jpg", "images", first, 0, 2) });
                // The second call brings valve.jpg's last part, and its Status must be true.
                Assert.True(documents.SaveChunkFiles(technician.AccessToken, new[] { Chunk("valve.jpg", "images", second, 1, 2) }).Status);

                // Both images must be listed, each merged from its own chunks.
                var listed = documents.GetAllFiles(technician.AccessToken, "100", "SO100002", "1", "U-1002", false, "images", "TECH01");
                Assert.Contains(listed, f => f.FileName == "pump.jpg");
                Assert.Contains(listed, f => f.FileName == "valve.jpg");
            }, "pump.jpg", "valve.jpg");
        }

        [Fact]
        public void ASignOffUploadedInChunksIsListedUnderTheNameItIsRecordedWith()
        {
            WithHostDocuments(documents =>
            {
                // A single chunk, part 0 of 1, holding a minimal PDF.
                Assert.True(documents.SaveChunkFiles(technician.AccessToken, new[] { Chunk("signed.pdf", "signoff", System.Text.Encoding.ASCII.GetBytes("%PDF-1.4\n%%EOF\n"), 0, 1) }).Status);

                // The sign-off takes the name order_segment_technician_date_time.pdf, under which its details are recorded.
                Assert.Contains(documents.GetAllFiles(technician.AccessToken, "100", "SO100002", "1", "U-1002", false, "signoff", "TECH01"),
                    f => f.FileName.StartsWith("SO100002_1_TECH01_") && f.EmployeeName == technician.EmployeeName);
            }, "signed.pdf", "SO100002_1_TECH01_*.pdf");
        }
    }
}
