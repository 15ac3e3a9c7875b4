namespace Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser
{
    using PrireLin.Frameworks.DataObjects;

    /// <summary>
    /// delegate to notify about changes in CFreqParam (Structures definition)
    /// </summary>
    /// <param name="freq">object that indicates the changing value</param>
    public delegate void CFreqChangeDelegate(CFreqParam freq);

    /// <summary>
    /// interface representing basic topology data
    /// </summary>
    public interface ISegmentTopology
    {
        /// <summary>
        /// use topology monitor analysis or ignore and wait for missing segment feature
        /// </summary>
        BooleanDataObject IgnoreTopologySettings
        {
            // Read-only property: callers change the setting through the returned data object, not
            // by replacing it, so implementations must keep returning the same object.
            get;
        }

        /// <summary>
        /// holds the power supply type (e.g. DCS etc)
        /// </summary>
        EnumerationDataObject PowerSupply
        {
            get;
        }

        /// <summary>
        /// type of trunk cable
        /// </summary>
        EnumerationDataObject TrunkCable
        {
            get;
        }

        /// <summary>
        /// resistance of trunk cable in ohm.
        /// </summary>
        DoubleDataObject TrunkResistance
        {
            // Double type does not exclude negative or NaN values; any range rule must be enforced
            // where the value is set.
            get;
        }

        /// <summary>
        /// cable length of trunk cable in meters.
        /// </summary>
        DoubleDataObject TrunkLength
        {
            get;
        }

        /// <summary>
        /// type of interface barriers used in this segment
        /// </summary>
        EnumerationDataObject FiBaType
        {
            get;
        }

        /// <summary>
        /// number of interface barriers
        /// </summary>
        U16DataObject FiBaCount
        {
            // Unsigned 16-bit, so the count ranges from 0 to 65535 and cannot be negative.
            get;
        }

        /// <summary>
        /// point in network where measurement took place
        /// </summary>
        EnumerationDataObject MeasurePosition
        {
            get;
        }

        /// <summary>
        /// segment is protected against surges
        /// </summary>
        BooleanDataObject SurgeProtectorAttached
        {
            get;
        }

        /// <summary>
        /// number of expected field devices
        /// </summary>
        U16DataObject ExpectedFieldDeviceCount
        {
            // Unsigned 16-bit, so the count ranges from 0 to 65535 and cannot be negative.
            get;
        }
    }
}
