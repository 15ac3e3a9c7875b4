/*
 * Declares the segment topology settings as attribute-configured data objects and exposes them
 * through ISegmentTopology. Device-mapped raw fields (TOPO_OPTIONS, TRUNK_CABLE_TYPE,
 * COUPLER_TYPE, COUPLER_COUNT) are paired with virtual fields (SurgeProtectorAttached, TrunkCable,
 * TrunkResistance, FiBaType, FiBaCount), which dependency rules link to them. Most editable
 * settings also depend on IgnoreTopologySettings through DAWritableIfTopologyNotIgnoredRule.
 * Decorate replaces the raw cable and coupler defaults with values from
 * SegmentTopologySettingsConverter after the base decoration.
 */
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.ProtocolSpecific.FF;
using PrireLin.Services.Units;

using Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser;
using Briririx.DataTypes;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;


namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    public class TBAdmSegmentTopologyContainer : DataObjectContainerBase, ISegmentTopology
    {
        #region general topology

        #region ignore topology settings

        /// <summary>
        /// Master switch for the other settings: PowerSupply, TrunkLength, TrunkCable,
        /// TrunkResistance, FiBaType, FiBaCount, MeasurePosition and SurgeProtectorAttached all
        /// list it as the argument of DAWritableIfTopologyNotIgnoredRule. The device's U8 value
        /// goes through U8ToBoolean, the default is true, and the write attribute is tied to OOS
        /// block mode.
        /// </summary>
        [ConstantDeviceFilter( typeof( U8ToBoolean ) )]
        [DeviceParameterWritable( "IGNORE_TOPOLOGY_SETTINGS" )]
        [PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF.DAWritableInBlockMode( EBlockMode.OOS )]
        [ConstantContextEntry( "RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.Always )]

        [NoConstraints]
        [ConstantLabel( "Briririx.Adm.DeviceModel", "TopologyContainer.IgnoreTopologySettings.Label", "ba47fa9b-8eee-47cf-88f8-8adde7d95751", "Ignore Topology settings", "Online Label" )]
        [ConstantFalseString( "Briririx.Adm.DeviceModel", "TopologyContainer.IgnoreTopologySettings.FalseString", "bc37e613-e6c5-487c-bd75-78a7e5e485cf", "Use following Segment Topology settings", "Online Text shown in a radio group for using the specified topology settings" )]
        [ConstantTrueString( "Briririx.Adm.DeviceModel", "TopologyContainer.IgnoreTopologySettings.TrueString", "442a5f6d-b45e-4c18-bf53-b95490e9e136", "Ignore Topology settings for diagnostic calculation", "Online Text shown in a radio group for ignoring topology settings" )]
        [ConstantHelp( "Briririx.Adm.DeviceModel", "TopologyContainer.IgnoreTopologySettings.Help", "a760a1cb-d721-4726-9284-390ede5cef39", "Enable to ignore topology settings for the expert system", "Online Helptext" )]
        [ConstantBooleanDefault( true )]
        [Persistent]
        public BooleanDataObject IgnoreTopologySettings;

        #endregion
        
        #region powersupply 

        /// <summary>
        /// The device value of POWERSUPPLY_TYPE passes through U32ToPowerSupplyTypeEnum, and the
        /// enumeration default is 6. The visibility rule reads System.BOARD_TYPE through a path
        /// outside this container and is registered with SourceValidation usage.
        /// </summary>
        [DAWritable( Initial = false )]
        [ConstantDeviceFilter( typeof( U32ToPowerSupplyTypeEnum ) )]
        [NonExistingArgumentTolerantDependency( typeof(ZenraFenPowerSupplyTypeEnumVisibilityRule), new string[] { "^.^.System.BOARD_TYPE" }, Usage = EConstraintDependencyUsage.SourceValidation )]
        [Dependency( typeof(DAWritableIfTopologyNotIgnoredRule), new string[] { "IgnoreTopologySettings" } )]

        [DynamicEnumerationEnum( typeof( PowerSupplyTypeEnumList.PowerSupplyTypeEnum ) )]
        [ConstantEnumerationDefault( 6 )]

        [NoConstraints]
        [ConstantLabel( "Briririx.Adm.DeviceModel", "TopologyContainer.PowerSupply.Label", "7b81a53c-7dfe-4f3d-9ac8-199d5c347e4d", "Power Supply", "Online Label" )]
        [ConstantHelp( "Briririx.Adm.DeviceModel", "TopologyContainer.PowerSupply.Help", "d4c98897-0966-4dd4-8b67-26fc5c10738f", "Power Supply", "Online Helptext" )]
        [DeviceParameterWritable( "POWERSUPPLY_TYPE" )]
        [ConstantContextEntry( "RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.Always )]
        [Persistent]
        public EnumerationDataObject PowerSupply;
        #endregion

        #region topology options
        /// <summary>
        /// Bit enumeration over TopologyOptionsEnum, read from the device through U8ToU32 with
        /// default 1. SurgeProtectorAttached is derived from this field by
        /// SurgeProtectorAttachedRule.
        /// </summary>
        [DynamicBitEnumerationEnum( typeof(TopologyOptionsEnum) )]
        [ConstantU32Default( 1 )]
        [ConstantDeviceFilter( typeof( U8ToU32 ) )]
        [DeviceParameterWritable]
        [ConstantContextEntry( "RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.Always )]
        [NoConstraints]
        [ConstantLabel( "Briririx.Adm.DeviceModel", "TopologyContainer.TopoOptions", "97a08bc6-5f08-4fb5-a72f-c50f0b9ff767", "Topology options", "Device model parameter label" )]
        [ConstantHelp( "Briririx.Adm.DeviceModel", "TopologyContainer.TopoOptionsHelp", "3c552abc-adb0-40a1-a259-d6bcd29e74e3", "Topology options", "Device model parameter help" )]

        [Persistent]
        public BitEnumerationDataObject TOPO_OPTIONS;

        /// <summary>
        /// Virtual flag with no device parameter of its own. Its value comes from
        /// SurgeProtectorAttachedRule over TOPO_OPTIONS, and it feeds
        /// IsIgnoreTopologyOrSurgeProtectorAttached.
        /// </summary>
        [VirtualDeviceParameter]
        [DAWritable( Initial = false )]

        [Dependency( typeof(SurgeProtectorAttachedRule), new string[] { "TOPO_OPTIONS" } )]
        [Dependency( typeof( DAWritableIfTopologyNotIgnoredRule ), new string[] { "IgnoreTopologySettings" } )]

        [ConstantBooleanDefault( true )]
        [ConstantLabel( "DataTypes.Strings", "TopologyOptionsEnum.SurgeProtectorAttached.Label", "ecbf0aed-76f4-470b-90a4-c1a200e51b43", "Surge Protector with Diagnostic attached to trunk", "Online Label" )]
        [ConstantHelp( "DataTypes.Strings", "TopologyOptionsEnum.SurgeProtectorAttached.Help", "e13a1292-d8e0-4492-b393-b4ffcd37403e", "Enable to consider Surge Protector for diagnostic calculation", "Online Helptext" )]

        [NoConstraints]
        public BooleanDataObject SurgeProtectorAttached;
        #endregion

        #region trunk length
        /// <summary>
        /// The device U16 goes through U16ToDouble and is shown in meters with default 200.
        /// MinMaxConstraint bounds it to 1..1900, so an entry of 2000 or 0 falls outside the range.
        /// </summary>
        [DeviceParameterWritable( "TRUNK_LENGTH" )]
        [ConstantDeviceFilter( typeof( U16ToDouble ) )]
        [ConstantUnit( UnitEnum.Meter )]
        [ConstantDoubleDefault( 200 )]
        [ConstantContextEntry( "RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.Always )]
        [Constraint( typeof( MinMaxConstraint ) )]
        [ConstantDoubleMin( 1 )]
        [ConstantDoubleMax( 1900 )]

        [DAWritable( Initial = false )]
        [Persistent]

        [Dependency( typeof( DAWritableIfTopologyNotIgnoredRule ), new string[] { "IgnoreTopologySettings" } )]
        [ConstantLabel( "Briririx.Adm.DeviceModel", "TopologyContainer.TrunkLength.Label", "1232f658-7eb0-4ca5-87f3-abd7d645065f", "Trunk Length", "Online Label" )]
        [ConstantHelp( "Briririx.Adm.DeviceModel", "TopologyContainer.TrunkLength.Help", "ab01006f-6b5c-460d-abea-acb696c32761", "Trunk Length", "Online Helptext" )]
        public DoubleDataObject TrunkLength;
        #endregion

        #region trunk cable

        /// <summary>
        /// Raw device cable code with no label, paired with the virtual TrunkCable through
        /// CableConvertionRule. Decorate overrides the declared default of 0.
        /// </summary>
        [DeviceParameterWritable]
        [DynamicU32Default( 0 )]
        [ConstantContextEntry( "RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.Always )]
        [NoConstraints]
        [Persistent]
        public U32DataObject TRUNK_CABLE_TYPE;
        #endregion
        #region coupler type

        /// <summary>
        /// Raw device coupler code, one of the inputs FiBaConvertionRule uses to derive FiBaType.
        /// Decorate overrides the declared default of 0.
        /// </summary>
        [DeviceParameterWritable]
        [DynamicU32Default( 0 )]
        [ConstantContextEntry( "RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.Always )]
        [NoConstraints]
        [Persistent]
        public U32DataObject COUPLER_TYPE;


        #endregion

        #region coupler count

        /// <summary>
        /// Raw device coupler count with default 0, passed together with COUPLER_TYPE and FiBaCount
        /// to FiBaConvertionRule.
        /// </summary>
        [DeviceParameterWritable]
        [ConstantU8Default( 0 )]
        [ConstantContextEntry( "RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.Always )]
        [NoConstraints]
        [Persistent]
        public U8DataObject COUPLER_COUNT;
        #endregion

        #region  ignore & surge attached

        /// <summary>
        /// Derived flag computed by TrueIfIgnoreTopologyOrSurgeProtectorAttachedRule from
        /// IgnoreTopologySettings and SurgeProtectorAttached. It has no device or persistence
        /// attributes.
        /// </summary>
        [Dependency( typeof( TrueIfIgnoreTopologyOrSurgeProtectorAttachedRule ), new string[] { "IgnoreTopologySettings", "SurgeProtectorAttached" } )]
        [NoConstraints]
        public BooleanDataObject IsIgnoreTopologyOrSurgeProtectorAttached;
        #endregion
        #region trunk cable as virtual dataobject
        /// <summary>
        /// Virtual cable selection with default Generic. CableConvertionRule ties it to the raw
        /// TRUNK_CABLE_TYPE and to TrunkResistance, so changing either raw value or this selection
        /// goes through that rule.
        /// </summary>
        [VirtualDeviceParameter]
        [ConstantHelp( "Briririx.Adm.DeviceModel", "TopologyContainer.TrunkCable.Help", "48753544-d434-42b5-9b94-b57e04fbcd0c", "Trunk Cable", "Online Helptext" )]
        [ConstantLabel( "Briririx.Adm.DeviceModel", "TopologyContainer.TrunkCable.Label", "fbe406f1-c6d5-458e-b1e4-449b215e220d", "Trunk Cable", "Online Label" )]
        [ConstantEnumerationDefault( (int)CableTypeEnumList.CableTypeEnum.Generic )]
        [DynamicEnumerationEnum( typeof( CableTypeEnumList.CableTypeEnum ) )]

        [DAWritable( Initial = false )]
        [Dependency( typeof( DAWritableIfTopologyNotIgnoredRule ), new string[] { "IgnoreTopologySettings" } )]
        [NoConstraints]
        [Dependency( typeof( CableConvertionRule ), new string[] { "TRUNK_CABLE_TYPE", "TrunkResistance" } )]
        public EnumerationDataObject TrunkCable;
        #endregion

        #region trunk resistance
        /// <summary>
        /// Applicability follows TrunkCable through ApplicableIfUserDefinedTrunk. Values are in
        /// ohms, default 44, bounded by MinMaxConstraint to 0..112.
        /// </summary>
        [Dependency( typeof( ApplicableIfUserDefinedTrunk ), new string[] { "TrunkCable" } )]
        [ConstantDoubleDefault( 44 )]

        [Constraint( typeof( MinMaxConstraint ) )]
        [ConstantDoubleMin( 0 )]
        [ConstantDoubleMax( 112 )]
        [VirtualDeviceParameter]
        [ConstantLabel( "Briririx.Adm.DeviceModel", "TopologyContainer.TrunkResistance.Label", "43c97306-c8ab-4dee-ad9e-a732f4ae08ff", "Trunk Resistance", "Online Label" )]
        [ConstantHelp( "Briririx.Adm.DeviceModel", "TopologyContainer.TrunkResistance.Help", "e4095430-4071-4e0b-896f-4858dbac5aa3", "Trunk Resistance", "Online Helptext" )]


        [ConstantUnit( UnitEnum.Ohm )]
        [DAWritable( Initial = false )]

        [Dependency( typeof( DAWritableIfTopologyNotIgnoredRule ), new string[] { "IgnoreTopologySettings" } )]
        public DoubleDataObject TrunkResistance;

        #endregion

        #region FiBaType
        /// <summary>
        /// Virtual selection with default FDXX. FiBaConvertionRule derives it from COUPLER_TYPE,
        /// COUPLER_COUNT and FiBaCount, and FiBaCount in turn depends on this field.
        /// </summary>
        [DAWritable( Initial = false )]
        [VirtualDeviceParameter]
        [NoConstraints]
        [ConstantLabel( "Briririx.Adm.DeviceModel", "TopologyContainer.FiBaType.Label", "9edce1dc-eab2-4f4c-8486-b2294b5ed756", "Field Barrier Type", "Online Label" )]
        [ConstantHelp( "Briririx.Adm.DeviceModel", "TopologyContainer.FiBaType.Help", "06345162-8af3-4ae5-a49c-a675bb458877", "Field Barrier Type", "Online Helptext" )]
        [DynamicEnumerationEnum( typeof( FiBaTypeEnumList.FiBaTypeEnum ) )]
        [ConstantEnumerationDefault( (int)FiBaTypeEnumList.FiBaTypeEnum.FDXX )]
        [Dependency( typeof( FiBaConvertionRule ), new string[] { "COUPLER_TYPE", "COUPLER_COUNT", "FiBaCount" } )]
        [Dependency( typeof( DAWritableIfTopologyNotIgnoredRule ), new string[] { "IgnoreTopologySettings" } )]
        public EnumerationDataObject FiBaType;
        #endregion

        #region FiBaCount
        /// <summary>
        /// Minimum is a constant 1, while the maximum of 4 is declared dynamic. FiBaCountRule
        /// recomputes it from FiBaType, and the default is 1.
        /// </summary>
        [DAWritable( Initial = false )]
        [VirtualDeviceParameter]
        [Constraint( typeof( MinMaxConstraint ) )]
        [ConstantU16Min( 1 )]
        [DynamicU16Max( 4 )]
        [ConstantLabel( "Briririx.Adm.DeviceModel", "TopologyContainer.FiBaCount.Label", "d105834b-e7b9-409f-9a48-9f7b8e7477fe", "Field Barrier Count", "Online Label" )]
        [ConstantHelp( "Briririx.Adm.DeviceModel", "TopologyContainer.FiBaCount.Help", "76614652-06ea-4a45-91d0-cbce9a77f9eb", "Field Barrier Count", "Online Helptext" )]
        [ConstantU16Default( 1 )]
        [Dependency( typeof( DAWritableIfTopologyNotIgnoredRule ), new string[] { "IgnoreTopologySettings" } )]
        [Dependency( typeof( FiBaCountRule ), new string[] { "FiBaType" } )]
        public U16DataObject FiBaCount;
        #endregion

        #region MeasurePosition
        /// <summary>
        /// Virtual enumeration with default FrontOfCoupler. Decorate marks it not applicable after
        /// base decoration, whatever the attributes declare.
        /// </summary>
        [ConstantLabel( "Briririx.Adm.DeviceModel", "TopologyContainer.MeasurePosition.Label", "fe324f17-e905-4960-b996-659562710714", "Measure Position", "Online Label" )]
        [ConstantHelp( "Briririx.Adm.DeviceModel", "TopologyContainer.MeasurePosition.Help", "8e25ed4b-069d-4541-b0b3-778d62570e47", "Measure Position", "Online Helptext" )]
        [DAWritable( Initial = false )]

        [DynamicEnumerationEnum( typeof( MeasurePositionEnumList.MeasurePositionEnum ) )]
        [ConstantEnumerationDefault( (int)MeasurePositionEnumList.MeasurePositionEnum.FrontOfCoupler )]
        [NoConstraints]
        [Dependency( typeof( DAWritableIfTopologyNotIgnoredRule ), new string[] { "IgnoreTopologySettings" } )]
        [VirtualDeviceParameter]
        public EnumerationDataObject MeasurePosition;
        #endregion
        #region ExpectedFieldDeviceCount

        /// <summary>
        /// Virtual count with range 0..32 and default 0, declared not applicable. It carries no
        /// writable or dependency attributes.
        /// </summary>
        [VirtualDeviceParameter]
        [IsNotApplicable]
        [ConstantU16Default( 0 )]
        [ConstantU16Max( 32 )]
        [ConstantU16Min( 0 )]
        public U16DataObject ExpectedFieldDeviceCount;
        #endregion


        #region IsIgnoreTopologyOrFiBaTypeDiagnosticSupport
        /// <summary>
        /// Derived flag computed by TrueIfIgnoreTopologyOrFiBaTypeDiagnosticSupportRule from
        /// IgnoreTopologySettings and FiBaType.
        /// </summary>
        [Dependency( typeof( TrueIfIgnoreTopologyOrFiBaTypeDiagnosticSupportRule ), new string[] { "IgnoreTopologySettings", "FiBaType" } )]
        [NoConstraints]
        public BooleanDataObject IsIgnoreTopologyOrFiBaTypeDiagnosticSupport;
        #endregion


        #endregion

        #region ISegmentTopology Members

        /// <summary>
        /// Explicit implementations, so these ten members are reachable only through an
        /// ISegmentTopology reference, and each returns the field of the same name. The raw device
        /// fields and the two derived flags are not part of the interface.
        /// </summary>
        BooleanDataObject ISegmentTopology.IgnoreTopologySettings => IgnoreTopologySettings;

        EnumerationDataObject ISegmentTopology.PowerSupply => PowerSupply;
        EnumerationDataObject ISegmentTopology.TrunkCable => TrunkCable;
        DoubleDataObject ISegmentTopology.TrunkResistance => TrunkResistance;
        DoubleDataObject ISegmentTopology.TrunkLength => TrunkLength;

        EnumerationDataObject ISegmentTopology.FiBaType => FiBaType;
        U16DataObject ISegmentTopology.FiBaCount => FiBaCount;
        EnumerationDataObject ISegmentTopology.MeasurePosition => MeasurePosition;
        BooleanDataObject ISegmentTopology.SurgeProtectorAttached => SurgeProtectorAttached;
        U16DataObject ISegmentTopology.ExpectedFieldDeviceCount => ExpectedFieldDeviceCount;
        #endregion
        #region Decorate override

        public override void Decorate( string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession )
        {
            // Runs first, so the default assignments below replace the values declared by the
            // DynamicU32Default attributes.
            base.Decorate( name, forceInternal, initializationFinished, isSession );

            // The converter maps index 0 to the device cable code. ResetToDefault then moves the
            // current value onto that new default, not only the stored default.
            TRUNK_CABLE_TYPE.Default = SegmentTopologySettingsConverter.Instance().GetCableDeviceValue( 0 );
            TRUNK_CABLE_TYPE.ResetToDefault();

            // Same pattern for the coupler code, using converter index 1 through
            // GetFiBaDeviceValue.
            COUPLER_TYPE.Default = SegmentTopologySettingsConverter.Instance().GetFiBaDeviceValue( 1 );
            COUPLER_TYPE.ResetToDefault();

            MeasurePosition.IsNotApplicable = true;
        }

        #endregion


    }
}
