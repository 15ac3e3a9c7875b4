/*
 * Models an online configured bus node whose data objects are grouped by the protocol revision
 * that introduced them. Decorate subscribes to decoration-finished and builds the groups: keys 0,
 * 5 and 6 for measured data, plus separate alarm and configuration arrays. When decoration
 * finishes, the protocol revision object is looked up three tree levels up. SetMeasuredData and
 * the subscription and synchronization properties then handle only the groups whose key is at or
 * below the device's compatible revision. Any member that reads _protocolRevision must therefore
 * run after decoration has finished.
 */
#region Using Directives

using System.Collections;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.DataTypes;
using PrireLin.Services.Implementation.Application.Communication;

#endregion

namespace Briririx.Adm.DeviceModel
{
    public abstract class DmaNodeOnlineConfigured : DmaNodeConfigured, IDmaNodeOnline 
    {
        #region Ctor

        protected DmaNodeOnlineConfigured()
        {
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Measured-data container. Decorate reads its members right after the base call, so it
        /// must be populated by then.
        /// </summary>
        public ConfiguredNodeMeasuredDataOnlineContainer MeasuredData;

        protected abstract ConfiguredNodeGeneralOnlineContainer PropGeneral { get; }

        /// <summary>
        /// Null until DecorationFinished runs. Every revision check in this class dereferences it.
        /// </summary>
        private ProtocolRevisionRecordDataObject _protocolRevision;

        private void DecorationFinished()
        {
            // Walks three parents up from the tree node and looks up the identification record by
            // path. Because of 'as', a wrong type gives null, which the assert then catches.
            _protocolRevision = ((IDataObjectNavigation)Treenode.Parent.Parent.Parent).FindDataObject("DeviceIdentification.PROTOCOL_REVISION") as ProtocolRevisionRecordDataObject;
            DbC.Assert(this, null != _protocolRevision, "ProtocolRevisionRecordDataObject not found!");
        }

        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession, IDictionary moduleConfig)
        {
            // The handler is subscribed before the base call, so it is already in place whenever
            // the event is raised.
            initializationFinished.DecorationFinished += DecorationFinished;
            
            base.Decorate(name, forceInternal, initializationFinished, isSession, moduleConfig);

            // Key 0 holds the objects present at every revision: three actual levels and four
            // general status counters.
            _nodeDataObjectsRevHash[0] = new IDataObjectBase[]
                                             {
                                                 MeasuredData.SIGNAL_LEVEL.Actual, 
                                                 MeasuredData.JITTER_LEVEL.Actual, 
                                                 MeasuredData.NOISE_LEVEL.Actual, 
                                                 PropGeneral.STATUS, 
                                                 PropGeneral.LIVE_LIST_APPEARANCES, 
                                                 PropGeneral.POLARITY, 
                                                 PropGeneral.FF_TOKEN_MISSES
                                             };
            // Key 0x05 holds the four token-miss and pass-through frame history counters, which
            // only apply from revision 5.
            _nodeDataObjectsRevHash[0x05] = new IDataObjectBase[]
                                                {
                                                    PropGeneral.FF_TOKEN_MISSES_BM_HIS_ACT,
                                                    PropGeneral.FF_PT_FRAMES_BM_HIS_ACT,
                                                    PropGeneral.FF_TOKEN_MISSES_BM_HIS_LAST,
                                                    PropGeneral.FF_PT_FRAMES_BM_HIS_LAST
                                                };

            // Key 0x06 holds the four coupler frame counters, which only apply from revision 6.
            _nodeDataObjectsRevHash[0x06] = new IDataObjectBase[]
                                                {
                                                    MeasuredData.COUPLER.NODE_COUPLER_FRAMES,
                                                    MeasuredData.COUPLER.NODE_COUPLER_FRAMES_ALARM,
                                                    MeasuredData.COUPLER.NODE_COUPLER_FRAMES_GOOD,
                                                    MeasuredData.COUPLER.NODE_COUPLER_FRAMES_WARNING
                                                };

            // Address and signal-level limits. GetConfigObjects returns this array without any
            // revision check.
            _nodeConfigObjects_v5 = new IDataObjectBase[]
                                        {
                                            PropGeneral.PropAddress,
                                            MeasuredData.SIGNAL_LEVEL.WarningLowLimit,
                                            MeasuredData.SIGNAL_LEVEL.WarningHighLimit,
                                            MeasuredData.SIGNAL_LEVEL.AlarmLowLimit,
                                            MeasuredData.SIGNAL_LEVEL.AlarmHighLimit,
                                            MeasuredData.SIGNAL_LEVEL.Hysteresis
                                        };
 
            // Not grouped by revision. It includes the coupler alarm and is used as-is by the
            // alarm subscription and synchronization properties.
            _nodeAlarmDataObjects = new IDataObjectBase[]
                                        {
                                            MeasuredData.SIGNAL_LEVEL.AlarmHigh,
                                            MeasuredData.SIGNAL_LEVEL.AlarmLow,
                                            MeasuredData.COUPLER.Alarm
                                        };
            
            // The two signal-level alarm configurations are always returned by
            // GetAlarmConfigObjects.
            _nodeAlarmConfigObjects_v5 = new IDataObjectBase[]
                                             {
                                                 MeasuredData.SIGNAL_LEVEL.AlarmLowConfig,
                                                 MeasuredData.SIGNAL_LEVEL.AlarmHighConfig
                                             };

            // The coupler alarm configuration is appended only when the compatible revision is 6
            // or higher.
            _nodeAlarmConfigObjects_v6 = new IDataObjectBase[]
                                             {
                                                 MeasuredData.COUPLER.AlarmConfig
                                             };
        }

