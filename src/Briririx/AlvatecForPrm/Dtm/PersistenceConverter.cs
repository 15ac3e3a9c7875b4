using System.Collections;
using PrireLin.Services.Extensions.Fdt.PersistenceConversion;
using PrireLin.Services.Extensions.Fdt;
using Briririx.Shared.OldFdtAdmPersistenceConverter;

namespace Briririx.AlvatecForPrm.Dtm
{
	/// <summary>
	/// These names must match the alias targets in AlvatecForPrm.GetModuleAliases, where the device
	/// model and FDT adapter appear.
	/// </summary>
	public class PersistenceConverter : ConverterBase
	{
        protected override string GetDeviceModelDAMName()
        {
            return "Briririx.AlvatecForPrm.DeviceModel";
        }

        protected override string GetDeviceApplicationName()
        {
            return "Device.AlvatecForPrm";
        }

        protected override string GetFdtAdapterDAMName()
        {
            return "Briririx.AlvatecForPrm.FdtAdapter";
        }

        /// <summary>
        /// Only this single key is given for the FDT adapter.
        /// </summary>
        protected override IList GetKeysForFdtAdapter()
        {
            return new string[] { "_MAIN_1_SystemDataTag" };
        }
	}
}
