/*
 * Runs the offline side of a device-model GUI port. It hands a new AlvatecOfflineSession to the
 * base port. At session start it passes that session the topology tree and the communication
 * services, and it creates the client proxies for the two named service ports. On activation it
 * starts the session's check command and listens both to that command and to the snapshot-location
 * setting. A successful check with communication enabled starts the gateway list update, and a
 * changed snapshot location opens a warning dialog about what happens to stored snapshots.
 */
using System;
using System.Collections.Generic;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using System.Collections;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Alvatec.DeviceModel.Structure;
using Briririx.Services.Application.SnapshotLocationService;
using Briririx.Services.Application.Topology;
using PrireLin.Frameworks.DataObjects.Framework;
using CoRoutine = BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine;
using SequenceContext = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext;

namespace Briririx.Alvatec.DeviceModel
{
    /// <summary>
    /// The string names in these attributes are the same keys that GetSessionInitData and
    /// InternalGetServiceClient use, so renaming one means renaming all of them.
    /// </summary>
    [RequiredService("AlvatecCommService", typeof(IAlvatecCommServer))]
    [ProvidedService(typeof(PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService.IExtendedBaseSubscriptionServer),
        typeof(PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService.IExtendedBaseSubscriptionClient))]
    [ProvidedService(typeof(BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessServer),
        typeof(BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessClient))]
    [RequiredService("DataSync", typeof(BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer))]
    [OptionallyRequiredService("FcdParentService", typeof(IFcdParentServer))]
    public class OfflineGuiPort : DataAccessServerOfflinePortBase, PrireLin.Frameworks.DataObjects.Framework.ISyncSubscriber
    {
        /// <summary>
        /// Typed reference to the session object given to the base constructor, read back through
        /// SessionDataObjectContainer; every handler here reaches the check command and the apply
        /// and revert handlers through it.
        /// </summary>
        private AlvatecOfflineSession _session;
        /// <summary>
        /// Gives null when the base port is of another type, and the activation, deactivation and
        /// snapshot code use it without a check, so this port requires a StaticMainPort.
        /// </summary>
        private StaticMainPort MainPort { get { return base.MainPort as StaticMainPort; } }

        /// <summary>
        /// The session is created inside the base call, so _session can only be filled afterwards
        /// by casting the container back; if the base exposes a different object, the cast leaves
        /// _session null.
        /// </summary>
        public OfflineGuiPort() : base(true, new AlvatecOfflineSession()) { _session = base.SessionDataObjectContainer as AlvatecOfflineSession; }

        protected override void Initialize()
        {
            // Lets the session react before changes are applied and after they are reverted; both
            // handlers belong to the session object, not to this port.
            base.SessionManager.SessionManager.PreApplyEvent += _session.PreApplyEventHandler;
            base.SessionManager.SessionManager.PostRevertEvent += _session.PostRevertEventHandler;
        }

        protected override void GetSessionInitData(RequiredServices requiredServices, IDictionary initData)
        {
            // Base entries go in first, and the keys added below must not already be present,
            // because IDictionary.Add throws on a duplicate key.
            base.GetSessionInitData(requiredServices, initData);

            IAlvatecCommServer alvatecCommService = requiredServices.GetService("AlvatecCommService", typeof(IAlvatecCommServer)) as IAlvatecCommServer;
            // An optional service, so this may be null, and the as-cast also gives null on a type
            // mismatch; the value is stored under its key either way.
            IFcdParentServer fcdParentService = requiredServices.GetOptionalService("FcdParentService", typeof(IFcdParentServer)) as IFcdParentServer;

            // Dataset must be an AlvatecOfflineDeviceModel, otherwise the as-cast gives null and
            // this line throws.
            initData.Add("DeviceModelTopology", (Dataset as AlvatecOfflineDeviceModel).Topology.Tree);
            initData.Add("AlvatecCommService", alvatecCommService);
            initData.Add("FcdParentService", fcdParentService);
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // Answers the service initialization at once without calling
            // base.InitializeServicesRequest; the required services are read in GetSessionInitData
            // instead.
            base.InitializeServicesResponse();
        }

