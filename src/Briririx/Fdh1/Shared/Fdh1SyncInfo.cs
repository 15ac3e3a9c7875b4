/*
 * Works out whether a connected FDH-1 device and the application database agree, exposing
 * UploadRequired, DownloadRequired and FirmwareUpdateAvailable, each with a change event. The host
 * subscribes to the items in SubscriptionData and passes changed values to
 * SubscriptionDataUpdated, which routes them by SubscriptionId into a per-segment dictionary and a
 * DeviceInfo record. Once serial, transaction revision, database ident and upload flag have all
 * arrived, it decides whether the device was last synchronized with another database, and
 * UpdateConfiguredSegmentList then compares each configured segment with the database. Database
 * change events rerun that comparison; Release detaches them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.BasicDataTypes;
using Briririx.Fdh1.Shared.Interfaces;
using Briririx.DataTypes.Fdh1;
using Briririx.Fdh1.Shared.Database;
using Briririx.Services;

namespace Briririx.Fdh1.Shared
{
    public class Fdh1SyncInfo : ISyncInfo
    {
        /// <summary>
        /// The numeric values are sent as client references in SubscriptionData and return in
        /// ClientReference, where the switch in SubscriptionDataUpdated maps them back.
        /// </summary>
        private enum SubscriptionId : int
        {
            ConfiguredSegments = 1,
            FramDataAvailable = 2,
            FirmwareUpdateAvailable = 3,
            TransactionRevision = 4,
            SerialNumber = 5,
            DatabaseInfo = 6
        }

        #region Private class: SegmentData

        /// <summary>
        /// Pairs a segment configured on the device with the matching database segment, which is
        /// loaded lazily, and keeps the last sync result.
        /// </summary>
        private class SegmentData
        {
            public bool IsInSync { get; set; }
            public Segment DatabaseData { get; set; }
            public ConfiguredSegment DeviceData { get; set; }
        }

        #endregion

        #region Attributes

        private HostManager hostManager;
        private IHostFormCallbacks hostForm;

        /// <summary>
        /// Keyed by segment UUID; rebuilt from scratch whenever the configured-segments value
        /// changes.
        /// </summary>
        private Dictionary<Guid, SegmentData> data = new Dictionary<Guid, SegmentData>();

        private DeviceInfo deviceInfo = new DeviceInfo();

        private bool uploadRequired;
        private bool downloadRequired;
        private bool firmwareUpdateAvailable;

        #endregion

        #region Constructor

        public Fdh1SyncInfo(HostManager hostManager, IHostFormCallbacks hostForm)
        {
            this.hostManager = hostManager;
            this.hostForm = hostForm;

            // Both handlers stay attached until Release is called.
            this.hostForm.Database.SegmentDataChanged += new EventHandler<SqlDatabaseItemModifedEventArgs>(Database_SegmentDataChanged);
            this.hostForm.Database.DeviceDataChanged += new EventHandler<EventArgs>(Database_DeviceDataChanged);            
        }        

        #endregion        

        #region Public properties

        public DataReference[] SubscriptionData
        {
            get
            {
                // A new array on each read; order does not matter because updates are routed by
                // client reference.
                return new List<DataReference>()
                {                    
                    new DataReference(new DataObjectReferenceValue("SegmentManagement.ConfiguredSegments"), (int)SubscriptionId.ConfiguredSegments),
                    new DataReference(new DataObjectReferenceValue("Upload.FramDataAvailable"), (int)SubscriptionId.FramDataAvailable),
                    new DataReference(new DataObjectReferenceValue("FirmwareUpdate.FirmwareUpdateAvailable"), (int)SubscriptionId.FirmwareUpdateAvailable),
                    new DataReference(new DataObjectReferenceValue("DeviceIdentification.SERIAL_NUMBER"), (int)SubscriptionId.SerialNumber),
                    new DataReference(new DataObjectReferenceValue("SegmentManagement.D_NV_TRANSACTION_REV"), (int)SubscriptionId.TransactionRevision),
                    new DataReference(new DataObjectReferenceValue("Information.DATABASE_INFO"), (int)SubscriptionId.DatabaseInfo)
                }.ToArray();
            }
        }        

        public bool UploadRequired 
        {
            get { return uploadRequired; }
            // The setters of these three properties are private and raise their event only when
            // the value actually changes, so a repeated value stays silent.
            private set 
            {
                if (value != uploadRequired)
                {
                    uploadRequired = value;
                    
                    if (UploadRequiredChanged != null)
                    {
                        UploadRequiredChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public bool DownloadRequired
        {
            get { return downloadRequired; }
            private set
            {
                if (value != downloadRequired)
                {
                    downloadRequired = value;

                    if (DownloadRequiredChanged != null)
                    {
                        DownloadRequiredChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        
        public bool FirmwareUpdateAvailable 
        {
            get { return firmwareUpdateAvailable; }
            private set 
            {
                if (value != firmwareUpdateAvailable)
                {
                    firmwareUpdateAvailable = value;
                    
                    if (FirmwareUpdateAvailableChanged != null)
                    {
                        FirmwareUpdateAvailableChanged(this, EventArgs.Empty);
                    }
                }
            }
        }        

        #endregion

        #region Event handlers

        private void Database_SegmentDataChanged(object sender, SqlDatabaseItemModifedEventArgs e)
        {
            // Only a change to the base snapshot revision of a segment configured on the device
            // can change the sync result.
            if (e.Property == "BaseSnapshotRevision" && data.ContainsKey((e.Item as Segment).Uuid))
            {
                UpdateConfiguredSegmentList();
            }
        }

        private void Database_DeviceDataChanged(object sender, EventArgs e)
        {
            UpdateTransactionState();
        }

        #endregion

        #region Private methods

        private void UpdateTransactionState()
        {
            uint transactionRevision;

            // Clears the foreign-database mark once the database's stored transaction revision for
            // this serial equals the device's. Example: the device reports 7 and the database
            // entry for its serial now holds 7, so the mark is cleared and segments are
            // recompared; a missing entry or a value of 6 keeps the mark.
            if (deviceInfo.IsValid && deviceInfo.WasConnectedToForeignDatabase && hostForm.Database.GetRoot().GetDeviceTransactionRevision(deviceInfo.SerialNumber, out transactionRevision) && transactionRevision == deviceInfo.TransactionRevision)
            {
                deviceInfo.WasConnectedToForeignDatabase = false;
                UpdateConfiguredSegmentList();
            }
        }

        private void UpdateConfiguredSegmentList()
        {
            // Local accumulator; assigning the property at the end raises DownloadRequiredChanged
            // only if the overall result changed.
            bool downloadRequired = false;
            uint revision;
            
            foreach (KeyValuePair<Guid, SegmentData> i in data)
            {                             
                // A cached database segment is refreshed; a segment not yet cached is looked up by
                // UUID and may still be null.
                if (i.Value.DatabaseData != null)                
                {
                    i.Value.DatabaseData.Refresh();
                }                
                else
                {                     
                    i.Value.DatabaseData = hostForm.Database.GetSegment(i.Key);
                }

                if (i.Value.DatabaseData != null)
                {
                    // While the device counts as synchronized with another database, the
                    // customized segment is out of sync regardless of revisions.
                    if (i.Value.DatabaseData.Uuid == Fdh1Const.CustomizedSegmentUuid && deviceInfo.IsValid && deviceInfo.WasConnectedToForeignDatabase)
                    {
                        i.Value.IsInSync = false;
                    }
                    else
                    {
                        revision = i.Value.DatabaseData.GetBaseSnapshotRevision();

                        // Fixed segments compare only the revision; other segments must also have
                        // the same label. Example: device revision 3 against database base
                        // snapshot revision 4 gives out of sync, and DownloadRequired becomes
                        // true.
                        if (i.Value.DatabaseData.IsFixed)
                        {
                            i.Value.IsInSync = (i.Value.DeviceData.DeviceRevision == revision) ? true : false;    
                        }
                        else
                        {
                            i.Value.IsInSync = (i.Value.DeviceData.DeviceRevision == revision && i.Value.DeviceData.Label == i.Value.DatabaseData.Label) ? true : false;
                        }                            
                    }

                    downloadRequired |= !i.Value.IsInSync;
                }
                else
                {                    
                    // A segment the database does not know counts as in sync and does not require
                    // a download.
                    i.Value.IsInSync = true;
                }
            }

            DownloadRequired = downloadRequired;            
        }

        #endregion

        #region Public methods

        public void Release()
        {                                    
            this.hostForm.Database.SegmentDataChanged -= new EventHandler<SqlDatabaseItemModifedEventArgs>(Database_SegmentDataChanged);
            this.hostForm.Database.DeviceDataChanged -= new EventHandler<EventArgs>(Database_DeviceDataChanged);

            this.hostForm = null;
            this.hostManager = null;
        }

        /// <summary>
        /// Receives the values subscribed through SubscriptionData: the segments configured on the
        /// device (compared with the database), whether upload data waits on the device, whether a
        /// firmware update is available, and the device's serial number, transaction revision and
        /// database ident, which tell whether the device was last synchronized with another
        /// database.
        /// </summary>
        public void SubscriptionDataUpdated(BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.SubscriptionData[] updates)
        {
            foreach (var update in updates)
            {
                // Unchanged values are skipped before any cast, so only fresh values alter state.
                if (!update.ValueChanged)
                {
                    continue;
                }
                switch ((SubscriptionId)update.ClientReference)
                {
                    case SubscriptionId.ConfiguredSegments:
                        // Rebuilding drops the cached database segments, so the recomputation
                        // below reloads them; a value that is not a segment list leaves the
                        // dictionary empty.
                        this.data.Clear();
                        var segments = update.Value as GenericListValue<ConfiguredSegment>;
                        if (segments != null)
                        {
                            foreach (ConfiguredSegment segment in segments)
                            {
                                this.data[segment.Uuid] = new SegmentData { DeviceData = segment };
                            }
                        }
                        break;
                    case SubscriptionId.FramDataAvailable:
                        // UploadRequiredValid is one of the four flags DeviceInfo.IsValid waits
                        // for.
                        this.deviceInfo.UploadRequiredValid = true;
                        this.UploadRequired = ((BooleanValue)update.Value).Value;
                        break;
                    case SubscriptionId.FirmwareUpdateAvailable:
                        this.FirmwareUpdateAvailable = ((BooleanValue)update.Value).Value;
                        break;
                    case SubscriptionId.SerialNumber:
                        this.deviceInfo.SerialNumber = ((StringValue)update.Value).Value;
                        this.deviceInfo.SerialNumberValid = true;
                        break;
                    case SubscriptionId.TransactionRevision:
                        this.deviceInfo.TransactionRevision = ((U32Value)update.Value).Value;
                        this.deviceInfo.TransactionRevisionValid = true;
                        break;
                    case SubscriptionId.DatabaseInfo:
                        this.deviceInfo.DatabaseInfo = ((StringValue)update.Value).Value;
                        this.deviceInfo.DatabaseInfoValid = true;
                        break;
                }
            }

            // Needs all four device values; until they have arrived, WasConnectedToForeignDatabase
            // keeps its previous value, false at start. Once valid it is recomputed on every call,
            // and UpdateTransactionState may clear it again right away.
            if (this.deviceInfo.IsValid)
            {
                this.deviceInfo.WasConnectedToForeignDatabase = this.deviceInfo.DatabaseInfo != this.hostForm.Database.GetRoot().DatabaseIdentString;
                this.UpdateTransactionState();
            }
            // Runs on every call, so any subscription update refreshes DownloadRequired.
            this.UpdateConfiguredSegmentList();
        }

        public bool IsInSync(Guid segmentUuid)
        {
            SegmentData segmentData = null;

            // A segment that is not configured on the device reports true.
            if (this.data.TryGetValue(segmentUuid, out segmentData))
            {
                return segmentData.IsInSync;
            }

            return true;
        }

        #endregion

        #region Private class: DeviceInfo

        /// <summary>
        /// Device identity values gathered from separate subscription updates, each with a flag
        /// recording that it has arrived.
        /// </summary>
        private class DeviceInfo : ICloneable
        {
            #region Constructor

            public DeviceInfo()
            {
                this.WasConnectedToForeignDatabase = false;
                this.SerialNumberValid = false;
                this.TransactionRevisionValid = false;
                this.DatabaseInfoValid = false;
            }

            #endregion

            #region Public methods and properties

            public bool WasConnectedToForeignDatabase { get; set; }
            public string SerialNumber { get; set; }
            public bool SerialNumberValid { get; set; }
            public uint TransactionRevision { get; set; }
            public bool TransactionRevisionValid { get; set; }
            public string DatabaseInfo { get; set; }
            public bool DatabaseInfoValid { get; set; }
            public bool UploadRequiredValid { get; set; }                         
            public bool IsValid
            {
                get
                {
                    // Becomes true once all four values have arrived; nothing in this class sets
                    // the flags back to false.
                    return this.SerialNumberValid && this.TransactionRevisionValid && this.DatabaseInfoValid && this.UploadRequiredValid;
                }
            }

            #endregion
               
            #region ICloneable Member

            public object Clone()
            {
                // Shallow copy; every field is a value type or a string.
                return this.MemberwiseClone();
            }

            #endregion
        }

        #endregion

        #region ISyncInfo Member

        public event EventHandler UploadRequiredChanged;

        public event EventHandler DownloadRequiredChanged;

        public event EventHandler FirmwareUpdateAvailableChanged;            

        #endregion
    }
}