        /// <summary>
        /// Copies the values from the NodeDataRecordDataObject into the measured data
        /// </summary>
        /// <param name="nodeData">NodeDataRecordDataObject to copy</param>
        public void SetMeasuredData(NodeDataRecordDataObject nodeData)
        {
            // Copies the seven revision-0 values unconditionally. For example, revision 5 copies
            // 11 values and revision 6 copies all 15.
            MeasuredData.SIGNAL_LEVEL.Actual.DeviceValue = nodeData.D_NODE_SIGNAL_LEVEL.VariantValue;
            MeasuredData.JITTER_LEVEL.Actual.DeviceValue = nodeData.D_NODE_JITTER_LEVEL.VariantValue;
            MeasuredData.NOISE_LEVEL.Actual.DeviceValue = nodeData.D_NODE_NOISE_LEVEL.VariantValue;
            // Status is wrapped in NodeStatusDevice from the raw Value, unlike the other fields,
            // which take VariantValue.
            PropGeneral.STATUS.DeviceValue = new NodeStatusDevice(nodeData.D_NODE_STATUS.Value);
            PropGeneral.LIVE_LIST_APPEARANCES.DeviceValue = nodeData.D_NODE_LIVE_LIST_APPEARANCES.VariantValue;
            PropGeneral.POLARITY.DeviceValue = nodeData.D_NODE_POLARITY.VariantValue;
            PropGeneral.FF_TOKEN_MISSES.DeviceValue = nodeData.D_NODE_FF_TOKEN_MISSES.VariantValue;
            // These checks match the hashtable keys 5 and 6, so the objects written here are
            // exactly those in the groups that apply.
            if (_protocolRevision.Compatible.Value >= 5u)
            {
                PropGeneral.FF_PT_FRAMES_BM_HIS_ACT.DeviceValue = nodeData.D_NODE_FF_PT_FRAMES_BM_HIS_ACT.VariantValue;
                PropGeneral.FF_PT_FRAMES_BM_HIS_LAST.DeviceValue = nodeData.D_NODE_FF_PT_FRAMES_BM_HIS_LAST.VariantValue;
                PropGeneral.FF_TOKEN_MISSES_BM_HIS_ACT.DeviceValue = nodeData.D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT.VariantValue;
                PropGeneral.FF_TOKEN_MISSES_BM_HIS_LAST.DeviceValue = nodeData.D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST.VariantValue;
            }
            if (_protocolRevision.Compatible.Value >= 6u)
            {
                MeasuredData.COUPLER.NODE_COUPLER_FRAMES.DeviceValue = nodeData.D_NODE_COUPLER_FRAMES.VariantValue;
                MeasuredData.COUPLER.NODE_COUPLER_FRAMES_GOOD.DeviceValue = nodeData.D_NODE_COUPLER_FRAMES_GOOD.VariantValue;
                MeasuredData.COUPLER.NODE_COUPLER_FRAMES_ALARM.DeviceValue = nodeData.D_NODE_COUPLER_FRAMES_ALARM.VariantValue;
                MeasuredData.COUPLER.NODE_COUPLER_FRAMES_WARNING.DeviceValue = nodeData.D_NODE_COUPLER_FRAMES_WARNING.VariantValue;
            }
        }

