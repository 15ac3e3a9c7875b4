// Stand-in for the PerpetuumSoft Reporting library (PerpetuumSoft.Reporting.Rendering.ReportPrintDocument):
// prints a report slot's rendered document, a page of lines a printed page.
using System.Drawing;
using System.Drawing.Printing;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.DOM;

namespace PerpetuumSoft.Reporting.Rendering
{
    /// <summary>
    /// Each line is drawn as plain text in a 9-point monospace font from the top margin, with no
    /// report layout, and a slot not yet rendered is prepared when printing begins.
    /// </summary>
    public class ReportPrintDocument : PrintDocument
    {
        private int page;

        public ReportSlot Source { get; set; }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            page = 0;
            if (Source != null && Source.Document == null)
                Source.Prepare();
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            Document document = Source == null ? null : Source.Document;
            if (document == null || document.Pages.Count == 0)
                return;
            using (Font font = new Font(FontFamily.GenericMonospace, 9f))
            {
                float y = e.MarginBounds.Top;
                foreach (string line in document.Pages[page])
                {
                    e.Graphics.DrawString(line, font, Brushes.Black, e.MarginBounds.Left, y);
                    y += font.GetHeight(e.Graphics);
                }
            }
            page++;
            e.HasMorePages = page < document.Pages.Count;
        }
    }
}
