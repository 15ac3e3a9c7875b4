/*
 * Before a session is applied, writes to the device the configured node address entries that
 * differ between the online device model container and the session container. The constructor
 * subscribes PreApplyOnlineSession to the session manager's PreApplyEvent, and Dispose removes it.
 * On each pre-apply the handler compares 32 entries by ADDRESS and CONFIGURED and collects the
 * changed device-model entries. It clears their CONFIGURED flags, starts a co-routine write of
 * those objects through the explicit communication server, and then puts the saved flags back.
 */
using System;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.Communication;
using BrinoLin.Infrastructure.AsynchronousExecution;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.Container.DmaSegment;


namespace Briririx.Adm.DeviceModel.DmaStructure.NodeManagement
{
    /// <summary>
    /// Writes changed configured node addresses to the device before the online session is applied.
    /// </summary>
    public class ConfiguredNodesApplyHandler : IDisposable
    {
        #region Methods

        /// <summary>
        /// sessionManager, master, session and comm must not be null, or the DbC checks fail before
        /// any field is set; sequenceDomain is not checked and is only used to build the write
        /// sequence's context.
        /// </summary>
        public ConfiguredNodesApplyHandler(string sequenceDomain, PrireLin.Frameworks.DataObjects.DataAccessServiceProvider.IDataObjectSession sessionManager, Briririx.Adm.DeviceModel.Container.DmaSegment.SegmentOnlineDeviceModelContainer master, Briririx.Adm.DeviceModel.Container.DmaSegment.SegmentOnlineSessionContainer session, PrireLin.Frameworks.DataObjects.Communication.IExplicitDataObjectCommunicationServer comm)
        {
            DbC.RequireParameterNotNull(this, sessionManager);
            DbC.RequireParameterNotNull(this, master);
            DbC.RequireParameterNotNull(this, session);
            DbC.RequireParameterNotNull(this, comm);
            _sequenceDomain = sequenceDomain;
            _sessionManager = sessionManager;
            _master = master;
            _session = session;
            _comm = comm;
            // The handler stays attached, and runs on every pre-apply of this session manager,
            // until Dispose is called.
            sessionManager.PreApplyEvent += new DataObjectSessionEventDelegate(PreApplyOnlineSession);
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Runs in the session manager's pre-apply phase, so the device write is started before the
        /// session's own changes are applied.
        /// </summary>
        private void PreApplyOnlineSession(IDataObjectSession sender)
        {
            System.Collections.ArrayList changedMaster = new System.Collections.ArrayList();
            System.Collections.ArrayList changedSession = new System.Collections.ArrayList();
            // The bound 32 is fixed, so both CONFIGURED_NODES_LIST collections must hold at least
            // 32 entries or the indexer fails.
            for (int index = 0; index < 32; index++)
            {
                ConfiguredNodeAddressRecordDataObject masterNodeAddress = _master.Nodes.CONFIGURED_NODES_LIST[index].General.Address;
                ConfiguredNodeAddressRecordDataObject sessionNodeAddress = _session.Nodes.CONFIGURED_NODES_LIST[index].General.Address;
                // An entry counts as changed if either its address or its configured flag differs;
                // for example, address 3 in the device model and 7 in the session at index 5 puts
                // both index-5 objects into the lists.
                if (masterNodeAddress.ADDRESS.Value != sessionNodeAddress.ADDRESS.Value
                    || masterNodeAddress.CONFIGURED.Value != sessionNodeAddress.CONFIGURED.Value)
                {
                    changedMaster.Add(masterNodeAddress);
                    changedSession.Add(sessionNodeAddress);
                }
            }
            // With no differing entries nothing is written and no flag is touched.
            if (changedMaster.Count > 0)
            {
                // ToArray with the element type returns a typed array, so the as-cast yields the
                // array and not null.
                ConfiguredNodeAddressRecordDataObject[] changedMasterArray = changedMaster.ToArray(typeof(ConfiguredNodeAddressRecordDataObject)) as ConfiguredNodeAddressRecordDataObject[];
                ConfiguredNodeAddressRecordDataObject[] changedSessionArray = changedSession.ToArray(typeof(ConfiguredNodeAddressRecordDataObject)) as ConfiguredNodeAddressRecordDataObject[];
                // The device model's configured flag for each changed entry is saved before the master
                // flags are cleared.
                bool[] wereConfigured = new bool[changedMasterArray.Length];
                // handle none-configured nodes - temporarily set CONFIGURED to false to allow write, because it is deactivated by using comm
                for (int index = 0; index < changedMasterArray.Length; index++)
                {
                    ConfiguredNodeAddressRecordDataObject current = (changedMasterArray[index] as ConfiguredNodeAddressRecordDataObject);
                    // Flags are saved by position, so wereConfigured[i] always belongs to
                    // changedMasterArray[i].
                    wereConfigured[index] = current.CONFIGURED.Value;
                    current.CONFIGURED.Value = false;
                }
                // The objects written are the device-model entries, which at this point all carry
                // CONFIGURED false; the new context ties the write to the handler's sequence
                // domain.
                Sequence_WriteObjects(new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(_sequenceDomain), changedMasterArray);
                for (int index = 0; index < changedMasterArray.Length; index++)
                {
                    ConfiguredNodeAddressRecordDataObject current = (changedMasterArray[index] as ConfiguredNodeAddressRecordDataObject);
                    // Each changed device-model entry gets back its saved configured flag so the
                    // temporary clearing does not persist.
                    current.CONFIGURED.Value = wereConfigured[index];
                }
            }
        }

        /// <summary>
        /// Wraps the write in a co-routine sequence: a null context is replaced by a new one, a
        /// disposed context raises ObjectDisposedException, and the object array is passed as the
        /// sequence's only parameter to CoRoutine.ExecuteSequence, which drives the proxy below.
        /// </summary>
        private void Sequence_WriteObjects(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase[] objects)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_WriteObjects_Proxy_D51B2F62);
            if ((context == null))
            {
                context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            }
            if (context.IsDisposed())
            {
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            context.ContextInformation.SequenceFunction = sequenceFunction;
            object[] sequenceParameters = new object[] { objects };
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, sequenceParameters);
        }

