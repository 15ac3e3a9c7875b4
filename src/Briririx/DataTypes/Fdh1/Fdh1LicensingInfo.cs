using System;

namespace Briririx.DataTypes.Fdh1
{
	/// <summary>
	/// A licence key kept for an FDH-1 device: the device's serial number and tag and the key
	/// assigned to it (empty once the key has moved to another device). The device model keeps
	/// the list in the registry; the licensing GUI shows it.
	/// </summary>
	[Serializable]
	public class Fdh1LicensingInfo : ICloneable
	{
		public Fdh1LicensingInfo()
		{
		}

		public Fdh1LicensingInfo(string serial, string tag, string licenseKey)
		{
			this.Serial = serial;
			this.Tag = tag;
			this.LicenseKey = licenseKey;
		}

		public string Serial { get; set; }

		public string Tag { get; set; }

		public string LicenseKey { get; set; }

		public object Clone()
		{
			return this.MemberwiseClone();
		}
	}
}
