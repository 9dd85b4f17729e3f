// Stand-in for Spire.PdfViewer's Windows Forms viewer control (Spire.PdfViewer.Forms.PdfViewer),
// which is not served here. Written from WelbeNex's callers only (LJPdfView): CanSave, CanPrint,
// LoadFromFile and the members every Control has. It renders no page: it paints the name of the
// file it was given, its page count (the "/Type /Page" objects in the file) and its size, and
// keeps that text as the control's Text.
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Spire.PdfViewer.Forms
{
    public class PdfViewer : UserControl
    {
        public PdfViewer()
        {
            BackColor = Color.White;
            ResizeRedraw = true;
        }

        public bool CanSave { get; set; }

        public bool CanPrint { get; set; }

        public void LoadFromFile(string filePath)
        {
            byte[] bytes = File.ReadAllBytes(filePath);
            string text = Encoding.GetEncoding("ISO-8859-1").GetString(bytes);
            if (!text.StartsWith("%PDF-"))
            {
                throw new InvalidDataException("Not a PDF file: " + filePath);
            }
            int pages = Regex.Matches(text, @"/Type\s*/Page(?![a-zA-Z])").Count;
            Text = "PDF: " + Path.GetFileName(filePath) + "\r\n" + Path.GetFullPath(filePath) + "\r\n"
                + pages + " page(s), " + bytes.Length + " bytes";
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string msg = string.IsNullOrEmpty(Text) ? "(no PDF loaded)" : Text;
            using (var font = new Font(FontFamily.GenericSansSerif, 12f))
            {
                e.Graphics.DrawRectangle(Pens.Gray, 0, 0, Width - 1, Height - 1);
                e.Graphics.DrawString(msg, font, Brushes.Black, new RectangleF(10, 10, Width - 20, Height - 20));
            }
        }
    }
}
