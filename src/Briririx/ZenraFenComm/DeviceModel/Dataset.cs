/*
 * Builds a dataset by passing a new SystemOfflineDeviceModel and the value 0 to
 * DataObjectContainerDatasetBase, adding nothing else.
 */
using PrireLin.Frameworks.BaseModules;
using Briririx.ZenraFenComm.DeviceModel.Structure;

namespace Briririx.ZenraFenComm.DeviceModel
{
	public class Dataset : DataObjectContainerDatasetBase
	{
		#region Constructor		//////////////////////////////////////////////////////////////////
		/// <summary>
		/// ctor: construct without parameters.
		/// </summary>		
        public Dataset()
            : base(new SystemOfflineDeviceModel(), 0)
		{
		}
		#endregion
	}
}
