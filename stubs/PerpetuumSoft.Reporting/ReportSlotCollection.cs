// Stand-in for the PerpetuumSoft Reporting library (the ReportManager.Reports collection): the report
// slots of a manager.
using System.Collections.ObjectModel;

namespace PerpetuumSoft.Reporting.Components
{
    public class ReportSlotCollection : Collection<ReportSlot>
    {
        private readonly ReportManager _manager;

        public ReportSlotCollection(ReportManager manager)
        {
            _manager = manager;
        }

        public void AddRange(ReportSlot[] slots)
        {
            foreach (ReportSlot slot in slots)
                Add(slot);
        }

        protected override void InsertItem(int index, ReportSlot item)
        {
            item.Manager = _manager;
            base.InsertItem(index, item);
        }
    }
}
