// Plain stand-in for Microsoft.Reporting.WebForms' ReportViewer (a report renderer, not rebuilt
// here), written from the site's callers (MyTimes, LaborDetailReport, LaborReportParameterForm).
// It does not read the .rdlc layout: it renders the report's display name, its parameters and
// each data source as a plain HTML table of the rows' public properties.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Reporting.WebForms
{
    public class ReportViewer : WebControl
    {
        public ReportViewer() : base(HtmlTextWriterTag.Div) { }

        /// <summary>Declared so that markup can wire it; this stand-in has no refresh button that raises it.</summary>
        public event CancelEventHandler ReportRefresh;

        public LocalReport LocalReport { get; } = new LocalReport();

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.H3);
            writer.WriteEncodedText(LocalReport.DisplayName ?? string.Empty);
            writer.RenderEndTag();
            foreach (ReportParameter parameter in LocalReport.Parameters)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.WriteEncodedText(parameter.Name + ": " + string.Join(", ", parameter.Values));
                writer.RenderEndTag();
            }
            foreach (ReportDataSource source in LocalReport.DataSources)
            {
                RenderTable(writer, source);
            }
        }

        private static void RenderTable(HtmlTextWriter writer, ReportDataSource source)
        {
            List<object> rows = (source.Value as IEnumerable)?.Cast<object>().Where(r => r != null).ToList() ?? new List<object>();
            PropertyInfo[] columns = rows.Count > 0 ? rows[0].GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance) : new PropertyInfo[0];
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "report_table");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            foreach (PropertyInfo column in columns)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Th);
                writer.WriteEncodedText(column.Name);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
            foreach (object row in rows)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                foreach (PropertyInfo column in columns)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.WriteEncodedText(column.GetIndexParameters().Length == 0 ? (column.GetValue(row)?.ToString() ?? string.Empty) : string.Empty);
                    writer.RenderEndTag();
                }
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }

    public class LocalReport
    {
        private readonly List<ReportParameter> parameters = new List<ReportParameter>();

        public string DisplayName { get; set; }

        public string ReportEmbeddedResource { get; set; }

        /// <summary>
        /// Stored but ignored: this stub renders no links, unlike the library's viewer, where the
        /// flag decides whether hyperlinks in the report are followed.
        /// </summary>
        public bool EnableHyperlinks { get; set; }

        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();

        internal IEnumerable<ReportParameter> Parameters => parameters;

        /// <summary>Sets a parameter, replacing one of the same name.</summary>
        public void SetParameters(ReportParameter parameter)
        {
            parameters.RemoveAll(p => p.Name == parameter.Name);
            parameters.Add(parameter);
        }

        /// <summary>
        /// Empty in this stub, unlike the library's LocalReport, whose Refresh reprocesses the
        /// report. Here each render reads the current parameters and data sources anyway.
        /// </summary>
        public void Refresh() { }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Values = new List<string> { value };
        }

        public string Name { get; }

        public IList<string> Values { get; }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; }

        public object Value { get; }
    }
}
