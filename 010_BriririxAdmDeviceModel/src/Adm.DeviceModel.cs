namespace Briririx.Adm.DeviceModel
{
    using Briririx.Adm.DeviceModel.Container;
    using Briririx.Adm.DeviceModel.Container.DmaSegment;
    using Briririx.Adm.DeviceModel.Container.DmaSystem;
    using Briririx.Adm.DeviceModel.Container.Snapshot.Segment;
    using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
    using Briririx.Adm.DeviceModel.DmaStructure.Container.Snapshot;
    using Briririx.DataTypes;
    using Briririx.DataTypes.Snapshot;
    using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
    using BrinoLin.Services.Application.DataAccess.DataAccessService;
    using PrireLin.Frameworks.BaseModules;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.DefaultTrees;
    using PrireLin.Frameworks.DataObjects.Filters;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
    using PrireLin.Services.Implementation.Application.Communication;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System;
    
    
    /// <summary>
    /// This is the root online session for the system level. It groups the system containers and
    /// owns the command that resets supply-voltage minimum and maximum values. Segment and UI-mode
    /// access are supplied by derived sessions through the virtual getters.
    /// </summary>
    public class SystemOnlineSessionBase : OnlineSessionBase
    {
        public DmaCommunicationInformationContainer CommInformation;

        public AlarmOnlineContainer Alarm;

        public BoardOnlineContainer Board;

        public ConfigurationOnlineContainer Configuration;

        public DeviceIdentificationContainer DeviceIdentification;

        public SystemGeneralOnlineSessionContainer General;

        public ManagementOnlineContainer Management;

        public SupplyVoltageOnlineSessionContainer SupplyVoltage;

        public MonitoringOnlineSessionContainer Monitoring;

        /// <summary>
        /// This is the factory-reset container for the system session.
        /// </summary>
        public DmaStructure.DmaSystem.SystemResetToFactoryDefaultsContainerSession FactoryReset;

        /// <summary>
        /// Reset Min. and Max. Values.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "ResetSystemActualMinMax.Label", "e75b7b49-9e9f-4111-b4fb-9a457baab347", "Reset Min. and Max. Values", "Label reset min and max values")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "ResetSystemActualMinMax.Help", "e9c49b2f-674d-45b4-b5b8-57c4eb2cfdaf", "Reset Min. and Max. Values.", "Helptext reset min and max values")]
        [DAWritable]
        [NoConstraints]
        public CommandDataObject ResetSystemActualMinMax;

        /// <summary>
        /// Gets the segment hierarchy.
        /// </summary>
        /// <value>
        /// The segment hierarchy.
        /// </value>
        public virtual SegmentOnlineSessionContainer[] Segment_
        {
            // The base class exposes no segments. A derived session must override this to supply
            // the segment hierarchy, and callers must handle the null returned here.
            get { return null; }
        }

        /// <summary>
        /// Gets the U i_ mode.
        /// </summary>
        /// <value>The U i_ mode.</value>
        public virtual IUIModeOnlineSessionContainer UIMode_
        {
            // Null here means there is no UI-mode container. Activate and Deactivate depend on an
            // override returning an instance.
            get { return null; }
        }

        /// <summary>
        /// Activates the session if the session usage is managed externaly
        /// </summary>
        public virtual void Activate()
        {
            // This method dereferences UIMode_ without a null check. The base getter returns null,
            // so calling Activate on an instance that doesn't override UIMode_ throws
            // NullReferenceException.
            this.UIMode_.Activate();
        }

        /// <summary>
        /// Deactivates the session if the session usage is managed externaly
        /// </summary>
        public virtual void Deactivate()
        {
            // Same precondition as Activate: UIMode_ must be overridden to return a non-null
            // container, or this call throws.
            this.UIMode_.Deactivate();
        }

        /// <summary>
        /// Decorates the device application module and all it's sub-data objects
        /// with the labels, help, units and filters.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="forceInternal">Force the communicationtype to be "Internal" 
        /// in all data objects.</param>
        /// <param name="initializationFinished">The initialization finished event handler.</param>
        /// <param name="isSession">Informs the metadata visitor if the device application module
        /// describes a session or not.</param>
        public override void Decorate(
            string name, 
            bool forceInternal, 
            DecorationFinishedHandler initializationFinished, 
            bool isSession)
        {
            // The base decoration runs first so that labels, help, units and filters are in place
            // before the command handler is attached.
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            // The handler is attached after base.Decorate. This way the command data object and
            // the SupplyVoltage tree are already decorated when it is wired. Each Decorate call on
            // the same instance adds another subscription, so a repeated call runs the reset body
            // once per call.
            this.ResetSystemActualMinMax.ExecuteCommandEvent += (s, e) =>
                {
                    // Resetting sets both the minimum and the maximum to the current actual
                    // reading, so after the reset the recorded range is collapsed to a single
                    // point, min == max == actual. Later readings then widen it from there.
                    this.SupplyVoltage.U_PWR_PRI.ActualMinimum.Value = this.SupplyVoltage.U_PWR_PRI.Actual.Value;
                    // Both the primary and secondary supply channels are reset together. The
                    // command has no per-channel variant, so one execution always clears both.
                    this.SupplyVoltage.U_PWR_PRI.ActualMaximum.Value = this.SupplyVoltage.U_PWR_PRI.Actual.Value;
                    this.SupplyVoltage.U_PWR_SEC.ActualMinimum.Value = this.SupplyVoltage.U_PWR_SEC.Actual.Value;
                    this.SupplyVoltage.U_PWR_SEC.ActualMaximum.Value = this.SupplyVoltage.U_PWR_SEC.Actual.Value;
                    // Success is reported only after all four values have been assigned. If any of
                    // the containers or data objects is null, the handler throws before this call,
                    // and the command is never marked as finished.
                    this.ResetSystemActualMinMax.ExecutionFinishedWithSuccess();
                };
        }

#pragma warning disable 1591
    } //SystemOnlineSessionBase
#pragma warning restore 1591
    // The entry port provides subscription and data-access services and requires a
    // data-synchronization service registered under the name "DataSync".
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    #pragma warning disable 1591
    [RequiredService("DataSync", typeof(BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer))]
    #pragma warning restore 1591
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
    public class EntryPointGuiPort : MonitoringGuiPort
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EntryPointGuiPort" /> class.
        /// </summary>
        public EntryPointGuiPort() : this(true, new SnapshotSession()) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntryPointGuiPort" /> class.
        /// </summary>
        /// <param name="lockDataset">if set to <c>true</c> [lock dataset].</param>
        /// <param name="session">The session.</param>
        protected EntryPointGuiPort(bool lockDataset, SnapshotSessionBase session) : base(lockDataset, session) { }
    } //EntryPointGuiPort
