namespace Briririx.Shared.Gui.ProjectBuilder.Devices
{
    /// <summary>
    /// The value equals the node count, None is -1, and Unpacked (0, the default) is one port per node unit.
    /// </summary>
    public enum EnumPacking { None = -1, Unpacked = 0, OneNode = 1, TwoNodes = 2, ThreeNodes = 3, FourNodes = 4, EightNodes = 8 }
}
