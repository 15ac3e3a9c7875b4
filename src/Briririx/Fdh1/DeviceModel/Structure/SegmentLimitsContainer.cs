/*
 * Holds the segment-wide limit and alarm-enable data objects plus 32 field device containers, and
 * copies them to and from a SnapshotDataStore. Decorate registers DecorationFinished, which looks
 * up the shared C_FIELDBUS_TYPE object by path. In a session only, it also subscribes this
 * container to that object and to every device's DeviceSetAddress. ChangedIndication then reacts
 * to those changes: a fieldbus type change resets each address maximum, and an address change
 * recomputes the Duplicated flags and FieldDeviceCount. SetLimits loads the store into the
 * objects, StoreLimits writes them back and SetDAWritable switches which values may be written,
 * and these three need DecorationFinished to have run first because they use _fieldbusType.
 */
using System.Collections.Generic;
using System.Linq;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Node;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Fdh1;
using Briririx.DataTypes.Snapshot.DataStore;

namespace Briririx.Fdh1.DeviceModel.Structure
{
    /// <summary>
    /// ISyncSubscriber is how the subscriptions made in DecorationFinished deliver their changes to
    /// ChangedIndication.
    /// </summary>
    public class SegmentLimitsContainer :
      DataObjectContainerBase, ISyncSubscriber
    {
        /// <summary>
        /// The methods below read and write each of these through WarningLowLimit or
        /// WarningHighLimit and the ALARM_ON_OFF and WARNING_ON_OFF flags of AlarmLowConfig or
        /// AlarmHighConfig; voltage and DC unbalance use both sides, while signal level, noise and
        /// jitter use only one.
        /// </summary>
        public SegmentVoltageLimits H1_U;
        public SegmentCurrentLimits H1_I;
        public SegmentUnbalanceLimits H1_DC_UNBALANCE;
        public SegmentSignalLevelMinLimits H1_SIGNAL_LEVEL_MIN;
        public SegmentSignalLevelMaxLimits H1_SIGNAL_LEVEL_MAX;
        public SegmentNoiseLimits H1_NOISE_LEVEL;
        public SegmentJitterLimits H1_JITTER_LEVEL;
        /// <summary>
        /// The coupler and node objects carry no limit value; only their on/off flags are copied,
        /// and SetDAWritable leaves them unchanged.
        /// </summary>
        public COUPLER.AlarmConfigLabeledOffline COUPLER_ALARMS;
        public A_H1_LL_NODE_MISSING.AlarmConfigLabeledOffline H1_LL_NODE_MISSING_ENABLED;
        public A_H1_LL_NODE_UNKNOWN.AlarmConfigLabeledOffline H1_LL_NODE_UNKNOWN_ENABLED;
        
        // depends on $.Management.C_FIELDBUS_TYPE -> can be pa address-filtered or not
        [DAWritable]
        [Dependency(typeof(ApplicableIfFieldbusTypeIsPARule), "$.Management.C_FIELDBUS_TYPE")]
        [ProcessClassAttributes]
        public C_H1_PROFIBUS_ADDRESS_FILTER C_H1_PROFIBUS_ADDRESS_FILTER;
        /// <summary>
        /// Fixed at 32 slots. SetLimits Resets every slot beyond the store's device list, and
        /// StoreLimits writes back only the slots whose Configured is true.
        /// </summary>
        [DataObjectContainerArray(32)]
        public FieldDeviceOfflineContainer[] FieldDevice;
        /// <summary>
        /// Count of configured slots with an applicable address, recomputed by ChangedIndication
        /// after each address value change; StoreLimits uses it only as a list capacity.
        /// </summary>
        [NoConstraints]
        public U8DataObject FieldDeviceCount;

        /// <summary>
        /// Kept from Decorate because the subscriptions that depend on it are made later, in
        /// DecorationFinished.
        /// </summary>
        private bool _isSession;

        /// <summary>
        /// Shared C_FIELDBUS_TYPE object from the management tree; it stays null until
        /// DecorationFinished has run.
        /// </summary>
        private GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum> _fieldbusType;

        /// <summary>
        /// Only registers the handler here; the tree lookup happens when initializationFinished
        /// raises DecorationFinished.
        /// </summary>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);
            initializationFinished.DecorationFinished += DecorationFinished;
            _isSession = isSession;
        }

