namespace Briririx.DataTypes.Snapshot.DataStore
{
	/// <summary>
	/// The quality limits of a snapshot report's system and segment values, by name.
	/// </summary>
	public class QualityDataStore
	{
		private readonly CTQuality _quality;

		internal QualityDataStore(CTQuality quality)
		{
			_quality = quality;
		}

		/// <summary>The limits of the named value, or null.</summary>
		internal CTQualifiedVar Find(string name)
		{
			return NamedSeries.Get(_quality.QualifiedVar, name);
		}

		public CTQualifiedVar D_U_PWR_PRI
		{
			get { return NamedSeries.Get(_quality.QualifiedVar, "D_U_PWR_PRI"); }
			set { NamedSeries.Set(_quality.QualifiedVar, "D_U_PWR_PRI", value); }
		}

		public CTQualifiedVar D_U_PWR_SEC
		{
			get { return NamedSeries.Get(_quality.QualifiedVar, "D_U_PWR_SEC"); }
			set { NamedSeries.Set(_quality.QualifiedVar, "D_U_PWR_SEC", value); }
		}

		public CTQualifiedVar D_H1_SIGNAL_LEVEL_MIN
		{
			get { return NamedSeries.Get(_quality.QualifiedVar, "D_H1_SIGNAL_LEVEL_MIN"); }
		}

		public CTQualifiedVar D_H1_SIGNAL_LEVEL_MAX
		{
			get { return NamedSeries.Get(_quality.QualifiedVar, "D_H1_SIGNAL_LEVEL_MAX"); }
		}
	}
}