#pragma warning restore 1591
} //Briririx.Adm.DeviceModel
namespace Briririx.Adm.DeviceModel.Snapshot
{
    using PrireLin.Frameworks.DataObjects;
    using Briririx.DataTypes.Snapshot;
    
    
    /// <summary>
    /// Data object container for the quality description of a snapshot measurement object
    /// </summary>
    [SessionOnlyContainer]
    public class SnapshotQuality : DataObjectContainerBase
    {
        /// <summary>
        /// Gets or sets the current quality.
        /// </summary>
        /// <value>The current quality.</value>
        [ConstantEnumerationDefault(0)]
        [NoConstraints]
        [VirtualDeviceParameter]
        public GenericNonExtendableEnumerationDataObject<SnapshotQualityEnum> CurrentQuality;
    } //SnapshotQuality
#pragma warning restore 1591
} //Briririx.Adm.DeviceModel.Snapshot
namespace Briririx.Adm.DeviceModel.Container.Snapshot.Segment
{
    using Briririx.Adm.DeviceModel.DmaStructure.Container.Snapshot;
    using Briririx.Adm.DeviceModel.Snapshot;
    using BrinoLin.Infrastructure.Localization;
    using PrireLin.Frameworks.DataObjects;
    using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    
    
    /// <summary>
    /// Trunk Alarm.
    /// </summary>
    [SessionOnlyContainer]
    public class H1_TRUNKALARM_Container : DataObjectContainerBase, IQualityContainer
    {
        /// <summary>
        /// Trunk Alarm
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "Snapshot.D_H1_TRUNKALARM.Label", "f434ac8f-379e-4ad4-b773-34939737fc99", "Trunk Alarm", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "Snapshot.D_H1_TRUNKALARM.Help", "f369bcc9-a553-49d6-8a9d-8b8842c7aa81", "Trunk alarm status", "Device Model Parameter")]
        [IsNotApplicable]
        [ApplicableAndDeviceAccessIfArgumentsAreApplicable(new string[] {
                "^.^.System.SupportsTrunkAlarms",
                "^.^.System.IsNotDartOrStandaloneBoardDetected",
                "^.IsIgnoreTopologyOrSurgeProtectorAttached"})]
        [VirtualDeviceParameter]
        [NoConstraints]
        public BooleanDataObject Actual;

        /// <summary>
        /// This quality container is the one exposed through IQualityContainer.Quality below.
        /// </summary>
        public SnapshotQuality Quality;

        #pragma warning disable 1591
        /// <summary>
        /// The quality label is taken from the Actual data object. Actual must therefore be
        /// decorated before this is read, or Label may not hold the localized text.
        /// </summary>
        LocalizedString IQualityContainer.Label
        {
            // This throws if Actual is null, so Actual has to be initialized before the container
            // is used through IQualityContainer.
            get { return Actual.Label.Value; }
        }
        #pragma warning restore 1591

        #pragma warning disable 1591
        /// <summary>
        /// This is an explicit interface implementation, so callers holding the interface see the
        /// same object as the public Quality field.
        /// </summary>
        SnapshotQuality IQualityContainer.Quality
        {
            get { return Quality; }
        }
        #pragma warning restore 1591
    } //H1_TRUNKALARM_Container
