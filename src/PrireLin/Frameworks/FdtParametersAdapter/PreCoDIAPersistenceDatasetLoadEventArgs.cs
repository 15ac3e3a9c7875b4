using System;

namespace PrireLin.Frameworks.FdtParametersAdapter
{
	/// <summary>
	/// The data a module's dataset gets from a project saved by an older (pre-CoDIA) DTM: the module's
	/// part of the converted persistence (PreCoDIAModulePersistence.Data).
	/// </summary>
	public class PreCoDIAPersistenceDatasetLoadEventArgs : EventArgs
	{
		private readonly byte[] _data;

		public PreCoDIAPersistenceDatasetLoadEventArgs(byte[] data)
		{
			_data = data;
		}

		public byte[] Data
		{
			get { return _data; }
		}
	}
}
