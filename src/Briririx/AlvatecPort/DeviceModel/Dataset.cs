/*
 * Defines a dataset built on a new AlvatecPortOfflineDeviceModel, passing 0 as the base
 * constructor's second argument.
 */
namespace Briririx.AlvatecPort.DeviceModel
{
	using PrireLin.Frameworks.BaseModules;
	using PrireLin.Frameworks.DataObjects;
	using PrireLin.Frameworks.DataObjects.Communication;
  using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
	
	public class Dataset : DataObjectContainerDatasetBase
	{
		public Dataset() : base (new AlvatecPortOfflineDeviceModel(), 0)
		{
		}
	}
}