        protected override BrinoLin.Services.AbstractService.IAbstractClient InternalGetServiceClient(string ClientPortName, Type RequestedService)
        {
            // A matching port name with a different requested type drops out of the if and reaches
            // the base call, as does any other port name.
            if (ClientPortName == "AlvatecCommService")
            {
                if (RequestedService == typeof(IAlvatecCommServer)) return new Briririx.Services.Implementation.Communication.AlvatecCommunicationService.AlvatecCommClient();
            }
            else if (ClientPortName == "FcdParentService")
            {
                if (RequestedService == typeof(IFcdParentServer)) return new Briririx.Services.Implementation.Application.Topology.FcdParentClient();
            }
            return base.InternalGetServiceClient(ClientPortName, RequestedService);
        }

        #region StartupSequences

        protected override void Sequence_ActivateOfflinePort(SequenceContext context)
        {
            CoRoutine.BeginSequenceImplementation(context);
            CoRoutine.EnterSequence();
            // Subscribing before StartCommand means a completion reported during the start call is
            // still received; ChangedIndication removes this subscription once the check is done
            // or failed.
            _session.CheckAlvatecCommand.CheckCommand.AddListeningSubscriber(this);
            _session.CheckAlvatecCommand.CheckCommand.StartCommand();
            MainPort.AlvatecDataset.CommSettings.SnapshotLocation.AddListeningSubscriber(this);
            CoRoutine.ExitSequence();
        }

        protected override void Sequence_DeactivateOfflinePort(SequenceContext context)
        {
            CoRoutine.BeginSequenceImplementation(context);
            CoRoutine.EnterSequence();
            // Only the snapshot-location listener is removed here; the check-command listener is
            // dropped in ChangedIndication when the check ends.
            MainPort.AlvatecDataset.CommSettings.SnapshotLocation.RemoveListeningSubscriber(this);
            CoRoutine.ExitSequence();
        }

        #endregion

        #region OfflineSnapshotHandling

        void PrireLin.Frameworks.DataObjects.Framework.ISyncSubscriber.ChangedIndication(object sender, PrireLin.Frameworks.DataObjects.Framework.IPublishingReasons reason, object argument)
        {
            // Only value changes are handled, so a state change of the check command is seen only
            // when it arrives flagged as ValueChanged.
            if (reason.ValueChanged)
            {
                // The two sender tests are separate ifs, not else-if, so each indication is
                // compared against both senders.
                if (sender == MainPort.AlvatecDataset.CommSettings.SnapshotLocation)
                {
                    // Each change starts a new sequence with its own context, so two quick changes
                    // open two dialogs.
                    Sequence_ShowSnapshotLocationChangedMessageBox(new SequenceContext(base.SequenceDomain));
                }
                if (sender == (this._session.CheckAlvatecCommand.CheckCommand))
                {
                    // The gateway list update starts only when the check finished with
                    // Success, the update command is ready and communication
                    // is enabled. A failed check never triggers it.
                    if (this._session.CheckAlvatecCommand.CheckCommand.State == PrireLin.DataTypes.ECommandState.CS_DONE &&
                        this._session.CheckAlvatecCommand.CheckResult.Value == enumCheckAlvatec.Success &&
                        (this.Dataset as AlvatecOfflineDeviceModel).DiagnosticGatewayProperties.UpdateGatewayListCommand.IsReady &&
                        (this.Dataset as AlvatecOfflineDeviceModel).CommunicationInformation.CommunicationEnabled.Value)
                    {
                        (this.Dataset as AlvatecOfflineDeviceModel).DiagnosticGatewayProperties.UpdateGatewayListCommand.StartCommand();
                    }

                    // Runs after the gateway test above, so the final DONE indication can still
                    // start the update before the listener goes away. After removal, later check
                    // runs are not observed until the port is activated again.
                    if (this._session.CheckAlvatecCommand.CheckCommand.State == PrireLin.DataTypes.ECommandState.CS_DONE ||
                        this._session.CheckAlvatecCommand.CheckCommand.State == PrireLin.DataTypes.ECommandState.CS_FAILED)
                    {
                        this._session.CheckAlvatecCommand.CheckCommand.RemoveListeningSubscriber(this);
                    }
                }
            }
        }

