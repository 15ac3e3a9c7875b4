/*
 * Describes the segment current snapshot measurement, in percent, as three double data objects and
 * a quality object configured entirely by attributes. All three values share a
 * DataObjectNotApplicableOnDartAndStandaloneBoard dependency on the board type at the relative
 * path given, so they are judged applicable together. The explicit interface members expose the
 * same fields through IDoubleQualityContainer and IQualityContainer for generic snapshot code.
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
    public class H1_I_Container : DataObjectContainerBase
        , IDoubleQualityContainer
        , IQualityContainer
    {
        #region Containers

        /// <summary>
        /// Current reading in percent. It defaults to NaN so that an unset value differs from a
        /// real 0.0. With the format {0:0.0}, 37.26 shows as 37.3.
        /// </summary>
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.SegmentCurrent.Label", "794730d8-4df3-4986-b2bd-ac30f2e06bef", "Segment Current", "Snapshot Parameter")]
        [ConstantDoubleDefaultAttribute(Double.NaN)]
        [ConstantFormatString("{0:0.0}")]
        [VirtualDeviceParameterAttribute]
        [NoConstraintsAttribute]
        [ConstantUnit(UnitEnum.Percent)]
        [DependencyAttribute(typeof(DataObjectNotApplicableOnDartAndStandaloneBoard), new string[] { "^.^.System.D_BOARD_TYPE" })]
        public DoubleDataObject Actual;

        /// <summary>
        /// Unlike Actual, ActualMaximum and ActualMinimum carry no VirtualDeviceParameterAttribute,
        /// but they share its unit, format and board-type dependency.
        /// </summary>
        [ConstantFormatString("{0:0.0}")]
        [ConstantDoubleDefaultAttribute(Double.NaN)]
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.SegmentCurrentMaximum.Label", "4b3b23a3-1ec7-4800-8fcd-8d11fc6c0169", "Max. Segment Current", "Snapshot Parameter")]
        [NoConstraintsAttribute]
        [ConstantUnit(UnitEnum.Percent)]
        [DependencyAttribute(typeof(DataObjectNotApplicableOnDartAndStandaloneBoard), new string[] { "^.^.System.D_BOARD_TYPE" })]
        public DoubleDataObject ActualMaximum;

        [ConstantFormatString("{0:0.0}")]
        [ConstantDoubleDefaultAttribute(Double.NaN)]
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.SegmentCurrentMinimum.Label", "8d20e652-822f-4e36-9394-42a240e30167", "Min. Segment Current", "Snapshot Parameter")]
        [NoConstraintsAttribute]
        [ConstantUnit(UnitEnum.Percent)]
        [DependencyAttribute(typeof(DataObjectNotApplicableOnDartAndStandaloneBoard), new string[] { "^.^.System.D_BOARD_TYPE" })]
        public DoubleDataObject ActualMinimum;

        public SnapshotDoubleQuality Quality;

        #endregion Containers

        #region Properties

        /// <summary>
        /// Each explicit member returns the field itself, so if a field is reassigned, the next
        /// read through the interface returns the new object.
        /// </summary>
        DoubleDataObject IDoubleQualityContainer.Actual { get { return Actual; } }

        DoubleDataObject IDoubleQualityContainer.ActualMaximum { get { return ActualMaximum; } }

        DoubleDataObject IDoubleQualityContainer.ActualMinimum { get { return ActualMinimum; } }

        SnapshotDoubleQuality IDoubleQualityContainer.Quality { get { return Quality; } }

        /// <summary>
        /// The label is borrowed from Actual, so reading it before Actual is populated throws
        /// NullReferenceException.
        /// </summary>
        LocalizedString IQualityContainer.Label { get { return Actual.Label.Value; } }

        SnapshotQuality IQualityContainer.Quality { get { return Quality; } }

        #endregion Properties
    }
}
