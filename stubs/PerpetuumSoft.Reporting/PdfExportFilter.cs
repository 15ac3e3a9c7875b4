// Stand-in for the PerpetuumSoft Reporting library (PerpetuumSoft.Reporting.Export.Pdf.PdfExportFilter):
// writes a rendered document as a PDF file, each page's lines in Helvetica on an A4 page. The
// font, image and quality settings are kept; the stand-in embeds no fonts and writes no images.
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using PerpetuumSoft.Reporting.DOM;

namespace PerpetuumSoft.Reporting.Export.Pdf
{
    /// <summary>
    /// Each line becomes one row of Helvetica text. The passwords, Compress and ExtraParameters are
    /// stored but never read, so the file is written unencrypted and with uncompressed streams,
    /// unlike the library's filter, which applies them.
    /// </summary>
    public class PdfExportFilter
    {
        public PdfExportFilter()
        {
        }

        public PdfExportFilter(System.ComponentModel.IContainer container)
        {
        }

        public string ChangePermissionsPassword { get; set; }

        public string UserPassword { get; set; }

        public bool Compress { get; set; }

        public ExtraParameters ExtraParameters { get; set; }

        public bool EmbedFonts { get; set; }

        public bool EmbedPrivateCharacters { get; set; }

        public int ImageQuality { get; set; }

        public int ImageResolution { get; set; }

        public bool KeepOriginalImageResolutionAndQuality { get; set; }

        /// <summary>Writes the document to the file; showResult: opens it afterwards.</summary>
        public void Export(Document document, string fileName, bool showResult)
        {
            List<string> objects = new List<string>();
            int pageCount = document.Pages.Count;
            // 1 catalog, 2 pages, 3 font, then a page and its content for each page.
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            StringBuilder kids = new StringBuilder();
            for (int i = 0; i < pageCount; i++)
                kids.Append(4 + 2 * i).Append(" 0 R ");
            objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pageCount + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>");
            for (int i = 0; i < pageCount; i++)
            {
                StringBuilder content = new StringBuilder("BT /F1 10 Tf 12 TL 50 800 Td\n");
                foreach (string line in document.Pages[i])
                    content.Append('(').Append(Escape(line)).Append(") Tj T*\n");
                content.Append("ET");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * i) + " 0 R >>");
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
            }

            using (MemoryStream pdf = new MemoryStream())
            {
                List<long> offsets = new List<long>();
                Write(pdf, "%PDF-1.4\n");
                for (int i = 0; i < objects.Count; i++)
                {
                    offsets.Add(pdf.Length);
                    Write(pdf, (i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
                }
                long xref = pdf.Length;
                StringBuilder trailer = new StringBuilder();
                trailer.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
                foreach (long offset in offsets)
                    trailer.Append(offset.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
                trailer.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
                Write(pdf, trailer.ToString());
                File.WriteAllBytes(fileName, pdf.ToArray());
            }
            if (showResult)
                Process.Start(fileName);
        }

        /// <summary>The line as a PDF string: brackets and backslashes escaped, other than printable ASCII as '?'.</summary>
        private static string Escape(string line)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char c in line)
            {
                if (c == '(' || c == ')' || c == '\\')
                    escaped.Append('\\').Append(c);
                else if (c < ' ' || c > '~')
                    escaped.Append(c == '\t' ? ' ' : '?');
                else
                    escaped.Append(c);
            }
            return escaped.ToString();
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
