// Stand-in for the PerpetuumSoft framework library (PerpetuumSoft.Framework.Serialization.XSerializationManager):
// writes a document as text, its pages' lines one a line.
using System.IO;
using PerpetuumSoft.Reporting.DOM;

namespace PerpetuumSoft.Framework.Serialization
{
    public static class XSerializationManager
    {
        public static void Write(Document document, TextWriter writer)
        {
            foreach (string[] page in document.Pages)
                foreach (string line in page)
                    writer.WriteLine(line);
        }
    }
}
