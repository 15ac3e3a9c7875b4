using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;

namespace Briririx.ZenraFen.FdtAdapter
{
	/// <summary>
	/// The adapter module's dataset: the FF shadow of the device model's address.
	/// </summary>
	public class Dataset : TransactionalDataObjectContainerDatasetBase
	{
		public Dataset()
			: base(new FFShadowDataset(), 0)
		{
		}
	}
}
