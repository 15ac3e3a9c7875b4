using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.ZenraFen.DeviceModel.Structure
{
  using Container;
  using PrireLin.Frameworks.DataObjects;

  /// <summary>
  /// Plugin device session
  /// </summary>
  public class ReportWizardSession : SystemOnlineSession
  {
    #region Container Members
    /// <summary>
    /// Blockmanager to access the multiple ReportWizards of the Plugin Device
    /// </summary>
    public ReportsWizardContainer ReportWizard;
    #endregion
  }
}
