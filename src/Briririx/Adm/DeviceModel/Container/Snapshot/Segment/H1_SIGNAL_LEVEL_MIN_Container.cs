/*
 * Describes a snapshot measurement whose current value is itself the segment's minimum signal
 * level, in dBm. By their labels, ActualMaximum and ActualMinimum hold the highest and lowest of
 * that minimum. All configuration comes from attributes, and no field has a DependencyAttribute.
 * The explicit interface members expose the fields through IDoubleQualityContainer and
 * IQualityContainer.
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
    public class H1_SIGNAL_LEVEL_MIN_Container : DataObjectContainerBase
        , IDoubleQualityContainer
        , IQualityContainer
    {
        #region Containers

        /// <summary>
        /// The current reading defaults to NaN, so unset stays distinct from 0.0. The format
        /// {0:0.0} shows -7.96 as -8.0. This is the only field marked
        /// VirtualDeviceParameterAttribute.
        /// </summary>
        [ConstantFormatString("{0:0.0}")]
        [ConstantDoubleDefaultAttribute(Double.NaN)]
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.SegmentSignalLevelMin.Label", "547d5da0-ca89-449c-9e36-462731f8de59", "Segment Signal Level Minimum", "Snapshot Parameter")]
        [NoConstraintsAttribute]
        [ConstantUnit(UnitEnum.dBm)]
        [VirtualDeviceParameterAttribute]
        public DoubleDataObject Actual;

        /// <summary>
        /// Uses the same dBm unit and format as Actual. Its label key adds Maximum after
        /// SegmentSignalLevelMin.
        /// </summary>
        [ConstantFormatString("{0:0.0}")]
        [ConstantDoubleDefaultAttribute(Double.NaN)]
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.SegmentSignalLevelMinMaximum.Label", "52ff9d0a-3643-4c43-93d6-fe2dd993c99d", "Max. Segment Signal Level Minimum", "Snapshot Parameter")]
        [NoConstraintsAttribute]
        [ConstantUnit(UnitEnum.dBm)]
        public DoubleDataObject ActualMaximum;

        [ConstantFormatString("{0:0.0}")]
        [ConstantDoubleDefaultAttribute(Double.NaN)]
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.SegmentSignalLevelMinMinimum.Label", "b4baed3c-db43-44ec-83a8-299018aab9d6", "Min. Segment Signal Level Minimum", "Snapshot Parameter")]
        [NoConstraintsAttribute]
        [ConstantUnit(UnitEnum.dBm)]
        public DoubleDataObject ActualMinimum;

        public SnapshotDoubleQuality Quality;

        #endregion Containers

        #region Properties

        DoubleDataObject IDoubleQualityContainer.Actual { get { return Actual; } }

        DoubleDataObject IDoubleQualityContainer.ActualMaximum { get { return ActualMaximum; } }

        DoubleDataObject IDoubleQualityContainer.ActualMinimum { get { return ActualMinimum; } }

        SnapshotDoubleQuality IDoubleQualityContainer.Quality { get { return Quality; } }

        /// <summary>
        /// Returns Actual's label, so Actual must already be set when this is read, or the access
        /// throws NullReferenceException.
        /// </summary>
        LocalizedString IQualityContainer.Label { get { return Actual.Label.Value; } }

        SnapshotQuality IQualityContainer.Quality { get { return Quality; } }

        #endregion Properties
    }
}
