using System.Collections;
using Briririx.Shared.OldFdtAdmPersistenceConverter;

namespace Briririx.Adm.Dtm
{
    /// <summary>
    /// A class to that converts existing projects into new project and vise versa.
    /// </summary>
    public class PersistenceConverter : ConverterBase
    {
        /// <summary>
        /// Gets the name of the DAM data collection that containes the DeviceModel item.
        /// </summary>
        protected override string GetDeviceModelDAMName()
        {
            // This name, the application name and the adapter name must match the names stored in
            // existing projects, or old project data will not be found during conversion.
            return "Briririx.Adm.DeviceModel";
        }

        /// <summary>
        /// Gets the name of the DeviceApplication that the DTM uses.
        /// </summary>
        protected override string GetDeviceApplicationName()
        {
            return "Device.Briririx";
        }

        /// <summary>
        /// Gets the name of the DAM that the FDT adapter uses.
        /// </summary>
        protected override string GetFdtAdapterDAMName()
        {
            return "Briririx.Adm.FdtAdapter";
        }

        protected override IList GetKeysForFdtAdapter()
        {
            // These keys are carried over for the FDT adapter when a project is converted;
            // renaming or dropping one loses that value from migrated projects.
            return new string[]
                {
                   "_DTM_BusAddress", 
                   "_DTM_Tag",
                   "_MAIN_1_UniqueDtmIdentifier",
                   "_MAIN_1_R_SEG_TAG_1",
                   "_MAIN_1_R_SEG_TAG_2",
                   "_MAIN_1_R_SEG_TAG_3",
                   "_MAIN_1_R_SEG_TAG_4",
                };
        }
    }
}
