/*
 * Online unconfigured node: it takes measured-data records from the device and exposes its
 * measured data objects grouped by protocol revision. Decorate registers a handler that finds
 * PROTOCOL_REVISION three tree levels up, then builds a table that maps a minimum revision (0, 5
 * or 6) to that revision's data objects. SetMeasuredData writes record fields into those objects,
 * limited to what the device's compatible revision supports. The subscription and synchronization
 * properties check only groups whose key is at or below that revision, while
 * GetMeasuredDataObjects returns every group.
 */
using System;
using System.Collections;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.DataTypes;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel {
  public class DmaNodeOnlineUnconfigured : DmaNodeUnconfigured, IDmaNodeOnline {
    public UnconfiguredNodeGeneralOnlineContainer General;
    public UnconfiguredNodeMeasuredDataOnlineContainer MeasuredData;
    
    #region list of DataObjects for special handling
    /// <summary>
    /// Key is the minimum compatible protocol revision, value is an IDataObjectBase[]. Hashtable
    /// enumeration order is not defined, so code reading these groups must not rely on their order.
    /// </summary>
    private readonly Hashtable _nodeDataObjectsRevHash = new Hashtable();
    #endregion

    #region initialization
    /// <summary>
    /// Set only when decoration finishes. SetMeasuredData and the properties dereference it, so
    /// they must not be used before then.
    /// </summary>
    private ProtocolRevisionRecordDataObject _protocolRevision;

    /// <summary>
    /// Three Parent steps go from this node up to the level that holds DeviceIdentification. A
    /// lookup that fails or returns another type leaves null, which the assertion reports.
    /// </summary>
    private void DecorationFinished() {
      _protocolRevision = Treenode.Parent.Parent.Parent
        .FindDataObject("DeviceIdentification.PROTOCOL_REVISION")
        as ProtocolRevisionRecordDataObject;
      DbC.Assert(this, _protocolRevision != null, "ProtocolRevisionRecordDataObject not found!");
    }

    public override void Decorate(string name, bool forceInternal,
      DecorationFinishedHandler initializationFinished, bool isSession, IDictionary moduleConfig) {
      initializationFinished.DecorationFinished += DecorationFinished;

      base.Decorate(name, forceInternal, initializationFinished, isSession, moduleConfig);

      // Revision 0 is always met by the unsigned Compatible value, so this group applies to every
      // device.
      _nodeDataObjectsRevHash[0] = new IDataObjectBase[] {
        MeasuredData.SIGNAL_LEVEL.Actual,
        MeasuredData.JITTER_LEVEL.Actual,
        MeasuredData.NOISE_LEVEL.Actual,
        General.STATUS,
        General.LIVE_LIST_APPEARANCES,
        General.POLARITY,
        General.FF_TOKEN_MISSES
      };
      _nodeDataObjectsRevHash[5] = new IDataObjectBase[] {
        General.FF_TOKEN_MISSES_BM_HIS_ACT,
        General.FF_PT_FRAMES_BM_HIS_ACT,
        General.FF_TOKEN_MISSES_BM_HIS_LAST,
        General.FF_PT_FRAMES_BM_HIS_LAST
      };
      _nodeDataObjectsRevHash[6] = new IDataObjectBase[] {
        MeasuredData.COUPLER.NODE_COUPLER_FRAMES,
        MeasuredData.COUPLER.NODE_COUPLER_FRAMES_ALARM,
        MeasuredData.COUPLER.NODE_COUPLER_FRAMES_GOOD,
        MeasuredData.COUPLER.NODE_COUPLER_FRAMES_WARNING
      };
    }
    #endregion initialization
    #region IDmaNodeOnline Members
    /// <summary>
    /// LIVE_LIST_APPEARANCES also set with this function 
    /// </summary>
    /// <param name="nodeData"></param>
    public void SetMeasuredData(NodeDataRecordDataObject nodeData) {
      // Rejects a record for another node before any field is written.
      DbC.Assert(this, nodeData.D_NODE_ADDRESS.Value == General.Address.ADDRESS.Value,
        "Tried to set data for invalid address");
      {
        // These base fields are written for every revision; each of them is in the key-0 group.
        General.Address.ADDRESS.DeviceValue = nodeData.D_NODE_ADDRESS.VariantValue;
        MeasuredData.SIGNAL_LEVEL.Actual.DeviceValue = nodeData.D_NODE_SIGNAL_LEVEL.VariantValue;
        MeasuredData.JITTER_LEVEL.Actual.DeviceValue = nodeData.D_NODE_JITTER_LEVEL.VariantValue;
        MeasuredData.NOISE_LEVEL.Actual.DeviceValue = nodeData.D_NODE_NOISE_LEVEL.VariantValue;
        General.STATUS.DeviceValue = new NodeStatusDevice(nodeData.D_NODE_STATUS.Value);
        General.LIVE_LIST_APPEARANCES.DeviceValue = nodeData.D_NODE_LIVE_LIST_APPEARANCES.VariantValue;
        General.POLARITY.DeviceValue = nodeData.D_NODE_POLARITY.VariantValue;
        General.FF_TOKEN_MISSES.DeviceValue = nodeData.D_NODE_FF_TOKEN_MISSES.VariantValue;
      }
      // With Compatible = 5 the four history fields are written but the coupler fields are not.
      // With 6, both blocks are written. With 4, only the base fields are written.
      if (_protocolRevision.Compatible.Value >= 5u)  {
        General.FF_PT_FRAMES_BM_HIS_ACT.DeviceValue = nodeData.D_NODE_FF_PT_FRAMES_BM_HIS_ACT.VariantValue;
        General.FF_PT_FRAMES_BM_HIS_LAST.DeviceValue = nodeData.D_NODE_FF_PT_FRAMES_BM_HIS_LAST.VariantValue;
        General.FF_TOKEN_MISSES_BM_HIS_ACT.DeviceValue = nodeData.D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT.VariantValue;
        General.FF_TOKEN_MISSES_BM_HIS_LAST.DeviceValue = nodeData.D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST.VariantValue;
      }
      if (_protocolRevision.Compatible.Value >= 6u)  {
        MeasuredData.COUPLER.NODE_COUPLER_FRAMES.DeviceValue = nodeData.D_NODE_COUPLER_FRAMES.VariantValue;
        MeasuredData.COUPLER.NODE_COUPLER_FRAMES_GOOD.DeviceValue = nodeData.D_NODE_COUPLER_FRAMES_GOOD.VariantValue;
        MeasuredData.COUPLER.NODE_COUPLER_FRAMES_ALARM.DeviceValue = nodeData.D_NODE_COUPLER_FRAMES_ALARM.VariantValue;
        MeasuredData.COUPLER.NODE_COUPLER_FRAMES_WARNING.DeviceValue = nodeData.D_NODE_COUPLER_FRAMES_WARNING.VariantValue;
      }
    }

    /// <summary>
    /// Makes two passes over the table: the first sums the group sizes to size the array (7 + 4 + 4
    /// = 15), and the second copies each group in at a running offset. No revision filter is
    /// applied here.
    /// </summary>
    public IDataObjectBase[] GetMeasuredDataObjects() {
      int countObjs = 0;
      int i = 0;
      foreach (int rev in _nodeDataObjectsRevHash.Keys)
        countObjs += ((IDataObjectBase[]) _nodeDataObjectsRevHash[rev]).Length;
      var dataObjs = new IDataObjectBase[countObjs];
      foreach (int rev in _nodeDataObjectsRevHash.Keys) {
        var revisionDataObjects = (IDataObjectBase[]) _nodeDataObjectsRevHash[rev];
        revisionDataObjects.CopyTo(
          dataObjs, i /* target index*/);
        i += revisionDataObjects.Length;
      }
      return dataObjs;
    }

    /// <summary>
    /// Returns true as soon as any object in an applicable group has RefreshEnabled. With revision
    /// 4, only the key-0 group is checked.
    /// </summary>
    public bool IsMeasuredDataSubscribed {
      get {
        foreach (int rev in _nodeDataObjectsRevHash.Keys)
          if (_protocolRevision.Compatible.Value >= rev) {
            var revisionObjects = (IDataObjectBase[]) _nodeDataObjectsRevHash[rev];
            foreach (IDataObjectBase d in revisionObjects)
              if (d.RefreshEnabled) return true;
          }

        return false;
      }
    }

    /// <summary>
    /// True only if every object in every applicable group is source synchronized; one
    /// unsynchronized object makes it false.
    /// </summary>
    public bool IsMeasuredDataSynchronized {
      get {
        foreach (int rev in _nodeDataObjectsRevHash.Keys)
          if (_protocolRevision.Compatible.Value >= rev) {
            var revisionObjects = (IDataObjectBase[]) _nodeDataObjectsRevHash[rev];
            foreach (IDataObjectBase d in revisionObjects)
              if (!d.IsSourceSynchronized)
                return false;
          }

        return true;
      }
      // Only false is accepted. Record objects are cleared through RecordIsSourceSynchronized and
      // all other objects through IsSourceSynchronized, covering only the applicable groups.
      set {
        DbC.Assert(this, value == false,
          "Cannot set synchronized to true with this, use set_DeviceValue");

        foreach (int rev in _nodeDataObjectsRevHash.Keys)
          if (_protocolRevision.Compatible.Value >= rev) {
            var revisionObjects = (IDataObjectBase[]) _nodeDataObjectsRevHash[rev];
            foreach (IDataObjectBase d in revisionObjects)
              if (d.IsRecord)
                (d as IRecordDataObjectBase).RecordIsSourceSynchronized = false;
              else
                d.IsSourceSynchronized = false;
          }
      }
    }

    /// <summary>
    /// The opposite check to IsMeasuredDataSynchronized: one synchronized object in an applicable
    /// group is enough to return true.
    /// </summary>
    public bool IsAnyMeasuredDataSynchronized {
      get {
        foreach (int rev in _nodeDataObjectsRevHash.Keys)
          if (_protocolRevision.Compatible.Value >= rev) {
            var revisionObjects = (IDataObjectBase[]) _nodeDataObjectsRevHash[rev];
            foreach (IDataObjectBase d in revisionObjects)
              if (d.IsSourceSynchronized)
                return true;
          }

        return false;
      }
    }

    #endregion
  }
}
