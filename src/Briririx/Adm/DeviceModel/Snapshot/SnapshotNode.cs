using System;

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;

using PrireLin;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Units;


using Briririx.DataTypes;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.DataTypes.Snapshot;
using static Briririx.Adm.DeviceModel.ParameterTemplates;

namespace Briririx.Adm.DeviceModel.Snapshot
{
	/// <summary>
	/// Snapshot container for a node snapshot.
	/// </summary>
	[SessionOnlyContainer]
	public class SnapshotNode : DataObjectContainerBase
	{
		/// <summary>
		/// Tag depending on user's selection between TAG and DEVICE_ID as node tag
		/// </summary>
		[NoConstraints()]
		[Dependency(typeof(NodeTagSelectionRule), "^.NodeTagSelection", "TAG", "DeviceID", "DeviceType")]
		public StringDataObject VisibleNodeTag;

		/// <summary>
		/// Register D_NODE_STATION_ADDRESS
		/// </summary>
		[NoConstraints(), VirtualDeviceParameter(), IsNotApplicable()]
		public U8DataObject Address;

		/// <summary>
		/// Tag Input
		/// </summary>
		[NoConstraints(), VirtualDeviceParameter(), IsNotApplicable()]
		public StringDataObject TAG;

		/// <summary>
		/// Device ID
		/// </summary>
		[NoConstraints(), VirtualDeviceParameter(), IsNotApplicable()]
		public StringDataObject DeviceIDInternal;

		/// <summary>
		/// Device ID Input
		/// </summary>
		[NoConstraints()]
		[Dependency(typeof(ExtendedNodeFieldDeviceIdRule), "DeviceIDInternal", "^.^.System.C_FIELDBUS_TYPE")]
		[VirtualDeviceParameter(), IsNotApplicable()]
		public StringDataObject DeviceID;

		/// <summary>
		/// Device revision
		/// </summary>
		[NoConstraints(), VirtualDeviceParameter(), IsNotApplicable()]
		public U8DataObject DeviceRev;

		/// <summary>
		/// DeviceType Input
		/// </summary>
		[NoConstraints()]
		[Dependency(typeof(ExtendedNodeFieldDeviceTypeRule), "DeviceIDInternal", "^.^.System.C_FIELDBUS_TYPE")]
		[VirtualDeviceParameter(), IsNotApplicable()]
		public StringDataObject DeviceType;

		/// <summary>
		/// Param is not available in archive and only put out for information purposes
		/// </summary>
		[ConstantUnit(UnitEnum.DecibelMicrovolt), ConstantFormatString("{0:0.0}"), NoConstraints(), VirtualDeviceParameter(), IsNotApplicable()]
		public DoubleDataObject NODE_NOISE_LEVEL;

		/// <summary>
		/// Param is not available in archive and only put out for information purposes
		/// </summary>
		[ConstantUnit(UnitEnum.Percent), ConstantFormatString("{0:0.0}"), NoConstraints(), VirtualDeviceParameter(), IsNotApplicable()]
		public DoubleDataObject NODE_JITTER_LEVEL;

		/// <summary>
		/// Signal Level
		/// </summary>
		public SnapshotNodeSignalLevelContainer NODE_SIGNAL_LEVEL;

		/// <summary>
		/// D_NODE_POLARITY
		/// </summary>
		[ConstantEnumerationDefault(0xFF), NoConstraints(), VirtualDeviceParameter(), IsNotApplicable()]
		public GenericNonExtendableEnumerationDataObject<NodePolarityEnumList.NodePolarityEnum> NODE_POLARITY;

		/// <summary>
		/// Live List Appearance
		/// </summary>
		[NoConstraints(), VirtualDeviceParameter(), IsNotApplicable()]
		public U16DataObject LIVE_LIST_APPEARANCES;

		/// <summary>
		/// Link Active Scheduler
		/// </summary>
		[ConstantBooleanDefault(false), ConstantTrueImage("Briririx.Adm.DeviceStatus.Images", "DeviceStatus.IsLinkActiveScheduler", "d5065fe4-b3f2-4f65-bf5c-811f02be3767"), NoConstraints(), VirtualDeviceParameter(), IsNotApplicable()]
		public BooleanDataObject FF_IS_LAS;

