using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text.pdf;

namespace Tests.ReportManager
{
    /// <summary>
    /// The report templates and header image the services host ships (001's XMLFiles, Images), a scratch folder, and the
    /// strings a produced PDF page shows, read back with the package's PdfReader.
    /// </summary>
    internal static class ReportFiles
    {
        /// <summary>A file of the services host's site folder, e.g. ("XMLFiles", "PdfTag.xml").</summary>
        public static string HostFile(string folder, string name)
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "pribeVik.Services")))
            {
                dir = dir.Parent;
            }
            return Path.Combine(dir.FullName, "pribeVik.Services", "src", folder, name);
        }

        public static string ScratchFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pribeVikReports", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static int Pages(byte[] pdf)
        {
            return new PdfReader(pdf).NumberOfPages;
        }

        /// <summary>The text strings drawn on the page, joined by '|'.</summary>
        public static string Text(byte[] pdf, int page)
        {
            string content = Encoding.ASCII.GetString(new PdfReader(pdf).GetPageContent(page));
            return string.Join("|", Regex.Matches(content, @"\(((?:\\.|[^\\)])*)\)").Cast<Match>().Select(m => m.Groups[1].Value));
        }
    }
}
