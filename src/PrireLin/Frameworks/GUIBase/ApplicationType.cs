namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// What kind of GUI the controls are shown in: with a device to talk to (Online) or without
    /// (Offline: parameterization of a project).
    /// </summary>
    public enum ApplicationType
    {
        Online,

        /// <summary>The kind a GUI has unless it is told otherwise (as Online).</summary>
        Default = Online,

        /// <summary>As Default.</summary>
        Standard = Online,

        /// <summary>The device application itself (with a device to talk to).</summary>
        Device = Online,

        Offline,

        /// <summary>The GUI runs inside the plant explorer (no simulation).</summary>
        PlantExplorer,

        /// <summary>The GUI runs inside the resource commander.</summary>
        ResourceCommander,

        /// <summary>The GUI runs inside the CANFF configuration tool (no online values).</summary>
        CANFF,

        /// <summary>The configuration client (the topology is loaded from a segment checker file there).</summary>
        ClientConfiguration,

        /// <summary>A GUI of its own window, outside a frame application.</summary>
        Standalone,

        /// <summary>As Standalone: a GUI shown as a form of its own.</summary>
        StandardForm = Standalone,

        /// <summary>As Standalone: a GUI embedded in a program's own window (e.g. the FDH-1 Manager's).</summary>
        Embedded = Standalone,

        /// <summary>As Standalone: a GUI shown as a form (window) of its own.</summary>
        Form = Standalone,

        /// <summary>As Default: the GUIs of a DTM the frame opens (its parameterization, its tools).</summary>
        DTM = Online,
        DeviceParameterization = Online,
        Application = Online,
        HostDependent = Online,
        Internal = Online,
        CallByApplicationToolsDll = Online,
        OfflineUserTool = Online,

        /// <summary>As Default: a GUI of the frame with the whole of its functions.</summary>
        FullClient = Online,

        /// <summary>As Default: a GUI that inspects the device (diagnostics).</summary>
        Inspection = Online
    }
}
