/*
 * Plain holder for mail content, template choice and SMTP connection settings; it carries no
 * serialization attributes and has no behaviour.
 */
using System;

namespace pribeVik.ReportManager.DataContracts
{
    public class MailManager
    {
        public string MailSubject { get; set; }
        public string MailBody { get; set; }
        public string TemplateName { get; set; }
        /// <summary>
        /// Flag that the caller can read to decide whether to send at all; nothing in this class
        /// acts on it.
        /// </summary>
        public bool SendMail { get; set; }
        public string CopyToEmailID { get; set; }
        public Boolean IsSSL { get; set; }
        public string SMTPAuthUser { get; set; }
        public string SMTPAuthPwd { get; set; }
        /// <summary>
        /// The port is kept as a string, so whoever reads it must convert it to a number.
        /// </summary>
        public string SMTPPort { get; set; }
        public string SMTPServer { get; set; }
    }
}
