/*
 * Wraps the port's adapter dataset for persistence and converts data loaded from the hashtable
 * format into its fields. The legacy tag is trimmed, the numeric bus address becomes a "COM<n>"
 * string and the unique DTM identifier is copied into Uuid.
 */
using System;
using System.Collections;
using PrireLin.Frameworks.FdtParametersAdapter;

namespace Briririx.AlvatecPort.FdtAdapter
{
  public class Dataset : PreCoDIAPersistenceDatasetWrapper
  {
    public Dataset() : base(new AlvatecPortFdtParametersAdapterDataset(), 0)
    {
      this.PreCoDIAPersistenceLoad += new EventHandler<PreCoDIAPersistenceDatasetLoadEventArgs>(base.HashtableLoader);
    }

    public AlvatecPortFdtParametersAdapterDataset Container
    {
      get { return DataObjectContainer as AlvatecPortFdtParametersAdapterDataset; }
    }


    protected override void OnPersistenceHashtableLoaded(Hashtable hash)
    {
      // convert from .fdt_ to Xml serialized data
      // new framework values
      Container.Tag.Value = ((string)hash["_DTM_Tag"]).Trim();
      // Convert.ToByte throws for values outside 0 to 255, and a bus address of 12 becomes
      // "COM12".
      byte busAddress = Convert.ToByte(hash["_DTM_BusAddress"]);

      Container.ComPort.Value = String.Format("COM{0}", busAddress);
      Container.Uuid.Value = (string)hash["_MAIN_1_UniqueDtmIdentifier"];
    }
  }
}