        void DecorationFinished()
        {
            // The as-cast yields null if the path is missing or holds another type, and the DbC
            // assert then fails. Non-session containers get no subscriptions, so their Duplicated
            // flags, FieldDeviceCount and address maximums are never recomputed.
            _fieldbusType = this.Treenode.FindDataObject("$.Management.C_FIELDBUS_TYPE") as GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>;
            DbC.Assert(this, _fieldbusType != null, "C_FIELDBUS_TYPE not found");
            if (_isSession)
            {
                _fieldbusType.AddListeningSubscriberFireUpdate(this);
                foreach (FieldDeviceOfflineContainer fieldDevice in FieldDevice)
                    fieldDevice.DeviceSetAddress.AddListeningSubscriber(this);
            }
        }

        /// <summary>
        /// Setzt das DAWritable-Flag abhängig vom CommissioningType.
        /// </summary>
        /// <param name="commissioningType"></param>
        public void SetDAWritable(CommissioningTypeEnum commissioningType)
        {
            // Only FDT_GSX makes these values writable; any other commissioning type makes them
            // read-only. The coupler, node and Profibus filter objects are not touched here.
            bool writable = commissioningType == CommissioningTypeEnum.FDT_GSX;
            H1_U.AlarmHighConfig.ALARM_ON_OFF.IsDAWritable = writable;
            H1_U.AlarmHighConfig.WARNING_ON_OFF.IsDAWritable = writable;
            H1_U.AlarmLowConfig.ALARM_ON_OFF.IsDAWritable = writable;
            H1_U.AlarmLowConfig.WARNING_ON_OFF.IsDAWritable = writable;
            H1_U.WarningHighLimit.IsDAWritable = writable;
            H1_U.WarningLowLimit.IsDAWritable = writable;
            H1_DC_UNBALANCE.AlarmHighConfig.ALARM_ON_OFF.IsDAWritable = writable;
            H1_DC_UNBALANCE.AlarmHighConfig.WARNING_ON_OFF.IsDAWritable = writable;
            H1_DC_UNBALANCE.AlarmLowConfig.ALARM_ON_OFF.IsDAWritable = writable;
            H1_DC_UNBALANCE.AlarmLowConfig.WARNING_ON_OFF.IsDAWritable = writable;
            H1_DC_UNBALANCE.WarningHighLimit.IsDAWritable = writable;
            H1_DC_UNBALANCE.WarningLowLimit.IsDAWritable = writable;
            H1_SIGNAL_LEVEL_MIN.AlarmLowConfig.ALARM_ON_OFF.IsDAWritable = writable;
            H1_SIGNAL_LEVEL_MIN.AlarmLowConfig.WARNING_ON_OFF.IsDAWritable = writable;
            H1_SIGNAL_LEVEL_MIN.WarningLowLimit.IsDAWritable = writable;
            H1_SIGNAL_LEVEL_MAX.AlarmHighConfig.ALARM_ON_OFF.IsDAWritable = writable;
            H1_SIGNAL_LEVEL_MAX.AlarmHighConfig.WARNING_ON_OFF.IsDAWritable = writable;
            H1_SIGNAL_LEVEL_MAX.WarningHighLimit.IsDAWritable = writable;
            H1_NOISE_LEVEL.AlarmHighConfig.ALARM_ON_OFF.IsDAWritable = writable;
            H1_NOISE_LEVEL.AlarmHighConfig.WARNING_ON_OFF.IsDAWritable = writable;
            H1_NOISE_LEVEL.WarningHighLimit.IsDAWritable = writable;
            H1_JITTER_LEVEL.AlarmHighConfig.ALARM_ON_OFF.IsDAWritable = writable;
            H1_JITTER_LEVEL.AlarmHighConfig.WARNING_ON_OFF.IsDAWritable = writable;
            H1_JITTER_LEVEL.WarningHighLimit.IsDAWritable = writable;

            // Each device also receives the current fieldbus type, so _fieldbusType must already
            // be set.
            foreach (FieldDeviceOfflineContainer dev in FieldDevice)
                dev.SetDAWritable(commissioningType, _fieldbusType.Value);
        }

