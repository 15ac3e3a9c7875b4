namespace PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService
{
  /// <summary>
  /// Function identifiers for custom function calls.
  /// </summary>
  public class WellKnownFunctionIdentifiers
  {
    /// <summary>
    /// Upload function identifier.
    /// </summary>
    public const string Upload = "Upload";

    /// <summary>
    /// Download function identifier.
    /// </summary>
    public const string Download = "Download";

    /// <summary>
    /// Licensing function identifier.
    /// </summary>
    public const string Licensing = "Licensing";

    /// <summary>
    /// Toggle service mode function identifier.
    /// </summary>
    public const string ToggleServiceMode = "ToggleServiceMode";

    /// <summary>
    /// CrashDTM function identifier.
    /// </summary>
    public const string CrashDTM = "CrashDTM";

    /// <summary>
    /// GetOnlineDeviceModelParameter function identifier.
    /// </summary>
    public const string GetOnlineDeviceModelParameter = "GetOnlineDeviceModelParameter";

    /// <summary>
    /// ReadDeviceParameter function identifier.
    /// </summary>
    public const string ReadDeviceParameter = "ReadDeviceParameter";

    /// <summary>
    /// FirmwareUpdate function identifier.
    /// </summary>
    public const string FirmwareUpdate = "FirmwareUpdate";
  }
}
