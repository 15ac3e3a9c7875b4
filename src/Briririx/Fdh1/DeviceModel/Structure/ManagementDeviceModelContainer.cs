using System.Collections;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Fdh1.DeviceModel.Online;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.Framework;
using static Briririx.Adm.DeviceModel.ParameterTemplates.System;

namespace Briririx.Fdh1.DeviceModel.Structure
{
    /// <summary>
    /// The device model's half of the FDH-1 management (ManagementSessionContainer is the
    /// session's): the fieldbus type, enabling and disabling the FDH-1's own fieldbus master, and
    /// starting and cancelling its failure margin test. Each command is one device parameter
    /// written through the explicit communication server.
    /// </summary>
    [DeviceModelOnlyContainer]
    public class ManagementDeviceModelContainer : DataObjectContainerBase
    {
        /// <summary>
        /// Values of FAILURE_MARGIN_TEST_CMD_INTERNAL.
        /// </summary>
        protected const byte FAILURE_MARGIN_TEST_CMD_CANCEL = 0;
        protected const byte FAILURE_MARGIN_TEST_CMD_START = 1;
        protected const byte FAILURE_MARGIN_TEST_CMD_START_NOISE = 2;

        [ProcessClassAttributes]
        public C_FIELDBUS_TYPE C_FIELDBUS_TYPE;

        [NoConstraints]
        public DeviceModelCommandDataObject EnableCommunication;

        [NoConstraints]
        public DeviceModelCommandDataObject DisableCommunication;

        /// <summary>
        /// The FDH-1's fieldbus master on (1) or off (0).
        /// </summary>
        [DeviceParameterWritable, NoConstraints]
        [ConstantDeviceFilter(typeof(PrireLin.Frameworks.DataObjects.Filters.U8ToBoolean))]
        internal BooleanDataObject H1_MASTER_ENABLE_INTERNAL;

        /// <summary>
        /// Starts (with or without the noise check) or cancels the failure margin test.
        /// </summary>
        [DeviceParameterWritable, NoConstraints]
        internal U8DataObject FAILURE_MARGIN_TEST_CMD_INTERNAL;

        /// <summary>
        /// The information container of the online device model (set by it), whose
        /// InternalMasterEnabled follows the master commands.
        /// </summary>
        public Fdh1InformationContainerDeviceModel InformationContainer { get; set; }

        private IExplicitDataObjectCommunicationServer _commServer;
        private string _sequenceDomain;

        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);
            EnableCommunication.ExecuteCommandEvent += (sender, e) => WriteMasterEnable(true, e.Command);
            DisableCommunication.ExecuteCommandEvent += (sender, e) => WriteMasterEnable(false, e.Command);
        }

        public override void Initialize(IDictionary initData)
        {
            _sequenceDomain = initData["SequenceDomain"] as string;
            _commServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
            base.Initialize(initData);
        }

        public void Sequence_StartFailureMarginTest(SequenceContext context)
        {
            Sequence_WriteCommand(context, FAILURE_MARGIN_TEST_CMD_INTERNAL, FAILURE_MARGIN_TEST_CMD_START, null);
        }

        public void Sequence_StartFailureMarginTestNoise(SequenceContext context)
        {
            Sequence_WriteCommand(context, FAILURE_MARGIN_TEST_CMD_INTERNAL, FAILURE_MARGIN_TEST_CMD_START_NOISE, null);
        }

        public void Sequence_CancelFailureMarginTest(SequenceContext context)
        {
            Sequence_WriteCommand(context, FAILURE_MARGIN_TEST_CMD_INTERNAL, FAILURE_MARGIN_TEST_CMD_CANCEL, null);
        }

        private void WriteMasterEnable(bool enable, CommandDataObject sender)
        {
            H1_MASTER_ENABLE_INTERNAL.Value = enable;
            Sequence_WriteCommand(new SequenceContext(_sequenceDomain), H1_MASTER_ENABLE_INTERNAL, null, sender);
        }

        /// <summary>
        /// Writes the command parameter (with the value, if one is given) to the device; a command
        /// data object given ends with the write's result, and once the master state is written
        /// the information container shows it.
        /// </summary>
        private void Sequence_WriteCommand(SequenceContext context, DataObjectBase command, byte? value, CommandDataObject sender)
        {
            if (context == null) context = new SequenceContext(_sequenceDomain);
            context.ContextInformation.SequenceFunction = Sequence_WriteCommand_Proxy;
            CoRoutine.ExecuteSequence(context, new object[] { command, value, sender });
        }

        [SequenceImplementationFound]
        private void Sequence_WriteCommand_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            DataObjectBase command = (DataObjectBase)parameters[0];
            CommandDataObject sender = (CommandDataObject)parameters[2];
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            switch (context.ExecutionPosition)
            {
                case 0:
                    DbC.RequireMemberNotNull(this, _commServer);
                    if (parameters[1] != null)
                    {
                        ((U8DataObject)command).Value = (byte)parameters[1];
                    }
                    _commServer.Sequence_WriteDataObjectRequest(context.NewChild(), command);
                    context.Yield();
                    if (context.WaitForResponse(1)) return;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:
                    bool written = context.ExecutionResult.IsSuccessful();
                    if (written && command == H1_MASTER_ENABLE_INTERNAL && InformationContainer != null)
                    {
                        InformationContainer.InternalMasterEnabled.Value = H1_MASTER_ENABLE_INTERNAL.Value;
                    }
                    if (sender != null)
                    {
                        if (written) sender.ExecutionFinishedWithSuccess();
                        else sender.ExecutionFinishedWithError();
                    }
                    break;
                default:
                    throw new ExecutionFinishedException();
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
    }
}
