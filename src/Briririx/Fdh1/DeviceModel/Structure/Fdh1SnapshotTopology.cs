/*
 * Declares the topology values of a segment snapshot as data object fields. Attributes on the
 * fields make them writable, applicable, range-checked or tied to rules. ForInformationOnly and
 * SegmentCheckerFileLoaded are the two flags that lock IgnoreTopologySettings.
 * IgnoreTopologySettings is then a third flag on the cable, power supply, length, resistance and
 * count values. The explicit interface getters return those fields unchanged, seen through their
 * base data object types.
 */
using Briririx.Adm.DeviceModel;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Topology;
using Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser;
using Briririx.DataTypes;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Fdh1.DeviceModel.Structure
{
    /// <summary>
    /// Snapshot topology of a fieldbus segment. The explicit ISegmentTopology members hand out the
    /// same fields typed as their base data objects, so the topology analyser reads and writes
    /// these exact instances.
    /// </summary>
    public class Fdh1SnapshotTopology : DataObjectContainerBase, ISegmentTopology
    {
        /// <summary>
        /// Set when a segment checker file is loaded; while true, the topology values below cannot
        /// be edited.
        /// </summary>
        [NoConstraints]
        public BooleanDataObject SegmentCheckerFileLoaded;

        /// <summary>
        /// MeasurePosition has no DAWritableIf gate, so its writability does not depend on the
        /// flags that lock the values below. Its choices come from
        /// MeasurePositionEnumList.MeasurePositionEnum.
        /// </summary>
        [DAWritable]
        [ProcessClassAttributes]
        [DynamicEnumerationEnum(typeof(MeasurePositionEnumList.MeasurePositionEnum))]
        public MeasurePosition MeasurePosition;

        /// <summary>
        /// Every DAWritableIf attribute in this class names ForInformationOnly with an expected
        /// value of false. While this flag is true, every gated value stays read-only.
        /// </summary>
        [NoConstraints]
        public BooleanDataObject ForInformationOnly;

        /// <summary>
        /// Starts read-only; becomes writable only while ForInformationOnly and
        /// SegmentCheckerFileLoaded are both false, so a loaded segment checker file or an
        /// information-only snapshot locks it.
        /// </summary>
        [DAWritable(Initial = false)]
        [DAWritableIfArgumentsAndParametersEqual("ForInformationOnly", "SegmentCheckerFileLoaded", false, false, Usage = EConstraintDependencyUsage.Both)]
        [ProcessClassAttributes]
        public IgnoreTopologySettings IgnoreTopologySettings;

        /// <summary>
        /// All three flags must be false before PowerSupply becomes writable. For example, with
        /// ForInformationOnly false, SegmentCheckerFileLoaded false and IgnoreTopologySettings
        /// true, it stays read-only. Its visibility rule is re-evaluated when the value at
        /// $.Management.C_FIELDBUS_TYPE changes.
        /// </summary>
        [ProcessClassAttributes]
        [Dependency(typeof(Fdh1PowerSupplyTypeEnumVisibilityRule), new string[] { "$.Management.C_FIELDBUS_TYPE" }, Usage = EConstraintDependencyUsage.Both)]
        [DAWritableIfArgumentsAndParametersEqual("ForInformationOnly", "SegmentCheckerFileLoaded", "IgnoreTopologySettings", false, false, false, Usage = EConstraintDependencyUsage.Both)]
        [DAWritable(Initial = false)]
        public PowerSupply PowerSupply;

        /// <summary>
        /// TrunkCable is the argument that TrunkResistance's applicability checks. Selecting 255
        /// makes the resistance applicable, and switching to any other value takes it out again.
        /// </summary>
        [DAWritableIfArgumentsAndParametersEqual("ForInformationOnly", "SegmentCheckerFileLoaded", "IgnoreTopologySettings", false, false, false, Usage = EConstraintDependencyUsage.Both)]
        [ProcessClassAttributes]
        [DAWritable(Initial = false)]
        public TrunkCable TrunkCable;

        /// <summary>
        /// Resistance applies only while TrunkCable holds 255; for any other cable choice it is not
        /// applicable and is left out of the topology.
        /// </summary>
        [ApplicableIfArgumentsAndParametersEqual("TrunkCable", 255)]
        [DAWritableIfArgumentsAndParametersEqual("ForInformationOnly", "SegmentCheckerFileLoaded", "IgnoreTopologySettings", false, false, false, Usage = EConstraintDependencyUsage.Both)]
        [DAWritable(Initial = false)]
        [Constraint(typeof(MinMaxConstraintIfModified), EConstraintDependencyUsage.Both)]
        [ProcessClassAttributes]
        public TrunkResistance TrunkResistance;

        /// <summary>
        /// TrunkLength uses the same three-flag gate as the other trunk values. It is also checked
        /// by MinMaxConstraintIfModified whenever its dependencies are evaluated.
        /// </summary>
        [DAWritable(Initial = false)]
        [Constraint(typeof(MinMaxConstraintIfModified), EConstraintDependencyUsage.Both)]
        [DAWritableIfArgumentsAndParametersEqual("ForInformationOnly", "SegmentCheckerFileLoaded", "IgnoreTopologySettings", false, false, false, Usage = EConstraintDependencyUsage.Both)]
        [ProcessClassAttributes]
        public TrunkLength TrunkLength;

        /// <summary>
        /// FiBaCountRule on FiBaCount lists FiBaType as its argument. So changing this selection
        /// re-runs the rule on the count.
        /// </summary>
        [DAWritableIfArgumentsAndParametersEqual("ForInformationOnly", "SegmentCheckerFileLoaded", "IgnoreTopologySettings", false, false, false, Usage = EConstraintDependencyUsage.Both)]
        [ProcessClassAttributes]
        [DAWritable(Initial = false)]
        public FiBaType FiBaType;

        /// <summary>
        /// FiBaCount combines the three-flag gate, the range check from MinMaxConstraintIfModified,
        /// and FiBaCountRule, which is driven by FiBaType.
        /// </summary>
        [DAWritableIfArgumentsAndParametersEqual("ForInformationOnly", "SegmentCheckerFileLoaded", "IgnoreTopologySettings", false, false, false, Usage = EConstraintDependencyUsage.Both)]
        [Constraint(typeof(MinMaxConstraintIfModified), EConstraintDependencyUsage.Both)]
        [ProcessClassAttributes]
        [Dependency(typeof(FiBaCountRule), new string[] { "FiBaType" }, Usage = EConstraintDependencyUsage.Both)]
        [DAWritable(Initial = false)]
        public FiBaCount FiBaCount;

        /// <summary>
        /// Surge protection is always marked not applicable here, though it is still exposed
        /// through ISegmentTopology.
        /// </summary>
        [IsNotApplicable]
        [ProcessClassAttributes]
        public SurgeProtectorAttached SurgeProtectorAttached;

        /// <summary>
        /// FieldDeviceCountLableRule is re-run whenever SegmentCheckerFileLoaded changes.
        /// </summary>
        [Dependency(typeof(FieldDeviceCountLableRule), new string[] { "SegmentCheckerFileLoaded" }, Usage = EConstraintDependencyUsage.Both)]
        [DAWritableIfArgumentsAndParametersEqual("ForInformationOnly", "SegmentCheckerFileLoaded", "IgnoreTopologySettings", false, false, false, Usage = EConstraintDependencyUsage.Both)]
        [Constraint(typeof(MinMaxConstraintIfModified), EConstraintDependencyUsage.Both)]
        [ProcessClassAttributes]
        [DAWritable(Initial = false)]
        public ExpectedFieldDeviceCount ExpectedFieldDeviceCount;

        #region ISegmentTopology Members

        /// <summary>
        /// The analyser receives the IgnoreTopologySettings field itself as a BooleanDataObject. A
        /// value it writes here therefore also gates the other topology values.
        /// </summary>
        BooleanDataObject ISegmentTopology.IgnoreTopologySettings
        {
            get
            {
                return IgnoreTopologySettings;
            }
        }

        /// <summary>
        /// The field is returned typed as EnumerationDataObject, which keeps the fieldbus-specific
        /// PowerSupply type out of the analyser's view.
        /// </summary>
        EnumerationDataObject ISegmentTopology.PowerSupply
        {
            get
            {
                return PowerSupply;
            }
        }

        /// <summary>
        /// The analyser sees the cable choice, including the 255 value that makes TrunkResistance
        /// applicable.
        /// </summary>
        EnumerationDataObject ISegmentTopology.TrunkCable
        {
            get
            {
                return TrunkCable;
            }
        }

        /// <summary>
        /// TrunkResistance is returned even while TrunkCable is not 255 and the value is not
        /// applicable. Callers must respect its applicability state.
        /// </summary>
        DoubleDataObject ISegmentTopology.TrunkResistance
        {
            get
            {
                return TrunkResistance;
            }
        }

        /// <summary>
        /// TrunkLength is exposed as a DoubleDataObject. Its range check stays attached to the same
        /// instance.
        /// </summary>
        DoubleDataObject ISegmentTopology.TrunkLength
        {
            get
            {
                return TrunkLength;
            }
        }

        /// <summary>
        /// FiBaType is returned typed as EnumerationDataObject. Writing it through this reference
        /// re-runs FiBaCountRule like any other change.
        /// </summary>
        EnumerationDataObject ISegmentTopology.FiBaType
        {
            get
            {
                return FiBaType;
            }
        }

        /// <summary>
        /// FiBaCount is exposed as a U16DataObject, so the analyser works with an unsigned 16-bit
        /// count.
        /// </summary>
        U16DataObject ISegmentTopology.FiBaCount
        {
            get
            {
                return FiBaCount;
            }
        }

        /// <summary>
        /// MeasurePosition is the one enumeration here with no DAWritableIf gate. The analyser can
        /// see it regardless of the flags.
        /// </summary>
        EnumerationDataObject ISegmentTopology.MeasurePosition
        {
            get
            {
                return MeasurePosition;
            }
        }

        BooleanDataObject ISegmentTopology.SurgeProtectorAttached
        {
            get
            {
                return SurgeProtectorAttached;
            }
        }

        /// <summary>
        /// ExpectedFieldDeviceCount is exposed as a U16DataObject. Its FieldDeviceCountLableRule
        /// still reacts to SegmentCheckerFileLoaded on this same instance.
        /// </summary>
        U16DataObject ISegmentTopology.ExpectedFieldDeviceCount
        {
            get
            {
                return ExpectedFieldDeviceCount;
            }
        }

        #endregion
    }
}
