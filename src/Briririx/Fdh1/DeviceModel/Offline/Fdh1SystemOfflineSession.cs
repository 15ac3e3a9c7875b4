/*
 * Backs an offline editing session for one fieldbus segment. Activate deserializes the base
 * snapshot and any latest commissioning snapshot, and loads an optional segment-checker project
 * into the topology. It then sets which controls are writable and subscribes the session to
 * CommissioningType and Limits.FieldDeviceCount. Later changes to either value arrive in
 * ChangedIndication, which recomputes writability; a CommissioningType change also reloads the
 * limits from the matching snapshot and freezes the session. The add and remove commands configure
 * or reset slots of Limits.FieldDevice, and a new slot gets a free node address from the fieldbus
 * type's range. Deactivate removes both subscriptions.
 */
using System;
using System.Collections;
using System.Xml;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.Adm.DeviceModel.Snapshot;
using Briririx.Adm.DeviceModel.Algorithms.TopologyAnalyser;
using Briririx.DataTypes;
using Briririx.DataTypes.Fdh1;
using Briririx.DataTypes.Snapshot.DataStore;
using Briririx.Fdh1.DeviceModel.Structure;
using Briririx.Services.Snapshot;

namespace Briririx.Fdh1.DeviceModel.Offline
{
    [SessionOnlyContainer]
    public class Fdh1SystemOfflineSession : Fdh1SystemOfflineSessionBase, ISyncSubscriber
    {
        #region Fields, properties

        /// <summary>
        /// Chooses which snapshot supplies the limits: Commissioned loads the latest commissioning
        /// record, and any other value loads the base snapshot. A change is handled in
        /// ChangedIndication.
        /// </summary>
        [DAWritable]
        [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings", "CommissioningType", "7d2f9fac-8d1e-41fc-94ac-9ff4d86a77a0",
            "CommissioningType",
            "Offline Gui: Label for the Commissioning Type")]
        [ConstantEnumerationDefault((int)CommissioningTypeEnum.Baseline)]
        [NoConstraints]
        public GenericNonExtendableEnumerationDataObject<CommissioningTypeEnum> CommissioningType;

        /// <summary>
        /// Holds segment-checker project XML; when it is non-empty, Activate parses it and loads it
        /// into SnapshotTopology.
        /// </summary>
        [NoConstraints]
        public StringDataObject SegmentCheckerProject;

        [DAWritable]
        [NoConstraints]
        public StringDataObject LatestCommissioningLabel;

        /// <summary>
        /// Contains the SnapshotDataStore XML of the latest commissioning test
        /// </summary>
        [DAWritable]
        [NoConstraints]
        public StringDataObject LatestCommissioning;

