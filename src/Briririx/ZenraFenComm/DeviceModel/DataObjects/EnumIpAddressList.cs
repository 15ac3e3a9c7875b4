/* THIS FILE HAS BEEN GENERATED AUTOMATICALLY BY 'CreateEnumList' v1.0.0.0 ! ! ! ! ! ! ! */
/* DO NOT MODIFY THIS FILE (Any changes will be lost during next generation step!)       */

using PrireLin.Infrastructure.Helper;

namespace Briririx.ZenraFenComm.DeviceModel.DataObjects
{
	/// <summary>
	/// This enum provides a list with available IpAddresses. If this value is selected the AutoDetect
	/// mechanism of the DTM is used to automatically identify the GDW-FF device in local subnet.
	/// Odft stores the selected enum entry in the ProjectFile.
	/// </summary>
	public enum EnumIpAddressList
	{
		/// <summary>When this enum entry is selected, the DTM automatically establishes a<br />
		/// connection to the GDW-FF device. Precondition is, that only one<br />
		/// ZENRAFEN device is present in local subnet.</summary>
		[EnumEntryLabelAttribute("ZenraFenComm.DeviceModel.Strings", "EnumIpAddressList.AutoDetect.Label", "339198cb-5a49-4c75-8dba-4f2c11229b78", "- AutoDetect -", "When this enum entry is selected, the DTM automatically establishes a connection to the GDW-FF device. Precondition is, that only one ZENRAFEN device is present in local subnet.")]
		AutoDetect = 0,
	}

}
