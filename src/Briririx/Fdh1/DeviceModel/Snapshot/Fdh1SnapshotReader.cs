using System;
using System.Collections;
using System.Collections.Generic;

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services;
using BrinoLin.Services.Application.Communication;

using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services;
using PrireLin.Services.Application.Communication;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Implementation.Application.Communication;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

using Briririx.DataTypes.Fdh1;
using Briririx.Services.Implementation.Communication.DeviceModelCommunicationService;
using Briririx.Fdh1.DeviceModel.MeiHelper;

namespace Briririx.Fdh1.DeviceModel.Snapshot
{
  [TreenodeCommContext("Area", "Segment")]
  public partial class Fdh1SnapshotReader : DataObjectContainerBase
  {
    #region sequences
#if COROUTINE_COMPILER_INPUT_FORM

    #region Sequence ReadActiveSnapshot
    [Sequence]
    public void Sequence_ReadActiveSnapshot(SequenceContext context,
                                            IDeviceModelCommunicationServer commServer,
                                            ConnectionHandle handle,
                                            Fdh1GeneralMeiHelper.DeviceMapping deviceMapping,
                                            Fdh1GeneralMeiHelper.OosLimits oosLimits,
                                            bool fieldDeviceTagMismatchDetected)
    {
      bool tagMismatchDetected;

      SequenceBegin(context);

      tagMismatchDetected = fieldDeviceTagMismatchDetected;
      // The tag mismatch flag only has an effect for the active measurement type passed here.
      this.Sequence_ReadSnapshot(context.NewChild(),
                                 commServer,
                                 handle,
                                 deviceMapping,
                                 oosLimits,
                                 Fdh1SnapshotMeiHelper.ESnapshotType.ActiveMeasurement,
                                 Fdh1NvDirectoryEnums.EStorageType.ESTORAGE_TYPE_SYSTEM,
                                 0,
                                 tagMismatchDetected,
                                 20);
      context.Yield();
      // The flag is popped back after the resume because locals are not kept across the yield.
      if (context.WaitForResponse(1))
      {
        // variable initialization, must be done explcitly, because of above "if" jump
        tagMismatchDetected = (bool) context.PopObject();
      }
      else
        context.BreakAfterYield = true;

      SequenceBreakpoint(context);

      SequenceEnd(context);
    }

    [SequenceImplementationFound]
    void Sequence_ReadActiveSnapshot_Proxy_761459BD(SequenceContext context)
      => Sequence_ReadActiveSnapshot_Impl_761459BD(context, /*@{reuseStart}@*/
                                                   (IDeviceModelCommunicationServer) context.SequenceParameters[0],
                                                   (ConnectionHandle) context.SequenceParameters[1],
                                                   (Fdh1GeneralMeiHelper.DeviceMapping) context.SequenceParameters[2],
                                                   (Fdh1GeneralMeiHelper.OosLimits) context.SequenceParameters[3],
                                                   (bool) context.SequenceParameters[4]/*@{reuseEnd}@*/);
    #endregion

    #region Sequence ReadRunningSnapshot
    [Sequence]
    public void Sequence_ReadRunningSnapshot(SequenceContext context,
                                             IDeviceModelCommunicationServer commServer,
                                             ConnectionHandle handle,
                                             Fdh1GeneralMeiHelper.DeviceMapping deviceMapping,
                                             Fdh1GeneralMeiHelper.OosLimits oosLimits)
    {
      SequenceBegin(context);

      // Running snapshots are always read with the system storage type, section 0, no tag mismatch
      // and 20 expert messages.
      this.Sequence_ReadSnapshot(context.NewChild(),
                                 commServer,
                                 handle,
                                 deviceMapping,
                                 oosLimits,
                                 Fdh1SnapshotMeiHelper.ESnapshotType.RunningSnapshot,
                                 Fdh1NvDirectoryEnums.EStorageType.ESTORAGE_TYPE_SYSTEM,
                                 0,
                                 false,
                                 20);
      context.Yield();
      if (!context.WaitForResponse(1))
        context.BreakAfterYield = true;

      SequenceBreakpoint(context);

      SequenceEnd(context);
    }

