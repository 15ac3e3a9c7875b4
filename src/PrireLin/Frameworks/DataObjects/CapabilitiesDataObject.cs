using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding the capabilities of the device (a 64 bit mask, one bit a capability); it
	/// starts with none.
	/// </summary>
	public class CapabilitiesDataObject : DataObjectBase
	{
		public CapabilitiesDataObject()
		{
			_value = new CapabilitiesValue();
		}

		public ulong Value
		{
			get { return ((CapabilitiesValue)_value).Value; }
			set { VariantValue = new CapabilitiesValue(value); }
		}
	}
}
