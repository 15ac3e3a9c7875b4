/*
 * Runs an oscilloscope online session that connects device-model data containers to explicit
 * communication servers and keeps them in step with the device's ADM address. Initialize must
 * supply a sequence domain. Activate then gives the main-port server to the UI mode container,
 * creates a description provider, passes both servers and that provider to the recording
 * container, and finally subscribes to address changes. Deactivate reverses this. Each address
 * change runs as a resumable coroutine sequence: it marks oscilloscope data unsynchronized and
 * reads the required device-model data in a child sequence. On success it marks the data
 * synchronized and gives the matching transducer block's name and tags to the description
 * provider.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure
{
    using PrireLin.Frameworks;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.Communication;
    using BrinoLin.Infrastructure.AsynchronousExecution;
    using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
    using BrinoLin.Infrastructure.DesignByContract;
    using System.Collections;

    using Briririx.Adm.DeviceModel;
    using Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope;

    using Briririx.ZenraFen.DeviceModel.Structure.Algorithm;
    using OscilloscopeDescriptionProvider = Briririx.ZenraFen.DeviceModel.Structure.Algorithm.OscilloscopeDescriptionProvider;
    using Briririx.ZenraFen.DeviceModel.Structure.Container;
    using Briririx.ZenraFen.DeviceModel.Structure.Container.AdmCompatibleConatiner;
    using Briririx.ZenraFen.DeviceModel.Structure.Container.UIMode;

    [SessionOnlyContainer]
    [TreenodeCommContext("Area", "System")]
    public class OscilloscopeSession : DgwOnlineSessionBase
    {

        public ResourceBlockOnlineSessionContainer ResourceBlock;

        /// <summary>
        /// Sixteen entries, indexed by the address-change sequence as admAddress - 1, so address 1
        /// maps to index 0 and address 16 to index 15.
        /// </summary>
        [DataObjectContainerArray(16)]
        public TBAdmOnlineNavigationTreeBase[] TransducerBlockAdm;

        public OscilloscopeSessionContainer Oscilloscope;

        public UIModeOnlineSessionContainer UiMode;

        public ManagementContainer Management;
        public DeviceIdentificationContainer DeviceIdentification;
        public GeneralContainer General;

        private OscilloscopeDescriptionProvider _descriptionProvider;

        /// <summary>
        /// Read in Initialize from the "SequenceDomain" entry; the contract check there rejects a
        /// null value.
        /// </summary>
        private string _sequenceDomain;
        private IExplicitDataObjectCommunicationServer _directCommunicationServer;
        private SystemOnlineDeviceModel _oscilloscopeDeviceModel;

        public override void Initialize(IDictionary initData)
        {
            // Base initialization runs first, then the domain is read; a value that is not a
            // string makes the cast throw.
            base.Initialize(initData);
            _sequenceDomain = (string)initData["SequenceDomain"];
            DbC.RequireMemberNotNull(this, _sequenceDomain);
        }

        #region Activate/Deactivate

        /// <summary>
        /// The device model, direct server and description provider are all stored before address
        /// changes are subscribed, because the address-change sequence uses each of them.
        /// </summary>
        public void Activate(SystemOnlineDeviceModel oscilloscopeDeviceModel, IExplicitDataObjectCommunicationServer admEthernetMainPortCommunicationServer, IExplicitDataObjectCommunicationServer admEthernetSessionCommunicationServer)
        {
            DbC.RequireParameterNotNull(this, oscilloscopeDeviceModel, admEthernetMainPortCommunicationServer, admEthernetSessionCommunicationServer);

            _oscilloscopeDeviceModel = oscilloscopeDeviceModel;

            _directCommunicationServer = admEthernetMainPortCommunicationServer;

            // The as cast passes null when the main-port server is not an
            // AdmEthernetDirectCommunicationServer.
            UiMode.SetAdmEthernetDirectCommunicationServer(admEthernetMainPortCommunicationServer as AdmEthernetDirectCommunicationServer);
            UiMode.Activate();
            _descriptionProvider = new OscilloscopeDescriptionProvider();
            Oscilloscope.Recording.SetExplicitCommunicationServers(admEthernetMainPortCommunicationServer, admEthernetSessionCommunicationServer);
            Oscilloscope.Recording.Activate(UiMode, oscilloscopeDeviceModel.Oscilloscope, Oscilloscope, Management.D_FIELDBUS_TYPE, _descriptionProvider);

            SubscribeAdmAddressChanges();
        }

        public void Deactivate()
        {
            // Unsubscribing first stops new address-change sequences from starting while the
            // containers are being deactivated.
            UnsubscribeAdmAddressChanges();

            UiMode.Deactivate();
            Oscilloscope.Recording.Deactivate();
        }
        #endregion Activate/Deactivate



        #region Sequence: AdmAddressChanged

        protected override void Sequence_AdmAddressChanged(
                SequenceContext context
            , byte admAddress)
        {
            // A null context starts a new run; a disposed context is rejected, because its
            // execution has already finished.
            context = context ?? new SequenceContext();
            if(context.IsDisposed())
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            // The proxy is registered so that the coroutine runner re-enters through it, unpacking
            // the stored address each time.
            context.ContextInformation.SequenceFunction = Sequence_AdmAddressChanged_Proxy;
            CoRoutine.ExecuteSequence(context, admAddress);
        }


        [SequenceImplementationFound]
        private void Sequence_AdmAddressChanged_Proxy(SequenceContext context)
        {
            var oParameters = context.SequenceParameters;
            Sequence_AdmAddressChanged_Impl( context, (byte)oParameters[0]);
        }

        /// <summary>
        /// Resumable body. Position 0 is the first entry, position 1 resumes after the child read,
        /// and any higher position has already finished. Locals survive suspension on the context's
        /// object stack.
        /// </summary>
        private void Sequence_AdmAddressChanged_Impl(
                SequenceContext context
            , byte admAddress)
        {
            var iChannelIndex = 0;
            var oLocalizedStringData_TagDescription = default(StringDataObject[]);
            if(context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if(context.ExecutionPosition != 0)
            {
                // Popped in reverse of the push order used before suspending: tags first, then the
                // channel index.
                oLocalizedStringData_TagDescription = (StringDataObject[])context.PopObject();
                iChannelIndex = (int)context.PopObject();
            }

            if(context.ExecutionPosition != 1)
            {
                if(context.ExecutionPosition > 1)
                    throw new ExecutionFinishedException();

                if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

                // Signal destruction of session does not match any more the current device model
                Oscilloscope.SetRequiredDeviceModelDataSourceSynchronized(_oscilloscopeDeviceModel, false);

                // Address 0 finishes the sequence right after marking the data unsynchronized, so
                // nothing is read.
                if(admAddress < 1)
                {
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }

                Oscilloscope.Sequence_ReadRequiredDeviceModelData(context.NewChild(), _oscilloscopeDeviceModel, UiMode, _directCommunicationServer);
                context.Yield();
                // When the runner must wait for the child, the locals and the address are saved
                // and the method returns. The next entry then skips to the result check at
                // position 1.
                if(context.WaitForResponse(1))
                {
                    context.PushObject(iChannelIndex);
                    context.PushObject(oLocalizedStringData_TagDescription);
                    // The address is written back into the parameters so the proxy can pass it
                    // again on resume.
                    context.SequenceParameters[0] = admAddress;
                    return;
                }
                context.BreakAfterYield = true;
            }

            if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            // On failure the child's result becomes this sequence's result, and the data stays
            // marked unsynchronized.
            if(context.ExecutionResult.IsSuccessful())
            {
                // Oscilloscope data structures are now in sync with new device model information for device at address admAddress
                Oscilloscope.SetRequiredDeviceModelDataSourceSynchronized(_oscilloscopeDeviceModel, true);

                // For example, admAddress 3 selects index 2, so the block name and the tags of
                // segments 0 to 3 come from TransducerBlockAdm[2].
                iChannelIndex = admAddress - 1;
                oLocalizedStringData_TagDescription = new StringDataObject[] { TransducerBlockAdm[iChannelIndex].Segment[0].H1_TAG_LowPrio
                                     , TransducerBlockAdm[iChannelIndex].Segment[1].H1_TAG_LowPrio
                                     , TransducerBlockAdm[iChannelIndex].Segment[2].H1_TAG_LowPrio
                                     , TransducerBlockAdm[iChannelIndex].Segment[3].H1_TAG_LowPrio };
                _descriptionProvider.SetDeviceDescription
                    (  TransducerBlockAdm[iChannelIndex].BlockName
                     , oLocalizedStringData_TagDescription);
            }
            else
                context.SetSequenceResult(context.ExecutionResult.Result);

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        #endregion Sequence: AdmAddressChanged
    }
}