        /// <summary>
        /// The fieldbus type comes from store.System and everything else from
        /// store.CommissionedLimits. MaintenanceHi and MaintenanceLo go to the warning limits, each
        /// OutOfSpec enable goes to ALARM_ON_OFF and each Maintenance enable goes to
        /// WARNING_ON_OFF; StoreLimits applies the same mapping in reverse.
        /// </summary>
        public void SetLimits(SnapshotDataStore store)
        {
            DbC.RequireParameterNotNull(this, store);

            _fieldbusType.Value = store.System.C_FIELDBUS_TYPE;

            CTDMALoggingReportCommissionedLimitsSegment limits = store.CommissionedLimits.Segment;

            // On the coupler object, ALARM_ON_OFF holds the OOS enable and WARNING_ON_OFF holds
            // the MR enable.
            COUPLER_ALARMS.ALARM_ON_OFF.Value = limits.COUPLER_DETECTION_OOS_ENABLED;
            COUPLER_ALARMS.WARNING_ON_OFF.Value = limits.COUPLER_DETECTION_MR_ENABLED;

            // The missing-node enable lives in ALARM_ON_OFF and the unknown-node enable in
            // WARNING_ON_OFF.
            H1_LL_NODE_MISSING_ENABLED.ALARM_ON_OFF.Value = limits.LL_NODE_MISSING_ENABLED;
            H1_LL_NODE_UNKNOWN_ENABLED.WARNING_ON_OFF.Value = limits.LL_NODE_UNKNOWN_ENABLED;
            C_H1_PROFIBUS_ADDRESS_FILTER.Value = limits.C_H1_PROFIBUS_ADDRESS_FILTER;

            H1_U.WarningHighLimit.Value = limits.C_H1_U.MaintenanceHi;
            H1_U.AlarmHighConfig.ALARM_ON_OFF.Value = limits.C_H1_U.OutOfSpecHiEnabled;
            H1_U.AlarmHighConfig.WARNING_ON_OFF.Value = limits.C_H1_U.MaintenanceHiEnabled;

            H1_U.WarningLowLimit.Value = limits.C_H1_U.MaintenanceLo;
            H1_U.AlarmLowConfig.ALARM_ON_OFF.Value = limits.C_H1_U.OutOfSpecLoEnabled;
            H1_U.AlarmLowConfig.WARNING_ON_OFF.Value = limits.C_H1_U.MaintenanceLoEnabled;

            H1_JITTER_LEVEL.WarningHighLimit.Value = limits.C_H1_JITTER_LEVEL.MaintenanceHi;
            H1_JITTER_LEVEL.AlarmHighConfig.ALARM_ON_OFF.Value = limits.C_H1_JITTER_LEVEL.OutOfSpecHiEnabled;
            H1_JITTER_LEVEL.AlarmHighConfig.WARNING_ON_OFF.Value = limits.C_H1_JITTER_LEVEL.MaintenanceHiEnabled;

            H1_NOISE_LEVEL.WarningHighLimit.Value = limits.C_H1_NOISE_LEVEL.MaintenanceHi;
            H1_NOISE_LEVEL.AlarmHighConfig.ALARM_ON_OFF.Value = limits.C_H1_NOISE_LEVEL.OutOfSpecHiEnabled;
            H1_NOISE_LEVEL.AlarmHighConfig.WARNING_ON_OFF.Value = limits.C_H1_NOISE_LEVEL.MaintenanceHiEnabled;

            H1_DC_UNBALANCE.WarningHighLimit.Value = limits.C_H1_DC_UNBALANCE.MaintenanceHi;
            H1_DC_UNBALANCE.AlarmHighConfig.ALARM_ON_OFF.Value = limits.C_H1_DC_UNBALANCE.OutOfSpecHiEnabled;
            H1_DC_UNBALANCE.AlarmHighConfig.WARNING_ON_OFF.Value = limits.C_H1_DC_UNBALANCE.MaintenanceHiEnabled;

            H1_DC_UNBALANCE.WarningLowLimit.Value = limits.C_H1_DC_UNBALANCE.MaintenanceLo;
            H1_DC_UNBALANCE.AlarmLowConfig.ALARM_ON_OFF.Value = limits.C_H1_DC_UNBALANCE.OutOfSpecLoEnabled;
            H1_DC_UNBALANCE.AlarmLowConfig.WARNING_ON_OFF.Value = limits.C_H1_DC_UNBALANCE.MaintenanceLoEnabled;

            H1_SIGNAL_LEVEL_MIN.WarningLowLimit.Value = limits.C_H1_SIGNAL_LEVEL_MIN.MaintenanceLo;
            H1_SIGNAL_LEVEL_MIN.AlarmLowConfig.ALARM_ON_OFF.Value = limits.C_H1_SIGNAL_LEVEL_MIN.OutOfSpecLoEnabled;
            H1_SIGNAL_LEVEL_MIN.AlarmLowConfig.WARNING_ON_OFF.Value = limits.C_H1_SIGNAL_LEVEL_MIN.MaintenanceLoEnabled;

            H1_SIGNAL_LEVEL_MAX.WarningHighLimit.Value = limits.C_H1_SIGNAL_LEVEL_MAX.MaintenanceHi;
            H1_SIGNAL_LEVEL_MAX.AlarmHighConfig.ALARM_ON_OFF.Value = limits.C_H1_SIGNAL_LEVEL_MAX.OutOfSpecHiEnabled;
            H1_SIGNAL_LEVEL_MAX.AlarmHighConfig.WARNING_ON_OFF.Value = limits.C_H1_SIGNAL_LEVEL_MAX.MaintenanceHiEnabled;

            // Devices are matched by position. With 10 stored entries, slots 0 to 9 get SetLimits
            // and slots 10 to 31 are Reset; any stored entry past index 31 is ignored.
            for (int i = 0; i < FieldDevice.Length; i++)
                if (i < store.CommissionedLimits.Fielddevice.Length)
                {
                    CTCommissionedLimitsFielddevice fd = store.CommissionedLimits.Fielddevice[i];
                    FieldDevice[i].SetLimits(fd);
                }
                else
                    FieldDevice[i].Reset();
        }