		/// <summary>
		/// Unknown Missing Node
		/// </summary>
		[NoConstraints(), VirtualDeviceParameter(), IsNotApplicable()]
		public GenericNonExtendableEnumerationDataObject<SnapshotQualityEnum> UNKNOWN_MISSING_NODE;

		/// <summary>
		/// Formerley Token Misses
		/// </summary>
		[NoConstraints(), VirtualDeviceParameter(), IsNotApplicable()]
		public U16DataObject FF_TOKEN_MISSES;

		/// <summary>
		/// D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT
		/// </summary>
		[NoConstraints(), VirtualDeviceParameter(), IsNotApplicable()]
		public U16DataObject D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT;

		/// <summary>
		/// D_NODE_FF_PT_FRAMES_BM_HIS_ACT
		/// </summary>
		[NoConstraints(), VirtualDeviceParameter(), IsNotApplicable()]
		public U32DataObject D_NODE_FF_PT_FRAMES_BM_HIS_ACT;

		/// <summary>
		/// D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST
		/// </summary>
		[NoConstraints(), VirtualDeviceParameter(), IsNotApplicable()]
		public U16DataObject D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST;

		/// <summary>
		/// D_NODE_FF_PT_FRAMES_BM_HIS_LAST
		/// </summary>
		[NoConstraints(), VirtualDeviceParameter(), IsNotApplicable()]
		public U32DataObject D_NODE_FF_PT_FRAMES_BM_HIS_LAST;

		/// <summary>
		/// D_NODE_FF_PT_FRAMES_BM_HIS_LAST and D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST in percent
		/// </summary>
		[NoConstraints(),
		VirtualDeviceParameter(),
		ParameterDependency(typeof(PercentageCalculationRule), new object[] { "{0} ({1:0.0 %})", "{0}" }, new string[] { "D_NODE_FF_PT_FRAMES_BM_HIS_LAST", "D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST" }, Usage = EConstraintDependencyUsage.Applicable)]
		public StringDataObject D_NODE_FF_PT_HistoryStatistic;

		/// <summary>
		/// NODE_COUPLER_ERROR
		/// </summary>
		[ConstantEnumerationDefault(0), NoConstraints(), VirtualDeviceParameter()]
		public GenericNonExtendableEnumerationDataObject<SnapshotQualityEnum> NODE_COUPLER_ERROR;
	}
	
	/// <summary>
	/// Snapshot container for a calculated topology.
	/// </summary>
	public class SnapshotTopology : DataObjectContainerBase, Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser.ISegmentTopology
	{
		
		/// <summary>
		/// IgnoreTopology settings
		/// </summary>
		[ProcessClassAttributes()]
		public ParameterTemplates.Topology.IgnoreTopologySettings IgnoreTopologySettings;

		/// <summary>
		/// Power supply
		/// </summary>
		[ProcessClassAttributes()]
		[NonExistingArgumentTolerantDependency(
			typeof(PowerSupplyTypeEnumVisibilityRule),
			"^.^.System.IsMobile",
			"^.^.System.C_FIELDBUS_TYPE",
			"^.^.System.D_EXT_BOARD_TYPE",
			Usage = EConstraintDependencyUsage.Applicable)]
		public ParameterTemplates.Topology.PowerSupply PowerSupply;

		/// <summary>
		/// Trunk cable
		/// </summary>
		[ProcessClassAttributes()]
		public ParameterTemplates.Topology.TrunkCable TrunkCable;

		/// <summary>
		/// Trunk resistance
		/// </summary>
		[ProcessClassAttributes()]
		[NoConstraints()]
		[ApplicableIfArgumentsAndParametersEqual("TrunkCable", 0xFF, Usage = EConstraintDependencyUsage.Applicable)]
		public ParameterTemplates.Topology.TrunkResistance TrunkResistance;

		/// <summary>
		/// Trunk length
		/// </summary>
		[ProcessClassAttributes()]
		[NoConstraints()]
		public ParameterTemplates.Topology.TrunkLength TrunkLength;

