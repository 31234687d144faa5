/*
 * Customizes iTextSharp's XML-to-document end-tag handling. After a mapped SPEAKER element closes,
 * it appends an empty paragraph with leading 16 to the element on top of the parse stack.
 */
using iTextSharp.text;
using iTextSharp.text.xml;
using System;
using System.Collections;

namespace pribeVik.ReportManager
{
    class MyHandler : TextmyHandler
    {
        public MyHandler(Document document, TagMap tagmap) : base(document, tagmap) { }

        public override void EndElement(string uri, string lname, string name)
        {
            if (MyTags.ContainsKey(name))
            {
                XmlPeer peer = (XmlPeer)MyTags[name];
                // Closing the document root is ignored, so no ending logic runs for it.
                if (IsDocumentRoot(peer.Tag))
                    return;



                HandleEndingTags(peer.Tag);
                if ("SPEAKER".Equals(name))
                {
                    
                    try
                    {
                        // The top element is popped, given the spacer paragraph and pushed back;
                        // any failure here is ignored.
                        ITextElementArray paragraph = (ITextElementArray)Stack.Pop();
                        paragraph.Add(new Paragraph(16));
                        Stack.Push(paragraph);
                    }
                    catch (Exception) {
                    }

                }
             }
            else
                HandleEndingTags(name);

        }

        
    }
}
