namespace Briririx.AlvatecForPrm.ProjectBuilder.Devices
{
    /// <summary>
    /// The images of the control system's device tree (CENTUM and STARDOM devices): each value is
    /// the index of its image in the image list (AlvatecForPrm.OfflineGui.EmbeddedFiles
    /// "ImageList.WelbetorIcons.png"), so the order must match the image list.
    /// </summary>
    public enum DeviceImages : int { FCS = 0, Project = 1, FCS_Module = 2, Nodes = 3, ALF111 = 4, Port = 5, Stardom = 6, Host = 7, Unit = 8, IOM = 9 }
}
