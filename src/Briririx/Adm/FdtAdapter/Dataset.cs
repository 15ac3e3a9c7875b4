using System;
using System.Collections;
using BrinoLin.Frameworks.BasicDataObjects.Framework;
using PrireLin.Frameworks.FdtParametersAdapter;

namespace Briririx.Adm.FdtAdapter
{
    /// <summary>
    /// This class defines the dataset used to persist the DTM datasets.
    /// </summary>
    public class Dataset : PreCoDIAPersistenceDatasetWrapper
    {
        /// <summary>
        /// Constructor which creates the DataObjectContainer but does not setup any data objects and does connect the load method.
        /// </summary>
        public Dataset()
            : base(new AdmFdtParametersAdapterDataset())
        {
            // Legacy hashtable data is converted into the data objects when the old storage format
            // is loaded.
            PreCoDIAPersistenceLoad += HashtableLoader;
        }

        /// <summary>
        /// Gets this main adapters device dataset object
        /// </summary>
        public AdmFdtParametersAdapterDataset Container
        {
            get { return DataObjectContainer as AdmFdtParametersAdapterDataset; }
        }

        /// <summary>
        /// Convert hashtable with FDT nonscalable dataset attributes to DataObject values
        /// </summary>
        /// <param name="hash">the content of hash table is defined by FDT</param>
        protected override void OnPersistenceHashtableLoaded(Hashtable hash)
        {
            // The tag, bus address and segment entries must be present; a missing key gives null
            // and Trim throws.
            Container.Tag.Value = ((string)hash["_DTM_Tag"]).Trim();
            var address = Convert.ToUInt32(hash["_DTM_BusAddress"]);
            // Unlike SetSlaveAddress, 255 here means autodetect and only 0 to 254 are real
            // addresses; for example 300 becomes PrmId 300 with Address reset to 1.
            if (address < 255) // real
            {
                Container.Address.Value = (byte)address;
                Container.PrmId.Value = 0;
                Container.AddressAutodetected.Value = false;
            }
            else if (address == 255) // fake autodetect
            {
                Container.Address.Value = 1;
                Container.PrmId.Value = 0;
                Container.AddressAutodetected.Value = true;
            }
            else // simulated fake number -> D1x0 / T9x0
            {
                Container.Address.Value = 1;
                Container.PrmId.Value = address;
                Container.AddressAutodetected.Value = false;
            }

            // The uuid is stored untrimmed; an invalid string fails later when a Guid is built
            // from it.
            Container.Uuid.Value = (string)hash["_MAIN_1_UniqueDtmIdentifier"];
            Container.SegmentTag1.Value = ((string)hash["_MAIN_1_R_SEG_TAG_1"]).Trim();
            Container.SegmentTag2.Value = ((string)hash["_MAIN_1_R_SEG_TAG_2"]).Trim();
            Container.SegmentTag3.Value = ((string)hash["_MAIN_1_R_SEG_TAG_3"]).Trim();
            Container.SegmentTag4.Value = ((string)hash["_MAIN_1_R_SEG_TAG_4"]).Trim();
        }
    }
}
