namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// The flags of a data object as a rule that writes it reads them.
	/// </summary>
	public interface IDataObjectFlagsWritable
	{
		/// <summary>
		/// Whether the device parameter is calculated by the model, not read from the device.
		/// </summary>
		bool IsVirtualDeviceParameter { get; }
	}
}