#pragma warning restore 1591
} //Briririx.Adm.DeviceModel.Container.Snapshot.Segment
namespace Briririx.Adm.DeviceModel.Snapshot
{
    using PrireLin.Frameworks.DataObjects;
    
    
    /// <summary>
    /// Data object container for the quality description of a snapshot measurement object
    /// </summary>
    [SessionOnlyContainer]
    public class SnapshotDoubleQuality : SnapshotQuality
    {
        /// <summary>
        /// Gets or sets the excellent range low limit.
        /// </summary>
        /// <value>The excellent range low limit.</value>
        [ConstantDoubleDefault(System.Double.NaN)]
        [NoConstraints]
        public DoubleDataObject ExcellentRangeLowLimit;

        /// <summary>
        /// Gets or sets the excellent range high limit.
        /// </summary>
        /// <value>The excellent range high limit.</value>
        [ConstantDoubleDefault(System.Double.NaN)]
        [NoConstraints]
        public DoubleDataObject ExcellentRangeHighLimit;

        /// <summary>
        /// Gets or sets the good range low limit.
        /// </summary>
        /// <value>The good range low limit.</value>
        [ConstantDoubleDefault(System.Double.NaN)]
        [NoConstraints]
        public DoubleDataObject GoodRangeLowLimit;

        /// <summary>
        /// Gets or sets the good range high limit.
        /// </summary>
        /// <value>The good range high limit.</value>
        [ConstantDoubleDefault(System.Double.NaN)]
        [NoConstraints]
        public DoubleDataObject GoodRangeHighLimit;

        /// <summary>
        /// Gets or sets the no error range low limit.
        /// </summary>
        /// <value>The no error range low limit.</value>
        [ConstantDoubleDefault(System.Double.NaN)]
        [NoConstraints]
        public DoubleDataObject NoErrorRangeLowLimit;

        /// <summary>
        /// Gets or sets the no error range high limit.
        /// </summary>
        /// <value>The no error range high limit.</value>
        [ConstantDoubleDefault(System.Double.NaN)]
        [NoConstraints]
        public DoubleDataObject NoErrorRangeHighLimit;

        /// <summary>
        /// Gets or sets the maintenance low limit.
        /// </summary>
        /// <value>The maintenance low limit.</value>
        [ConstantDoubleDefault(System.Double.NaN)]
        [NoConstraints]
        public DoubleDataObject MaintenanceLowLimit;

        /// <summary>
        /// Gets or sets the maintenance high limit.
        /// </summary>
        /// <value>The maintenance high limit.</value>
        [ConstantDoubleDefault(System.Double.NaN)]
        [NoConstraints]
        public DoubleDataObject MaintenanceHighLimit;
    } //SnapshotDoubleQuality
#pragma warning restore 1591
} //Briririx.Adm.DeviceModel.Snapshot
namespace Briririx.Adm.DeviceModel.Container.Snapshot.Segment
{
    using Briririx.Adm.DeviceModel.DmaStructure.Container.Snapshot;
    using Briririx.Adm.DeviceModel.Snapshot;
    using BrinoLin.Infrastructure.Localization;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Services.Units;
    
    
    /// <summary>
    /// Segment Signal Level Maximum.
    /// </summary>
    [SessionOnlyContainer]
    public class H1_SIGNAL_LEVEL_MAX_Container : DataObjectContainerBase, IDoubleQualityContainer
    {
        /// <summary>
        /// Segment Signal Level Maximum.
        /// </summary>
        [ConstantDoubleDefault(System.Double.NaN)]
        [ConstantFormatString("{0:0.0}")]
        [ConstantUnit(UnitEnum.Percent)]
        [VirtualDeviceParameter]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Snapshot.SegmentSignalLevelMax.Label", "331885df-47e0-4c0e-bd93-cd0a7d3a74d1", "Segment Signal Level Maximum", "Snapshot Parameter")]
        [NoConstraints]
        public DoubleDataObject Actual;

