/*
 * Builds and reads cXML messages for a PunchOut exchange. GenerateAuthenticationXML produces a
 * PunchOutSetupRequest that carries the caller's credentials and return URL.
 * GetAuthenticationResponse takes the start-page URL out of the reply when its Status code is 200,
 * and GetItemsFromCart turns a returned cart message into an Items array. Each method gives its
 * XmlDocument a cXMLResolver built from the DTD file path. The readers report status through out
 * parameters and find most elements by child position, so they depend on the element order of the
 * incoming cXML. All three methods catch exceptions and return whatever they had built so far
 * instead of throwing.
 */
using System;
using System.Web;
using System.Xml;
using System.Text;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using DataContracts.IxberiaSetup;

namespace ServiceOrder
{
    /// <summary>
    /// Holds only static methods and no fields, so no state is shared and the methods can be called
    /// in any order.
    /// </summary>
    public class IxberiaXMLHelper
    {
        /// <summary>
        /// Returns the document serialized with InnerXml, which includes the XML declaration and
        /// DOCTYPE. The Header holds Sender/Credential with UserID as Identity and Password as
        /// SharedSecret. The Request holds a create PunchOutSetupRequest with BuyerCookie, a User
        /// extrinsic set to IxberiaId, and callbackURL under BrowserFormPost/URL.
        /// </summary>
        public static string GenerateAuthenticationXML(string UserID, string Password, string IxberiaId, string callbackURL, string DTDfilepath)
        {
          
            //*********************************************************************************************
            //^*****Generate Authentication XML*****
            //*********************************************************************************************
            XmlDocument docStatusRequest = new XmlDocument();

            try
            {
                // The resolver is set before any node is added. The DOCTYPE appended below names
                // cXML as the root, so the root element created later must keep that name.
                docStatusRequest.XmlResolver = new cXMLResolver(DTDfilepath);
                // Appending XmlDeclaration
                XmlDeclaration decStatusRequest = docStatusRequest.CreateXmlDeclaration("1.0", "UTF-8", null);
                docStatusRequest.AppendChild(decStatusRequest);

                // Appending XmlDocumentType for DTD Reference
                XmlDocumentType typeStatusRequest = docStatusRequest.CreateDocumentType("cXML", null, "http://xml.cxml.org/schemas/cXML/1.1.007/cXML.dtd", null);
                docStatusRequest.AppendChild(typeStatusRequest);

                // Appending root Element
                XmlElement cXmlElement = docStatusRequest.CreateElement("cXML");
                cXmlElement.SetAttribute("version", "1.0");
                cXmlElement.SetAttribute("xml:lang", "en-US");
                // A fresh GUID plus a fixed suffix gives each generated message its own payloadID.
                string payloadID = System.Guid.NewGuid().ToString() + "@supplier-portal.example";
                byte[] cookieBytes = new byte[4];
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(cookieBytes);
                }
                // Four random bytes are read as an unsigned 32-bit value and reduced modulo 99999,
                // giving a cookie from 0 to 99998, so the cast to int cannot overflow. For
                // example, 4,294,967,295 % 99999 = 10,245.
                int BuyerCookie = (int)(BitConverter.ToUInt32(cookieBytes, 0) % 99999);
                cXmlElement.SetAttribute("payloadID", payloadID);
                // Uses local clock time and writes no time-zone offset.
                cXmlElement.SetAttribute("timestamp", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
                docStatusRequest.AppendChild(cXmlElement);

                // Appending Header Element and Child Elements
                XmlElement eleHeader = (XmlElement)cXmlElement.AppendChild(docStatusRequest.CreateElement("Header"));

                // Appending Request Element and Child Elements
                XmlElement eleRequest = (XmlElement)cXmlElement.AppendChild(docStatusRequest.CreateElement("Request"));
                // Populating sender info
                XmlElement eleSender = (XmlElement)eleHeader.AppendChild(docStatusRequest.CreateElement("Sender"));
                XmlElement eleUserAgent = (XmlElement)eleSender.AppendChild(docStatusRequest.CreateElement("UserAgent"));
                eleUserAgent.AppendChild(docStatusRequest.CreateTextNode("pribeVik"));
                XmlElement eleCredential = (XmlElement)eleSender.AppendChild(docStatusRequest.CreateElement("Credential"));
                // The credential domain is fixed to DUNS whatever UserID holds.
                eleCredential.SetAttribute("domain", "DUNS");                
                eleCredential.AppendChild(docStatusRequest.CreateElement("Identity")).AppendChild(docStatusRequest.CreateTextNode(UserID));                
                eleCredential.AppendChild(docStatusRequest.CreateElement("SharedSecret")).AppendChild(docStatusRequest.CreateTextNode(Password));
                
                //&&&&& PunchOutSetupRequest Element &&&&&
                XmlElement elePunchOutSetupRequest = (XmlElement)eleRequest.AppendChild(docStatusRequest.CreateElement("PunchOutSetupRequest"));
                elePunchOutSetupRequest.SetAttribute("operation", "create");
                // *** Buyer Cookie ***
                eleRequest = (XmlElement)elePunchOutSetupRequest.AppendChild(docStatusRequest.CreateElement("BuyerCookie"));                
                eleRequest.AppendChild(docStatusRequest.CreateTextNode(BuyerCookie.ToString()));


                // *** User username ***
                eleRequest = (XmlElement)elePunchOutSetupRequest.AppendChild(docStatusRequest.CreateElement("Extrinsic"));
                eleRequest.SetAttribute("name", "User");
                eleRequest.AppendChild(docStatusRequest.CreateTextNode(IxberiaId));

                // *** Client URL ***
                eleRequest = (XmlElement)elePunchOutSetupRequest.AppendChild(docStatusRequest.CreateElement("BrowserFormPost"));
                // eleRequest is reused as a cursor. Here it moves into BrowserFormPost, so the URL
                // element nests inside that element and not beside it.
                eleRequest = (XmlElement)eleRequest.AppendChild(docStatusRequest.CreateElement("URL"));
                eleRequest.AppendChild(docStatusRequest.CreateTextNode(callbackURL));
            }
            catch (WebException ex)
            {
                string ret = string.Empty;
                if (ex.Response != null)
                {
                    using (WebResponse response = ex.Response)
                    {
                        HttpWebResponse httpResponse = (HttpWebResponse)response;
                        using (Stream data = response.GetResponseStream())
                        using (var reader = new StreamReader(data))
                        {
                            ret = reader.ReadToEnd();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }

            // If building stops partway, the partly built document is still serialized and
            // returned. If nothing was appended, that is an empty string.
            return docStatusRequest.InnerXml;
        }

        /// <summary>
        /// Parses the setup response string. The out values start empty and stay empty if parsing
        /// fails before Status is read. Any exception makes the method return an empty string.
        /// </summary>
        public static string GetAuthenticationResponse(string xmlresponse, string DTDfilepath, out string statuscode, out string statusmessage)
        {
            string xmlreturnfromresponse = "";
            statuscode = "";
            statusmessage = "";
            try
            {

                XmlDocument docReturnData = new XmlDocument();
                docReturnData.XmlResolver = new cXMLResolver(DTDfilepath);
                docReturnData.LoadXml(xmlresponse);
                //To fetch the tag node
                XmlNodeList listNode = docReturnData.GetElementsByTagName("Status");
                // A response with no Status element leaves both out values empty, so the URL
                // lookup below is skipped.
                if (listNode.Item(0) != null)
                {
                    // The code and message are read by attribute position, not by name. A Status
                    // written with code then text yields, for example, "200" and "OK"; reversed
                    // attributes would swap them.
                    statuscode = listNode.Item(0).Attributes.Item(0).Value;
                    statusmessage = listNode.Item(0).Attributes.Item(1).Value;
                }
                if (statuscode == "200")
                {
                    // The check needs exactly "200". InnerXml is used rather than InnerText, so
                    // escaped characters stay encoded, for example &amp; in the URL remains &amp;.
                    xmlreturnfromresponse = docReturnData.GetElementsByTagName("URL").Item(0).InnerXml;
                }

            }
            catch (WebException ex)
            {
                string ret = string.Empty;
                if (ex.Response != null)
                {

                    using (WebResponse response = ex.Response)
                    {
                        HttpWebResponse httpResponse = (HttpWebResponse)response;
                        using (Stream data = response.GetResponseStream())
                        using (var reader = new StreamReader(data))
                        {
                            ret = reader.ReadToEnd();
                        }
                    }

                }
            }
            catch (Exception ex)
            {
            }

            return xmlreturnfromresponse;




        }

        /// <summary>
        /// Returns one Items per ItemIn, and every item carries the same From, To and Sender
        /// identities taken from the Header. If parsing fails before the array is created, the
        /// result is null and both status values stay empty.
        /// </summary>
        public static Items[] GetItemsFromCart(string xmlresponse, string DTDfilepath, out string statuscode, out string statusmessage)
        {

            Items[] itemarray = null;
            statuscode = "";
            statusmessage = "";
            try
            {

                XmlDocument document = new XmlDocument();
                document.XmlResolver = new cXMLResolver(DTDfilepath);
                document.LoadXml(xmlresponse);
                XmlNodeList headerlist = document.GetElementsByTagName("Header");
                // ChildNodes[0] of the first Message is taken as the message body.
                // GetElementsByTagName searches all of its descendants, so ItemIn elements are
                // collected in document order.
                XmlNodeList list = ((XmlElement)(document.GetElementsByTagName("Message").Item(0).ChildNodes[0])).GetElementsByTagName("ItemIn");
                itemarray = new Items[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    itemarray[i] = new Items();
                    // Each item has its own try block, so a malformed item keeps the fields set
                    // before the failure and the loop goes on to the next item.
                    try
                    {
                        // Header children are taken by position: 0 is From, 1 is To and 2 is
                        // Sender. Each reads Identity under its own first child. XmlDocument drops
                        // insignificant whitespace by default, but a comment node would still
                        // shift these positions.
                        if (headerlist.Item(0).ChildNodes[0].ChildNodes[0]["Identity"] != null)
                            itemarray[i].From = headerlist.Item(0).ChildNodes[0].ChildNodes[0]["Identity"].InnerText;
                        else
                            itemarray[i].From = "";
                        if (headerlist.Item(0).ChildNodes[1].ChildNodes[0]["Identity"] != null)
                            itemarray[i].To = headerlist.Item(0).ChildNodes[1].ChildNodes[0]["Identity"].InnerText;
                        else
                            itemarray[i].To = "";
                        if (headerlist.Item(0).ChildNodes[2].ChildNodes[0]["Identity"] != null)
                            itemarray[i].Sender = headerlist.Item(0).ChildNodes[2].ChildNodes[0]["Identity"].InnerText;
                        else
                            itemarray[i].Sender = "";
                        // A missing quantity attribute defaults to "1". All values are kept as
                        // unparsed strings.
                        if (list[i].Attributes["quantity"] != null)
                            itemarray[i].Quantity = list[i].Attributes["quantity"].Value;
                        else
                            itemarray[i].Quantity = "1";
                        // An ItemIn's ChildNodes[0] is read for the part IDs and ChildNodes[1] for
                        // the detail fields, again by position.
                        if (list[i].ChildNodes[0]["SupplierPartID"] != null)
                            itemarray[i].SupplierPartID = list[i].ChildNodes[0]["SupplierPartID"].InnerText;
                        else
                            itemarray[i].SupplierPartID = "";
                        if (list[i].ChildNodes[0]["SupplierPartAuxiliaryID"] != null)
                            itemarray[i].SupplierPartAuxiliaryID = list[i].ChildNodes[0]["SupplierPartAuxiliaryID"].InnerText;
                        else
                            itemarray[i].SupplierPartAuxiliaryID = "";
                        // UnitPrice takes the element's whole InnerText, which is the text of its
                        // nested content. A missing price defaults to "0.00".
                        if (list[i].ChildNodes[1]["UnitPrice"] != null)
                            itemarray[i].UnitPrice = list[i].ChildNodes[1]["UnitPrice"].InnerText;
                        else
                            itemarray[i].UnitPrice = "0.00";
                        if (list[i].ChildNodes[1]["Description"] != null)
                            itemarray[i].Description = list[i].ChildNodes[1]["Description"].InnerText;
                        else
                            itemarray[i].Description = "";
                        if (list[i].ChildNodes[1]["UnitOfMeasure"] != null)
                        {
                            itemarray[i].UOM = list[i].ChildNodes[1]["UnitOfMeasure"].InnerText;
                            // Only "EA" sets UOMDescription, to "EACH". Other units, or a missing
                            // UnitOfMeasure, leave UOMDescription unassigned.
                            if (list[i].ChildNodes[1]["UnitOfMeasure"].InnerText == "EA")
                            {
                                itemarray[i].UOMDescription = "EACH";
                            }
                        }
                        else
                            itemarray[i].UOM = "";
                        if (list[i].ChildNodes[1]["ManufacturerPartID"] != null)
                            itemarray[i].ManufacturerPartID = list[i].ChildNodes[1]["ManufacturerPartID"].InnerText;
                        else
                            itemarray[i].ManufacturerPartID = "";
                        if (list[i].ChildNodes[1]["ManufacturerName"] != null)
                            itemarray[i].ManufacturerName = list[i].ChildNodes[1]["ManufacturerName"].InnerText;
                        else
                            itemarray[i].ManufacturerName = "";

                        // Classification is read with no null check. An item without one stops
                        // here, keeping the fields above and leaving both classification pairs
                        // unset.
                        itemarray[i].ClassificationDMN1 = list[i].ChildNodes[1]["Classification"].InnerText;

                        if (list[i].ChildNodes[1]["Classification"].HasAttribute("domain"))
                        {
                            itemarray[i].CDomain1 = list[i].ChildNodes[1]["Classification"].GetAttribute("domain");
                        }
                        else
                        {
                            itemarray[i].CDomain1 = string.Empty;
                        }

                        // The second classification is read only from the element right after the
                        // first. A null NextSibling ends this item, and a sibling with another
                        // name leaves ClassificationDMN2 and CDomain2 unset.
                        if (list[i].ChildNodes[1]["Classification"].NextSibling.Name.ToLower().Equals("classification"))
                        {
                            itemarray[i].ClassificationDMN2 = list[i].ChildNodes[1]["Classification"].NextSibling.InnerText;
                            if (list[i].ChildNodes[1]["Classification"].NextSibling.Attributes["domain"].Value != string.Empty)
                            {
                                itemarray[i].CDomain2 = list[i].ChildNodes[1]["Classification"].NextSibling.Attributes["domain"].Value;
                            }
                            else
                            {
                                itemarray[i].CDomain2 = string.Empty;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }

                }
                // Set once the loop ends, even when single items failed inside their own try
                // blocks.
                statuscode = "200";
                statusmessage = "OK";

            }
            catch (Exception ex)
            {

            }
            return itemarray;
        }

    }
}
