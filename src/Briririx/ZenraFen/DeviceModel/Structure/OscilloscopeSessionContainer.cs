/*
 * Reads the protocol revision and a fixed set of oscilloscope settings from the device over direct
 * communication, as a cooperative sequence. The public entry method prepares a SequenceContext and
 * hands the arguments to CoRoutine, which calls the proxy; the proxy unpacks them and runs the
 * implementation. The implementation opens direct communication through the UI-mode session, reads
 * the objects listed by GetRequiredDataObjects, and releases communication before finishing on
 * both the success path and the failure path.
 */
using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;

using Briririx.Adm.DeviceModel;
using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure
{
    [TreenodeContextEntry("IgnoreImplicitCommunication", true)]
    public class OscilloscopeSessionContainer : Adm.DeviceModel.DmaStructure.Oscilloscope.OscilloscopeSessionContainer
    {
        [Sequence]
        private void Sequence_ReadRequiredDeviceModelData_Impl(SequenceContext context, SystemOnlineDeviceModel dm, IUIModeOnlineSessionContainer uiMode, IExplicitDataObjectCommunicationServer directCommunicationServer)
        {
            // Keeps the failing result so it can be reported after the release step has run.
            AsyncResult error = null;

            // Passes false, so each required record is marked as not source-synchronized before
            // the read.
            SetRequiredDeviceModelDataSourceSynchronized(dm, false);
            // Asks for communication with no segment, no UI mode and no lock, with 5000 as the
            // timeout; the child's outcome is checked after Yield.
            uiMode.Sequence_RequestDirectCommunication(context.NewChild(), SegmentEnum.None, false, false, 5000);
            context.Yield();

            if (context.ExecutionResult.IsSuccessful())
            {
                // Reads every required object in one request, using the same list that was just
                // reset.
                directCommunicationServer.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), context.RequestIdentifier, GetRequiredDataObjects(dm));
                context.Yield();

                if (context.ExecutionResult.IsSuccessful())
                {
                    // Runs only after a successful read and applies this visitor across the whole
                    // oscilloscope subtree before communication is released.
                    dm.Oscilloscope.Treenode.VisitHierarchy(new SetDefaultVisitorNotSessionModified());
                    uiMode.Sequence_ReleaseDirectCommunication(context.NewChild());
                    context.Yield();
                    return;
                }
            }

            // Captures the request or read failure first, because after the next Yield
            // ExecutionResult reflects the release step; SetSequenceResult then reports the
            // original failure instead.
            error = context.ExecutionResult.Result;
            uiMode.Sequence_ReleaseDirectCommunication(context.NewChild());
            context.Yield();
            context.SetSequenceResult(error);
        }
        
        /// <summary>
        /// A null context is replaced by a new one, while a disposed context throws
        /// ObjectDisposedException instead of being reused.
        /// </summary>
        public void Sequence_ReadRequiredDeviceModelData(SequenceContext context, SystemOnlineDeviceModel dm, IUIModeOnlineSessionContainer uiMode, IExplicitDataObjectCommunicationServer directCommunicationServer)
        {
            SequenceFunction newFunction = new SequenceFunction(Sequence_ReadRequiredDeviceModelData_Proxy);
            if(context==null)
                context = new SequenceContext();
            if(context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = newFunction;
            // The argument order must match the indices the proxy casts: dm at 0, uiMode at 1,
            // directCommunicationServer at 2.
            CoRoutine.ExecuteSequence(context, dm, uiMode, directCommunicationServer); 
        }
        
        [SequenceImplementationFound]
        private void Sequence_ReadRequiredDeviceModelData_Proxy(SequenceContext context)
        {
            Object[] param = context.SequenceParameters;
            Sequence_ReadRequiredDeviceModelData_Impl(context, (SystemOnlineDeviceModel)param[0], (IUIModeOnlineSessionContainer)param[1], (IExplicitDataObjectCommunicationServer)param[2] );        
        }

        public void SetRequiredDeviceModelDataSourceSynchronized(SystemOnlineDeviceModel dm, bool state)
        {
            IDataObjectBase[] dos = GetRequiredDataObjects(dm);
            foreach(IDataObjectBase o in dos)
            {
                // Record objects take the passed state, while non-record objects have
                // IsSourceSynchronized set to true.
                if(o.IsRecord)
                    (o as IRecordDataObjectBase).RecordIsSourceSynchronized = state;
                else
                    o.IsSourceSynchronized = true;
            }
        }

        private IDataObjectBase[] GetRequiredDataObjects(SystemOnlineDeviceModel dm)
        {
            // Builds a new array on each call, so the reset and the read always work on the same
            // eight objects.
            IDataObjectBase[] dos = new IDataObjectBase[]
            {
                dm.DeviceIdentification.PROTOCOL_REVISION, 
                dm.Oscilloscope.Recording.C_OSZI_START, 
                dm.Oscilloscope.RecordSettings.C_OSZI_MEASUREMENT,                             
                dm.Oscilloscope.RecordSettings.C_OSZI_PRETRIGGER,      
                dm.Oscilloscope.RecordSettings.C_OSZI_TIMEOUT,      
                dm.Oscilloscope.RecordSettings.C_OSZI_TRIGGER_ADDRESS,      
                dm.Oscilloscope.RecordSettings.C_OSZI_TRIGGER_EVENT,       
                dm.Oscilloscope.RecordSettings.C_OSZI_TRIGGER_LEVEL,
            };
            return dos;
        }
    }
}