        /// <summary>
        /// Max. Segment Signal Level Maximum ;
        /// </summary>
        [ConstantDoubleDefault(System.Double.NaN)]
        [ConstantFormatString("{0:0.0}")]
        [ConstantUnit(UnitEnum.Percent)]
        [NoConstraints]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Snapshot.SegmentSignalLevelMaxMaximum.Label", "4331363b-45e1-43e6-8be8-dbc38898f613", "Max. Segment Signal Level Maximum", "Snapshot Parameter")]
        public DoubleDataObject ActualMaximum;

        /// <summary>
        /// Min. Segment Signal Level Maximum.
        /// </summary>
        [ConstantDoubleDefault(System.Double.NaN)]
        [ConstantFormatString("{0:0.0}")]
        [ConstantUnit(UnitEnum.Percent)]
        [NoConstraints]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Snapshot.SegmentSignalLevelMaxMinimum.Label", "fe76ee9e-617c-4fb5-a565-5249e5dc986d", "Min. Segment Signal Level Maximum", "Snapshot Parameter")]
        public DoubleDataObject ActualMinimum;

        /// <summary>
        /// This is the double-valued quality object shared by both IDoubleQualityContainer.Quality
        /// and IQualityContainer.Quality below. One instance serves both views.
        /// </summary>
        public SnapshotDoubleQuality Quality;

        #pragma warning disable 1591
        /// <summary>
        /// The interface getters return the public fields directly, so assigning a new object to a
        /// field changes what the interface returns.
        /// </summary>
        DoubleDataObject IDoubleQualityContainer.Actual
        {
            get { return Actual; }
        }
        #pragma warning restore 1591

        #pragma warning disable 1591
        DoubleDataObject IDoubleQualityContainer.ActualMaximum
        {
            get { return ActualMaximum; }
        }
        #pragma warning restore 1591

        #pragma warning disable 1591
        DoubleDataObject IDoubleQualityContainer.ActualMinimum
        {
            get { return ActualMinimum; }
        }
        #pragma warning restore 1591

        #pragma warning disable 1591
        SnapshotDoubleQuality IDoubleQualityContainer.Quality
        {
            get { return Quality; }
        }
        #pragma warning restore 1591

        #pragma warning disable 1591
        LocalizedString IQualityContainer.Label
        {
            // As with the trunk-alarm container, the label comes from Actual. The maximum and
            // minimum objects do not affect the quality label.
            get { return Actual.Label.Value; }
        }
        #pragma warning restore 1591

        #pragma warning disable 1591
        /// <summary>
        /// This returns the SnapshotDoubleQuality instance typed as its base class, so consumers
        /// that only know IQualityContainer still reach the current-quality enumeration.
        /// </summary>
        SnapshotQuality IQualityContainer.Quality
        {
            get { return Quality; }
        }
        #pragma warning restore 1591
    } //H1_SIGNAL_LEVEL_MAX_Container
#pragma warning restore 1591
} //Briririx.Adm.DeviceModel.Container.Snapshot.Segment
namespace Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope
{
    using PrireLin.Frameworks.DataObjects;
    using Briririx.Adm.DeviceModel.DataObjects;
    using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
    using PrireLin.Services.Implementation.Application.Communication;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using PrireLin.Frameworks.DataObjects.Filters;
    using CommunicationContext = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext;
    
    
    /// <summary>
    /// Oscilloscope record settings.
    /// </summary>
    [DeviceModelOnlyContainer]
    public class OscilloscopeRecordSettingsContainer : DataObjectContainerBase
    {
        /// <summary>
        /// Max record data size.
        /// </summary>
        [NoConstraints]
        [ConstantI32Default((System.Int32)65536)]
        public I32DataObject Osci_MaxRecordDataSize;

