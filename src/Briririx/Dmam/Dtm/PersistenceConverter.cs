/*
 * Supplies the Dmam-specific identifiers for the inherited ConverterBase: the device model and FDT
 * adapter names, the device application name, and the keys listed for the FDT adapter.
 */
namespace Briririx.Dmam.Dtm
{
    using System.Collections;
    using Briririx.Shared.OldFdtAdmPersistenceConverter;

    public class PersistenceConverter : ConverterBase
    {
        protected override string GetDeviceModelDAMName()
        {
            return "Briririx.Dmam.DeviceModel";
        }

        protected override string GetDeviceApplicationName()
        {
            return "Device.Dmam";
        }

        protected override string GetFdtAdapterDAMName()
        {
            return "Briririx.Dmam.FdtAdapter";
        }

        protected override IList GetKeysForFdtAdapter()
        {
            return new string[] { "_DTM_Tag", "_MAIN_1_UniqueDtmIdentifier" };
        }
    }
}
