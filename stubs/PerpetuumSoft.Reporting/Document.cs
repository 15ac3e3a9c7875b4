// Stand-in for the PerpetuumSoft Reporting library (PerpetuumSoft.Reporting.DOM.Document): a rendered
// report. The stand-in renderer does no layout: a page holds lines of text.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace PerpetuumSoft.Reporting.DOM
{
    public class Document
    {
        /// <summary>Lines a page holds.</summary>
        public const int LinesPerPage = 60;

        private readonly List<string[]> _pages = new List<string[]>();

        /// <summary>The document of the lines, LinesPerPage a page (one empty page where there are none).</summary>
        public Document(string name, IList<string> lines)
        {
            Name = name;
            for (int first = 0; first < lines.Count || first == 0; first += LinesPerPage)
            {
                List<string> page = new List<string>();
                for (int i = first; i < lines.Count && i < first + LinesPerPage; i++)
                    page.Add(lines[i]);
                _pages.Add(page.ToArray());
            }
        }

        public string Name { get; private set; }

        /// <summary>The document's identity: the same for every document of one name.</summary>
        public Guid DocumentGuid
        {
            get
            {
                using (MD5 md5 = MD5.Create())
                    return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(Name ?? string.Empty)));
            }
        }

        /// <summary>The lines of each page.</summary>
        public IList<string[]> Pages
        {
            get { return _pages.AsReadOnly(); }
        }
    }
}
