namespace Briririx.Shared.Gui.ProjectBuilder.Devices
{
    /// <summary>
    /// The value equals the node count, and None is -1.
    /// </summary>
    public enum EnumPacking { None = -1, OneNode = 1, TwoNodes = 2, ThreeNodes = 3, FourNodes = 4, EightNodes = 8 }
}
