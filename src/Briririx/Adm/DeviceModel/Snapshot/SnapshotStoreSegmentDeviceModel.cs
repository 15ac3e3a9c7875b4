/*
 * Stores the snapshots of one device segment as two arrays kept side by side: full SnapshotItem
 * reports and their SnapshotListItem summaries. Initialize must receive a sequence domain and a
 * resource manager, and the resource manager is used to build the summaries. AddSnapshotReport
 * appends a report at once but only buffers its summary. SyncSnapshotListAfterAdd then moves the
 * buffered summaries into the list, and DeleteSnapshotReport asserts that this has happened, so
 * every run of adds must be followed by a sync before any delete.
 */
#region Using automatically generated.
using System;
using System.Runtime.InteropServices;
using System.Collections;
using Briririx.DataTypes;


using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.BaseModules;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;
using Briririx.Adm.DeviceModel.DataObjects;
#endregion

namespace Briririx.Adm.DeviceModel.Snapshot
{
    /// <summary>
    /// DataObjectContainerBase for the Data stored for each Segment of a HLAI Device.
    /// </summary>
    [DeviceModelOnlyContainer]
    public class SnapshotStoreSegmentDeviceModel : DataObjectContainerBase, ISnapshotSegmentStorage
    {
        #region DataObjects

        [NoConstraints]
        public SnapshotArrayDataObject SnapshotReports;

        [NoConstraints]
        public SnapshotListArrayDataObject SnapshotReportList;

        #endregion DataObjects

        #region internal members

        /// <summary>
        /// Summaries of reports added since the last sync, in the order they were added.
        /// </summary>
        private readonly ArrayList _addedSnapshotListItems = new ArrayList();
        private string _sequenceDomain;
        private IResourceManager _resourceManager;
        /// <summary>
        /// True from the first add after a sync until the next sync or reset.
        /// </summary>
        private bool _modified;

        #endregion internal members

        public SnapshotArrayDataObject Reports
        {
            get { return SnapshotReports; }
        }

        public SnapshotListArrayDataObject ReportList
        {
            get { return SnapshotReportList; }
        }

        public override void Initialize(IDictionary initData)
        {
            _sequenceDomain = initData["SequenceDomain"] as string;
            _resourceManager = initData["ResourceManager"] as IResourceManager;
            DbC.RequireMemberNotNull(this, _sequenceDomain);
            DbC.RequireMemberNotNull(this, _resourceManager);
            
            base.Initialize(initData);
        }

        public CoDIAException AddSnapshotReport(SnapshotItem snapshotItem)
        {
            DbC.RequireMemberNotNull(this, snapshotItem);
            
            if (SnapshotReports.Length > 0)
            {
                // A duplicate Id is returned as an error result rather than thrown, and it leaves
                // both arrays and the buffer untouched.
                if (IsUniqueId(snapshotItem))
                {
                    // The whole array is rebuilt and assigned back through Value instead of being
                    // changed in place.
                    ArrayList newArray = new ArrayList(SnapshotReports.Value);
                    newArray.Add(snapshotItem);
                    SnapshotReports.Value = newArray.ToArray(typeof(SnapshotItem)) as SnapshotItem[];
                }
                else
                {
                    return new CoDIAException("Snapshot " + snapshotItem.Id + " already exists!");
                }

            }
            else
            {
                SnapshotReports.Value = new SnapshotItem[]{snapshotItem};
            }

            // The summary is only buffered here; ReportList stays unchanged until
            // SyncSnapshotListAfterAdd is called.
            _addedSnapshotListItems.Add(Services.Snapshot.Converter.SnapshotConverter.CreateSnapshotListItem(snapshotItem,_resourceManager));
            _modified = true;

            return CoDIAException.Success;
        }

        public void SyncSnapshotListAfterAdd()
        {
            // Calling this without a preceding add fails the assertion.
            DbC.Assert(this, _modified, "No modifications were made!");
            
            // Existing summaries go after the new ones, so buffered [C, D] and list [A, B] give
            // [C, D, A, B].
            _addedSnapshotListItems.AddRange(SnapshotReportList.Value);

            SnapshotReportList.Value = _addedSnapshotListItems.ToArray(typeof(SnapshotListItem)) as SnapshotListItem[];
            _addedSnapshotListItems.Clear();
            _modified = false;
        }

        public CoDIAException DeleteSnapshotReport(Guid guid)
        {
            // A report added since the last sync has no entry in ReportList yet, and the search
            // below relies on finding that entry.
            DbC.Assert(this,!_modified,"Modifications were made! Call SyncSnapshotListAfterAdd sequence first!");
            
            bool found = false;
            // The loop walks the array read before the removal. Both loops break at their first
            // match, so only the first report and the first summary with this Id are removed.
            foreach (SnapshotItem item in SnapshotReports.Value)
            {
                if (item.Id == guid)
                {
                    ArrayList newData = new ArrayList(SnapshotReports.Value);
                    newData.Remove(item);
                    SnapshotReports.Value = newData.ToArray(typeof(SnapshotItem)) as SnapshotItem[];
                    foreach (SnapshotListItem listItem in SnapshotReportList.Value)
                    {
                        if (listItem.Id == guid)
                        {
                            ArrayList newListData = new ArrayList(SnapshotReportList.Value);
                            newListData.Remove(listItem);
                            SnapshotReportList.Value = newListData.ToArray(typeof (SnapshotListItem)) as SnapshotListItem[];
                            // found becomes true only when a matching summary is removed; a report
                            // without a summary is still removed, but the result says not found.
                            found = true;
                            break;
                        }
                    }
                    break;
                }
            }
            if(!found) return new CoDIAException("Snapshot " + guid + " not found");
            return CoDIAException.Success;
        }
        
        public void ResetContainer()
        {
            SnapshotReports.ResetToDefault();
            SnapshotReportList.ResetToDefault();
            _modified = false;
            _addedSnapshotListItems.Clear();
        }

        /// <summary>
        /// A linear scan comparing Ids; an empty array counts as unique.
        /// </summary>
        private bool IsUniqueId(SnapshotItem snapshotItem)
        {
            foreach (SnapshotItem item in SnapshotReports.Value)
            {
                if (item.Id == snapshotItem.Id) return false;
            }
            return true;
        }
    }
}