        /// <summary>
        /// Entry point bound as the sequence function; it takes the array back out of parameter
        /// slot 0 and hands it to the implementation.
        /// </summary>
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound()]
        private void Sequence_WriteObjects_Proxy_D51B2F62(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_WriteObjects_Impl_D51B2F62(context, ((PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase[])(parameters[0])));
        }

        /// <summary>
        /// Resumable step function keyed on ExecutionPosition: a negative position throws, position
        /// 0 sends the write and yields, position 1 checks the reply and finishes, and a position
        /// above 1 throws ExecutionFinishedException.
        /// </summary>
        private void Sequence_WriteObjects_Impl_D51B2F62(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase[] objects)
        {
            if (context.ExecutionPosition < 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Active;
            if ((context.ExecutionPosition != 1))
            {
                if ((context.ExecutionPosition > 1))
                {
                    throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
                }
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                // Start body
                DbC.RequireMemberNotNull(this, _comm);
                // The request runs on a child context, so its completion is what the parent waits
                // for after yielding.
                _comm.Sequence_WriteMultipleDataObjectsRequest(context.NewChild(), 0, objects);
                // End body
                context.Yield();
                // When the reply is still outstanding, the objects go back into parameter slot 0
                // and the method returns; the next run enters at position 1 with them.
                if (context.WaitForResponse(1))
                {
                    context.SequenceParameters[0] = objects;
                    return;
                }
                // When no wait is needed, execution falls straight through to the reply check
                // below in the same call.
                context.BreakAfterYield = true;
            }
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            // Start body
            DbC.AssertResponseType(this, context, typeof(PrireLin.Frameworks.DataObjects.Communication.ExplicitDataObjectCommunicationClientData.WriteMultipleDataObjectsResponse));
            // End body
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
            return;
        }
        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// Detaches the pre-apply handler; afterwards session applies no longer trigger node
        /// writes.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removal with a new delegate instance works because delegates compare equal when
                // target and method match.
                _sessionManager.PreApplyEvent -= new DataObjectSessionEventDelegate(PreApplyOnlineSession);
            }
        }
        #endregion


        #region Fields

        private readonly string _sequenceDomain;
        private readonly IDataObjectSession _sessionManager;
        private readonly SegmentOnlineDeviceModelContainer _master;
        private readonly SegmentOnlineSessionContainer _session;
        private readonly IExplicitDataObjectCommunicationServer _comm;

        #endregion
    }
}
