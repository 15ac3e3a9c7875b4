namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types
{
  using System.IO;

  /// <summary>
  /// Builds the folder paths from the framework and device application locations; every directory
  /// path ends with a separator.
  /// </summary>
  public sealed class HostPaths
  {
    /// <summary>
    /// Resource-Folder in DeviceApplication
    /// </summary>
    public const string DeviceApplicationResourcesFolder = "Resources";

    /// <summary>
    /// SharedData-Folder in DeviceApplication
    /// </summary>
    public const string DeviceApplicationSharedDataFolder = "SharedData";

    #region Public Properties

    /// <summary>
    /// Path to the device application folder
    /// </summary>
    public readonly string DeviceApplicationPath;

    /// <summary>
    /// Path to the framework
    /// </summary>
    public readonly string FrameworkPath;

    /// <summary>
    /// Derived path to the DeviceApplication SharedData folder
    /// </summary>
    public readonly string SharedDataPath;

    /// <summary>
    /// Derived path to the DeviceApplication Resource folder (obsolete)
    /// </summary>
    public readonly string ResourcesPath;

    #endregion Public Properties

    /// <summary>
    /// Constructor for Path Properties objects.
    /// </summary>
    /// <param name="frameworkPath">ProgramPath of framework - containing zero at the end</param>
    /// <param name="deviceApplicationFolder">WithPath to Device Application</param>
    public HostPaths( string frameworkPath, string deviceApplicationFolder )
    {
      FrameworkPath = frameworkPath;

      DeviceApplicationPath = deviceApplicationFolder;
      // Example: C:\App gives C:\App\ here, and ResourcesPath becomes C:\App\Resources\.
      DeviceApplicationPath = DeviceApplicationPath + Path.DirectorySeparatorChar;

      ResourcesPath = DeviceApplicationPath;
      ResourcesPath = ResourcesPath + HostPaths.DeviceApplicationResourcesFolder;
      ResourcesPath = ResourcesPath + Path.DirectorySeparatorChar;

      // The shared data path is taken from the device application folder and
      // DeviceApplicationSharedDataFolder.
      SharedDataPath = DeviceApplicationPath + HostPaths.DeviceApplicationSharedDataFolder + Path.DirectorySeparatorChar;
    }
  }
}
