/*
 * Renders signature strokes, stored as line segments, onto a 224 by 120 white bitmap and saves it
 * as a JPEG file. LineToDraw is marked serializable so stroke arrays can be persisted.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;

namespace pribeVik.ReportManager
{
    [Serializable]
    public class LineToDraw
    {
        public int StartX; // Start X Coordinates
        public int StartY; // Start Y Coordinates
        public int EndX;   // End X Coordinates
        public int EndY;   // End Y Coordinates
        public LineToDraw()
        {
        }
    }

    class SignatureSupport
    {
        /// <summary>
        /// One static pen with default width is shared by every save.
        /// </summary>
        public static Pen SignaturePen = new Pen(Color.Black);

        public static void Save(String FileName, LineToDraw[] Points)
        {
            try
            {
                // An empty stroke array returns without writing any file.
                if (Points.Length < 1) { return; }

                // Create new Bitmap with width=224 height=120
                Bitmap b = new Bitmap(224, 120);
                Graphics g = Graphics.FromImage(b);

                // A new bitmap starts transparent, so each pixel is painted white first; otherwise
                // the JPEG background would not come out white.
                for (int i = 0; i < b.Width; i++)
                {
                    for (int j = 0; j < b.Height; j++)
                    {
                        b.SetPixel(i, j, Color.White);
                    }
                }
                for (int i = 0; i < Points.Length; i++)
                {
                    // Points outside the 224 by 120 area are clipped by the drawing surface.
                    g.DrawLine(SignatureSupport.SignaturePen, Points[i].StartX, Points[i].StartY, Points[i].EndX, Points[i].EndY);
                }
                b.Save(FileName, ImageFormat.Jpeg);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }

}