    [SequenceImplementationFound]
    void Sequence_ReadRunningSnapshot_Proxy_680FF847(SequenceContext context)
      => Sequence_ReadRunningSnapshot_Impl_680FF847(context, /*@{reuseStart}@*/
                                                    (IDeviceModelCommunicationServer) context.SequenceParameters[0],
                                                    (ConnectionHandle) context.SequenceParameters[1],
                                                    (Fdh1GeneralMeiHelper.DeviceMapping) context.SequenceParameters[2],
                                                    (Fdh1GeneralMeiHelper.OosLimits) context.SequenceParameters[3]/*@{reuseEnd}@*/);

    #endregion

    #region Sequence ReadNvSnapshot
    [Sequence]
    public void Sequence_ReadNvSnapshot(SequenceContext context,
                                        IDeviceModelCommunicationServer commServer,
                                        ConnectionHandle handle,
                                        Fdh1GeneralMeiHelper.DeviceMapping deviceMapping,
                                        Fdh1GeneralMeiHelper.OosLimits oosLimits,
                                        Fdh1NvDirectoryEnums.EStorageType nvStorageType,
                                        byte nvSectionIndex)
    {
      SequenceBegin(context);

      // The storage type and section index are passed through only for reads from stored memory.
      this.Sequence_ReadSnapshot(context.NewChild(),
                                 commServer,
                                 handle,
                                 deviceMapping,
                                 oosLimits,
                                 Fdh1SnapshotMeiHelper.ESnapshotType.ReadFromNv,
                                 nvStorageType,
                                 nvSectionIndex,
                                 false,
                                 20);
      context.Yield();
      if (!context.WaitForResponse(1))
        context.BreakAfterYield = true;

      SequenceBreakpoint(context);

      SequenceEnd(context);
    }

    [SequenceImplementationFound]
    void Sequence_ReadNvSnapshot_Proxy_6AD5DBD8(SequenceContext context)
      => Sequence_ReadNvSnapshot_Impl_6AD5DBD8(context, /*@{reuseStart}@*/
                                               (IDeviceModelCommunicationServer) context.SequenceParameters[0],
                                               (ConnectionHandle) context.SequenceParameters[1],
                                               (Fdh1GeneralMeiHelper.DeviceMapping) context.SequenceParameters[2],
                                               (Fdh1GeneralMeiHelper.OosLimits) context.SequenceParameters[3],
                                               (Fdh1NvDirectoryEnums.EStorageType) context.SequenceParameters[4],
                                               (byte) context.SequenceParameters[5]/*@{reuseEnd}@*/);
    #endregion

