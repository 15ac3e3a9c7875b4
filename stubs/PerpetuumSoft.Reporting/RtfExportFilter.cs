// Stand-in for the PerpetuumSoft Reporting library (PerpetuumSoft.Reporting.Export.Rtf.RtfExportFilter):
// writes a rendered document as an RTF file, each page's lines as paragraphs, a page break between pages.
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using PerpetuumSoft.Reporting.DOM;

namespace PerpetuumSoft.Reporting.Export.Rtf
{
    public class RtfExportFilter
    {
        public RtfExportFilter()
        {
        }

        public RtfExportFilter(IContainer container)
        {
        }

        public ExtraParameters ExtraParameters { get; set; }

        /// <summary>Writes the document to the file; showResult: opens it afterwards.</summary>
        public void Export(Document document, string fileName, bool showResult)
        {
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Courier New;}}\f0\fs18 ");
            for (int i = 0; i < document.Pages.Count; i++)
            {
                if (i > 0)
                    rtf.Append(@"\page ");
                foreach (string line in document.Pages[i])
                    rtf.Append(Escape(line)).Append(@"\par ");
            }
            rtf.Append("}");
            File.WriteAllText(fileName, rtf.ToString(), Encoding.ASCII);
            if (showResult)
                Process.Start(fileName);
        }

        private static string Escape(string text)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}')
                    escaped.Append('\\').Append(c);
                else if (c > 127)
                    escaped.Append(@"\u").Append((short)c).Append('?');
                else
                    escaped.Append(c);
            }
            return escaped.ToString();
        }
    }
}