        private void Sequence_ShowSnapshotLocationChangedMessageBox(SequenceContext context)
        {
            // The title, message and value are registered with PersistentVariable before
            // EnterSequence, as every value this sequence uses across its yield is.
            CoRoutine.BeginSequenceImplementation(context);
            BrinoLin.Infrastructure.Localization.LocalizedString title;
            BrinoLin.Infrastructure.Localization.LocalizedString message;
            EnumSnapshotLocation value;
            CoRoutine.PersistentVariable(out title); CoRoutine.PersistentVariable(out message); CoRoutine.PersistentVariable(out value);
            CoRoutine.EnterSequence();
            BrinoLin.Infrastructure.DesignByContract.DbC.RequireParameterNotNull(this, context);
            title = new BrinoLin.Infrastructure.Localization.LocalizedString("Alvatec.Strings", "SnapshotLocationChangedMessageBoxTitle",
                "7234e0df-d540-4c5a-8443-7c4c1429662d", "Snapshot Location Changed", "Title of message box shown when snapshot location is changed");
            // Any value other than InternalDTM gets the external-file message.
            value = (EnumSnapshotLocation)MainPort.AlvatecDataset.CommSettings.SnapshotLocation.Value;
            if (value == EnumSnapshotLocation.InternalDTM) message = new BrinoLin.Infrastructure.Localization.LocalizedString(
                "Alvatec.Strings", "SnapshotLocationChangedMessageBoxMessageInternal", 
                "9b978ef7-051e-49ae-95be-5d523612dc55", //GUID defines the UsageContext; strings and GUIDs can NEVER be reused for anything else!!!
                "The Snapshot Location was changed to DTM Dataset. Snapshots stored at Snapshots.mdb will not be transferred to the DTM dataset!", 
                "Mesage in message box shown when snapshot location is changed to InternalDTM");
            else message = new BrinoLin.Infrastructure.Localization.LocalizedString(
                "Alvatec.Strings", "SnapshotLocationChangedMessageBoxMessageExternalFile", 
                "88ea8b1c-105b-4d84-adb9-473b16a226d3", //GUID defines the UsageContext; strings and GUIDs can NEVER be reused for anything else!!!
                "The Snapshot Location was changed to Manual Configuration. The Snapshots will be stored in a file Snapshots.mdb at the specified path. " 
                + "If you switch back to the setting DTM Dataset, the snapshots stored at the file will not be transferred to the DTM Dataset. "
                + "See the manual for more details.", "Message in message box shown when snapshot location is changed to ExternalFile");

            MainPort.MessagingServer.ShowInputDialogRequest(
                context.RequestIdentifier,
                new BrinoLin.BasicDataTypes.LocalizedStringValue(title),
                new BrinoLin.BasicDataTypes.LocalizedStringValue(message),
                BrinoLin.Services.Application.UserInteraction.MessagingService.InputDialogIcon.Warning,
                BrinoLin.Services.Application.UserInteraction.MessagingService.InputDialogButtons.OK,
                BrinoLin.Services.Application.UserInteraction.MessagingService.InputDialogButton.OK);
            context.Yield();
            // Continues only once the dialog answer for response 1 arrives, and the pressed button
            // is not inspected because OK is the only button; without that response the sequence
            // stops after the yield.
            if (context.WaitForResponse(1))
            {
                CoRoutine.After(context);
            }
            else context.BreakAfterYield = true;

            CoRoutine.ExitSequence();
        }

        #endregion
    }
}
