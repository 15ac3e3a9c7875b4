// Stand-in for the PerpetuumSoft Reporting library (PerpetuumSoft.Reporting.View.ReportViewer): shows
// the document a report slot prepared, as text (the current page, or all pages in Continuous mode).
// The stand-in has no designer, no file opening and no licensing of its own (ShowDesigner, ShowOpen
// and StringRegKey are kept, not used).
using System;
using System.Text;
using System.Windows.Forms;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.DOM;

namespace PerpetuumSoft.Reporting.View
{
    public class ReportViewer : UserControl
    {
        private readonly TextBox _text = new TextBox();
        private ReportSlot _source;
        private int _pageIndex;
        private ViewMode _viewMode;

        public ReportViewer()
        {
            _text.Multiline = true;
            _text.ReadOnly = true;
            _text.ScrollBars = ScrollBars.Both;
            _text.WordWrap = false;
            _text.Dock = DockStyle.Fill;
            Controls.Add(_text);
        }

        /// <summary>The slot whose prepared document is shown.</summary>
        public ReportSlot Source
        {
            get { return _source; }
            set
            {
                _source = value;
                ShowDocument();
            }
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

        public bool ShowDesigner { get; set; }

        public bool ShowOpen { get; set; }

        public string StringRegKey { get; set; }

        private void ShowDocument()
        {
            Document document = _source == null ? null : _source.Document;
            if (document == null)
            {
                _text.Text = string.Empty;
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
            _text.Text = text.ToString();
        }
    }
}
