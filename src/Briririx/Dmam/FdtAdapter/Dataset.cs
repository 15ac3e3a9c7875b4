/*
 * Wraps a DmamFdtParametersAdapterDataset in the persistence dataset wrapper and, when a persisted
 * hashtable is loaded, copies its tag and identifier entries into that container's Tag and Uuid
 * objects.
 */
using System;
using BrinoLin.Frameworks.BasicDataObjects.Framework;

namespace Briririx.Dmam.FdtAdapter
{
	public class Dataset : PrireLin.Frameworks.FdtParametersAdapter.PreCoDIAPersistenceDatasetWrapper
	{
		public Dataset()
			: base(new DmamFdtParametersAdapterDataset(),0)
		{
			this.PreCoDIAPersistenceLoad += new EventHandler<PrireLin.Frameworks.FdtParametersAdapter.PreCoDIAPersistenceDatasetLoadEventArgs>(HashtableLoader);
		}

		public DmamFdtParametersAdapterDataset Container
		{
		    get { return this.DataObjectContainer as DmamFdtParametersAdapterDataset; }
		}


		protected override void OnPersistenceHashtableLoaded(System.Collections.Hashtable hash)
		{
			// The tag is trimmed before it is stored, while the identifier is stored exactly as
			// read.
			Container.Tag.Value = ((string)hash["_DTM_Tag"]).Trim();

			Container.Uuid.Value = (string)hash["_MAIN_1_UniqueDtmIdentifier"];
		}
	}
}
