/*
 * Gives ConverterBase the model, application and adapter names it needs, plus the adapter keys,
 * for converting this port's persisted data.
 */
using System.Collections;
using System.Xml.Serialization;
using PrireLin.Services.Extensions.Fdt.PersistenceConversion;
using Briririx.Shared.OldFdtAdmPersistenceConverter;

namespace Briririx.AlvatecPort.Dtm
{
	public class PersistenceConverter : ConverterBase
	{
		protected override string GetDeviceModelDAMName()
		{
			return "Briririx.AlvatecPort.DeviceModel";
		}

		protected override string GetDeviceApplicationName()
		{
			return "Device.AlvatecPort";
		}

		protected override string GetFdtAdapterDAMName()
		{
			return "Briririx.AlvatecPort.FdtAdapter";
		}

		#region keys
		/// <summary>
		/// The three keys come back as a fixed-size string array typed as IList, so the list cannot
		/// grow.
		/// </summary>
		protected override IList GetKeysForFdtAdapter()
		{
			return new string[] {
                                    "_DTM_BusAddress", 
									"_DTM_Tag", 
									"_MAIN_1_UniqueDtmIdentifier"
								};
		}
		#endregion
	}
}
