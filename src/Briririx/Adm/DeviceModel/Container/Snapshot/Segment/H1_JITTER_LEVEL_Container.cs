/*
 * Describes the segment jitter level snapshot measurement, in the unit ui, as three double data
 * objects and a quality object configured by attributes. Unlike the DC unbalance, current and
 * voltage containers, none of these fields has a DependencyAttribute, so no board-type rule is
 * attached to the values. The explicit interface members expose the fields through
 * IDoubleQualityContainer and IQualityContainer.
 */
using System;
using PrireLin.Frameworks.DataObjects;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.BasicDataTypes;
using PrireLin.Services.Units;
using Briririx.Adm.DeviceModel.DmaStructure.Container.Snapshot;
using Briririx.Adm.DeviceModel.Snapshot;

namespace Briririx.Adm.DeviceModel.Container.Snapshot.Segment
{
    [SessionOnlyContainerAttribute]
    public class H1_JITTER_LEVEL_Container: DataObjectContainerBase
        , IDoubleQualityContainer
        , IQualityContainer
    {
        #region Containers

        /// <summary>
        /// Only this current reading carries VirtualDeviceParameterAttribute. It defaults to NaN
        /// and shows one decimal, so 0.14 displays as 0.1.
        /// </summary>
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.SegmentJitterLevel.Label", "a99ac4a7-8fa9-464d-be1b-3b1266d16efb", "Segment Jitter Level", "Snapshot Parameter")]
        [ConstantDoubleDefaultAttribute(Double.NaN)]
        [ConstantFormatString("{0:0.0}")]
        [VirtualDeviceParameterAttribute]
        [NoConstraintsAttribute]
        [ConstantUnit(UnitEnum.ui)]
        public DoubleDataObject Actual;

        /// <summary>
        /// ActualMaximum and ActualMinimum share Actual's unit and format, but each has its own
        /// label key and GUID.
        /// </summary>
        [ConstantFormatString("{0:0.0}")]
        [ConstantDoubleDefaultAttribute(Double.NaN)]
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.SegmentJitterLevelMaximum.Label", "5ede5d56-7663-44c3-8568-df32db5684e8", "Max. Segment Jitter Level", "Snapshot Parameter")]
        [NoConstraintsAttribute]
        [ConstantUnit(UnitEnum.ui)]
        public DoubleDataObject ActualMaximum;

        [ConstantFormatString("{0:0.0}")]
        [ConstantDoubleDefaultAttribute(Double.NaN)]
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.SegmentJitterLevelMinimum.Label", "6d28f7ce-0a3a-4318-be4f-4e294900dd2c", "Min. Segment Jitter Level", "Snapshot Parameter")]
        [NoConstraintsAttribute]
        [ConstantUnit(UnitEnum.ui)]
        public DoubleDataObject ActualMinimum;

        public SnapshotDoubleQuality Quality;

        #endregion Containers

        #region Properties

        DoubleDataObject IDoubleQualityContainer.Actual { get { return Actual; } }

        DoubleDataObject IDoubleQualityContainer.ActualMaximum { get { return ActualMaximum; } }

        DoubleDataObject IDoubleQualityContainer.ActualMinimum { get { return ActualMinimum; } }

        SnapshotDoubleQuality IDoubleQualityContainer.Quality { get { return Quality; } }

        /// <summary>
        /// The container's label is Actual's label, so Actual must be set before this is read or a
        /// NullReferenceException follows.
        /// </summary>
        LocalizedString IQualityContainer.Label { get { return Actual.Label.Value; } }

        SnapshotQuality IQualityContainer.Quality { get { return Quality; } }

        #endregion Properties
    }
}
