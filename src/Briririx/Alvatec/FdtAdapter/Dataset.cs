using System;
using System.Collections;
using PrireLin.Frameworks.FdtParametersAdapter;

namespace Briririx.Alvatec.FdtAdapter
{
    /// <summary>
    /// The FDT adapter's dataset; a project of an older version hands its tag on under "_DTM_Tag"
    /// (see the DTM's PersistenceConverter).
    /// </summary>
    public class Dataset : PreCoDIAPersistenceDatasetWrapper
    {
        public Dataset() : base(new AlvatecFdtParametersAdapterDataset(), 0)
        {
            this.PreCoDIAPersistenceLoad += new EventHandler<PreCoDIAPersistenceDatasetLoadEventArgs>(base.HashtableLoader);
        }

        public AlvatecFdtParametersAdapterDataset Container
        {
            get { return DataObjectContainer as AlvatecFdtParametersAdapterDataset; }
        }

        protected override void OnPersistenceHashtableLoaded(Hashtable hash)
        {
            Container.Tag.Value = ((string)hash["_DTM_Tag"]).Trim();
        }
    }
}
