using System;
using System.Collections;
using iTextSharp.text;
using iTextSharp.text.pdf;
using pribeVik.ReportManager.DataContracts;

namespace pribeVik.ReportManager
{
    /// <summary>
    /// Page event handler of the sign-off report: draws the segment's header table (logo, dealer,
    /// service order and segment, invoice address) at the top of every page, and counts generic
    /// tags. The report sets one handler per segment, so each segment's pages carry its own header.
    /// </summary>
    internal class MyPageEvents : PdfPageEventHelper
    {
        private string fontName = "HELVETICA";
        private int headerFontSize = 14;
        private int dataFontSize = 8;
        private SortedList speakers = new SortedList();

        public TS_Header REPORT_HEADER { get; set; }

        public string REPORTHEADER_IMAGE { get; set; }

        public string culture { get; set; }

        /// <summary>
        /// The dealer key of the configuration, lower-cased (set by the filtered report).
        /// </summary>
        public string dealer { get; set; }

        /// <summary>
        /// Position of the segment in a report of several segments, 0 for the first.
        /// </summary>
        public int SignOffReportNo { get; set; }

        public SortedList Speakers
        {
            get { return speakers; }
        }

        public override void OnGenericTag(PdfWriter writer, Document document, Rectangle rect, String text)
        {
            if (speakers.Contains(text))
            {
                ((Speaker)speakers[text]).Occurrance++;
            }
            else
            {
                speakers.Add(text, new Speaker(text));
            }
        }

        public override void OnStartPage(PdfWriter writer, Document document)
        {
            try
            {
                Font FONT_TITLE, FONT_LABELS, FONT_DATA;
                if (culture == "4")
                {
                    BaseFont bfSimHei = BaseFont.CreateFont(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "simhei.ttf"), BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                    FONT_TITLE = new Font(bfSimHei, headerFontSize, Font.BOLD);
                    FONT_LABELS = new Font(bfSimHei, dataFontSize, Font.BOLD);
                    FONT_DATA = new Font(bfSimHei, dataFontSize, Font.NORMAL);
                }
                else
                {
                    FONT_TITLE = FontFactory.GetFont(fontName, headerFontSize, Font.BOLD);
                    FONT_LABELS = FontFactory.GetFont(fontName, dataFontSize, Font.BOLD);
                    FONT_DATA = FontFactory.GetFont(fontName, dataFontSize, Font.NORMAL);
                }

                Table table = new Table(8, 4);
                table.Width = 100;
                table.Border = 1;
                table.Padding = 0;
                table.Cellpadding = 2;
                table.Spacing = 0;
                table.SetWidths(new int[8] { 13, 13, 12, 12, 12, 12, 13, 13 });

                // Rows 0-2: the logo (columns 0-1), the dealer (columns 2-4), the title and the
                // order (columns 5-7); row 3: the invoice address.
                Cell cell;
                if (System.IO.File.Exists(REPORTHEADER_IMAGE))
                {
                    cell = new Cell(Image.GetInstance(REPORTHEADER_IMAGE));
                }
                else
                {
                    cell = new Cell(new Phrase("", FONT_DATA));
                }
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                cell.Rowspan = 3;
                cell.Colspan = 2;
                table.AddCell(cell, 0, 0);

                cell = new Cell(new Phrase(REPORT_HEADER.DEALER_1, FONT_LABELS));
                cell.AddElement(new Phrase(Environment.NewLine + REPORT_HEADER.DEALER_2 + Environment.NewLine + REPORT_HEADER.DEALER_3 + Environment.NewLine + REPORT_HEADER.DEALER_TEL, FONT_DATA));
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                cell.Rowspan = 3;
                cell.Colspan = 3;
                table.AddCell(cell, 0, 2);

                cell = new Cell(new Phrase(CultureData.GetContMappByKey(culture, "_SignOffReport_"), FONT_TITLE));
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                cell.Colspan = 3;
                table.AddCell(cell, 0, 5);

                cell = new Cell(new Phrase(CultureData.GetContMappByKey(culture, "_ServiceOrder_"), FONT_LABELS));
                cell.BackgroundColor = Color.LIGHT_GRAY;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                table.AddCell(cell, 1, 5);
                cell = new Cell(new Phrase(REPORT_HEADER.SERVICE_ORDER + " - " + REPORT_HEADER.SEG_NO, FONT_DATA));
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                cell.Colspan = 2;
                table.AddCell(cell, 1, 6);

                cell = new Cell(new Phrase(CultureData.GetContMappByKey(culture, "_ServiceType_"), FONT_LABELS));
                cell.BackgroundColor = Color.LIGHT_GRAY;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                table.AddCell(cell, 2, 5);
                cell = new Cell(new Phrase(REPORT_HEADER.SERVICE_TYPE, FONT_DATA));
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                cell.Colspan = 2;
                table.AddCell(cell, 2, 6);

                cell = new Cell(new Phrase(CultureData.GetContMappByKey(culture, "_InvoiceTo_"), FONT_LABELS));
                cell.BackgroundColor = Color.LIGHT_GRAY;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                cell.Colspan = 2;
                table.AddCell(cell, 3, 0);
                cell = new Cell(new Phrase(REPORT_HEADER.INVOICE_TO_1 + " " + REPORT_HEADER.INVOICE_TO_2 + " " + REPORT_HEADER.INVOICE_TO_3 + " " + REPORT_HEADER.INVOICE_TO_4 + " " + REPORT_HEADER.INVOICE_TO_5, FONT_DATA));
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                cell.Colspan = 6;
                table.AddCell(cell, 3, 2);

                // Like the time card's header, the table flows into the page body ahead of the
                // content; an error reaches the report's caller.
                document.Add(table);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
