// Stand-in for PdfiumViewer (WinForms PDF viewer over the native pdfium library, neither served nor
// running here): the members the eArztbrief sign window uses. PdfDocument.Load reads the pages' text
// with PdfPig; PdfRenderer shows that text, page after page, in a read-only text box.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PdfiumViewer
{
    public enum PdfRotation
    {
        Rotate0
    }

    public enum PdfViewerZoomMode
    {
        FitHeight
    }

    public class PdfDocument : IDisposable
    {
        private PdfDocument(string text)
        {
            Text = text;
        }

        public string Text { get; }

        public static PdfDocument Load(Stream stream)
        {
            using (var pdf = UglyToad.PdfPig.PdfDocument.Open(stream))
            {
                return new PdfDocument(string.Join(Environment.NewLine + Environment.NewLine, pdf.GetPages().Select(page =>
                    $"--- Seite {page.Number} ---{Environment.NewLine}{string.Join(" ", page.GetWords().Select(w => w.Text))}")));
            }
        }

        public void Dispose()
        {
        }
    }

    public class PdfRenderer : TextBox
    {
        public PdfRenderer()
        {
            Multiline = true;
            ReadOnly = true;
            ScrollBars = ScrollBars.Vertical;
        }

        public PdfDocument Document { get; private set; }

        public int Page { get; set; }

        public PdfRotation Rotation { get; set; }

        public PdfViewerZoomMode ZoomMode { get; set; }

        public void Load(PdfDocument document)
        {
            Document = document;
            Text = document.Text;
        }
    }
}
