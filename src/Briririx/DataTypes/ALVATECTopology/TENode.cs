using System;

namespace Briririx.DataTypes.ALVATECTopology
{
	/// <summary>
	/// A field device on a segment: its bus address, tag, device id and status.
	/// </summary>
	[Serializable]
	public class TENode : TopologyElement
	{
		private byte _address;
		private string _deviceId;
		private DeviceStatusFlags _deviceStatus;

		public TENode(byte address, string tag, string deviceId, DeviceStatusFlags deviceStatus)
		{
			_address = address;
			Tag = tag;
			_deviceId = deviceId ?? string.Empty;
			_deviceStatus = deviceStatus;
		}

		public byte Address
		{
			get { return _address; }
			set { _address = value; }
		}

		public string DeviceId
		{
			get { return _deviceId; }
			set { _deviceId = value ?? string.Empty; }
		}

		public DeviceStatusFlags DeviceStatus
		{
			get { return _deviceStatus; }
			set { _deviceStatus = value; }
		}
	}
}