        /// <summary>
        /// Used size.
        /// </summary>
        [ConstantLabel("Record data size")]
        [IsNotApplicable]
        [NoConstraints]
        [Dependency(typeof(DataObjects.RulesAndDependencies.OsciServiceModeAdaption), new string[] {
                "$.UserInformation.UserCapabilities",
                "$.Capabilities"})]
        [Dependency(typeof(DataObjects.OsciRecordDataSizeEnumGenerator), new string[] {
                "Osci_MaxRecordDataSize"})]
        [DynamicEnumerationListProvider(typeof(DataObjects.OsciRecordDataSizeEnumGenerator))]
        [DAWritable(Initial = false)]
        [ConstantEnumerationDefault((System.Int32)65536)]
        [DAWritableIfArgumentsAndParametersEqual("C_OSZI_MEASUREMENT.ExternalRecording", false, IgnoreNotApplicableParameters = true)]
        public NonExtendableEnumerationDataObject Osci_RecordDataSize;

        /// <summary>
        /// Range and sampling divider for oszi measurement.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "C_OSZI_MEASUREMENT.Label", "ac1b935f-a7e5-4b37-b283-2f301e1a9c36", "Range and sampling divider for oszi measurement", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_OSZI_MEASUREMENT.Help", "13037992-6074-4681-a600-549f36d0509a", "Range and sampling divider for oszi measurement", "Device Model Parameter")]
        [DeviceParameterWritable(ImplicitReadAfterWrite=true)]
        [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.InvalidateTotally)]
        public OsciMeasurementRecordDataObject C_OSZI_MEASUREMENT;

        /// <summary>
        /// Oszi trigger event.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "C_OSZI_TRIGGER_EVENT.Label", "f83fbc26-2ad3-4319-988c-1e64c69b8f00", "Oszi trigger event", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_OSZI_TRIGGER_EVENT.Help", "15f8c9d9-4b4e-419f-a157-fc83ee3e37df", "Oszi trigger event", "Device Model Parameter")]
        [Dependency(typeof(DataObjects.RulesAndDependencies.OsciTriggerEventsWritableRule), new string[] {
                "$.Management.C_FIELDBUS_TYPE",
                "C_OSZI_MEASUREMENT.ExternalRecording"})]
        [DeviceParameterWritable(ImplicitReadAfterWrite=true)]
        [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.InvalidateTotally)]
        public OsciTriggerEventRecordDataObject C_OSZI_TRIGGER_EVENT;

        /// <summary>
        /// Trigger Address.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "C_OSZI_TRIGGER_ADDRESS.Label", "a27c9103-d36c-43f4-a049-f9072066318f", "Trigger Address", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_OSZI_TRIGGER_ADDRESS.Help", "5396903a-5d1b-49ff-b55d-d673178846c9", "Address that triggers Oszi", "Device Model Parameter")]
        [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.InvalidateTotally)]
        [DeviceParameterWritable(ImplicitReadAfterWrite=true)]
        public OsciTriggerAddressRecordDataObject C_OSZI_TRIGGER_ADDRESS;

        /// <summary>
        /// Trigger Timeout.
        /// </summary>
        [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.InvalidateTotally)]
        [ConstantLabel("Briririx.Adm.DeviceModel", "C_OSZI_TIMEOUT.Label", "0335f5e9-44d5-4782-844e-b6b5c3b8a0cf", "Trigger Timeout", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_OSZI_TIMEOUT.Help", "82df4e8e-a11e-48d5-9fd7-e4e3e8b7e398", "The trigger timeout specifies the maximum time after starting the record, in which the trigger condition may occur.", "Device Model Parameter")]
        [DeviceParameterWritable(ImplicitReadAfterWrite=true)]
        public OsciTriggerTimeoutRecordDataObject C_OSZI_TIMEOUT;

        /// <summary>
        /// Pretrigger Time.
        /// </summary>
        [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.InvalidateTotally)]
        [ConstantLabel("Briririx.Adm.DeviceModel", "C_OSZI_PRETRIGGER.Label", "537ace7c-e1c5-48db-927e-063f9b088fde", "Pretrigger Time", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_OSZI_PRETRIGGER.Help", "6b9db898-9c72-4c07-bae7-08435d6ee880", "The pretrigger specifies the time (in ms) the oscilloscope records before this trigger event", "Device Model Parameter")]
        [DeviceParameterWritable(ImplicitReadAfterWrite=true)]
        public OsciPretriggerTimeRecordDataObject C_OSZI_PRETRIGGER;

        /// <summary>
        /// HRTR parameter for trigger level.
        /// </summary>
        [NoConstraints]
        [DeviceParameterWritable(ImplicitReadAfterWrite=true)]
        [ConstantDeviceFilter(typeof(U16ToU8))]
        [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.InvalidateTotally)]
        public U8DataObject C_OSZI_TRIGGER_LEVEL;
    } //OscilloscopeRecordSettingsContainer
#pragma warning restore 1591
} //Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope
