using System;

namespace Briririx.Adm.DeviceModel.Algorithms.Snapshot
{
	/// <summary>
	/// The values a snapshot entry holds of one field device, keyed by its node address.
	/// </summary>
	[Serializable]
	public class FieldDeviceValue
	{
		public FieldDeviceValue(byte address)
		{
			Address = address;
		}

		public byte Address;
	}
}
