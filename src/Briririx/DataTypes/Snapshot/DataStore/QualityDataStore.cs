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
			get { return GetOrCreate("D_U_PWR_PRI"); }
			set { NamedSeries.Set(_quality.QualifiedVar, "D_U_PWR_PRI", value); }
		}

		public CTQualifiedVar D_U_PWR_SEC
		{
			get { return GetOrCreate("D_U_PWR_SEC"); }
			set { NamedSeries.Set(_quality.QualifiedVar, "D_U_PWR_SEC", value); }
		}

	
		/// <summary>The limits of D_H1_U; created empty when the report has none yet.</summary>
		public CTQualifiedVar D_H1_U
		{
			get { return GetOrCreate("D_H1_U"); }
			set { NamedSeries.Set(_quality.QualifiedVar, "D_H1_U", value); }
		}

		/// <summary>The limits of D_H1_I; created empty when the report has none yet.</summary>
		public CTQualifiedVar D_H1_I
		{
			get { return GetOrCreate("D_H1_I"); }
			set { NamedSeries.Set(_quality.QualifiedVar, "D_H1_I", value); }
		}

		/// <summary>The limits of D_H1_DC_UNBALANCE; created empty when the report has none yet.</summary>
		public CTQualifiedVar D_H1_DC_UNBALANCE
		{
			get { return GetOrCreate("D_H1_DC_UNBALANCE"); }
			set { NamedSeries.Set(_quality.QualifiedVar, "D_H1_DC_UNBALANCE", value); }
		}

		/// <summary>The limits of D_H1_NOISE_LEVEL; created empty when the report has none yet.</summary>
		public CTQualifiedVar D_H1_NOISE_LEVEL
		{
			get { return GetOrCreate("D_H1_NOISE_LEVEL"); }
			set { NamedSeries.Set(_quality.QualifiedVar, "D_H1_NOISE_LEVEL", value); }
		}

		/// <summary>The limits of D_H1_JITTER_LEVEL; created empty when the report has none yet.</summary>
		public CTQualifiedVar D_H1_JITTER_LEVEL
		{
			get { return GetOrCreate("D_H1_JITTER_LEVEL"); }
			set { NamedSeries.Set(_quality.QualifiedVar, "D_H1_JITTER_LEVEL", value); }
		}

		/// <summary>The limits of D_H1_SIGNAL_LEVEL_MIN; created empty when the report has none yet.</summary>
		public CTQualifiedVar D_H1_SIGNAL_LEVEL_MIN
		{
			get { return GetOrCreate("D_H1_SIGNAL_LEVEL_MIN"); }
			set { NamedSeries.Set(_quality.QualifiedVar, "D_H1_SIGNAL_LEVEL_MIN", value); }
		}

		/// <summary>The limits of D_H1_SIGNAL_LEVEL_MAX; created empty when the report has none yet.</summary>
		public CTQualifiedVar D_H1_SIGNAL_LEVEL_MAX
		{
			get { return GetOrCreate("D_H1_SIGNAL_LEVEL_MAX"); }
			set { NamedSeries.Set(_quality.QualifiedVar, "D_H1_SIGNAL_LEVEL_MAX", value); }
		}

		private CTQualifiedVar GetOrCreate(string name)
		{
			CTQualifiedVar limits = NamedSeries.Get(_quality.QualifiedVar, name);
			if (limits == null)
			{
				limits = new CTQualifiedVar();
				NamedSeries.Set(_quality.QualifiedVar, name, limits);
			}
			return limits;
		}
	}
}
