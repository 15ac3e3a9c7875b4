#region Using-Directives

using PrireLin.Frameworks.DataObjects.DefaultTrees;

using Briririx.ZenraFen.DeviceModel.Structure;

using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;

#endregion

namespace Briririx.ZenraFen.DeviceModel
{
    /// <summary>
    /// This class implements the GUI port of the device model for the DGW Freefloater.
    /// 
    /// It provides a diagnosis session that contains the data structures of the DGW and the connected ADM devices.
    /// Furthermore it provides the data access and the extended base subscription services.
    /// </summary>
    [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
    [ProvidedService(typeof(IDataAccessServer),           typeof(IDataAccessClient))]
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    public class DiagnosisGuiPort : OnlineGuiPort
    {
        #region Constructor

        /// <summary>
        /// The diagnosis session passed here is the session this GUI port serves; true is passed on
        /// to OnlineGuiPort as given.
        /// </summary>
        public DiagnosisGuiPort()
            : base(true, new DiagnosticsSession())
        {}

        #endregion
    }
}
