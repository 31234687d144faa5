/*
 * Builds and sends HTML email either through Microsoft Graph or through SMTP, chosen on each call
 * by the MFAEnabled entry of the settings dictionary. SendAllocationMail and PrepareAndSendMail
 * split a recipient string into addresses. Depending on that flag, they fill either a MailMessage
 * for SMTP or a small dictionary of ToEmail, CC, Subject and Body for Graph, and both then pass
 * everything to SendMail. SendMail either sends the Graph request and waits for it, or starts an
 * asynchronous SMTP send whose failure SendCompletedCallback logs later. The public methods log
 * their start, end and exceptions through the Logging utility and rethrow exceptions to their
 * caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Mail;
using Logging = pribeVik.Logging;
using System.Linq;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using Azure.Identity;
using Microsoft.Graph.Users.Item.SendMail;

namespace pribeVik.Notification
{
    public class Email
    {
        /// <summary>
        /// Prefix for the function names written to the log, as in "Email.SendMail".
        /// </summary>
        static String className = "Email";
        // Might want to look out for exception if multiple calls are being made asynchronously
        public void SendAllocationMail(string MailBody, string SubjectBody, string Email, Dictionary<string, string> smtpdic)
        {
            // Sends one mail to the addresses in Email, with no CC. smtpdic must hold MFAEnabled
            // to pick Graph; otherwise it must hold AdminEmailID and the SMTP keys that SendMail
            // reads. Log entries are filed under the fixed key "employee".
            String functionName = className + ".SendAllocationMail";
            string mailsettings = String.Empty;
            // Gates only the start and end entries; the exception entry in the catch below is
            // written even when this is false.
            var MasterLog_IsEnabled = Logging.LoggingConstants.EnableLog;

            if (MasterLog_IsEnabled)
            {
                // The mail body is left out of the logged parameters; only the subject and
                // recipients are recorded.
                mailsettings = " Parameters - SubjectBody:" + SubjectBody + Environment.NewLine
                    + "Email:" + Email + Environment.NewLine;
                Logging.LogUtility.AddLogDetails("employee", functionName, Logging.LoggingConstants.MSG_METHOD_START,
                    mailsettings, "", "", "");
            }
            try
            {
                // An empty Email sends nothing, yet the end entry is still logged and no error is
                // raised.
                if (Email != string.Empty)
                {
                    // On the Graph path this MailMessage stays empty. SendMail then reads it only
                    // for its log entries, which show a blank subject and recipient list.
                    MailMessage Msg = new MailMessage();
                    Dictionary<string, string> dictMFAData = new Dictionary<string, string>();

                    // The flag matches after trimming and lowering case, so " True " selects
                    // Graph, while a missing key or any other value selects SMTP.
                    if (smtpdic.Keys.Contains("MFAEnabled") && smtpdic["MFAEnabled"].ToString().Trim().ToLower() == "true")
                    {
                        dictMFAData.Add("ToEmail", Email);
                        dictMFAData.Add("Subject", SubjectBody);
                        dictMFAData.Add("Body", MailBody.Trim());
                        // SendMail reads the CC key without checking that it exists, so it is
                        // added as empty rather than left out.
                        dictMFAData.Add("CC", "");
                    }
                    else
                    {
                        // A missing AdminEmailID key makes the dictionary throw
                        // KeyNotFoundException here, which the catch below logs and rethrows.
                        Msg.From = new MailAddress(smtpdic["AdminEmailID"].ToString());
                        string[] EmailIDs = Email.Split(new char[] { ';', ',', ':', ' ', '|' });

                        foreach (string mail in EmailIDs)
                        {
                            if (!string.IsNullOrEmpty(mail))
                            {
                                try
                                {
                                    // An address that MailAddress rejects is dropped without a log
                                    // entry, and the remaining addresses are still added.
                                    Msg.To.Add(new MailAddress(mail));
                                }
                                catch { }
                            }
                        }

                        Msg.Subject = SubjectBody;
                        Msg.Body = MailBody.Trim();
                        // The body is sent as HTML on both paths; the Graph message in SendMail
                        // uses BodyType.Html.
                        Msg.IsBodyHtml = true;
                    }

                    // SendMail repeats the same MFAEnabled test to decide whether it reads Msg or
                    // dictMFAData.
                    SendMail(Msg, smtpdic, dictMFAData);
                }

                if (MasterLog_IsEnabled)
                {
                    Logging.LogUtility.AddLogDetails("employee", functionName, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // When start logging was off, the parameter text was never built, so it is built
                // here and the exception entry still names the subject and recipients.
                if (mailsettings == string.Empty)
                {
                    mailsettings = " Parameters - SubjectBody:" + SubjectBody + Environment.NewLine
                      + "Email:" + Email + Environment.NewLine;
                }
                Logging.LogUtility.AddLogDetails("employee", functionName, Logging.LoggingConstants.MSG_METHOD_EXCEPTION,
                   mailsettings, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        public void SendMail(MailMessage objMsg, Dictionary<string, string> smtpdic, Dictionary<string, string> dictMFAData)
        {
            // Sends either dictMFAData through Graph or objMsg through SMTP. objMsg is read for
            // its log text on both paths, even though only the SMTP path sends it.
            String functionName = className + ".SendMail";
            string mailsettings = String.Empty;
            var MasterLog_IsEnabled = Logging.LoggingConstants.EnableLog;

            if (MasterLog_IsEnabled)
            {
                mailsettings = " Parameters - SubjectBody:" + objMsg.Subject + Environment.NewLine
                    + "Email:" + objMsg.To.ToString() + Environment.NewLine;
                Logging.LogUtility.AddLogDetails("employee", functionName, Logging.LoggingConstants.MSG_METHOD_START,
                    mailsettings, "", "", "");
            }
            try
            {
                // Uses the same trimmed, case-insensitive test as the callers, so both agree on
                // which of objMsg or dictMFAData was filled.
                if (smtpdic.ContainsKey("MFAEnabled") && Convert.ToString(smtpdic["MFAEnabled"]).Trim().ToLower() == "true")
                {
                    // The app-only credential needs TenantId, ClientId and ClientSecreatValue in
                    // smtpdic, with the keys spelled exactly as here. A missing key throws
                    // KeyNotFoundException.
                    var tenantId = Convert.ToString(smtpdic["TenantId"]).Trim();
                    var clientId = Convert.ToString(smtpdic["ClientId"]).Trim();
                    var clientSecret = Convert.ToString(smtpdic["ClientSecreatValue"]).Trim();

                    var clientSecretCredential = new ClientSecretCredential(
                        tenantId, clientId, clientSecret);

                    // A new credential and client are built on every call; nothing is kept between
                    // sends.
                    GraphServiceClient graphServiceClient = new GraphServiceClient(clientSecretCredential);

                    List<Recipient> toRecipient = new List<Recipient>();

                    // dictMFAData must hold ToEmail, CC, Subject and Body. Both callers add all
                    // four keys on the Graph path.
                    if (!string.IsNullOrEmpty(dictMFAData["ToEmail"].Trim()))
                    {
                        // Uses the same separators as the SMTP path, and empty pieces from doubled
                        // separators are skipped rather than sent as blank recipients.
                        string[] toMailList = dictMFAData["ToEmail"].Split(new char[] { ';', ',', ':', ' ', '|' });
                        for (int i = 0; i < toMailList.Count(); i++)
                        {
                            if (string.IsNullOrEmpty(toMailList[i]))
                            {
                                continue;
                            }
                            Recipient toMailObject = new Recipient();
                            var emailAddress = new EmailAddress();
                            emailAddress.Address = toMailList[i];
                            toMailObject.EmailAddress = emailAddress;
                            toRecipient.Add(toMailObject);
                        }
                    }

                    List<Recipient> ccRecipient = new List<Recipient>();
                    // SendAllocationMail always passes an empty CC, so only PrepareAndSendMail can
                    // fill this list.
                    if (!string.IsNullOrEmpty(dictMFAData["CC"].Trim()))
                    {
                        string[] ccMailList = dictMFAData["CC"].Split(new char[] { ';', ',', ':', ' ', '|' });
                        for (int j = 0; j < ccMailList.Count(); j++)
                        {
                            if (string.IsNullOrEmpty(ccMailList[j]))
                            {
                                continue;
                            }
                            Recipient ccMailObject = new Recipient();
                            var emailAddress = new EmailAddress();
                            emailAddress.Address = ccMailList[j];
                            ccMailObject.EmailAddress = emailAddress;
                            ccRecipient.Add(ccMailObject);
                        }
                    }

                    // When both recipient lists end up empty, the check below skips the send
                    // without raising an error, and the end entry is still logged.
                    var message = new Message
                    {
                        Subject = dictMFAData["Subject"],
                        Body = new ItemBody
                        {
                            ContentType = BodyType.Html,
                            Content = dictMFAData["Body"]
                        },
                        ToRecipients = toRecipient,
                        CcRecipients = ccRecipient
                    };

                    // Will throw issue if to and cc values 
                    if (message.ToRecipients.Count > 0 || message.CcRecipients.Count > 0)
                    {
                        // SaveToSentItems keeps a copy of the mail in the sending mailbox.
                        var sendMailpostRequestBody = new SendMailPostRequestBody
                        {
                            Message = message,
                            SaveToSentItems = true

                        };

                        // PostAsync is waited on, so a Graph failure reaches the catch block
                        // below, and this method returns only after the mail is sent. The mail
                        // is sent as the AdminEmailID mailbox.
                        graphServiceClient.Users[smtpdic["AdminEmailID"].ToString().Trim()].SendMail.PostAsync(sendMailpostRequestBody).GetAwaiter().GetResult();
                    }
                }
                else
                {
                    // Create SMTP Client
                    SmtpClient SmtpClient = new SmtpClient(smtpdic["SMTPServer"].ToString());
                    // Wire up the event for when the Async send is completed
                    SmtpClient.SendCompleted += new SendCompletedEventHandler(SendCompletedCallback);
                    // A missing IsSSL key makes the indexer throw. A present value turns SSL on
                    // unless it equals "false" in any letter case, so "" or "yes" both enable it.
                    if (smtpdic["IsSSL"] != null && smtpdic["IsSSL"].ToString().ToLower() != "False".ToLower())
                    {
                        SmtpClient.EnableSsl = true;
                    }

                    if (smtpdic["SMTPPort"] != null && smtpdic["SMTPPort"].ToString() != "")
                    {
                        // A non-numeric port such as "25a" makes Convert.ToInt32 throw
                        // FormatException, which is logged and rethrown below. An empty value
                        // keeps SmtpClient's default port.
                        SmtpClient.Port = Convert.ToInt32(smtpdic["SMTPPort"]);
                    }
                    // Credentials are set only when user and password are both non-empty;
                    // otherwise the client keeps its default credential setting.
                    if (smtpdic["SMTPAuthUser"] != null && smtpdic["SMTPAuthUser"].ToString() != "" && smtpdic["SMTPAuthPwd"] != null && smtpdic["SMTPAuthPwd"].ToString() != "")
                    {
                        SmtpClient.Credentials = new System.Net.NetworkCredential(smtpdic["SMTPAuthUser"].ToString(), smtpdic["SMTPAuthPwd"].ToString());
                    }
                    // Actually send the message async
                    SmtpClient.SendAsync(objMsg, objMsg.From.Address ?? string.Empty);
                }

                // For SMTP the send is only started, so this end entry can be written before
                // delivery finishes. A delivery failure never reaches the catch below; it arrives
                // in SendCompletedCallback with the From address as its user state.
                if (MasterLog_IsEnabled)
                {
                    Logging.LogUtility.AddLogDetails("employee", functionName, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Built here when logging was off, as in the callers, so the exception entry
                // always carries the subject and recipients.
                if (mailsettings == string.Empty)
                {
                    mailsettings = " Parameters - SubjectBody:" + objMsg.Subject + Environment.NewLine
                        + "Email:" + objMsg.To.ToString() + Environment.NewLine;
                }
                Logging.LogUtility.AddLogDetails("employee", functionName, Logging.LoggingConstants.MSG_METHOD_EXCEPTION,
                    mailsettings, "", ex.Message, ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// Runs when an SMTP SendAsync started by SendMail finishes, and writes an exception entry
        /// only when e.Error is set.
        /// </summary>
        private static void SendCompletedCallback(object sender, AsyncCompletedEventArgs e)
        {
            string mailsettings = "";
            if (e.Error != null)
            {
                // SendMail passes the From address string as the user state, so it reaches the
                // string branch; the MailMessage branch handles a token that is the message
                // itself.
                if (e.UserState is MailMessage)
                {
                    MailMessage objmsg = (MailMessage)e.UserState;
                    mailsettings = " Parameters - SubjectBody:" + objmsg.Subject + Environment.NewLine
                   + "Email:" + objmsg.To.ToString() + Environment.NewLine;
                }
                else if (e.UserState is string)
                {
                    mailsettings = "Parameters - " + e.UserState.ToString();
                }
                // Filed under "employee" and the SendMail function name, so these entries sit
                // alongside SendMail's own exception entries.
                Logging.LogUtility.AddLogDetails("employee", className + ".SendMail",
                    Logging.LoggingConstants.MSG_METHOD_EXCEPTION, mailsettings, "", e.Error.Message, e.Error.StackTrace);
            }
        }

        /// <summary>
        /// To prepared and send the mail
        /// </summary>
        /// <param name="mailBody"></param>
        /// <param name="subjectBody"></param>        
        public void PrepareAndSendMail(string mailBody, string subjectBody, string emailTo, string emailCC, Dictionary<string, string> smtpdic, string employeeNo)
        {
            // Unlike the other methods, this name has no class prefix, and its entries are filed
            // under employeeNo rather than "employee".
            String functionName = "PrepareAndSendMail";
            string mailsettings = string.Empty;
            try
            {
                // Start and end entries need both the global switch and the per-employee trace
                // check; exception entries are written regardless.
                var EmployeeLog_Enabled = Logging.LoggingConstants.EnableLog && Logging.LogUtility.GetEmpForTraceLog(employeeNo);

                if (EmployeeLog_Enabled)
                {
                    mailsettings = "Parameters - employeeno:" + employeeNo.ToString() + Environment.NewLine + "emailTo:" + emailTo.ToString() + Environment.NewLine + "emailCC:" + emailCC.ToString() + Environment.NewLine;
                    Logging.LogUtility.AddLogDetails(employeeNo, functionName, Logging.LoggingConstants.MSG_METHOD_START, mailsettings, "", "", "");
                }
                MailMessage Msg = new MailMessage();
                Dictionary<string, string> dictMFAData = new Dictionary<string, string>();

                // Uses the same flag test as SendAllocationMail, but here the CC string is passed
                // through, so Graph mail can carry CC recipients.
                if (smtpdic.Keys.Contains("MFAEnabled") && smtpdic["MFAEnabled"].ToString().Trim().ToLower() == "true")
                {
                    dictMFAData.Add("ToEmail", emailTo);
                    dictMFAData.Add("Subject", subjectBody);
                    dictMFAData.Add("Body", mailBody.Trim());
                    dictMFAData.Add("CC", emailCC);
                }
                else
                {
                    Msg.From = new MailAddress(smtpdic["AdminEmailID"].ToString());
                    // An empty emailTo leaves To empty, and the message still goes to SendMail
                    // with whatever CC addresses were accepted.
                    if (emailTo != string.Empty)
                    {
                        string[] EmailToIDs = emailTo.Split(new char[] { ';', ',', ':', ' ', '|' });

                        foreach (string mail in EmailToIDs)
                        {
                            if (!string.IsNullOrEmpty(mail))
                            {
                                try
                                {
                                    Msg.To.Add(new MailAddress(mail));
                                }
                                catch { }

                            }
                        }
                    }

                    if (emailCC != string.Empty)
                    {
                        string[] EmailCCIDs = emailCC.Split(new char[] { ';', ',', ':', ' ', '|' });
                        // CC addresses are split and filtered the same way as To, and rejected
                        // ones are dropped without notice.
                        for (int i = 0; i < EmailCCIDs.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(Convert.ToString(EmailCCIDs[i])))
                            {
                                try
                                {
                                    Msg.CC.Add(new MailAddress(EmailCCIDs[i].ToString()));
                                }
                                catch { }
                            }
                        }
                    }

                    Msg.Subject = subjectBody;
                    Msg.Body = mailBody.Trim();
                    Msg.IsBodyHtml = true;
                }

                SendMail(Msg, smtpdic, dictMFAData);
                if (EmployeeLog_Enabled)
                {
                    Logging.LogUtility.AddLogDetails(employeeNo, functionName, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (mailsettings == string.Empty)
                {
                    mailsettings = "Parameters - employeeno:" + employeeNo.ToString() + Environment.NewLine + "emailTo:" + emailTo.ToString() + Environment.NewLine + "emailCC:" + emailCC.ToString() + Environment.NewLine;
                }
                Logging.LogUtility.AddLogDetails(employeeNo, functionName, Logging.LoggingConstants.MSG_METHOD_EXCEPTION,
                 mailsettings, "", ex.Message, ex.StackTrace);
                throw;
            }
        }
    }
}