        /// <summary>
        /// Copies the values from the NodeAlarmDataRecordDataObject into the alarm data
        /// </summary>
        /// <param name="nodeAlarmData">The NodeAlarmDataRecordDataObject to copy</param>
        public void SetAlarmData(NodeAlarmDataRecordDataObject nodeAlarmData)
        {
            // Copies all three alarm values with no revision check, which matches
            // _nodeAlarmDataObjects.
            MeasuredData.SIGNAL_LEVEL.AlarmHigh.DeviceValue = nodeAlarmData.SignalLevelAlarmHigh.VariantValue;
            MeasuredData.SIGNAL_LEVEL.AlarmLow.DeviceValue = nodeAlarmData.SignalLevelAlarmLow.VariantValue;
            MeasuredData.COUPLER.Alarm.DeviceValue = nodeAlarmData.CouplerAlarm.VariantValue;
        }

        /// <summary>
        /// Returns every group whatever the device revision: 7 + 4 + 4 = 15 objects. The order
        /// follows Hashtable enumeration, which does not promise key order.
        /// </summary>
        public IDataObjectBase[] GetMeasuredDataObjects()
        {
            var nodeRecords = 0;
            var j = 0;

            foreach (var i in _nodeDataObjectsRevHash.Keys)
            {
                // The first pass sums the group lengths so the result array can be allocated once.
                nodeRecords += ((IDataObjectBase[])_nodeDataObjectsRevHash[i]).Length;
            }

            var nodeObjects = new IDataObjectBase[nodeRecords];
            IDataObjectBase[] revisionObjects;

            foreach (var i in _nodeDataObjectsRevHash.Keys)
            {
                revisionObjects = (IDataObjectBase[])_nodeDataObjectsRevHash[i];
                // j is the write offset. It advances by each group's length so the groups land
                // back to back.
                revisionObjects.CopyTo(nodeObjects, j);
                j += revisionObjects.Length;
            }

            return nodeObjects;
        }

        public IDataObjectBase[] GetAlarmDataObjects()
        {
            // Returns the stored array itself, not a copy.
            return _nodeAlarmDataObjects;
        }

        /// <summary>
        /// Keyed by revision number (boxed int). Each value is an IDataObjectBase[] group.
        /// </summary>
        private readonly Hashtable _nodeDataObjectsRevHash = new Hashtable();
        private IDataObjectBase[] _nodeConfigObjects_v5;

        public override IDataObjectBase[] GetConfigObjects()
        {
            return _nodeConfigObjects_v5;
        }

        private IDataObjectBase[] _nodeAlarmDataObjects;
        private IDataObjectBase[] _nodeAlarmConfigObjects_v5;
        private IDataObjectBase[] _nodeAlarmConfigObjects_v6;

        public override IDataObjectBase[] GetAlarmConfigObjects()
        {

            // At revision 6 or higher, returns a new array of 2 + 1 = 3 objects, v5 entries first.
            // Otherwise it returns the stored two-element v5 array.
            if (_protocolRevision.Compatible.Value >= 6u)
            {
                IDataObjectBase[] alarmConfigObjects = new IDataObjectBase[_nodeAlarmConfigObjects_v5.Length + _nodeAlarmConfigObjects_v6.Length];
                System.Array.Copy(_nodeAlarmConfigObjects_v5, 0, alarmConfigObjects, 0, _nodeAlarmConfigObjects_v5.Length);
                System.Array.Copy(_nodeAlarmConfigObjects_v6, 0, alarmConfigObjects, _nodeAlarmConfigObjects_v5.Length, _nodeAlarmConfigObjects_v6.Length);
                return alarmConfigObjects;
            }
            else
                return _nodeAlarmConfigObjects_v5;
        }

        public override ConfiguredNodeAddressRecordDataObject GetAddressObject()
        {
            return PropGeneral.PropAddress;
        }