		/// <summary>
		/// FieldBarrier Type
		/// </summary>
		[ProcessClassAttributes()]
		public ParameterTemplates.Topology.FiBaType FiBaType;

		/// <summary>
		/// FieldBarrier count
		/// </summary>
		[ProcessClassAttributes()]
		[NoConstraints()]
		[Dependency(typeof(FiBaCountRule), "FiBaType", Usage = EConstraintDependencyUsage.Applicable)]
		public ParameterTemplates.Topology.FiBaCount FiBaCount;

		/// <summary>
		/// Measure position
		/// </summary>
		[ProcessClassAttributes()]
		[ApplicableIfArgumentsAndParametersEqual("^.^.System.IsMobile", true , Usage = EConstraintDependencyUsage.Applicable)]
		public ParameterTemplates.Topology.MeasurePosition MeasurePosition;

		/// <summary>
		/// Surge protector
		/// </summary>
		[ProcessClassAttributes()]
		[ApplicableIfArgumentsAndParametersEqual("^.^.System.SupportsTrunkAlarms", true , Usage = EConstraintDependencyUsage.Applicable)]
		public ParameterTemplates.Topology.SurgeProtectorAttached SurgeProtectorAttached;

		/// <summary>
		/// Field Device Count
		/// </summary>
		[ProcessClassAttributes()]
		[NoConstraints()]
		public ParameterTemplates.Topology.ExpectedFieldDeviceCount ExpectedFieldDeviceCount;


		//
		// ISegmentTopology

		BooleanDataObject		Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser.ISegmentTopology.IgnoreTopologySettings
		{	get { return this.IgnoreTopologySettings;	}}

		/// <summary>
		/// Each explicit member hands the topology analyser the container's own data object rather
		/// than a copy of its value, so reads see later edits to the settings.
		/// </summary>
		EnumerationDataObject	Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser.ISegmentTopology.PowerSupply
		{	get { return this.PowerSupply;}}

		/// <summary>
		/// The analyser sees the trunk cable only as a plain enumeration; TrunkResistance below is
		/// applicable only while this holds 0xFF.
		/// </summary>
		EnumerationDataObject	Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser.ISegmentTopology.TrunkCable
		{	get { return this.TrunkCable;}}

		/// <summary>
		/// Resistance is passed on whether or not it is applicable; the applicability rule on the
		/// field does not filter what the analyser gets.
		/// </summary>
		DoubleDataObject		Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser.ISegmentTopology.TrunkResistance
		{	get { return this.TrunkResistance;}}

		/// <summary>
		/// Trunk length is given to the analyser as a double with no constraints from this
		/// container.
		/// </summary>
		DoubleDataObject		Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser.ISegmentTopology.TrunkLength
		{	get { return this.TrunkLength;}}

		/// <summary>
		/// FiBaType also drives FiBaCount applicability through FiBaCountRule, so the two are read
		/// together.
		/// </summary>
		EnumerationDataObject	Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser.ISegmentTopology.FiBaType
		{	get { return this.FiBaType;}}

		/// <summary>
		/// Count is only meaningful where FiBaCountRule makes it applicable for the current
		/// FiBaType.
		/// </summary>
		U16DataObject			Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser.ISegmentTopology.FiBaCount
		{	get { return this.FiBaCount;}}

		/// <summary>
		/// Measure position is applicable only when System.IsMobile is true, but the analyser
		/// always receives the object.
		/// </summary>
		EnumerationDataObject	Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser.ISegmentTopology.MeasurePosition
		{	get { return this.MeasurePosition;}}

		/// <summary>
		/// Applicable only when System.SupportsTrunkAlarms is true.
		/// </summary>
		BooleanDataObject		Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser.ISegmentTopology.SurgeProtectorAttached
		{	get { return this.SurgeProtectorAttached;}}

		/// <summary>
		/// Expected count is exposed as a U16 with no constraints in this container.
		/// </summary>
		U16DataObject			Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser.ISegmentTopology.ExpectedFieldDeviceCount
		{	get { return this.ExpectedFieldDeviceCount;}}
	}
}