    #region Sequence ReadSnapshot
    /// <summary>
    /// Common worker for the three public reads. It sends a single batched parameter read and
    /// parses the reply according to the snapshot type.
    /// </summary>
    [Sequence]
    void Sequence_ReadSnapshot(SequenceContext context,
                               IDeviceModelCommunicationServer commServer,
                               ConnectionHandle handle,
                               Fdh1GeneralMeiHelper.DeviceMapping deviceMapping,
                               Fdh1GeneralMeiHelper.OosLimits oosLimits,
                               Fdh1SnapshotMeiHelper.ESnapshotType snapshotType,
                               Fdh1NvDirectoryEnums.EStorageType nvStorageType = Fdh1NvDirectoryEnums.EStorageType.ESTORAGE_TYPE_SYSTEM,
                               byte nvSectionIndex = 0,
                               bool fieldDeviceTagMismatchDetected = false,
                               byte numExpertMessages = 20)
    {
      DeviceParameterDescription[] descriptions;
      DeviceModelCommunicationClientData.ReadDeviceParametersResponse readDeviceParametersResponse;
      int index;
      byte[] systemAndSegmentData;
      byte[] snapshotNodeData;
      List<byte> extendedMessage;
      int i;
      bool segmentMismatch;
      Fdh1SnapshotNodes nodes;
      Fdh1SnapshotMeiHelper.ESnapshotType snapshotType_;
      object[] returnParameters;

      SequenceBegin(context);

      descriptions = CreateDescriptions(Treenode,
                                        deviceMapping,
                                        snapshotType,
                                        nvStorageType,
                                        nvSectionIndex,
                                        numExpertMessages,
                                        fieldDeviceTagMismatchDetected);
      commServer.ReadDeviceParametersRequest(context.RequestIdentifier, handle, (byte) 0, descriptions);
      context.Yield();
      // These pops restore the local variables after a resume, in the reverse order of their
      // declaration. Adding, removing or reordering a local requires changing this list to match.
      if (context.WaitForResponse(1))
      {
        // variable initialization, must be done explcitly, because of above "if" jump
        returnParameters             = (object[]) context.PopObject();
        snapshotType_                = (Fdh1SnapshotMeiHelper.ESnapshotType) context.PopObject();
        nodes                        = (Fdh1SnapshotNodes) context.PopObject();
        segmentMismatch              = (bool) context.PopObject();
        i                            = (int) context.PopObject();
        extendedMessage              = (List<byte>) context.PopObject();
        snapshotNodeData             = (byte[]) context.PopObject();
        systemAndSegmentData         = (byte[]) context.PopObject();
        index                        = (int) context.PopObject();
        readDeviceParametersResponse = (DeviceModelCommunicationClientData.ReadDeviceParametersResponse) context.PopObject();
        descriptions                 = (DeviceParameterDescription[]) context.PopObject();
      }
      else
        context.BreakAfterYield = true;

      SequenceBreakpoint(context);

      // The result is read from ExecutionResult on both paths, so a failed request passes its
      // response code on to the caller.
      readDeviceParametersResponse = context.ExecutionResult.Result as DeviceModelCommunicationClientData.ReadDeviceParametersResponse;
      if (context.ExecutionResult.IsSuccessful() && readDeviceParametersResponse != null)
      {
        // The response needs at least the two fixed blocks. Any parameters after them are optional
        // extended message data.
        DbC.Assert(this, readDeviceParametersResponse.DeviceParameters.Length >= 2, "Device parameter response invalid");
        index = 0;
        // Every returned parameter must be a ByteArrayValue, because the casts below do not check
        // the type again.
        for (; index < readDeviceParametersResponse.DeviceParameters.Length; index++)
          DbC.Assert(this, readDeviceParametersResponse.DeviceParameters[index].Data is ByteArrayValue, "Wrong device parameter response type");

        // create system and segment data block
        systemAndSegmentData = ((ByteArrayValue) readDeviceParametersResponse.DeviceParameters[0].Data).Value;

        // create snapshot node data block
        snapshotNodeData = ((ByteArrayValue) readDeviceParametersResponse.DeviceParameters[1].Data).Value;

        // create extended message data block
        extendedMessage = new List<byte>();
        i               = 2;
        // Joins the node data returned by the split requests in request order, so the nodes come
        // out in ascending index order.
        for (; i < readDeviceParametersResponse.DeviceParameters.Length; i++)
          extendedMessage.AddRange(((ByteArrayValue) readDeviceParametersResponse.DeviceParameters[i].Data).Value);

        // prepare return parameters
        segmentMismatch = false;
        nodes           = null;
        snapshotType_   = snapshotType;
        // Only the basic parser reports a segment mismatch. For the extended types the flag stays
        // false.
        switch (snapshotType_)
        {
        case Fdh1SnapshotMeiHelper.ESnapshotType.ActiveMeasurement:
          // parse levels
          nodes = Fdh1SnapshotNodesBasic.Parse(deviceMapping,
                                               oosLimits,
                                               systemAndSegmentData,
                                               snapshotNodeData,
                                               extendedMessage.ToArray(),
                                               out segmentMismatch);
          break;
        case Fdh1SnapshotMeiHelper.ESnapshotType.RunningSnapshot:
        case Fdh1SnapshotMeiHelper.ESnapshotType.ReadFromNv:
          nodes = Fdh1SnapshotNodesExtended.Parse(deviceMapping,
                                                  oosLimits,
                                                  systemAndSegmentData,
                                                  snapshotNodeData,
                                                  extendedMessage.ToArray());
          break;
        // An unknown type leaves nodes null. The result is then returned as null with a success
        // code, unless DbC.Fail throws.
        default:
          DbC.Fail(this, "Invalid type: " + snapshotType);
          break;
        }

        // The caller receives the parse result as an array in this order: nodes first, then the
        // segment mismatch flag.
        returnParameters = new object[] {nodes, segmentMismatch};
        context.SetSequenceResult(CoDIAException.Success, returnParameters);
      }
      else
        context.SetSequenceResult(context.ExecutionResult.Result.ResponseCode, null);

      SequenceEnd(context);
    }

