/*
 * Backs the licensing GUI with the licensed device list, the free licence count, the evaluation
 * end time and three commands. Initialize takes the sequence domain and main port from the init
 * data, subscribes to the licence management's LicensingChanged and fills the fields at once.
 * Deactivate removes that subscription. Associate and deassociate each run a coroutine sequence:
 * first the licence management call, then a licensing data update, then a refresh of the fields
 * and the command's result. The activation tool command always ends with an error.
 */
using System.Collections;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Logging;
using Briririx.DataTypes.Fdh1;
using PrireLin;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Fdh1.DeviceModel.Licensing
{
    /// <summary>
    /// Session of the licensing GUI port: the licensed FDH-1s and the free licences the licence
    /// management (StaticMainPort.LicenseManagement) knows, and its commands for the connected
    /// FDH-1. Which licences exist is the licensing server's answer alone; nothing here makes a key.
    /// </summary>
    [SessionOnlyContainer]
    public class Fdh1LicensingSession : OfflineSessionBase
    {
        [NoConstraints]
        public GenericListDataObject<Fdh1LicensingInfo> LicensingInfo;

        /// <summary>
        /// The number of unused licensing keys that the licence management has found in the
        /// registry.
        /// </summary>
        [NoConstraints]
        [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings", "Licensing.NumFreeLicenses", "d2b9fb72-21d4-481c-b4af-7466cf797467", "Free licenses", "Licensing Gui: Label for the number of free licenses")]
        public U32DataObject NumFreeLicenses;

        /// <summary>The end of the time-limited evaluation licence; not applicable while there is none.</summary>
        [NoConstraints]
        [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings", "Licensing.SuperLicenseEndTime", "0fbbbafb-4ff6-4959-8b59-35ce643ee22d", "Evaluation license valid until", "Licensing Gui: Label for the end time of the time-limited evaluation license")]
        public DateTimeDataObject SuperLicenseEndTime;

        /// <summary>Associates a free licence with the connected FDH-1.</summary>
        [DAWritable, NoConstraints]
        [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings", "Licensing.AssociateCurrentDevice", "e01ff3fa-b366-49a1-aeb8-9f5b8b7b6bbf", "Associate License to Device", "Licensing Gui: Caption of the button that associates a free license with the connected FDH-1")]
        public CommandDataObject AssociateCurrentDevice;

        /// <summary>Takes the licence from the connected FDH-1.</summary>
        [DAWritable, NoConstraints]
        [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings", "Licensing.DeassociateCurrentDevice", "4750ce14-08b1-481c-a336-d1e5eeafc1cb", "Remove License from Device", "Licensing Gui: Caption of the button that takes the license from the connected FDH-1")]
        public CommandDataObject DeassociateCurrentDevice;

        /// <summary>Adding licences needs the licence activation tool, which is not part of this program.</summary>
        [DAWritable, NoConstraints]
        [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings", "Licensing.ActivationTool", "5b49dc43-cf77-4448-a94c-ce938d8b28f3", "Add License Key...", "Licensing Gui: Caption of the button that starts the license activation tool")]
        public CommandDataObject ActivationTool;

        /// <summary>
        /// Both are set in Initialize. If the main port or its licence management is missing, the
        /// fields keep their initial values and both device commands end with an error.
        /// </summary>
        private StaticMainPort _mainPort;
        private string _sequenceDomain;

        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);
            // These command handlers are never detached; Deactivate only removes the
            // LicensingChanged handler.
            AssociateCurrentDevice.ExecuteCommandEvent += AssociateCurrentDeviceExecuteCommandEvent;
            DeassociateCurrentDevice.ExecuteCommandEvent += DeassociateCurrentDeviceExecuteCommandEvent;
            ActivationTool.ExecuteCommandEvent += ActivationToolExecuteCommandEvent;
        }

        public override void Initialize(IDictionary initData)
        {
            base.Initialize(initData);
            // The "as" cast yields null if the key holds no string, and that null domain then goes
            // into every SequenceContext these commands create.
            _sequenceDomain = initData["SequenceDomain"] as string;
            _mainPort = initData[PrireLinConst.DataObjectContainerServicesIdentifier.MainPort] as StaticMainPort;
            // Without a licence management there is no subscription and no initial fill.
            if (_mainPort != null && _mainPort.LicenseManagement != null)
            {
                _mainPort.LicenseManagement.LicensingChanged += LicenseManagementLicensingChanged;
                UpdateLicensingValues();
            }
        }

        /// <summary>
        /// Called by the licensing GUI port when it is deactivated.
        /// </summary>
        public void Deactivate()
        {
            if (_mainPort != null && _mainPort.LicenseManagement != null)
            {
                // Mirrors the subscription in Initialize; after this, licence changes no longer
                // refresh the fields.
                _mainPort.LicenseManagement.LicensingChanged -= LicenseManagementLicensingChanged;
            }
        }

        /// <summary>
        /// The premium flag is ignored; every change re-reads all values.
        /// </summary>
        private void LicenseManagementLicensingChanged(bool isPremium)
        {
            UpdateLicensingValues();
        }

        /// <summary>
        /// Dereferences _mainPort without a check. It is reached only from the subscription made
        /// after Initialize's check, or from the sequence's last step after its own check.
        /// </summary>
        private void UpdateLicensingValues()
        {
            LicenseManagement licenses = _mainPort.LicenseManagement;
            LicensingInfo.Value = licenses.LicensedDevices.List.ToArray();
            NumFreeLicenses.Value = (uint)licenses.UnusedLicensingKeyInRegistry.Count;
            SuperLicenseEndTime.Value = licenses.SuperLicenseEndTime;
            // DateTime.MinValue stands for no evaluation licence: the value is still written, but
            // IsApplicable is false.
            SuperLicenseEndTime.IsApplicable = licenses.SuperLicenseEndTime != System.DateTime.MinValue;
        }

        private void AssociateCurrentDeviceExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // Each press starts a new SequenceContext; true selects association, false on the next
            // handler deassociation.
            Sequence_ExecuteLicensingCommand(new SequenceContext(_sequenceDomain), e.Command, true);
        }

        private void DeassociateCurrentDeviceExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            Sequence_ExecuteLicensingCommand(new SequenceContext(_sequenceDomain), e.Command, false);
        }

        private void ActivationToolExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // There is nothing to start, so the command always fails.
            Log.Info(this, "No licence activation tool is installed");
            e.Command.ExecutionFinishedWithError();
        }

        /// <summary>
        /// Associates (or deassociates) the connected FDH-1, given by its serial number, tag and
        /// licensing data, then refreshes the licence list; the command ends with the result.
        /// </summary>
        private void Sequence_ExecuteLicensingCommand(SequenceContext context, CommandDataObject command, bool associate)
        {
            context.ContextInformation.SequenceFunction = Sequence_ExecuteLicensingCommand_Proxy;
            // The parameter order, command then flag, must match the indexes the proxy reads.
            CoRoutine.ExecuteSequence(context, new object[] { command, associate });
        }

        [SequenceImplementationFound]
        private void Sequence_ExecuteLicensingCommand_Proxy(SequenceContext context)
        {
            // The parameters are re-read from the context each time the coroutine resumes.
            CommandDataObject command = (CommandDataObject)context.SequenceParameters[0];
            bool associate = (bool)context.SequenceParameters[1];
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            // ExecutionPosition is the resume point: 0 on the first run, 1 once the association
            // call has answered, 2 once the data update has answered.
            switch (context.ExecutionPosition)
            {
                case 0:
                    // If anything needed is missing, the command fails at once; the break leads to
                    // the Finished state.
                    if (_mainPort == null || _mainPort.LicenseManagement == null || _mainPort.OnlineDeviceModel == null)
                    {
                        command.ExecutionFinishedWithError();
                        break;
                    }
                    string serial = _mainPort.OnlineDeviceModel.DeviceIdentification.SERIAL_NUMBER.Value;
                    if (associate)
                        _mainPort.LicenseManagement.Sequence_AssociateCurrentDevice(context.NewChild(), serial, _mainPort.DeviceTag, _mainPort.OnlineDeviceModel.LICENSING_DATA.Value);
                    else
                        _mainPort.LicenseManagement.Sequence_INTERNAL_DeassociateCurrentDevice(context.NewChild(), serial);
                    context.Yield();
                    // If the child is still pending, this returns and the sequence resumes later
                    // at position 1. If it has already finished, the goto continues straight into
                    // case 1.
                    if (context.WaitForResponse(1)) return;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:
                    // If associating or deassociating fails, the command ends with an error and
                    // the data update is skipped.
                    if (!context.ExecutionResult.IsSuccessful())
                    {
                        command.ExecutionFinishedWithError();
                        break;
                    }
                    _mainPort.LicenseManagement.Sequence_UpdateLicensingData(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(2)) return;
                    context.BreakAfterYield = true;
                    goto case 2;
                case 2:
                    // The fields are refreshed whether or not the update succeeded, but the
                    // command's result follows the update's result.
                    UpdateLicensingValues();
                    if (context.ExecutionResult.IsSuccessful()) command.ExecutionFinishedWithSuccess();
                    else command.ExecutionFinishedWithError();
                    break;
                default:
                    // Any position beyond 2 means the sequence has already finished.
                    throw new ExecutionFinishedException();
            }
            // Reached by every break, success or error.
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
    }
}
