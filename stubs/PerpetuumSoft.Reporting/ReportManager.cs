// Stand-in for the PerpetuumSoft Reporting library (PerpetuumSoft.Reporting.Components.ReportManager):
// the reports of a component and the data sources their templates use. The stand-in has no
// licensing of its own (StringRegKey is kept, not checked).
using System;
using System.ComponentModel;

namespace PerpetuumSoft.Reporting.Components
{
    public class ReportManager
    {
        private readonly ReportSlotCollection _reports;

        public ReportManager()
        {
            _reports = new ReportSlotCollection(this);
            DataSources = new ObjectPointerCollection(new string[0], new object[0]);
        }

        public ReportManager(IContainer container)
            : this()
        {
        }

        public ObjectPointerCollection DataSources { get; set; }

        public ReportSlotCollection Reports
        {
            get { return _reports; }
        }

        public Type ReportScriptType { get; set; }

        public string StringRegKey { get; set; }
    }
}
