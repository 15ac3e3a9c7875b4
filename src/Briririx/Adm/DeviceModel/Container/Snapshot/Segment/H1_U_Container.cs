/*
 * Describes the segment voltage snapshot measurement, in volts, as three double data objects and a
 * quality object configured by attributes. Each value carries a DataObjectNotApplicableOnDartBoard
 * dependency on the board type at the relative path given, so all three are judged applicable
 * together. The explicit interface members expose the fields through IDoubleQualityContainer and
 * IQualityContainer for generic snapshot code.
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
    [SessionOnlyContainerAttribute]
    public class H1_U_Container: DataObjectContainerBase
        , IDoubleQualityContainer
        , IQualityContainer
    {
        #region Containers

        /// <summary>
        /// Current voltage reading, the only field with VirtualDeviceParameterAttribute. It
        /// defaults to NaN so that an unset value differs from 0.0, and the format {0:0.0} shows
        /// 24.07 as 24.1.
        /// </summary>
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.SegmentVoltage.Label", "94a5284a-874d-4aa5-ae9f-fd9f83a285dc", "Segment Voltage", "Snapshot Parameter")]
        [ConstantDoubleDefaultAttribute(Double.NaN)]
        [ConstantFormatString("{0:0.0}")]
        [VirtualDeviceParameterAttribute]
        [NoConstraintsAttribute]
        [ConstantUnit(UnitEnum.Volt)]
        [DependencyAttribute(typeof(DataObjectNotApplicableOnDartBoard), new string[] { "^.^.System.D_BOARD_TYPE" })]
        public DoubleDataObject Actual;

        /// <summary>
        /// ConstantDoubleDefault on the next line names the same attribute as
        /// ConstantDoubleDefaultAttribute, because C# lets the Attribute suffix be left off.
        /// </summary>
        [ConstantFormatString("{0:0.0}")]
        [ConstantDoubleDefault(Double.NaN)]
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.SegmentVoltageMaximum.Label", "11f0b0be-6a7e-4e13-b865-407d1a2f7886", "Max. Segment Voltage", "Snapshot Parameter")]
        [NoConstraintsAttribute]
        [ConstantUnit(UnitEnum.Volt)]
        [DependencyAttribute(typeof(DataObjectNotApplicableOnDartBoard), new string[] { "^.^.System.D_BOARD_TYPE" })]
        public DoubleDataObject ActualMaximum;

        [ConstantFormatString("{0:0.0}")]
        [ConstantDoubleDefault(Double.NaN)]
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.SegmentVoltageMinimum.Label", "73259386-673d-4e50-a0cd-9dc79a17e6d2", "Min. Segment Voltage", "Snapshot Parameter")]
        [NoConstraintsAttribute]
        [ConstantUnit(UnitEnum.Volt)]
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
        /// The label is borrowed from Actual, so reading it before Actual is populated throws
        /// NullReferenceException.
        /// </summary>
        LocalizedString IQualityContainer.Label { get { return Actual.Label.Value; } }

        /// <summary>
        /// Returns the same Quality object, typed as the broader SnapshotQuality that
        /// IQualityContainer expects.
        /// </summary>
        SnapshotQuality IQualityContainer.Quality { get { return Quality; } }

        #endregion Properties
    }
}
