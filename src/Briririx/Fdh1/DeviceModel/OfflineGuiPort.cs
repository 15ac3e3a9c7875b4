/*
 * Hosts the offline session as a data-access port whose activation and deactivation each run as a
 * single-step sequence. Activation writes the configured fieldbus type into the dataset and
 * deserializes the dataset's base snapshot. LoadPersistence then offers the commissioning choices
 * and sets the starting CommissioningType and limits, and only after that is the session
 * activated. Deactivation commits and deactivates the session, and SavePersistence writes the
 * type, topology and limits back into a reserialized base snapshot. BaseSnapshot and
 * _latestCommissioning carry state from LoadPersistence to SavePersistence.
 */
using System;
using System.Diagnostics;
using BrinoLin.BasicDataTypes;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using Briririx.Adm.DeviceModel.Snapshot;
using Briririx.DataTypes;
using Briririx.DataTypes.Fdh1;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.DataStore;
using Briririx.Fdh1.DeviceModel.Offline;
using Briririx.Services.Snapshot;

namespace Briririx.Fdh1.DeviceModel
{
    [RequiredService("DataSync", typeof (IDataSynchronizationServer))]
    [ProvidedService(typeof (IDataAccessServer), typeof (IDataAccessClient))]
    [ProvidedService(typeof (IExtendedBaseSubscriptionServer), typeof (IExtendedBaseSubscriptionClient))]
    public class OfflineGuiPort : DataAccessServerOfflinePortBase
    {
        #region Fields

        /// <summary>
        /// Deserialized on activation and reserialized by SavePersistence; its Id decides whether
        /// the next load starts as Commissioned.
        /// </summary>
        protected SnapshotDataStore BaseSnapshot;
        /// <summary>
        /// Set by LoadPersistence only when a commissioning record exists; SavePersistence reads
        /// its Id only when the type is Commissioned.
        /// </summary>
        SnapshotDataStore _latestCommissioning;
        #endregion

        #region Constructors

        /// <summary>
        /// The default port locks the dataset and hosts a new Fdh1SystemOfflineSession. The
        /// protected constructor lets a subclass supply a different session and locking choice.
        /// </summary>
        public OfflineGuiPort () : base(true, new Fdh1SystemOfflineSession())
        {
        }

        protected OfflineGuiPort (bool lockDataset, Fdh1SystemOfflineSessionBase session) : base(lockDataset, session)
        {
        }
        #endregion

        #region Base overrides
        protected override void Initialize ()
        {
        }
        protected override void InitializeServicesRequest (RequiredServices requiredServices)
        {
            // Signals the response at once without reading requiredServices.
            base.InitializeServicesResponse();
        }

        #endregion

        /// <summary>
        /// Activated as its GUI connects: the activation takes the segment's base snapshot, which
        /// the module's offline services give the dataset from the host's init data as the module
        /// is activated.
        /// </summary>
        public override bool ActivatedOnConnect { get { return true; } }

        #region Properties, helpers
        /// <summary>
        /// The as casts yield null if the base objects are of another type.
        /// </summary>
        protected new Fdh1SystemOfflineDeviceModel Dataset { get { return base.Dataset as Fdh1SystemOfflineDeviceModel; } }
        protected new Fdh1SystemOfflineSessionBase SessionDataObjectContainer { get { return base.SessionDataObjectContainer as Fdh1SystemOfflineSessionBase; } }
        #endregion

