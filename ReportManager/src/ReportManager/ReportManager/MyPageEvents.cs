/*
 * Draws the repeating header of a daily time sheet PDF built with iTextSharp, and holds a few
 * XML-parsing helpers. MyPageEvents acts as the page event handler: at each page start it builds
 * an eight-column table from REPORT_HEADER, fetches every label through
 * CultureData.GetContMappByKey with its culture, and adds the table to the document; the first
 * page also gets a block of shift hours. OnGenericTag counts generic tags into Speaker objects
 * kept in a sorted list keyed by tag text. MyHandler and MyMap extend iTextSharp's XML handler and
 * tag map so that closing a SPEAKER element appends an empty paragraph. REPORT_HEADER, culture and
 * REPORTHEADER_IMAGE need to be set before the first page starts.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using pribeVik.Settings;
using DataContracts.ReportManager;

namespace ReportManager.ReportManager
{
    internal class MyPageEvents : PdfPageEventHelper
    {
        #region Variables

        /// <summary>
        /// bf, cb and template are created once in OnOpenDocument; OnStartPage builds its own fonts
        /// and does not read them.
        /// </summary>
        private BaseFont bf;
        private byte[] _img_bytes;
        private PdfContentByte cb;
        private PdfTemplate template;

        //String Font Settings
        private string fontName = "HELVETICA";

        //Font sizes
        private int headerFontSize = 20;
        /// <summary>
        /// dataFontSize sizes the label and value cells, headerFontSize the large title cell
        /// through FONT_DATA, and hiddenRowFontSize the spacer row in the Helvetica branch.
        /// </summary>
        private int dataFontSize = 8;
        private int hiddenRowFontSize = 4;

        /// <summary>
        /// Custom .NET pattern for TransactionDate: two-digit day, month abbreviation taken from
        /// the current culture, four-digit year.
        /// </summary>
        private string dateFormat = "dd-MMM-yyyy";
        /// <summary>
        /// Maps tag text to its Speaker; SortedList keeps the keys in sorted order for whoever
        /// reads Speakers.
        /// </summary>
        private SortedList speakers = new SortedList();
        /// <summary>
        /// Holds the plain text of the most recent chapter title seen by OnChapter.
        /// </summary>
        private string act = "";
        #endregion

        public byte[] IMG_BYTES
        {
            get { return _img_bytes; }
            set { _img_bytes = value; }
        }

       
        /// <summary>
        /// Supplies every value in the header table, and OnStartPage dereferences it on each page,
        /// so it must be assigned before the document starts its first page.
        /// </summary>
        public TC_Header REPORT_HEADER
        {
            get;
            set;
        }

        /// <summary>
        /// File.Exists returns false for a null or empty path, so leaving this unset gives a blank
        /// logo area rather than an error.
        /// </summary>
        public string REPORTHEADER_IMAGE { 
            get;
            set; }

        /// <summary>
        /// Culture code passed to every label lookup; the exact string "4" selects the SimHei
        /// branch in OnStartPage, and any other value, including null, uses Helvetica from
        /// FontFactory.
        /// </summary>
        public string culture { get; set; }

        /*
        * Called when a generic tag is found; counts the occurrences of each tag.
        */
        public override void OnGenericTag(PdfWriter writer, Document document, Rectangle rect, String text)
        {
            // The first sighting creates a Speaker whose count starts at 1, and each later one
            // adds 1, so three tags with the same text leave Occurrance at 3.
            if (speakers.Contains(text))
            {
                ((Speaker)speakers[text]).Occurrance++;
            }
            else
            {
                speakers.Add(text, new Speaker(text));
            }
        }

        public override void OnOpenDocument(PdfWriter writer, Document document)
        {
            try
            {
                // Helvetica with CP1252 encoding, not embedded in the PDF.
                bf = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);
                cb = writer.DirectContent;
                template = cb.CreateTemplate(50, 50);
            }
            catch (DocumentException)
            {
            }
            catch (System.IO.IOException)
            {
            }
        }

        /// <summary>
        /// Joins the content of every chunk in the title, so a title split across styled chunks is
        /// kept as one string in act.
        /// </summary>
        public override void OnChapter(PdfWriter writer, Document document, float paragraphPosition, Paragraph title)
        {
            StringBuilder buf = new StringBuilder();
            foreach (Chunk chunk in title.Chunks)
            {
                buf.Append(chunk.Content);
            }
            act = buf.ToString();
        }

        public override void OnStartPage(PdfWriter writer, Document document)
        {
            try
            {
                Font FONT_HEADER, FONT_LABELS, FONT_DATA, FONT_HIDDENROW;



                if (culture == "4")
                {
                    //Chinese Fonts
                    BaseFont bfSimHei = BaseFont.CreateFont((System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "simhei.ttf")), BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                    //SimHei
                    FONT_HEADER = new Font(bfSimHei, dataFontSize, 1);
                    // The SimHei file is read from the system fonts folder with IDENTITY_H
                    // encoding and is not embedded; if the file is absent, CreateFont throws and
                    // the exception leaves OnStartPage.
                    FONT_LABELS = new Font(bfSimHei, dataFontSize, 0);
                    FONT_DATA = new Font(bfSimHei, headerFontSize, 1);
                    FONT_HIDDENROW = new Font(bfSimHei, dataFontSize, 1, Color.WHITE);
                }
                else
                {
                    // FONT_HEADER is 8pt bold for the grey label cells, FONT_LABELS 8pt normal for
                    // values, and FONT_DATA 20pt bold for the title; style 1 is bold and 0 is
                    // normal.
                    FONT_HEADER = FontFactory.GetFont(fontName, dataFontSize, 1);
                    FONT_LABELS = FontFactory.GetFont(fontName, dataFontSize, 0);
                    FONT_DATA = FontFactory.GetFont(fontName, headerFontSize, 1);
                    FONT_HIDDENROW = FontFactory.GetFont(fontName, hiddenRowFontSize, 1, Color.WHITE);
                }

                //Table for Header
                Table table = new Table(8, 8);//no of cols, no of rows
                // Width 100 is a percentage, so the table spans the full usable page width.
                table.Width = (float)100.0;
                table.Border = 1;
                table.Padding = 0;
                table.Cellpadding = 2;
                table.Spacing = 0;

                // Relative widths summing to 100, so each number is a share of the page width: the
                // two outer pairs of columns get 13 each and the four middle columns 12 each.
                table.SetWidths(new int[8] { 13, 13, 12, 12, 12, 12, 13, 13 });

                Cell cell;
                Image logo;
                // When the image file is missing, logo is null and the two-column, three-row logo
                // area is left empty.
                if (System.IO.File.Exists(REPORTHEADER_IMAGE))
                {
                    logo = Image.GetInstance(REPORTHEADER_IMAGE);
                }
                else
                    logo = null;
                // Rows 0 to 2 hold the logo in columns 0-1, the title in columns 2-5, a grey label
                // in column 6 and its value in column 7; AddCell takes the row first, then the
                // column.
                cell = logo != null ? new Cell(logo) : new Cell(new Phrase("", FONT_LABELS));
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                cell.Rowspan = 3;
                cell.Colspan = 2;
                table.AddCell(cell, 0, 0);

                // When no translation exists for "_DailyTimeSheet_", GetContMappByKey returns the
                // key itself and that text is printed as the title.
                cell = new Cell(new Phrase(CultureData.GetContMappByKey(culture, "_DailyTimeSheet_"), FONT_DATA));
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                cell.Rowspan = 3;
                cell.Colspan = 4;
                table.AddCell(cell, 0, 2);

                cell = new Cell(new Phrase(CultureData.GetContMappByKey(culture, "_Date_"), FONT_HEADER));
                cell.BackgroundColor = Color.LIGHT_GRAY;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                table.AddCell(cell, 0, 6);
                cell = new Cell(new Phrase(REPORT_HEADER.TransactionDate.ToString(dateFormat), FONT_LABELS));
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                table.AddCell(cell, 0, 7);

                cell = new Cell(new Phrase(CultureData.GetContMappByKey(culture, "_Employee#_"), FONT_HEADER));
                cell.BackgroundColor = Color.LIGHT_GRAY;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                table.AddCell(cell, 1, 6);
                // EmployeeNo and EmployeeName are placed as given; the DAL has already trimmed the
                // number.
                cell = new Cell(new Phrase(REPORT_HEADER.EmployeeNo, FONT_LABELS));
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                table.AddCell(cell, 1, 7);

                cell = new Cell(new Phrase(CultureData.GetContMappByKey(culture, "_EmployeeName_"), FONT_HEADER));
                cell.BackgroundColor = Color.LIGHT_GRAY;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                table.AddCell(cell, 2, 6);
                cell = new Cell(new Phrase(REPORT_HEADER.EmployeeName, FONT_LABELS));
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                table.AddCell(cell, 2, 7);

                // PageNumber is 1 only while the first page starts, so rows 3 to 6 exist only
                // there; later pages show just the three header rows, although the table still
                // declares eight.
                if (document.PageNumber == 1)
                {
                    // White 4pt text turns row 3 into a thin spacer between the header and the
                    // breakdown; the words are in the PDF but do not show against a white
                    // background.
                    cell = new Cell(new Phrase(" hidden row ", FONT_HIDDENROW));
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.Colspan = 8;
                    table.AddCell(cell, 3, 0);

                    // Empty blocks three rows high and two columns wide, at columns 0-1 here and
                    // 6-7 further down, flank the breakdown so it sits under the title columns
                    // 2-5.
                    cell = new Cell(new Phrase("", FONT_LABELS));
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.Rowspan = 3;
                    cell.Colspan = 2;
                    table.AddCell(cell, 4, 0);
                    cell = new Cell(new Phrase(CultureData.GetContMappByKey(culture, "_TotalShiftBreakdown_"), FONT_HEADER));
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.Colspan = 4;
                    table.AddCell(cell, 4, 2);

                    cell = new Cell(new Phrase(CultureData.GetContMappByKey(culture, "_N/T_"), FONT_HEADER));
                    cell.BackgroundColor = Color.LIGHT_GRAY;
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    table.AddCell(cell, 5, 2);
                    // The "0.00" format always prints two decimals, so 7.5 hours shows as 7.50 and
                    // 10 as 10.00, using the current culture's decimal separator.
                    cell = new Cell(new Phrase(REPORT_HEADER.NTHours.ToString("0.00"), FONT_LABELS));
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    table.AddCell(cell, 6, 2);

                    cell = new Cell(new Phrase(CultureData.GetContMappByKey(culture, "_O/T_"), FONT_HEADER));
                    cell.BackgroundColor = Color.LIGHT_GRAY;
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    table.AddCell(cell, 5, 3);
                    cell = new Cell(new Phrase(REPORT_HEADER.OTHours.ToString("0.00"), FONT_LABELS));
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    table.AddCell(cell, 6, 3);

                    cell = new Cell(new Phrase(CultureData.GetContMappByKey(culture, "_P/T_"), FONT_HEADER));
                    cell.BackgroundColor = Color.LIGHT_GRAY;
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    table.AddCell(cell, 5, 4);
                    cell = new Cell(new Phrase(REPORT_HEADER.PTHours.ToString("0.00"), FONT_LABELS));
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    table.AddCell(cell, 6, 4);

                    cell = new Cell(new Phrase(CultureData.GetContMappByKey(culture, "_Total_"), FONT_HEADER));
                    cell.BackgroundColor = Color.LIGHT_GRAY;
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    table.AddCell(cell, 5, 5);
                    // TotalHours is printed as stored in the header; nothing is summed here.
                    cell = new Cell(new Phrase(REPORT_HEADER.TotalHours.ToString("0.00"), FONT_LABELS));
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    table.AddCell(cell, 6, 5);

                    cell = new Cell(new Phrase("", FONT_LABELS));
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.Rowspan = 3;
                    cell.Colspan = 2;
                    table.AddCell(cell, 4, 6);
                }

                // The table is added from inside OnStartPage, so it flows into the page body ahead
                // of the content. Any exception here reaches the report's caller.
                document.Add(table);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void OnEndPage(PdfWriter writer, Document document)
        {
        }

        public override void OnCloseDocument(PdfWriter writer, Document document)
        {

        }
        /*
        * The speakers variable in combination with the onGenericTag method allowed me to count occurrances of a generic tag 
        * in a document.
        */
        public SortedList Speakers
        {
            // Returns the list itself rather than a copy, so callers see counts that later tags
            // update.
            get { return speakers; }
        }
    }

    class MyHandler : iTextSharp.text.xml.TextmyHandler
    {
        /**
         * Constructs a handler with a Document and a TagMap.
         * @param document    The Document that has to be built
         * @param tagmap    A TagMap with the mappings from tags to XmlPeer objects.
         */
        public MyHandler(Document document, iTextSharp.text.xml.TagMap tagmap) : base(document, tagmap)
        {
        }

        /// <summary>
        /// For a mapped tag, the end of the document root is ignored, and any other mapped tag is
        /// closed under its peer's iTextSharp tag; unmapped names are closed under their own name.
        /// Only SPEAKER then gets the extra paragraph below.
        /// </summary>
        public override void EndElement(string uri, string lname, string name)
        {
            if (MyTags.ContainsKey(name))
            {
                iTextSharp.text.xml.XmlPeer peer = (iTextSharp.text.xml.XmlPeer)MyTags[name];
                if (IsDocumentRoot(peer.Tag))
                    return;
                HandleEndingTags(peer.Tag);
                if ("SPEAKER".Equals(name))
                {
                    try
                    {
                        // The top element is popped, given a Paragraph with 16-point leading and
                        // pushed back, so it stays the current container for the content that
                        // follows; any exception here is caught and parsing carries on.
                        iTextSharp.text.ITextElementArray current = Stack.Pop() as iTextSharp.text.ITextElementArray;
                        current.Add(new Paragraph(16));
                        Stack.Push(current);
                    }
                    catch { }
                }
            }
            else
                HandleEndingTags(name);
        }
    }

    class MyMap : iTextSharp.text.xml.TagMap
    {
        /// <summary>
        /// Loads the tag-to-peer mappings from the file at tagfile through the TagMap base
        /// constructor.
        /// </summary>
        public MyMap(string tagfile) : base(tagfile)
        {
        }

    }

    class Speaker
    {

        private string name;
        /// <summary>
        /// Starts at 1 because a Speaker is only created when its tag is first seen.
        /// </summary>
        private int occurrance = 1;

        /**
         * Constructs a speaker
         * @param name
         */
        public Speaker(string name)
        {
            this.name = name;
        }


        /**
         * Gets the name of the speaker
         * @return the speakers name
         */
        public string Name
        {
            get { return name; }
        }

        /**
         * Gets the number of occurances of this speaker
         * @return the number of occurances
         */
        public int Occurrance
        {
            get { return occurrance; }
            set { occurrance = value; }
        }
    }
}
