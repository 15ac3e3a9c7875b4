namespace Briririx.Adm.DeviceModel.DmaStructure.Container.Snapshot
{
    using PrireLin.Frameworks.DataObjects;
    using Briririx.Adm.DeviceModel.Snapshot;

    /// <summary>
    /// Interface for containers that need measurement values along with quality to be displayed
    /// </summary>
    public interface IDoubleQualityContainer : IQualityContainer
    {
        /// <summary>
        /// latest measurement value
        /// </summary>
        DoubleDataObject Actual { get; }

        /// <summary>
        /// measurement value with highest measured value over all times
        /// </summary>
        DoubleDataObject ActualMaximum { get; }

        /// <summary>
        /// measurement value with lowest measured value over all times
        /// </summary>
        DoubleDataObject ActualMinimum { get; }

        /// <summary>
        /// Quality information for <see cref="Actual"/>
        /// </summary>
        new SnapshotDoubleQuality Quality { get; }
    }
}