        protected override void Sequence_ActivateOfflinePort (SequenceContext context)
        {
            #region [Coroutine Preamble]
            // The sequence has only position 0: a negative position means it was never started,
            // and a positive one means it already ran.
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

            switch (context.ExecutionPosition)
            {
                #region [Position 0 ]
                case 0:
                    goto position_0;
                #endregion
            }

        position_0:
            if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            #endregion

            // The fieldbus type is set before the session activates, because AddFieldDevice picks
            // node addresses from C_FIELDBUS_TYPE.
            Dataset.Management.C_FIELDBUS_TYPE.Value = (FieldbusTypeEnum)GetInt32ConfigAttribute("FieldbusType");
            DbC.Require(this, !string.IsNullOrEmpty(Dataset.BaseSnapshot.Value.Data),
                "BaseSnapshot was not set by SingleControlHostForm");
            BaseSnapshot = Fdh1SnapshotHelper.DeserializeSnapshotStore(Dataset.BaseSnapshot.Value.Data);
            // LoadPersistence sets CommissioningType before Activate subscribes the session, so
            // this starting value does not reach ChangedIndication and does not freeze the
            // session.
            LoadPersistence();
            SessionDataObjectContainer.Activate();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        protected override void Sequence_DeactivateOfflinePort (SequenceContext context)
        {
            #region [Coroutine Preamble]
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

            switch (context.ExecutionPosition)
            {
                #region [Position 0 ]
                case 0:
                    goto position_0;
                #endregion
            }

        position_0:
            if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            #endregion

            // The session's edits (the GUI has no Apply: closing it keeps them) go into the dataset,
            // then the session is deactivated so its listeners are removed before the port reads
            // the edited values back into the snapshot.
            Commit();
            SessionDataObjectContainer.Deactivate();
            SavePersistence();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Offers Commissioned only when a commissioning record exists, and appends either the
        /// record's label or a not-available text to that entry's label. It then picks the starting
        /// type: Commissioned when the record's Id equals the base snapshot's Id, otherwise
        /// BaselineReport or Baseline from the base snapshot's flag. The limits always come from
        /// BaseSnapshot here.
        /// </summary>
        protected virtual void LoadPersistence ()
        {
            bool latestIsBase = false;
            LocalizedString commissionedLabel =
                Dataset.CommissioningType.EnumEntries[(int)CommissioningTypeEnum.Commissioned].Label.Value;

            if (!string.IsNullOrEmpty(Dataset.LatestCommissioning.Value))
            {
                Dataset.CommissioningType.EnumEntries[(int)CommissioningTypeEnum.Commissioned].Selectable = true;
                Dataset.CommissioningType.EnumEntries[(int)CommissioningTypeEnum.Commissioned].Label =
                    new LocalizedStringValue(new LocalizedString(commissionedLabel, Dataset.LatestCommissioningLabel.Value));
                _latestCommissioning = Fdh1SnapshotHelper.DeserializeSnapshotStore(Dataset.LatestCommissioning.Value);
                // Example: a save as Commissioned copied the record's Id into the base snapshot,
                // so the ids match on the next load and the session reopens as Commissioned.
                latestIsBase = _latestCommissioning.Id == BaseSnapshot.Id;
            }
            else
            {
                Dataset.CommissioningType.EnumEntries[(int)CommissioningTypeEnum.Commissioned].Selectable = false;
                LocalizedString notAvailable = new LocalizedString("Briririx.Fdh1.DeviceModel.Strings",
                    "CommissioningTypeEnum.Commissioned.NotAvailable", "7fb61207-90c0-45cf-b0af-e579a6e44a11",
                    "No commissioning test record available",
                    "Offline Gui: Additional label text for CommissioningTypeEnum.Commissioned entry if no commissioning test record is available");
                Dataset.CommissioningType.EnumEntries[(int)CommissioningTypeEnum.Commissioned].Label =
                    new LocalizedStringValue(new LocalizedString(commissionedLabel, notAvailable));
            }

            if (latestIsBase)
                Dataset.CommissioningType.Value = CommissioningTypeEnum.Commissioned;
            else if (BaseSnapshot.IsBaselineReport)
                Dataset.CommissioningType.Value = CommissioningTypeEnum.BaselineReport;
            else
                Dataset.CommissioningType.Value = CommissioningTypeEnum.Baseline;

            Fdh1SystemOfflineSession.SetLimits(Dataset.SnapshotTopology, Dataset.Limits, BaseSnapshot);
            Fdh1SystemOfflineSession.SetDAWritable(Dataset.CommissioningType.Value, Dataset.SnapshotTopology, Dataset.Limits);
        }

        /// <summary>
        /// Writes the session's state back into BaseSnapshot, and the Id and flags it sets decide
        /// the starting type at the next load. The topology, limits and field device infos are then
        /// stored, and the snapshot is serialized into the dataset.
        /// </summary>
        protected virtual void SavePersistence ()
        {
            if (Dataset.CommissioningType.Value != CommissioningTypeEnum.Commissioned)
            {
                BaseSnapshot.IsBaselineReport = Dataset.CommissioningType.Value == CommissioningTypeEnum.BaselineReport;
                // Leaving Commissioned gives the snapshot a fresh Id, so it no longer matches the
                // record and the next load will not select Commissioned.
                if (BaseSnapshot.IsCommissioningRun)
                {
                    BaseSnapshot.Id = Guid.NewGuid();
                    BaseSnapshot.IsCommissioningRun = false;
                }
            }
            else
            {
                // Taking the record's Id and setting the commissioning-run flag is what lets
                // LoadPersistence select Commissioned again.
                BaseSnapshot.Id = _latestCommissioning.Id;
                BaseSnapshot.IsCommissioningRun = true;
            }

            BaseSnapshot.TopologyInfo = SnapshotSystemHelper.GetTopologyData(Dataset.SnapshotTopology);
            Dataset.Limits.StoreLimits(BaseSnapshot);
            Dataset.Limits.StoreFieldDeviceInfos(BaseSnapshot);
            // The new value carries over the previous Revision unchanged.
            Dataset.BaseSnapshot.Value = new Fdh1BaseSnapshotValue(
                SnapshotReader.Serialize(BaseSnapshot.SerializableReport), Dataset.BaseSnapshot.Value.Revision);
        }
    }
}
