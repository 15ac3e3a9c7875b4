/*
 * Makes C_NODE_ADDRESS readable by monitoring: each such monitor request is swapped for a
 * CONFIGURED_NODES_LIST_DEVICE request that keeps the same client id. The original description is
 * kept in `_hash` under that id. Monitor requests register an id, unmonitor requests remove it,
 * and context changes remove the old descriptions before registering the new ones. Notifications
 * for a registered list id are turned back into a C_NODE_ADDRESS value that is looked up in the
 * list. The read and write hooks change nothing.
 */
using System.Collections;
using System.Collections.Generic;

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.DataTypes;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.ServerImplementation;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.Adm.DeviceModelCommunication
{
    /// <summary>
    /// Filter used to read a node address from the a device parameter named C_NODE_ADDRESS using a soft device parameter
    /// called CONFIGURED_NODES_LIST_DEVICE. CONFIGURED_NODES_LIST_DEVICE returns a list (in form of a byte array) of all node addresses configured
    /// in the momentary device. Bit 0 - 4 of an element describe the node address, bit 8 is set if the node is present in the device
    /// configuration.
    /// </summary>
    public class FilterReadCNodeAddressFromList : IDeviceCommunicationFilter
    {
        #region fields and constants
        /// <summary>
        /// Returned for a client id of 0 and when no registered description matches; such
        /// parameters are left unchanged.
        /// </summary>
        private const int _invalidId = -1;
        private const string _cNodeAddress = "C_NODE_ADDRESS";
        private const string _confNodeList = "CONFIGURED_NODES_LIST_DEVICE";
        /// <summary>
        /// OR-ed into a found address, so a found node always has this bit set, while 0 means not
        /// found.
        /// </summary>
        private const ushort _nodeConfiguredBit = 0x0100;
        /// <summary>
        /// Maps a client id to the original C_NODE_ADDRESS description that was swapped out. It is
        /// filled on monitor and emptied on unmonitor.
        /// </summary>
        private readonly Dictionary<int, DeviceParameterDescription> _hash = new Dictionary<int, DeviceParameterDescription>();
        #endregion
        #region private methods

        /// <summary>
        /// The client id itself becomes the key. Id 0 maps to the invalid id, so that parameter is
        /// not exchanged. An id that is already registered breaks the precondition.
        /// </summary>
        private int CreateUniqueId(int prevId)
        {
            if (prevId == 0 /*invalid id*/)
            {
                return _invalidId;
            }
            DbC.Require(this, !_hash.ContainsKey(prevId), "prevId is already used");
            return prevId;
        }

        /// <summary>
        /// The list holds two-byte entries: the address in the even byte and, in the low five bits
        /// of the odd byte, the index matched against "Adm.NodeIndex". For example, bytes 05 22 07
        /// 03 with node index 3 skip the first entry (0x22 &amp; 0x1f = 2) and match the second,
        /// which returns 0x0107.
        /// </summary>
        private CoDIAValue GetCNodeFromList(CoDIAValue val, IDictionary originalContext)
        {
            DbC.RequireParameterNotNull(this, val);
            DbC.RequireParameterNotNull(this, originalContext);
            ByteArrayValue result = val as ByteArrayValue;
            DbC.Require(this, result != null, "value is no ByteArrayValue");
            DbC.Require(this, result.Length % 2 == 0, "Forward: Input bytearray size must be a multiple of 2");
            // At most 64 bytes, so at most 32 entries are searched.
            DbC.Require(this, result.Length <= 64, "Forward: Input bytearray size must be <= 64!");
            int numOfNodes = result.Length / 2;
            // The original context must hold "Adm.NodeIndex" as a U32Value; the cast to byte keeps
            // only its low eight bits.
            U32Value cNodeIndex = (U32Value)originalContext["Adm.NodeIndex"];
            byte nodeIndex = (byte)cNodeIndex.Value;
            for (int i = 0; i < numOfNodes; ++i)
            {
                byte cNodeAddress = result.Value[i * 2];
                byte cNodeConfigured = (byte)(result.Value[i * 2 + 1] & 0x1f);
                if (cNodeConfigured == nodeIndex)
                {
                    return new U16Value((ushort)(_nodeConfiguredBit | cNodeAddress));
                }
            }
            // Also the result for an empty list.
            return new U16Value(0x0000); /* Not found, return invalid node address */
        }

        /// <summary>
        /// Builds a segment-level context for the list parameter, copying only the fields needed to
        /// address the device. AlvatecPort.ComPort is copied only when present, so it stays optional.
        /// </summary>
        private IDictionary GetConfNodeListContext(IDictionary context)
        {
            IDictionary result = new ContextDictionary();
            result["Area"] = "Segment";
            result["MayFail"] = context["MayFail"];
            result["Priority"] = context["Priority"];
            result["RefreshType"] = context["RefreshType"];
            result["Segment"] = context["Segment"];
            // The address is copied without a check, so a missing key is carried over as whatever
            // the indexer returns for it.
            result["Adm.ModbusAddress"] = context["Adm.ModbusAddress"];
            if (context.Contains("AlvatecPort.ComPort"))
            {
                result["AlvatecPort.ComPort"] = context["AlvatecPort.ComPort"];
            }
            return result;
        }

        /// <summary>
        /// Linear search by Equals over the whole description, not by client id. The first match
        /// wins.
        /// </summary>
        private int FindId(DeviceParameterDescription dpd)
        {
            foreach (KeyValuePair<int, DeviceParameterDescription> pair in _hash)
            {
                DeviceParameterDescription v = pair.Value;
                if (v.Equals(dpd))
                {
                    return pair.Key;
                }
            }
            return _invalidId;
        }

        /// <summary>
        /// Replaces entries of the caller's array in place. Only C_NODE_ADDRESS entries are
        /// touched, and the replacement keeps the original's position.
        /// </summary>
        private void FilterClient2Server(DeviceParameterDescription[] deviceParameters, bool create, bool delete)
        {
            for (int i = 0; i < deviceParameters.Length; ++i)
            {
                DeviceParameterDescription dpd = deviceParameters[i];
                if (dpd.DeviceParameterName == _cNodeAddress)
                {
                    int id = 0;
                    if (create)
                    {
                        id = CreateUniqueId(dpd.ClientId);
                        Log.Debug(this, "Client2Server: Adding ID: " + id);
                    }
                    else
                    {
                        // Without create the id is found by matching the description, so only a
                        // description equal to a registered one is exchanged.
                        id = FindId(dpd);
                        if (id != _invalidId)
                        {
                            Log.Debug(this, "Client2Server: Found ID: " + id);
                        }
                    }
                    if (id != _invalidId)
                    {
                        // Stores or refreshes the description before the swap, so the later
                        // notification can restore it.
                        _hash[id] = dpd;
                        deviceParameters[i] = new DeviceParameterDescription(_confNodeList, GetConfNodeListContext(dpd.Context), id);
                        Log.Debug(this, "Client2Server: Exchanging ADDRESS for LIST: " + id);
                        // Removal comes after the swap, so an unmonitor request still forwards the
                        // list parameter in place of the address.
                        if (delete)
                        {
                            Log.Debug(this, "Client2Server: Removing ID: " + id);
                            _hash.Remove(id);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only list values whose client id is registered are translated; every other value passes
        /// unchanged.
        /// </summary>
        private void FilterServer2Client(DeviceParameterValue[] deviceParameters, bool delete)
        {
            for (int i = 0; i < deviceParameters.Length; ++i)
            {
                DeviceParameterValue dpv = deviceParameters[i];
                DeviceParameterDescription dpd;
                if (dpv.DeviceParameterName == _confNodeList && _hash.TryGetValue(dpv.ClientId, out dpd))
                {
                    DbC.Require(this, dpd != null, "Invalid element");
                    CoDIAValue data = null;
                    // On failure data stays null and the failing result is passed on with the
                    // restored description.
                    if (dpv.Result.IsSuccess())
                    {
                        DbC.Require(this, dpv.Data != null, "Data is null although result is success");
                        data = GetCNodeFromList(dpv.Data, dpd.Context);
                    }
                    // Restores the client's original name, context and id, so the client receives
                    // the parameter it asked for.
                    DeviceParameterValue result = new DeviceParameterValue(dpd.DeviceParameterName, dpd.Context, dpd.ClientId, data, dpv.Result);
                    Log.Debug(this, "Server2Client: Exchanging LIST for ADDRESS: " + dpv.ClientId);
                    deviceParameters[i] = result;
                    if (delete)
                    {
                        Log.Debug(this, "Server2Client: Removing ID: " + dpv.ClientId);
                        _hash.Remove(dpv.ClientId);
                    }
                }
            }
        }
        #endregion
        #region IDeviceCommunicationFilter Members

        public void FilterMonitorRequest(DeviceParameterDescription[] deviceParameters)
        {
            LogTrace.Method.Enter(this, "FilterMonitorRequest", new object[] { deviceParameters });
            FilterClient2Server(deviceParameters, true /* create */, false /* delete */);
            LogTrace.Method.TerminateNormally(this, "FilterMonitorRequest");
        }

        public void FilterMonitoredInvalidRequest(DeviceParameterDescription[] deviceParameters)
        {
            LogTrace.Method.Enter(this, "FilterMonitoredInvalidRequest", new object[] { deviceParameters });
            FilterClient2Server(deviceParameters, false /* create */, false /* delete */);
            LogTrace.Method.TerminateNormally(this, "FilterMonitoredInvalidRequest");
        }

        /// <summary>
        /// Old parameters are removed before new ones are registered, so an id shared by both is
        /// registered again for the new description.
        /// </summary>
        public void FilterMoitoredContextChangedRequest(DeviceParameterDescription[] oldDeviceParameters, DeviceParameterDescription[] newDeviceParameters)
        {
            LogTrace.Method.Enter(this, "FilterMoitoredContextChangedRequest", new object[] { oldDeviceParameters, newDeviceParameters });
            FilterClient2Server(oldDeviceParameters, false /* create */, true /* delete */);
            FilterClient2Server(newDeviceParameters, true /* create */, false /* delete */);
            LogTrace.Method.TerminateNormally(this, "FilterMoitoredContextChangedRequest");
        }

        public void FilterUnmonitorRequest(DeviceParameterDescription[] deviceParameters)
        {
            LogTrace.Method.Enter(this, "FilterUnmonitorRequest", new object[] { deviceParameters });
            FilterClient2Server(deviceParameters, false /* create */, true /* delete */);
            LogTrace.Method.TerminateNormally(this, "FilterUnmonitorRequest");
        }

        public void FilterDeviceParameterNotification(DeviceParameterValue[] deviceParameters)
        {
            LogTrace.Method.Enter(this, "FilterDeviceParameterNotification", new object[] { deviceParameters });
            FilterServer2Client(deviceParameters, false /* delete */);
            LogTrace.Method.TerminateNormally(this, "FilterDeviceParameterNotification");
        }

        /// <summary>
        /// Reads and writes pass unchanged, so the exchange applies only to monitoring and its
        /// notifications.
        /// </summary>
        public void FilterReadRequest(DeviceParameterDescription[] deviceParameters)
        {
        }

        public void FilterReadResponse(DeviceParameterValue[] deviceParameters)
        {
        }

        public void FilterWriteRequest(DeviceParameterValue[] deviceParameters)
        {
        }

        public void FilterWriteResponse(DeviceParameterValue[] deviceParameters)
        {
        }
        #endregion
    }
}
