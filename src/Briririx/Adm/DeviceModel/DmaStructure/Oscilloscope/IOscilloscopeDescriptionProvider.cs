namespace Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope
{
    using BrinoLin.Infrastructure.Localization;

    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.DefaultTrees;
    using Briririx.Adm.DeviceModel.Snapshot;
    
    /// <summary>
    /// Interface for helper to extract oscilloscope report information.
    /// </summary>
    public interface IOscilloscopeDescriptionProvider
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <param name="segmentId">The segment id.</param>
        /// <returns>the summary label</returns>
        LocalizedString GetDescription(byte segmentId);
    }
}
