// Stand-in for the PerpetuumSoft Reporting library (PerpetuumSoft.Reporting.Components.FileReportSlot):
// a report whose template is a file.
using System.ComponentModel;
using System.IO;

namespace PerpetuumSoft.Reporting.Components
{
    public class FileReportSlot : ReportSlot
    {
        public FileReportSlot()
        {
        }

        public FileReportSlot(IContainer container)
        {
        }

        public string FilePath { get; set; }

        protected override string[] LoadTemplate()
        {
            if (string.IsNullOrEmpty(FilePath))
                throw new InvalidDataException("The report slot names no template file.");
            return File.ReadAllLines(FilePath);
        }
    }
}