    [SequenceImplementationFound]
    void Sequence_ReadSnapshot_Proxy_DC1C2353(SequenceContext context)
      => Sequence_ReadSnapshot_Impl_DC1C2353(context, /*@{reuseStart}@*/
                                             (IDeviceModelCommunicationServer)context.SequenceParameters[0],
                                             (ConnectionHandle) context.SequenceParameters[1],
                                             (Fdh1GeneralMeiHelper.DeviceMapping) context.SequenceParameters[2],
                                             (Fdh1GeneralMeiHelper.OosLimits) context.SequenceParameters[3],
                                             (Fdh1SnapshotMeiHelper.ESnapshotType) context.SequenceParameters[4],
                                             (Fdh1NvDirectoryEnums.EStorageType) context.SequenceParameters[5],
                                             (byte) context.SequenceParameters[6],
                                             (bool) context.SequenceParameters[7],
                                             (byte) context.SequenceParameters[8]/*@{reuseEnd}@*/);
    #endregion

#else
    [Sequence]
    public void Sequence_ReadActiveSnapshot(SequenceContext context,
                                            IDeviceModelCommunicationServer commServer,
                                            ConnectionHandle handle,
                                            Fdh1GeneralMeiHelper.DeviceMapping deviceMapping,
                                            Fdh1GeneralMeiHelper.OosLimits oosLimits,
                                            bool fieldDeviceTagMismatchDetected)
    {
      CoRoutine.ExecuteSequenceFunction(context, Sequence_ReadSnapshot_Steps(context, commServer, handle, deviceMapping, oosLimits,
                                                                             Fdh1SnapshotMeiHelper.ESnapshotType.ActiveMeasurement,
                                                                             Fdh1NvDirectoryEnums.EStorageType.ESTORAGE_TYPE_SYSTEM, 0,
                                                                             fieldDeviceTagMismatchDetected, 20));
    }

    [Sequence]
    public void Sequence_ReadRunningSnapshot(SequenceContext context,
                                             IDeviceModelCommunicationServer commServer,
                                             ConnectionHandle handle,
                                             Fdh1GeneralMeiHelper.DeviceMapping deviceMapping,
                                             Fdh1GeneralMeiHelper.OosLimits oosLimits)
    {
      CoRoutine.ExecuteSequenceFunction(context, Sequence_ReadSnapshot_Steps(context, commServer, handle, deviceMapping, oosLimits,
                                                                             Fdh1SnapshotMeiHelper.ESnapshotType.RunningSnapshot,
                                                                             Fdh1NvDirectoryEnums.EStorageType.ESTORAGE_TYPE_SYSTEM, 0,
                                                                             false, 20));
    }

    [Sequence]
    public void Sequence_ReadNvSnapshot(SequenceContext context,
                                        IDeviceModelCommunicationServer commServer,
                                        ConnectionHandle handle,
                                        Fdh1GeneralMeiHelper.DeviceMapping deviceMapping,
                                        Fdh1GeneralMeiHelper.OosLimits oosLimits,
                                        Fdh1NvDirectoryEnums.EStorageType nvStorageType,
                                        byte nvSectionIndex)
    {
      CoRoutine.ExecuteSequenceFunction(context, Sequence_ReadSnapshot_Steps(context, commServer, handle, deviceMapping, oosLimits,
                                                                             Fdh1SnapshotMeiHelper.ESnapshotType.ReadFromNv,
                                                                             nvStorageType, nvSectionIndex, false, 20));
    }

    [Sequence]
    void Sequence_ReadSnapshot(SequenceContext context,
                               IDeviceModelCommunicationServer commServer,
                               ConnectionHandle handle,
                               Fdh1GeneralMeiHelper.DeviceMapping deviceMapping,
                               Fdh1GeneralMeiHelper.OosLimits oosLimits,
                               Fdh1SnapshotMeiHelper.ESnapshotType snapshotType,
                               Fdh1NvDirectoryEnums.EStorageType nvStorageType = Fdh1NvDirectoryEnums.EStorageType.ESTORAGE_TYPE_SYSTEM,
                               byte nvSectionIndex = 0,
                               bool fieldDeviceTagMismatchDetected = false,
                               byte numExpertMessages = 20)
    {
      CoRoutine.ExecuteSequenceFunction(context, Sequence_ReadSnapshot_Steps(context, commServer, handle, deviceMapping, oosLimits, snapshotType,
                                                                             nvStorageType, nvSectionIndex, fieldDeviceTagMismatchDetected, numExpertMessages));
    }

    /// <summary>
    /// Step form of Sequence_ReadSnapshot (each wait of the input form yields until the answer is
    /// there); the three public reads run it with their fixed arguments in their own context.
    /// </summary>
    private IEnumerable Sequence_ReadSnapshot_Steps(SequenceContext context,
                                                    IDeviceModelCommunicationServer commServer,
                                                    ConnectionHandle handle,
                                                    Fdh1GeneralMeiHelper.DeviceMapping deviceMapping,
                                                    Fdh1GeneralMeiHelper.OosLimits oosLimits,
                                                    Fdh1SnapshotMeiHelper.ESnapshotType snapshotType,
                                                    Fdh1NvDirectoryEnums.EStorageType nvStorageType,
                                                    byte nvSectionIndex,
                                                    bool fieldDeviceTagMismatchDetected,
                                                    byte numExpertMessages)
    {
      DeviceParameterDescription[] descriptions = CreateDescriptions(Treenode,
                                                                     deviceMapping,
                                                                     snapshotType,
                                                                     nvStorageType,
                                                                     nvSectionIndex,
                                                                     numExpertMessages,
                                                                     fieldDeviceTagMismatchDetected);
      commServer.ReadDeviceParametersRequest(context.RequestIdentifier, handle, (byte) 0, descriptions);
      yield return context.WaitForResponse();

      // The result is read from ExecutionResult on both paths, so a failed request passes its
      // response code on to the caller.
      DeviceModelCommunicationClientData.ReadDeviceParametersResponse readDeviceParametersResponse = context.ExecutionResult.Result as DeviceModelCommunicationClientData.ReadDeviceParametersResponse;
      if (!context.ExecutionResult.IsSuccessful() || readDeviceParametersResponse == null)
      {
        context.SetSequenceResult(context.ExecutionResult.Result.ResponseCode, null);
        yield break;
      }

      // The response needs at least the two fixed blocks. Any parameters after them are optional
      // extended message data.
      DbC.Assert(this, readDeviceParametersResponse.DeviceParameters.Length >= 2, "Device parameter response invalid");
      // Every returned parameter must be a ByteArrayValue, because the casts below do not check
      // the type again.
      for (int index = 0; index < readDeviceParametersResponse.DeviceParameters.Length; index++)
        DbC.Assert(this, readDeviceParametersResponse.DeviceParameters[index].Data is ByteArrayValue, "Wrong device parameter response type");

      // create system and segment data block
      byte[] systemAndSegmentData = ((ByteArrayValue) readDeviceParametersResponse.DeviceParameters[0].Data).Value;

      // create snapshot node data block
      byte[] snapshotNodeData = ((ByteArrayValue) readDeviceParametersResponse.DeviceParameters[1].Data).Value;

      // create extended message data block: joins the node data returned by the split requests
      // in request order, so the nodes come out in ascending index order.
      List<byte> extendedMessage = new List<byte>();
      for (int i = 2; i < readDeviceParametersResponse.DeviceParameters.Length; i++)
        extendedMessage.AddRange(((ByteArrayValue) readDeviceParametersResponse.DeviceParameters[i].Data).Value);

      // Only the basic parser reports a segment mismatch. For the extended types the flag stays
      // false.
      bool segmentMismatch = false;
      Fdh1SnapshotNodes nodes = null;
      switch (snapshotType)
      {
      case Fdh1SnapshotMeiHelper.ESnapshotType.ActiveMeasurement:
        // parse levels
        nodes = Fdh1SnapshotNodesBasic.Parse(deviceMapping,
                                             oosLimits,
                                             systemAndSegmentData,
                                             snapshotNodeData,
                                             extendedMessage.ToArray(),
                                             out segmentMismatch);
        break;
      case Fdh1SnapshotMeiHelper.ESnapshotType.RunningSnapshot:
      case Fdh1SnapshotMeiHelper.ESnapshotType.ReadFromNv:
        nodes = Fdh1SnapshotNodesExtended.Parse(deviceMapping,
                                                oosLimits,
                                                systemAndSegmentData,
                                                snapshotNodeData,
                                                extendedMessage.ToArray());
        break;
      default:
        DbC.Fail(this, "Invalid type: " + snapshotType);
        break;
      }

      // The caller receives the parse result as an array in this order: nodes first, then the
      // segment mismatch flag.
      context.SetSequenceResult(CoDIAException.Success, new object[] {nodes, segmentMismatch});
    }
#endif
    #endregion

    #region private helper methods
    /// <summary>
    /// Builds the parameter requests for one snapshot read: two fixed descriptions followed by
    /// enough node descriptions to cover 32 nodes. Each description's id equals its position in the
    /// returned array.
    /// </summary>
    private static DeviceParameterDescription[] CreateDescriptions(IDataObjectTreeNode treenode,
                                                                   Fdh1GeneralMeiHelper.DeviceMapping deviceMapping,
                                                                   Fdh1SnapshotMeiHelper.ESnapshotType snapshotType,
                                                                   Fdh1NvDirectoryEnums.EStorageType nvStorageType,
                                                                   byte nvSectionIndex,
                                                                   byte numExpertMessages,
                                                                   bool fieldDeviceTagMismatchDetected)
    {
      List<DeviceParameterDescription> descriptions = new List<DeviceParameterDescription>();

      // part 1: device parameter 0 & 1
      descriptions.Add(CreateDeviceParameterDescription(treenode, 0, snapshotType, nvStorageType, nvSectionIndex, fieldDeviceTagMismatchDetected));
      // Description 1 carries the expert message count. It also passes readSystemAndSegment as
      // false, which description 0 leaves at its default of true.
      descriptions.Add(CreateDeviceParameterDescription(treenode, 1, snapshotType, nvStorageType, nvSectionIndex, fieldDeviceTagMismatchDetected, false, numExpertMessages));

      // part 2: segment device nodes
      byte numNodesPerRequest = 0;
      switch (snapshotType)
      {
      case Fdh1SnapshotMeiHelper.ESnapshotType.ActiveMeasurement:
        // Each node request may carry at most 245 bytes of node data, so the count is the whole
        // number of basic-size nodes that fit. For example, a basic node size of 12 gives 20 nodes
        // per request.
        numNodesPerRequest = (byte)(245u / deviceMapping.SNAPSHOT_NODE_BASIC_SIZE);
        break;
      case Fdh1SnapshotMeiHelper.ESnapshotType.RunningSnapshot:
      case Fdh1SnapshotMeiHelper.ESnapshotType.ReadFromNv:
        // Running and stored snapshots return extended nodes, so fewer of them fit into the same
        // 245 bytes.
        numNodesPerRequest = (byte)(245u / deviceMapping.SNAPSHOT_NODE_EXT_SIZE);
        break;
      default:
        DbC.Fail(typeof(Fdh1SnapshotReader), "Invalid snapshot type: " + snapshotType);
        break;
      }

      // Number of node requests needed to cover all 32 segment nodes, rounded up. With 5 nodes per
      // request this is Ceiling(32 / 5) = 7 requests. If a node size above 245 makes
      // numNodesPerRequest zero, the division gives infinity and the byte cast does not produce a
      // usable count.
      byte numDeviceParameters = (byte)Math.Ceiling(32d / numNodesPerRequest);
      for (int i = 0; i < numDeviceParameters; i++)
      {
        // Requests cover consecutive node windows. With 5 nodes per request, request 3 starts at
        // node 15.
        byte firstNode = (byte) (i * numNodesPerRequest);
        // The last window is clipped to the 32 nodes. With 5 nodes per request, the seventh
        // request starts at node 30 and asks for only 2 nodes.
        byte numNodes = (byte)Math.Min(numNodesPerRequest, 32 - firstNode);
        descriptions.Add(CreateDeviceParameterDescription(treenode, 2 + i, snapshotType, nvStorageType, nvSectionIndex, fieldDeviceTagMismatchDetected, false, 0, firstNode, numNodes));
      }

      return descriptions.ToArray();
    }

    /// <summary>
    /// Packs every snapshot option into a copy of the tree node's context dictionary. All
    /// descriptions share the same parameter name and differ only in context and id.
    /// </summary>
    private static DeviceParameterDescription CreateDeviceParameterDescription(
      IDataObjectTreeNode treenode,
      int id,
      Fdh1SnapshotMeiHelper.ESnapshotType snapshotType,
      Fdh1NvDirectoryEnums.EStorageType nvStroageType,
      byte nvSectionIndex,
      bool fieldDeviceTagMismatchDetected,
      bool readSystemAndSegment = true,
      byte numExpertMessages = 0,
      byte firstNodeIndex = 0,
      byte numNodes = 0)
    {
      // create context dictionary
      ContextDictionary context = new ContextDictionary(treenode.Context);
      context.Add(Fdh1CommunicationContext.Snapshot.SnapshotType, (byte) snapshotType);
      context.Add(Fdh1CommunicationContext.Snapshot.NvStorageType, (byte) nvStroageType);
      context.Add(Fdh1CommunicationContext.Snapshot.NvSectionIndex, nvSectionIndex);
      // This key is a literal string, unlike the neighbouring keys that come from
      // Fdh1CommunicationContext.Snapshot.
      context.Add("Fdh1.Snapshot.NumExpertMessages", numExpertMessages);
      context.Add(Fdh1CommunicationContext.Snapshot.ReadSystemAndSegment, readSystemAndSegment);
      context.Add(Fdh1CommunicationContext.Snapshot.FirstNodeIndex, firstNodeIndex);
      context.Add(Fdh1CommunicationContext.Snapshot.NumNodes, numNodes);

      // Only the active measurement reports the tag mismatch flag. For every other snapshot type
      // it is forced to false before being stored.
      if (snapshotType != Fdh1SnapshotMeiHelper.ESnapshotType.ActiveMeasurement)
        fieldDeviceTagMismatchDetected = false;
      context.Add(Fdh1CommunicationContext.Snapshot.FieldDeviceTagMismatchDetected, fieldDeviceTagMismatchDetected);

      // create device parameter description
      return new DeviceParameterDescription(Fdh1GeneralId.ParameterNames.Read.Snapshot, context, id);
    }
    #endregion
  }
}
