/*
 * Image indexes for tree nodes, cast to int when nodes are added.
 */
namespace Briririx.Shared.Gui.ProjectBuilder.Resources.ImageList
{
    public enum enumPFIcons : int { WelvoNia = 0, Alvatec = 1, Port = 2, Adm = 3, Segment = 4, Search = 5, Device = 6, PortInvalid = 7 }
}