        #endregion

        #region IConfiguredNode Members

        /// <summary>
        /// Reads and writes go straight to the CONFIGURED flag of the address record.
        /// </summary>
        public override bool IsConfigured
        {
            get { return PropGeneral.PropAddress.CONFIGURED.Value; }
            set { PropGeneral.PropAddress.CONFIGURED.Value = value; }
        }

        /// <summary>
        /// Reads and writes go straight to the ADDRESS byte of the address record.
        /// </summary>
        public override byte Address
        {
            get { return PropGeneral.PropAddress.ADDRESS.Value; }
            set { PropGeneral.PropAddress.ADDRESS.Value = value; }
        }
        #endregion

        #region IDmaNodeOnline Members

        /// <summary>
        /// Indicates if the DMA has at least one measured data object subscribed
        /// </summary>
        public bool IsMeasuredDataSubscribed
        {
            get
            {
                // Only groups with a key at or below the compatible revision are checked. For
                // example, at revision 5, groups 0 and 5 are checked and group 6 is skipped. This
                // assumes each data object implements IRefreshRelation, because the cast throws
                // otherwise.
                foreach (int i in _nodeDataObjectsRevHash.Keys)
                {
                    if (_protocolRevision.Compatible.Value >= i)
                    {
                        IDataObjectBase[] revisionObjects = (IDataObjectBase[])_nodeDataObjectsRevHash[i];
                        foreach (IDataObjectBase dataObject in revisionObjects)
                        {
                            // Returns on the first enabled refresh. Returns false if nothing
                            // applicable is enabled.
                            if (((IRefreshRelation)dataObject).RefreshEnabled)
                                return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Indicates if the DMA has the alarm data object subscribed
        /// </summary>
        public bool IsAlarmDataSubscribed
        {
            get
            {
                // Checks all three alarm objects without revision filtering. The same
                // IRefreshRelation cast applies.
                foreach (IDataObjectBase dataObject in _nodeAlarmDataObjects)
                {
                    if (((IRefreshRelation)dataObject).RefreshEnabled)
                        return true;
                }
                return false;
            }
        }


        public bool IsMeasuredDataSynchronized
        {
            get
            {
                // True only if every object in the applicable groups is source-synchronized. The
                // first unsynchronized one ends the scan.
                foreach (int i in _nodeDataObjectsRevHash.Keys)
                {
                    if (_protocolRevision.Compatible.Value >= i)
                    {
                        IDataObjectBase[] revisionObjects = (IDataObjectBase[])_nodeDataObjectsRevHash[i];
                        foreach (var dataObject in revisionObjects)
                        {
                            if (!dataObject.IsSourceSynchronized)
                                return false;
                        }
                    }
                }
                return true;
            }
            set
            {
                // Only false may be set. Synchronization is set to true by writing DeviceValue.
                DbC.Assert(this, false == value, "Cannot set synchronized to true with this, use set_DeviceValue");
                foreach (int i in _nodeDataObjectsRevHash.Keys)
                {
                    if (_protocolRevision.Compatible.Value >= i)
                    {
                        IDataObjectBase[] revisionObjects = (IDataObjectBase[])_nodeDataObjectsRevHash[i];
                        foreach (var dataObject in revisionObjects)
                        {
                            // Records are cleared through RecordIsSourceSynchronized, and plain
                            // objects through IsSourceSynchronized. Groups above the device
                            // revision are left unchanged.
                            if(dataObject.IsRecord)
                            {
                                ((IRecordDataObjectBase)dataObject).RecordIsSourceSynchronized = false;
                            }
                            else
                                dataObject.IsSourceSynchronized = false;
                        }
                    }
                }
            }
        }

        public bool IsAnyMeasuredDataSynchronized
        {
            get
            {
                // True as soon as any applicable object is synchronized, and false if none is.
                foreach (int i in _nodeDataObjectsRevHash.Keys)
                {
                    if (_protocolRevision.Compatible.Value >= i)
                    {
                        IDataObjectBase[] revisionObjects = (IDataObjectBase[])_nodeDataObjectsRevHash[i];
                        foreach (var dataObject in revisionObjects)
                        {
                            if (dataObject.IsSourceSynchronized)
                                return true;
                        }
                    }
                }
                return false;
            }
        }

        public bool IsMeasuredDataSynchronizedAllButStatus
        {
            get
            {
                foreach (int i in _nodeDataObjectsRevHash.Keys)
                {
                    if (_protocolRevision.Compatible.Value >= i)
                    {
                        IDataObjectBase[] revisionObjects = (IDataObjectBase[])_nodeDataObjectsRevHash[i];
                        foreach (var dataObject in revisionObjects)
                        {
                            // Status records are skipped, so an unsynchronized status does not
                            // make this false.
                            if (dataObject is NodeStatusRecordDataObject)
                            {
                                continue;
                            }
                            if (!dataObject.IsSourceSynchronized)
                                return false;
                        }
                    }
                }
                return true;
            }
            set
            {
                DbC.Assert(this, false == value, "Cannot set synchronized to true with this, use set_DeviceValue");
                foreach (int i in _nodeDataObjectsRevHash.Keys)
                {
                    if (_protocolRevision.Compatible.Value >= i)
                    {
                        IDataObjectBase[] revisionObjects = (IDataObjectBase[])_nodeDataObjectsRevHash[i];
                        foreach (var dataObject in revisionObjects)
                        {
                            if(dataObject.IsRecord)
                            {
                                // The status object is skipped only on the record branch. A
                                // non-record object is always cleared.
                                if (dataObject is NodeStatusRecordDataObject)
                                {
                                    continue;
                                }
                                ((IRecordDataObjectBase)dataObject).RecordIsSourceSynchronized = false;
                            }
                            else
                                dataObject.IsSourceSynchronized = false;
                        }
                    }
                }
            }
        }

        public bool IsAlarmDataSynchronized
        {
            get
            {
                // Every alarm object must be synchronized. Alarm objects are not filtered by
                // revision.
                foreach (var dataObject in _nodeAlarmDataObjects)
                {
                    if (!dataObject.IsSourceSynchronized)
                        return false;
                }
                return true;
            }
            set
            {
                DbC.Assert(this, false == value, "Cannot set synchronized to true with this, use set_DeviceValue");
                foreach (var dataObject in _nodeAlarmDataObjects)
                {
                    // Clears records and plain objects the same way the measured-data setter does.
                    if(dataObject.IsRecord)
                    {
                        ((IRecordDataObjectBase)dataObject).RecordIsSourceSynchronized = false;
                    }
                    else
                        dataObject.IsSourceSynchronized = false;
                }
            }
        }

        public bool IsAnyAlarmDataSynchronized
        {
            get
            {
                // True if at least one of the three alarm objects is synchronized.
                foreach (var dataObject in _nodeAlarmDataObjects)
                {
                    if (dataObject.IsSourceSynchronized)
                        return true;
                }
                return false;
            }
        }

        public bool IsDataSynchronized
        {
            get
            {
                // Measured data is checked first, and alarm data only when measured data is fully
                // synchronized.
                if (IsMeasuredDataSynchronized)
                    return IsAlarmDataSynchronized;
                else
                    return false;
            }
            set
            {
                DbC.Assert(this, false == value, "Cannot set synchronized to true with this, use set_DeviceValue");

                // Clears measured data for the applicable revisions, then all alarm objects. Both
                // setters assert false again.
                IsMeasuredDataSynchronized = false;
                IsAlarmDataSynchronized = false;
            }
        }

        public bool IsAnyDataSynchronized
        {
            get
            {
                // Short-circuits: alarm objects are only scanned when no measured object is
                // synchronized.
                return (IsAnyMeasuredDataSynchronized ||
                        IsAnyAlarmDataSynchronized);
            }
        }

        public bool IsDataSynchronizedAllButStatus
        {
            get
            {
                // Same as IsDataSynchronized, except that status records are ignored on the
                // measured side.
                if (IsMeasuredDataSynchronizedAllButStatus)
                    return IsAlarmDataSynchronized;
                else
                    return false;
            }
            set
            {
                DbC.Assert(this, false == value, "Cannot set synchronized to true with this, use set_DeviceValue");

                // Measured data is cleared except for status records, and alarm data is cleared
                // fully.
                IsMeasuredDataSynchronizedAllButStatus = false;
                IsAlarmDataSynchronized = false;
            }
        }

        #endregion
    }
}