        /// <summary>
        /// The parameterless SetDAWritable enables this only while the type is not Commissioned and
        /// FieldDeviceCount is below the number of Limits.FieldDevice slots.
        /// </summary>
        [DAWritable]
        [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings", "AddFieldDevice",
            "9ba757c5-605c-47a5-855c-8503e209524e", "Add Device",
            "Offline Gui: Label for the Command button add field device")]
        [ConstantHelp("Briririx.Fdh1.DeviceModel.Strings", "AddFieldDevice.Help",
            "84605c9f-d015-46de-b8d5-4440d3b3b08f", "Add new Field Device",
            "Offline Gui: Help for the Command button add field device")]
        [NoConstraints]
        public SessionFreezingCommandDataObject AddFieldDevice;

        /// <summary>
        /// Starts not writable; SetDAWritable enables it when the type is not Commissioned and at
        /// least one device is counted. The command argument is the index of the slot to reset.
        /// </summary>
        [DAWritable(Initial = false)]
        [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings", "RemoveFieldDevice",
            "0e8d0a19-1f8b-4ff7-bbab-f2230653f40b", "Remove Device",
            "Offline Gui: Label for the Command button remove field device")]
        [ConstantHelp("Briririx.Fdh1.DeviceModel.Strings", "RemoveFieldDevice.Help",
            "1c829872-79f1-4766-a0b1-e2d718feed4c",
            "Remove selected Field Device",
            "Offline Gui: Help for the Command button remove field device")]
        [NoConstraints]
        public SessionFreezingCommandDataObject RemoveFieldDevice;


        /// <summary>
        /// Taken from initData in Initialize. Its SessionManager is frozen when a segment-checker
        /// project loads or when the commissioning type changes.
        /// </summary>
        private IDatasetSessionManager _sessionManager;
        SnapshotDataStore _baseSnapshot;
        /// <summary>
        /// Stays null when LatestCommissioning is empty. SetLimits rejects a null snapshot, so
        /// Commissioned has to stay unreachable without a record; the port makes that entry
        /// unselectable in that case.
        /// </summary>
        SnapshotDataStore _latestCommissioning;

        #endregion

        #region Initilialize/Decorate implementation
        public override void Decorate(string name, bool forceInternal,
            DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            // Both handlers report success through e.Command.ExecutionFinishedWithSuccess,
            // including when they change nothing.
            AddFieldDevice.ExecuteCommandEvent += AddFieldDeviceOnExecuteCommandEvent;
            RemoveFieldDevice.ExecuteCommandEvent += RemoveFieldDeviceOnExecuteCommandEvent;
        }

        public override void Initialize (IDictionary initData)
        {
            base.Initialize(initData);

            // The as cast turns a value of another type into null, which the contract check below
            // rejects.
            _sessionManager = initData["SessionManager"] as IDatasetSessionManager;
            DbC.RequireMemberNotNull(this, _sessionManager);
        }

        #endregion
        
        public override void Activate()
        {
        
            SnapshotTopology.MeasurePosition.EnumEntries[(int)MeasurePositionEnumList.MeasurePositionEnum.Undefined].Visible = true;

            // BaseSnapshot.Value.Data must already be set; the port checks it is non-empty before
            // calling Activate.
            _baseSnapshot = Fdh1SnapshotHelper.DeserializeSnapshotStore(BaseSnapshot.Value.Data);

            if (!string.IsNullOrEmpty(LatestCommissioning.Value))
            {
                _latestCommissioning = Fdh1SnapshotHelper.DeserializeSnapshotStore(LatestCommissioning.Value);
            }

            //load segment-checker project in any case:
            bool segmentCheckerLoaded = false;
            if (!string.IsNullOrEmpty(SegmentCheckerProject.Value))
            {
                XmlDocument doc = new XmlDocument();
                // With a null resolver, XmlDocument does not fetch external DTDs or entities while
                // it parses the stored project text.
                doc.XmlResolver = null;
                doc.LoadXml(SegmentCheckerProject.Value);
                segmentCheckerLoaded = SegmentCheckerLoader.LoadProject(doc, SnapshotTopology);
            }

            //assign flag if loaded or not
            SnapshotTopology.SegmentCheckerFileLoaded.Value = segmentCheckerLoaded;

            // Only a successful load freezes the session; an empty or unloaded project leaves the
            // session as it was.
            if (segmentCheckerLoaded)
                _sessionManager.SessionManager.Freeze();

            this.SetDAWritable();
            Fdh1SystemOfflineSession.SetDAWritable(CommissioningType.Value, SnapshotTopology, Limits);

            // Subscriptions are added last, after both snapshots and the writability are set up,
            // so ChangedIndication always finds the snapshots it passes to SetLimits already
            // deserialized.
            CommissioningType.AddListeningSubscriber(this);
            Limits.FieldDeviceCount.AddListeningSubscriber(this);
        }

        public override void Deactivate()
        {
            // Removes the listeners added in Activate, in reverse order. Without this, later
            // changes would still reach ChangedIndication.
            Limits.FieldDeviceCount.RemoveListeningSubscriber(this);
            CommissioningType.RemoveListeningSubscriber(this);
        }

        #region Session and command implementation

        private void AddFieldDeviceOnExecuteCommandEvent (object sender, CommandExecutionEventArgs e)
        {
            // Takes the first unconfigured slot. If every slot is already configured, nothing
            // changes, but the command still reports success.
            foreach (FieldDeviceOfflineContainer fieldDevice in Limits.FieldDevice)
            {
                if (!fieldDevice.Configured.Value)
                {
                    fieldDevice.Configured.Value = true;                                                           
                    // The slot is marked configured before the search, so its own previous
                    // DeviceSetAddress counts as taken and is skipped.
                    fieldDevice.DeviceSetAddress.Value =
                        Fdh1SystemOfflineSession.GetAvailableNodeAddress(
                            Management.C_FIELDBUS_TYPE.Value, Limits.FieldDevice);							       
                    break;
                }
            }

            e.Command.ExecutionFinishedWithSuccess();
        }

        private void RemoveFieldDeviceOnExecuteCommandEvent (object sender, CommandExecutionEventArgs e)
        {
            // The argument is the slot index. Int32.Parse throws on non-numeric text, and the
            // array indexer throws for an index outside Limits.FieldDevice.
            int i = Int32.Parse(e.Argument);
            
            Limits.FieldDevice[i].Reset();
            
            e.Command.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// Returns the lowest address in the fieldbus type's range not held by a configured slot:
        /// FF uses 0x20 to 0x5F, and every other type uses 0x01 to 0x7D. Example: FF with
        /// configured slots at 0x20 and 0x21 and an unconfigured slot holding 0x22 returns 0x22.
        /// Both upper bounds are below 255, so the byte loop counter cannot wrap.
        /// </summary>
        static byte GetAvailableNodeAddress (FieldbusTypeEnum fieldbusType, FieldDeviceOfflineContainer[] fieldDevice)
        {

            DbC.Assert(typeof (Fdh1SystemOfflineSession), fieldbusType != FieldbusTypeEnum.Reserved,
                "Invalid fieldbus type");

            byte startAddress;
            byte lastAddress;
            if (fieldbusType == FieldbusTypeEnum.FF)
            {
                startAddress = 0x20;
                lastAddress = 0x5F;
            }
            else  {
                startAddress = 0x01;
                lastAddress = 0x7D;
            }

            for (byte address = startAddress; address <= lastAddress; address++)
            {
                if (!AddressAlreadyUsed(fieldDevice, address)) {
                    return address;
                }
            }
            // Reached only when every address in the range is taken; 0 is returned if DbC.Fail
            // does not throw.
            DbC.Fail(typeof (Fdh1SystemOfflineSession),
                "No free address found in CONFIGURED_NODES_LIST");
            return 0;
        }

        static bool AddressAlreadyUsed (FieldDeviceOfflineContainer[] fieldDevice, byte address)
        {
            if (FindConfiguredAddressIndex(fieldDevice, address) != -1)
                return true;
            return false;
        }

        /// <summary>
        /// Returns the index of the first configured slot with this address, or -1. Unconfigured
        /// slots are ignored whatever address they hold.
        /// </summary>
        static int FindConfiguredAddressIndex (FieldDeviceOfflineContainer[] fieldDevice, byte address)
        {
            for (int i = 0; i < fieldDevice.Length; i++)
            {
                FieldDeviceOfflineContainer container = fieldDevice[i];
                if (container.DeviceSetAddress.Value == address
                    && container.Configured.Value == true)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Restores topology from the snapshot only when no segment-checker file was loaded, so a
        /// loaded project's topology is kept. The limits are always refilled from the snapshot.
        /// </summary>
        public static void SetLimits (Fdh1SnapshotTopology snapshotTopology, SegmentLimitsContainer limits, SnapshotDataStore baseSnapshot)
        {
            DbC.RequireParameterNotNull(typeof (Fdh1SystemOfflineSession), snapshotTopology, limits, baseSnapshot);

            //if not segment-checker, restore last topology from device snapshot:
            if (!snapshotTopology.SegmentCheckerFileLoaded.Value)
                SnapshotSystemHelper.SetTopologyData(snapshotTopology, baseSnapshot.TopologyInfo);

            //repopulate limits data:
            limits.SetLimits(baseSnapshot);
        }

        /// <summary>
        /// Derives control writability from the commissioning type. Example: BaselineReport gives
        /// commissioning true and latestCommissioning false, so MeasurePosition stays writable,
        /// controls become information only and ExpectedFieldDeviceCount is not applicable. Only
        /// Baseline together with a loaded segment-checker file makes that count applicable.
        /// </summary>
        public static void SetDAWritable (CommissioningTypeEnum commissioningType, Fdh1SnapshotTopology snapshotTopology, SegmentLimitsContainer limits)
        {
            DbC.RequireParameterNotNull(typeof (Fdh1SystemOfflineSession), snapshotTopology, limits);

            bool commissioning = commissioningType != CommissioningTypeEnum.Baseline;
            bool latestCommissioning = commissioningType == CommissioningTypeEnum.Commissioned;

            snapshotTopology.MeasurePosition.IsDAWritable = !latestCommissioning;
            //mark all controls not affecting the snapshot as for-information only
            snapshotTopology.ForInformationOnly.Value = commissioning;

            //only enter expected field device count if loaded from segment-checker
            snapshotTopology.ExpectedFieldDeviceCount.IsNotApplicable = commissioning
                || (!snapshotTopology.SegmentCheckerFileLoaded.Value);

            limits.SetDAWritable(commissioningType);



        }

        /// <summary>
        /// Both commands are disabled while the type is Commissioned. Example: with 4 slots and a
        /// FieldDeviceCount of 4, Add is off and Remove is on; with a count of 0, Add is on and
        /// Remove is off.
        /// </summary>
        void SetDAWritable ()
        {
            bool commisioned = CommissioningType.Value == CommissioningTypeEnum.Commissioned;
            AddFieldDevice.IsDAWritable = !commisioned && Limits.FieldDeviceCount.Value < Limits.FieldDevice.Length;
            RemoveFieldDevice.IsDAWritable = !commisioned && Limits.FieldDeviceCount.Value > 0;
        }

        #region implementation of ISyncSubscriber
        /// <summary>
        /// Both branches recompute writability, because the type and the device count each feed the
        /// topology rules and the command rules.
        /// </summary>
        public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
        {
            if (sender == CommissioningType && reason.ValueChanged)
            {
                if (CommissioningType.Value == CommissioningTypeEnum.Commissioned)
                    SetLimits(SnapshotTopology, Limits, _latestCommissioning);
                else
                    SetLimits(SnapshotTopology, Limits, _baseSnapshot);

                if (!_sessionManager.SessionManager.Frozen)
                    _sessionManager.SessionManager.Freeze();
                Fdh1SystemOfflineSession.SetDAWritable(CommissioningType.Value, SnapshotTopology, Limits);
                this.SetDAWritable();
            }
            else if (sender == Limits.FieldDeviceCount && reason.ValueChanged)
            {
                Fdh1SystemOfflineSession.SetDAWritable(CommissioningType.Value, SnapshotTopology, Limits);
                this.SetDAWritable();
            }
        }
        #endregion

        #endregion
    }
}
