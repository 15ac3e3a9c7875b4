/*
 * Declares the module's main class, which advertises a function-execution service and a print
 * service through attributes. It builds its base with a new offline session object and exposes the
 * module's data container typed as the offline device model, which the print and sequence code in
 * the other partial files read from.
 */
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using PrireLin.Frameworks.BaseModules;
namespace Briririx.ZenraFenComm.DeviceModel
{
    /// <summary>
    /// Represents the main class of the device application module.
    /// </summary>
    [ProvidedServiceAttribute(typeof (BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionServer), typeof (BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionClient))]
    [ProvidedServiceAttribute(typeof (PrireLin.Services.Application.DataAccess.PrintService.IPrintServer), typeof (PrireLin.Services.Application.DataAccess.PrintService.IPrintClient))]
    public partial class OfflinePrintPort : OfflinePrintPortBase
    {
        /// <summary>
        /// A new session object is created for every instance and handed straight to the base
        /// constructor.
        /// </summary>
        public OfflinePrintPort() : base(new Structure.SystemOfflineSession())
        {
        }

        public Structure.SystemOfflineDeviceModel Dataset
        {

            get
            {
                // The as cast gives null rather than throwing when the container holds some other
                // type, so callers reading Dataset.Settings would then get a
                // NullReferenceException.
                return ModuleDataset.DataObjectContainer as Structure.SystemOfflineDeviceModel;
            }
        }    

    }
}
