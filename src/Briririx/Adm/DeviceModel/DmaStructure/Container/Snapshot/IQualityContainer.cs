namespace Briririx.Adm.DeviceModel.DmaStructure.Container.Snapshot
{
    using BrinoLin.Infrastructure.Localization;

    using Briririx.Adm.DeviceModel.Snapshot;

    /// <summary>
    /// Interface for containers that hold only snapshot quality information <see cref="SnapshotQuality"/>
    /// </summary>
    public interface IQualityContainer
    {
        /// <summary>
        /// Label of container
        /// </summary>
        LocalizedString Label { get; }

        /// <summary>
        /// Snapshot quality state of container
        /// </summary>
        /// <value>
        /// Quality information for container
        /// </value>
        SnapshotQuality Quality { get; }
    }
}
