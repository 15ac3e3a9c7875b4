using PrireLin.Frameworks.BaseModules;

using Briririx.ZenraFen.DeviceModel.Structure;

namespace Briririx.ZenraFen.DeviceModel
{
    /// <summary>
    /// The <code>Dataset</code> implements the framework reader base class to provide the
    /// initial reader <code>SystemOfflineDeviceModel</code> of the DGW Freefloater offline device model.
    /// Initially the DGW Freefloater offline data (without connected ADM and Segments) is created.
    /// </summary>
    public class Dataset : DataObjectContainerDatasetBase
    {
        #region Constructor

        /// <summary>
        /// The reader starts from a new offline model that has no ADM or segment data; 0 is passed
        /// on to the base as given.
        /// </summary>
        public Dataset()
            : base(new SystemOfflineDeviceModel(), 0)
        {}

        #endregion
    }
}
