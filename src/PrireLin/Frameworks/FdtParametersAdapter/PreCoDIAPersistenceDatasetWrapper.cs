using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using PrireLin.Frameworks.DataObjects;

namespace PrireLin.Frameworks.FdtParametersAdapter
{
	/// <summary>
	/// The dataset of an FDT parameters adapter module that also takes the values of a project saved
	/// by an older DTM: the old persistence converter (Briririx.Shared.OldFdtAdmPersistenceConverter)
	/// keeps the adapter's values as a binary-serialized Hashtable (old key -> value), which
	/// HashtableLoader hands to OnPersistenceHashtableLoaded.
	/// </summary>
	public abstract class PreCoDIAPersistenceDatasetWrapper : TransactionalDataObjectContainerDatasetBase
	{
		/// <summary>
		/// Raised with the module's part of an older project's persistence.
		/// </summary>
		public event EventHandler<PreCoDIAPersistenceDatasetLoadEventArgs> PreCoDIAPersistenceLoad;

		protected PreCoDIAPersistenceDatasetWrapper(DataObjectContainerBase dataObjectContainer)
			: this(dataObjectContainer, 0)
		{
		}

		protected PreCoDIAPersistenceDatasetWrapper(DataObjectContainerBase dataObjectContainer, int version)
			: base(dataObjectContainer, version)
		{
		}

		/// <summary>
		/// Handler for PreCoDIAPersistenceLoad: reads the Hashtable from the data.
		/// </summary>
		/// <summary>
		/// Hands the module's old data (of a project saved before CoDIA) to the dataset's loaders.
		/// </summary>
		public void LoadPreCoDIAPersistence(byte[] data)
		{
			EventHandler<PreCoDIAPersistenceDatasetLoadEventArgs> load = PreCoDIAPersistenceLoad;
			if (load != null)
				load(this, new PreCoDIAPersistenceDatasetLoadEventArgs(data));
		}

		protected void HashtableLoader(object sender, PreCoDIAPersistenceDatasetLoadEventArgs e)
		{
			using (MemoryStream stream = new MemoryStream(e.Data))
				OnPersistenceHashtableLoaded((Hashtable)new BinaryFormatter().Deserialize(stream));
		}

		/// <summary>
		/// Takes the old values into the dataset.
		/// </summary>
		protected virtual void OnPersistenceHashtableLoaded(Hashtable hash)
		{
		}
	}
}
