using PrireLin.Frameworks.DataObjects.DefaultTrees;
namespace Briririx.ZenraFenComm.DeviceModel.Structure
{
    /// <summary>
    /// Represents data objects of the system session. Data objects of the system session uses to share variable status data between all sub modules of the application module. 
    /// </summary>
    public class SystemOfflineSession : OfflineSessionBase
    {
        #region SessionDataObjects

        /// <summary>
        /// Both containers are shared by all submodules through this session, so releasing DgwScan
        /// affects every user of the session.
        /// </summary>
        public SettingsContainer Settings;
        public DgwScanContainer DgwScan;

 
        #endregion
    }
}
