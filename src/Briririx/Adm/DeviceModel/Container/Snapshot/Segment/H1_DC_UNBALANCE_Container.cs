/*
 * Describes the segment DC unbalance snapshot measurement as three double data objects and a
 * quality object, configured only through field attributes. The framework takes each field's
 * label, NaN default, one-decimal format, dBm unit and applicability from those attributes. The
 * explicit interface members return the same fields through IDoubleQualityContainer and
 * IQualityContainer, so generic snapshot code can read this container without knowing its concrete
 * type.
 */
using System;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.BasicDataTypes;
using PrireLin.Services.Units;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DmaStructure.Container.Snapshot;
using Briririx.Adm.DeviceModel.Snapshot;

namespace Briririx.Adm.DeviceModel.Container.Snapshot.Segment
{
    /// <summary>
    /// The class has no logic of its own. Its behaviour comes from DataObjectContainerBase and from
    /// the attributes on its fields.
    /// </summary>
    [SessionOnlyContainerAttribute]
    public class H1_DC_UNBALANCE_Container : DataObjectContainerBase
        , IDoubleQualityContainer
        , IQualityContainer
    {
        #region Containers

        /// <summary>
        /// Current reading in dBm, and the only field with VirtualDeviceParameterAttribute. The NaN
        /// default keeps an unset value apart from a real 0.0. With the format {0:0.0}, -12.46
        /// displays as -12.5.
        /// </summary>
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.SegmentDCUnbalance.Label", "00b39767-2498-4395-bc3b-294d537c5204", "Segment DC Unbalance", "Snapshot Parameter")]
        [ConstantDoubleDefaultAttribute(Double.NaN)]
        [ConstantFormatString("{0:0.0}")]
        [VirtualDeviceParameterAttribute]
        [NoConstraintsAttribute]
        [ConstantUnit(UnitEnum.dBm)]
        [DependencyAttribute(typeof(DataObjectNotApplicableOnDartBoard), new string[] { "^.^.System.D_BOARD_TYPE" })]
        public DoubleDataObject Actual;

        /// <summary>
        /// Uses the same unit, format and DataObjectNotApplicableOnDartBoard dependency on
        /// D_BOARD_TYPE as Actual, so all three values follow one applicability rule.
        /// </summary>
        [ConstantFormatString("{0:0.0}")]
        [ConstantDoubleDefaultAttribute(Double.NaN)]
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.SegmentDCUnbalanceMaximum.Label", "b16c608f-9d17-45ea-97a0-92745c954102", "Max. Segment DC Unbalance", "Snapshot Parameter")]
        [NoConstraintsAttribute]
        [ConstantUnit(UnitEnum.dBm)]
        [DependencyAttribute(typeof(DataObjectNotApplicableOnDartBoard), new string[] { "^.^.System.D_BOARD_TYPE" })]
        public DoubleDataObject ActualMaximum;

        [ConstantFormatString("{0:0.0}")]
        [ConstantDoubleDefaultAttribute(Double.NaN)]
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.SegmentDCUnbalanceMinimum.Label", "b0adf89a-eb87-42e6-bda2-d14f774ab24b", "Min. Segment DC Unbalance", "Snapshot Parameter")]
        [NoConstraintsAttribute]
        [ConstantUnit(UnitEnum.dBm)]
        [DependencyAttribute(typeof(DataObjectNotApplicableOnDartBoard), new string[] { "^.^.System.D_BOARD_TYPE" })]
        public DoubleDataObject ActualMinimum;

        public SnapshotDoubleQuality Quality;

        #endregion Containers

        #region Properties

        DoubleDataObject IDoubleQualityContainer.Actual { get { return Actual; } }

        DoubleDataObject IDoubleQualityContainer.ActualMaximum { get { return ActualMaximum; } }

        DoubleDataObject IDoubleQualityContainer.ActualMinimum { get { return ActualMinimum; } }

        SnapshotDoubleQuality IDoubleQualityContainer.Quality { get { return Quality; } }

        /// <summary>
        /// The container's label is Actual's label, so Actual must already be set when this is read
        /// or the access throws NullReferenceException.
        /// </summary>
        LocalizedString IQualityContainer.Label { get { return Actual.Label.Value; } }

        /// <summary>
        /// Returns the same Quality object through the broader SnapshotQuality type that
        /// IQualityContainer uses.
        /// </summary>
        SnapshotQuality IQualityContainer.Quality { get { return Quality; } }

        #endregion Properties
    }
}
