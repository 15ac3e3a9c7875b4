/*
 * Describes the segment noise level snapshot measurement, in dBm, as a current, maximum and
 * minimum double data object plus a quality object. All of their configuration comes from
 * attributes. No field has a DependencyAttribute, so no board-type rule applies here. The explicit
 * interface members give generic snapshot code access to the fields through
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
    public class H1_NOISE_LEVEL_Container : DataObjectContainerBase
        , IDoubleQualityContainer
        , IQualityContainer
    {
        #region Containers

        /// <summary>
        /// Current reading, the only field marked VirtualDeviceParameterAttribute. It defaults to
        /// NaN so that an unset value is not mistaken for 0.0, and the format {0:0.0} shows -38.04
        /// as -38.0.
        /// </summary>
        [ConstantDoubleDefaultAttribute(Double.NaN)]
        [ConstantFormatString("{0:0.0}")]
        [VirtualDeviceParameterAttribute]
        [NoConstraintsAttribute]
        [ConstantUnit(UnitEnum.dBm)]
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.NoiseLevel.Label", "90e3bf6e-cf87-4df0-9e58-dea2bb83475a", "Segment Noise Level", "Snapshot Parameter")]
        public DoubleDataObject Actual;

        /// <summary>
        /// ActualMaximum and ActualMinimum share Actual's unit and format, and their label keys are
        /// built on the same Snapshot.NoiseLevel prefix.
        /// </summary>
        [ConstantFormatString("{0:0.0}")]
        [ConstantDoubleDefaultAttribute(Double.NaN)]
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.NoiseLevelMaximum.Label", "fc6bf75d-47f3-4401-887a-602b30a56952", "Max. Segment Noise Level", "Snapshot Parameter")]
        [NoConstraintsAttribute]
        [ConstantUnit(UnitEnum.dBm)]
        public DoubleDataObject ActualMaximum;

        [ConstantFormatString("{0:0.0}")]
        [ConstantDoubleDefaultAttribute(Double.NaN)]
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.NoiseLevelMinimum.Label", "59734f6a-6fb1-46c0-9c34-9d024e3e46ba", "Min. Segment Noise Level", "Snapshot Parameter")]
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
        /// The container takes Actual's label, so Actual must be populated before this is read, or
        /// a NullReferenceException is thrown.
        /// </summary>
        LocalizedString IQualityContainer.Label { get { return Actual.Label.Value; } }

        SnapshotQuality IQualityContainer.Quality { get { return Quality; } }

        #endregion Properties
    }
}
