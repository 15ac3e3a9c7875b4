namespace Briririx.Shared.Gui.ProjectBuilder.Devices
{
    using Controls;
    using System.Windows.Forms;
    using AlleLix;
    
    
    /// <summary>
    /// Defines the constraints of a FF-Device to be a candidate for the Multiplexer.
    /// <remarks>
    /// The intended purpose of implementers is to be a candidate for Multiplexer.
    /// </remarks>
    /// </summary>
    public interface IDevice
    {
        /// <summary>
        /// The string that Segment writes to the Device attribute; ALVATEC.DeviceDeserializer must
        /// accept it back.
        /// </summary>
        string GetSerializedValue();

        TreeNode AddDeviceToTree(TreeViewEx treeView);

        string DevicePath { get; }

        string FilterPath { get; }

        string Name { get; }

        /// <summary>
        /// Used when loading to replace a segment's "Unused_" placeholder tag.
        /// </summary>
        string SegmentTagName { get; }

    }
}