        /// <summary>
        /// Writes into the same store objects that SetLimits reads, replacing each complex limit
        /// value and the whole device array.
        /// </summary>
        public void StoreLimits(SnapshotDataStore store)
        {
            DbC.RequireParameterNotNull(this, store);


            store.System.C_FIELDBUS_TYPE =_fieldbusType.Value;

            CTDMALoggingReportCommissionedLimitsSegment limits = store.CommissionedLimits.Segment;

            limits.COUPLER_DETECTION_MR_ENABLED = COUPLER_ALARMS.WARNING_ON_OFF.Value;
            limits.COUPLER_DETECTION_OOS_ENABLED = COUPLER_ALARMS.ALARM_ON_OFF.Value;

            limits.LL_NODE_MISSING_ENABLED = H1_LL_NODE_MISSING_ENABLED.ALARM_ON_OFF.Value;
            limits.LL_NODE_UNKNOWN_ENABLED = H1_LL_NODE_UNKNOWN_ENABLED.WARNING_ON_OFF.Value;


            limits.C_H1_PROFIBUS_ADDRESS_FILTER = C_H1_PROFIBUS_ADDRESS_FILTER.Value;

            // Arguments come in this order: low and high warning limits, two 0 slots, low and high
            // warning enables, two more 0 slots, low and high alarm enables, then the range taken
            // from the warning limit's AbsMin and AbsMax, then true.
            limits.C_H1_U = DataStoreHelper.ToCTComplexQualityLimits(
                H1_U.WarningLowLimit.Value, 
                H1_U.WarningHighLimit.Value, 
                0, 
                0, 
                H1_U.AlarmLowConfig.WARNING_ON_OFF.Value, 
                H1_U.AlarmHighConfig.WARNING_ON_OFF.Value, 
                0, 
                0, 
                H1_U.AlarmLowConfig.ALARM_ON_OFF.Value, 
                H1_U.AlarmHighConfig.ALARM_ON_OFF.Value, 
                H1_U.WarningLowLimit.AbsMin, 
                H1_U.WarningLowLimit.AbsMax, 
                true);

            limits.C_H1_DC_UNBALANCE = DataStoreHelper.ToCTComplexQualityLimits(
                H1_DC_UNBALANCE.WarningLowLimit.Value, 
                H1_DC_UNBALANCE.WarningHighLimit.Value, 
                0, 
                0, 
                H1_DC_UNBALANCE.AlarmLowConfig.WARNING_ON_OFF.Value, 
                H1_DC_UNBALANCE.AlarmHighConfig.WARNING_ON_OFF.Value, 
                0, 
                0, 
                H1_DC_UNBALANCE.AlarmLowConfig.ALARM_ON_OFF.Value, 
                H1_DC_UNBALANCE.AlarmHighConfig.ALARM_ON_OFF.Value, 
                H1_DC_UNBALANCE.WarningLowLimit.AbsMin, 
                H1_DC_UNBALANCE.WarningLowLimit.AbsMax, 
                true);

            // One-sided objects fill their unused side with 0 for the limit and false for both
            // enables.
            limits.C_H1_SIGNAL_LEVEL_MIN = DataStoreHelper.ToCTComplexQualityLimits(
                H1_SIGNAL_LEVEL_MIN.WarningLowLimit.Value, 
                0, 
                0, 
                0, 
                H1_SIGNAL_LEVEL_MIN.AlarmLowConfig.WARNING_ON_OFF.Value, 
                false, 
                0, 
                0, 
                H1_SIGNAL_LEVEL_MIN.AlarmLowConfig.ALARM_ON_OFF.Value, 
                false, 
                H1_SIGNAL_LEVEL_MIN.WarningLowLimit.AbsMin, 
                H1_SIGNAL_LEVEL_MIN.WarningLowLimit.AbsMax, 
                true);

            // This object has no low limit, so the range is taken from WarningHighLimit instead.
            limits.C_H1_SIGNAL_LEVEL_MAX = DataStoreHelper.ToCTComplexQualityLimits(
                0, 
                H1_SIGNAL_LEVEL_MAX.WarningHighLimit.Value, 
                0, 
                0, 
                false, 
                H1_SIGNAL_LEVEL_MAX.AlarmHighConfig.WARNING_ON_OFF.Value, 
                0, 
                0, 
                false, 
                H1_SIGNAL_LEVEL_MAX.AlarmHighConfig.ALARM_ON_OFF.Value, 
                H1_SIGNAL_LEVEL_MAX.WarningHighLimit.AbsMin, 
                H1_SIGNAL_LEVEL_MAX.WarningHighLimit.AbsMax, 
                true);

            limits.C_H1_NOISE_LEVEL = DataStoreHelper.ToCTComplexQualityLimits(
                0, 
                H1_NOISE_LEVEL.WarningHighLimit.Value, 
                0, 
                0, 
                false, 
                H1_NOISE_LEVEL.AlarmHighConfig.WARNING_ON_OFF.Value, 
                0, 
                0, 
                false, 
                H1_NOISE_LEVEL.AlarmHighConfig.ALARM_ON_OFF.Value, 
                H1_NOISE_LEVEL.WarningHighLimit.AbsMin, 
                H1_NOISE_LEVEL.WarningHighLimit.AbsMax, 
                true);

            limits.C_H1_JITTER_LEVEL = DataStoreHelper.ToCTComplexQualityLimits(
                0, 
                H1_JITTER_LEVEL.WarningHighLimit.Value, 
                0, 
                0, 
                false, 
                H1_JITTER_LEVEL.AlarmHighConfig.WARNING_ON_OFF.Value, 
                0, 
                0, 
                false, 
                H1_JITTER_LEVEL.AlarmHighConfig.ALARM_ON_OFF.Value, 
                H1_JITTER_LEVEL.WarningHighLimit.AbsMin, 
                H1_JITTER_LEVEL.WarningHighLimit.AbsMax, 
                true);

            // Only configured slots are added, so the stored array is compacted. For example, a
            // configured device in slot 5 with slots 0 to 4 unconfigured ends up at index 0, and a
            // later SetLimits loads it into slot 0. FieldDeviceCount only sets the initial
            // capacity, and the list grows if more entries are added.
            List<CTCommissionedLimitsFielddevice> alvatec = new List<CTCommissionedLimitsFielddevice>((int)FieldDeviceCount.Value);
            foreach (FieldDeviceOfflineContainer fd in FieldDevice)
                if (fd.Configured.Value)
                {
                    CTCommissionedLimitsFielddevice nfd = new CTCommissionedLimitsFielddevice();
                    nfd.Address = fd.DeviceSetAddress.Value;
                    nfd.Tag = fd.DeviceTag.Value;
                    nfd.DeviceId = fd.DeviceIdInternal.Value;
                    // Device signal limits use their own enable objects rather than AlarmLowConfig
                    // and AlarmHighConfig, but the argument order matches the segment calls.
                    nfd.C_NODE_SIGNAL_LEVEL= DataStoreHelper.ToCTComplexQualityLimits(
                        fd.SignalLevel.WarningLowLimit.Value,
                        fd.SignalLevel.WarningHighLimit.Value, 
                        0,
                        0, 
                        fd.SignalLevel.WarningLowEnabled.Value, 
                        fd.SignalLevel.WarningHighEnabled.Value, 
                        0, 
                        0, 
                        fd.SignalLevel.AlarmLowEnabled.Value, 
                        fd.SignalLevel.AlarmHighEnabled.Value, 
                        fd.SignalLevel.WarningLowLimit.AbsMin, 
                        fd.SignalLevel.WarningLowLimit.AbsMax, 
                        true);
                    // The MR and OOS enables come from CouplerError, mirroring the coupler mapping
                    // on the segment.
                    nfd.CouplerMREnabled = fd.CouplerError.MaintenanceRequired.Value;
                    nfd.CouplerOOSEnabled = fd.CouplerError.OutOfSpecification.Value;

                    alvatec.Add(nfd);
                }
            // Replaces the store's device array; with no configured slots it becomes an empty
            // array.
            store.CommissionedLimits.Fielddevice = alvatec.ToArray();
        }

