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
