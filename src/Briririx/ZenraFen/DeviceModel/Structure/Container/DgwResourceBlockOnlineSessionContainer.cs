/*
 * Reads the eight minimum and maximum snapshot parameters from the device in one explicit request
 * and returns the assembled raw snapshot without evaluating it. The public sequence method
 * prepares a SequenceContext and hands it to CoRoutine, which runs the proxy and then the Impl
 * method. Impl resumes by ExecutionPosition: position 0 issues the read and yields, and position 1
 * checks the replies and builds the result. Locals that must survive the yield are pushed onto the
 * context and popped back in reverse order. Initialize has to run first, because it stores the
 * communication server that the read uses.
 */
using System;
using System.Collections;
using Briririx.DataTypes.ZenraFen;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.Filters;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{

  [SessionOnlyContainer]
  public class DgwResourceBlockOnlineSessionContainer : DgwResourceBlockOnlineContainer
  {
    /// <summary>Current State of the AdmMode</summary>
    [SessionManagementBaseTarget("ADM_MODE")]
    [VirtualDeviceParameter, NoConstraints]
    public GenericNonExtendableEnumerationDataObject<AdmModeEnum> ADM_MODE_DM;

    /// <summary>
    ///   ExplicitDataObjectCommunicationServer
    /// </summary>
    private IExplicitDataObjectCommunicationServer _explicitCommServer;

    /// <summary>
    /// The server is looked up under the key "ExplicitDataObjectCommunicationServer". The as cast
    /// turns an object of any other type into null, and the DbC check on the field then rejects it
    /// before the base initialization runs.
    /// </summary>
    public override void Initialize(IDictionary initData)
    {
      _explicitCommServer = initData["ExplicitDataObjectCommunicationServer"] as
        IExplicitDataObjectCommunicationServer;
      DbC.RequireMemberNotNull(this, _explicitCommServer);

      base.Initialize(initData);
    }

    /// <summary>
    /// Only read all values and return the raw data for the snapshot without any evaluation.
    /// </summary>
    /// <param name="context"></param>
    public void Sequence_ReadSnapshotRawData(SequenceContext context)
    {
      // A null context starts a fresh sequence. A disposed context cannot be reused, so the caller
      // must pass a new one or null.
      if (context == null)
        context = new SequenceContext();
      if (context.IsDisposed())
        throw new ObjectDisposedException("SequenceContext",
                                          "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      // Registering the proxy makes CoRoutine call it for this sequence, and the proxy then
      // forwards to the Impl method.
      context.ContextInformation.SequenceFunction = Sequence_ReadSnapshotRawData_Proxy;
      CoRoutine.ExecuteSequence(context);
    }

    [SequenceImplementationFoundAttribute]
    private void Sequence_ReadSnapshotRawData_Proxy(SequenceContext context)
    {
      object[] booleanArray = context.SequenceParameters;
      Sequence_ReadSnapshotRawData_Impl(context);
    }

    private void Sequence_ReadSnapshotRawData_Impl(SequenceContext context)
    {
      ByteArrayDataObject[] dos = null;
      ByteArrayDataObject container = null;
      string message = null;
      byte[] minimumRawData = null;
      uint snapHead = 0;
      int index = 0;
      string messageBase = null;
      Algorithm.DgwSnapshotRawData.Header minDataHeader = default(Algorithm.DgwSnapshotRawData.Header);
      byte[] minData = null, maxData = null; // Complete value of Snapshot
      ByteArrayDataObject[] requested = null;
      ByteArrayDataObject[] bodies = null;
      int i = 0;
      object[] seqParams = null;

      if (context.ExecutionPosition < 0)
        throw new ExecutionNotStartedException();

      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

      // Any nonzero position is a resume. The values are popped in exact reverse of the push order
      // below, so seqParams comes off first and dos last; changing either list without the other
      // breaks the casts.
      if (context.ExecutionPosition != 0)
      {
        seqParams = (object[]) context.PopObject();
        i = (int) context.PopObject();
        bodies = (ByteArrayDataObject[]) context.PopObject();
        requested = (ByteArrayDataObject[]) context.PopObject();
        maxData = (byte[]) context.PopObject();
        minData = (byte[]) context.PopObject();
        minDataHeader = (Algorithm.DgwSnapshotRawData.Header) context.PopObject();
        messageBase = (string) context.PopObject();
        index = (int) context.PopObject();
        snapHead = (uint) context.PopObject();
        minimumRawData = (byte[]) context.PopObject();
        message = (string) context.PopObject();
        container = (ByteArrayDataObject) context.PopObject();
        dos = (ByteArrayDataObject[]) context.PopObject();
      }

      // Position 0 sends the request, position 1 skips straight to evaluation, and any higher
      // position means the sequence has already finished.
      if (context.ExecutionPosition != 1)
      {
        if (context.ExecutionPosition > 1)
          throw new ExecutionFinishedException();
        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
          System.Diagnostics.Debugger.Break();
        // The order is four MIN parameters, then four MAX parameters. dos[0] is therefore
        // SNAPSHOT_MIN_1, which later serves as the reference head.
        requested = new[]
        {
          SNAPSHOT_MIN_1, SNAPSHOT_MIN_2, SNAPSHOT_MIN_3, SNAPSHOT_MIN_4, SNAPSHOT_MAX_1, SNAPSHOT_MAX_2, SNAPSHOT_MAX_3,
          SNAPSHOT_MAX_4
        };
        dos = requested;
        // The read runs as a child sequence and carries the parent's request identifier.
        _explicitCommServer.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), context.RequestIdentifier, dos)
          ;
        #region --Yield/Resume--

        context.Yield();
        // If WaitForResponse returns true, all locals are saved and the method returns so a later
        // call can resume at position 1. Otherwise BreakAfterYield is set and evaluation continues
        // in this same call.
        if (context.WaitForResponse(1))
        {
          context.PushObject(dos);
          context.PushObject(container);
          context.PushObject(message);
          context.PushObject(minimumRawData);
          context.PushObject(snapHead);
          context.PushObject(index);
          context.PushObject(messageBase);
          context.PushObject(minDataHeader);
          context.PushObject(minData);
          context.PushObject(maxData);
          context.PushObject(requested);
          context.PushObject(bodies);
          context.PushObject(i);
          context.PushObject(seqParams);
          return;
        }
        context.BreakAfterYield = true;

        #endregion
      }

      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
        System.Diagnostics.Debugger.Break();

      // A failed read passes its own result on as the sequence result, and no validation is done.
      if (!context.ExecutionResult.IsSuccessful())
        context.SetSequenceResult(context.ExecutionResult.Result);
      else
      {
        bool isValid = true;
        bodies = dos;
        // Each of the eight containers must be exactly 100 bytes long. The first one that isn't
        // sets an error naming it and its length, and evaluation stops.
        for (i = 0; i < bodies.Length; i++)
        {
          container = bodies[i];
          if (container.Length != 100)
          {
            message =
              string.Format("Snapshot raw data container {0} has wrong length: {1} (should be {2})", container.Name,
                            container.Length, 100);
            context.SetSequenceResult(new CoDIAException(message));
            isValid = false;
            break;
          }
        }

        if (isValid)
        {
          minimumRawData = SNAPSHOT_MIN_1.Value;
          // The first four bytes of every container, read by BitConverter as a UInt32 in machine
          // byte order, must equal those of SNAPSHOT_MIN_1. For example, if SNAPSHOT_MAX_2 carries
          // a different head, the error names it and prints its header next to the MIN_1 header.
          snapHead = BitConverter.ToUInt32(minimumRawData, 0);
          for (index = 1; index < dos.Length; index++)
          {
            if (snapHead != BitConverter.ToUInt32(dos[index].Value, 0))
            {
              messageBase = string.Format("Snapshot raw data container {0} has different head: {1} (should be {2})",
                                          dos[index].Name, new Algorithm.DgwSnapshotRawData.Header(dos[index].Value),
                                          new Algorithm.DgwSnapshotRawData.Header(dos[0].Value));
              context.SetSequenceResult(new CoDIAException(messageBase));
              isValid = false;
              break;
            }
          }
        }

        if (isValid)
        {
          // Every head matched, so the header parsed from SNAPSHOT_MIN_1 is used to assemble both
          // the minimum and the maximum data. The result parameters come in the order header,
          // minData, maxData.
          minDataHeader = new Algorithm.DgwSnapshotRawData.Header(minimumRawData);
          minData = Algorithm.DgwSnapshotRawData.GetData(minDataHeader, SNAPSHOT_MIN_1.Value, SNAPSHOT_MIN_2.Value,
                                                         SNAPSHOT_MIN_3.Value, SNAPSHOT_MIN_4.Value);
          maxData = Algorithm.DgwSnapshotRawData.GetData(minDataHeader, SNAPSHOT_MAX_1.Value,
                                                         SNAPSHOT_MAX_2.Value, SNAPSHOT_MAX_3.Value, SNAPSHOT_MAX_4.Value);
          seqParams = new object[] { minDataHeader, minData, maxData };
          context.SetSequenceResult(CoDIAException.Success, seqParams);
        }
      }
      // ExecutionState becomes Success on every path that reaches here, including the error paths
      // above. The actual outcome is carried only by the sequence result.
      context.ExecutionState = SequenceContext.SequenceExecutionState.Success;
    }
  }
}