        /// <summary>
        /// Refreshes Tag and DeviceId of entries already in the store, matching them by address,
        /// without adding or removing entries. An entry with no configured device at its address
        /// keeps its values. If several configured devices share an address, the last one in
        /// FieldDevice wins.
        /// </summary>
        public void StoreFieldDeviceInfos(SnapshotDataStore store)
        {
            foreach (CTCommissionedLimitsFielddevice fd in store.CommissionedLimits.Fielddevice)
                foreach (FieldDeviceOfflineContainer dev in FieldDevice)
                    if (dev.Configured.Value && fd.Address == dev.DeviceSetAddress.Value)
                    {
                        fd.Tag = dev.DeviceTag.Value;
                        fd.DeviceId = dev.DeviceIdInternal.Value;
                    }
        }

        /// <summary>
        /// Any sender other than the fieldbus type object must implement IDataObjectName, or the
        /// cast below throws InvalidCastException.
        /// </summary>
        public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
        {
            // FF allows addresses up to 255; every other type allows up to 126. Reserved is
            // asserted against here.
            if (sender == _fieldbusType)
            {
                DbC.Assert(this, _fieldbusType.Value != FieldbusTypeEnum.Reserved, "Invalid fieldbus type");
                // The new maximum is applied to every slot, whether configured or not.
                foreach (FieldDeviceOfflineContainer dev in FieldDevice)
                    if (_fieldbusType.Value == FieldbusTypeEnum.FF)
                        dev.DeviceSetAddress.Max = 255;
                    else
                        dev.DeviceSetAddress.Max = 126;
            }
            else if (((IDataObjectName)sender).Name == "DeviceSetAddress")
            {
                // A single changed address can create or clear duplicates in other slots, so every
                // slot is rescanned.
                if (reason.ValueChanged)
                {
                    // The counter is a byte; with 32 slots it cannot overflow.
                    byte i=0;
                    // find dups
                    Dictionary<int, int> used = new Dictionary<int, int>();

                    // used maps each address to the first slot that holds it. Example: addresses
                    // 5, 7, 5, 5 in slots 0 to 3 first leave slot 0 false. Slot 2 then marks slots
                    // 0 and 2, and slot 3 marks slots 0 and 3, so slots 0, 2 and 3 end true and
                    // slot 1 ends false.
                    for (int index = 0; index < FieldDevice.Length; index++)
                    {
                        // Slots whose address is not applicable take no part in duplicate
                        // detection and are not counted, even when Configured is true.
                        if (FieldDevice[index].DeviceSetAddress.IsNotApplicable)
                        {
                            // Every computed write here is followed by clearing IsSessionModified,
                            // so these derived values are not left marked as session changes.
                            FieldDevice[index].Duplicated.Value = false;
                            FieldDevice[index].Duplicated.IsSessionModified = false;
                            continue;
                        }
                        int addr = FieldDevice[index].DeviceSetAddress.Value;
                        // Unconfigured slots with an applicable address also take part, so they
                        // can be flagged as duplicates or cause others to be flagged.
                        if (used.ContainsKey(addr))
                        {
                            FieldDevice[used[addr]].Duplicated.Value = true;
                            FieldDevice[used[addr]].Duplicated.IsSessionModified = false;
                            FieldDevice[index].Duplicated.Value = true;
                            FieldDevice[index].Duplicated.IsSessionModified = false;
                        }
                        else
                        {
                            FieldDevice[index].Duplicated.Value = false;
                            FieldDevice[index].Duplicated.IsSessionModified = false;
                            used[addr] = index;
                        }
                        if (FieldDevice[index].Configured.Value)
                            i++;
                    }

                    // FieldDeviceCount now holds the number of configured slots with an applicable
                    // address.
                    FieldDeviceCount.Value = i;
                    FieldDeviceCount.IsSessionModified = false;
                }
            }
        }
    }
}
