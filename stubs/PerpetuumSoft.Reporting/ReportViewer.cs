// Stand-in for the PerpetuumSoft Reporting library (PerpetuumSoft.Reporting.View.ReportViewer): shows
// the document a report slot prepared, as text (the current page, or all pages in Continuous mode),
// in its paint box on the second panel of its split container (the first, the library's side panel,
// stays empty); the zoom scales the text. Its toolbar (ShowToolBar, on as the library's) has the
// Print button alone, which prints the document on the default printer. The stand-in has no
// designer, no file opening, no status bar or splash form of its own and no licensing (their
// settings are kept, not used).
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Reporting.Rendering;

namespace PerpetuumSoft.Reporting.View
{
    public class ReportViewer : UserControl
    {
        private readonly SplitContainer splitContainer = new SplitContainer();
        private readonly TextBox paintBox = new TextBox();
        private readonly ToolStrip toolStrip = new ToolStrip();
        private readonly float baseFontSize;
        private ReportSlot _source;
        private int _pageIndex;
        private ViewMode _viewMode;
        private Zoom _zoom = new Zoom(1.0);

        public ReportViewer()
        {
            paintBox.Multiline = true;
            paintBox.ReadOnly = true;
            paintBox.ScrollBars = ScrollBars.Both;
            paintBox.WordWrap = false;
            paintBox.Dock = DockStyle.Fill;
            paintBox.MouseWheel += paintBox_MouseWheel;
            baseFontSize = paintBox.Font.Size;
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Panel2.Controls.Add(paintBox);
            Controls.Add(splitContainer);
            toolStrip.Dock = DockStyle.Top;
            toolStrip.Items.Add("Print", null, delegate { PrintReport(); });
            Controls.Add(toolStrip);
        }

        public ReportSlot Source
        {
            get { return _source; }
            set
            {
                if (_source != null)
                    _source.Rendered -= Source_Rendered;
                _source = value;
                if (_source != null)
                    _source.Rendered += Source_Rendered;
                ShowDocument();
            }
        }

        /// <summary>The document shown (null without a source or before it is rendered).</summary>
        public Document Document
        {
            get { return _source == null ? null : _source.Document; }
        }

        public int PageIndex
        {
            get { return _pageIndex; }
            set
            {
                _pageIndex = value;
                ShowDocument();
            }
        }

        public ViewMode ViewMode
        {
            get { return _viewMode; }
            set
            {
                _viewMode = value;
                ShowDocument();
            }
        }

        public Zoom Zoom
        {
            get { return _zoom; }
            set
            {
                _zoom = value;
                float size = (float)Math.Max(1.0, baseFontSize * value.Scale);
                // the same font again would leave Mono's text box showing the first line of a new text alone
                if (size != paintBox.Font.Size)
                    paintBox.Font = new Font(paintBox.Font.FontFamily, size);
                paintBox.Invalidate();
            }
        }

        public bool ShowDesigner { get; set; }

        public bool ShowOpen { get; set; }

        public bool ShowContent { get; set; }

        public bool ShowStatusBar { get; set; }

        public bool ShowStatusBarGrip { get; set; }

        private bool _showToolBar = true;

        public bool ShowToolBar
        {
            get { return _showToolBar; }
            set
            {
                _showToolBar = value;
                toolStrip.Visible = value;
            }
        }

        public Form SplashForm { get; set; }

        public string StringRegKey { get; set; }

        public void NextPage()
        {
            PageIndex = _pageIndex + 1;
        }

        public void PreviousPage()
        {
            PageIndex = _pageIndex - 1;
        }

        public void FirstPage()
        {
            PageIndex = 0;
        }

        public void LastPage()
        {
            PageIndex = Document == null ? 0 : Document.Pages.Count - 1;
        }

        /// <summary>Prints the document shown on the default printer.</summary>
        public void PrintReport()
        {
            if (_source == null)
                throw ReportingExceptionBuilder.SourceIsNotDefined();
            using (ReportPrintDocument printDocument = new ReportPrintDocument())
            {
                printDocument.Source = _source;
                printDocument.Print();
            }
        }

        /// <summary>The wheel turns the pages in page mode (the text box scrolls itself in continuous mode).</summary>
        private void paintBox_MouseWheel(object sender, MouseEventArgs e)
        {
            if (_viewMode != ViewMode.FitToPage || Document == null)
                return;
            int page = _pageIndex - Math.Sign(e.Delta);
            if (page >= 0 && page < Document.Pages.Count)
                PageIndex = page;
        }

        private void Source_Rendered(object sender, EventArgs e)
        {
            ShowDocument();
        }

        private void ShowDocument()
        {
            // a selection left on the old text (Ctrl+A) would stay on its removed lines in Mono's text box
            paintBox.Select(0, 0);
            Document document = Document;
            if (document == null)
            {
                paintBox.Text = string.Empty;
                paintBox.Invalidate();
                return;
            }
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < document.Pages.Count; i++)
            {
                if (_viewMode == ViewMode.FitToPage && i != Math.Min(Math.Max(_pageIndex, 0), document.Pages.Count - 1))
                    continue;
                foreach (string line in document.Pages[i])
                    text.Append(line).Append(Environment.NewLine);
            }
            paintBox.Text = text.ToString();
            paintBox.Invalidate();
        }
    }
}
