namespace Briririx.DataTypes.Snapshot.DataStore
{
	/// <summary>
	/// The system part of a snapshot report: configuration and measured value series by name.
	/// </summary>
	public class SystemDataStore
	{
		private readonly CTSystemConfiguration _configuration;
		private readonly CTSystemData _data;

		internal SystemDataStore(CTSystemConfiguration configuration, CTSystemData data)
		{
			_configuration = configuration;
			_data = data;
		}

		/// <summary>All value series of the system; the analyzer rates them.</summary>
		internal CTSystemData Data
		{
			get { return _data; }
		}

		public FieldbusTypeEnum C_FIELDBUS_TYPE
		{
			get { return _configuration.C_FIELDBUS_TYPE; }
			set { _configuration.C_FIELDBUS_TYPE = value; }
		}

		public CTNumericValues D_U_PWR_PRI_MIN_A
		{
			get { return NamedSeries.Get(_data.NumericValue, "D_U_PWR_PRI_MIN_A"); }
		}

		public CTNumericValues D_U_PWR_PRI_MAX_A
		{
			get { return NamedSeries.Get(_data.NumericValue, "D_U_PWR_PRI_MAX_A"); }
		}

		public CTNumericValues D_U_PWR_SEC_MIN_A
		{
			get { return NamedSeries.Get(_data.NumericValue, "D_U_PWR_SEC_MIN_A"); }
		}

		public CTNumericValues D_U_PWR_SEC_MAX_A
		{
			get { return NamedSeries.Get(_data.NumericValue, "D_U_PWR_SEC_MAX_A"); }
		}

		public CTQualityValues A_BOARD_CFG_MISMATCH
		{
			get { return NamedSeries.Get(_data.QualityValue, "A_BOARD_CFG_MISMATCH"); }
			set { NamedSeries.Set(_data.QualityValue, "A_BOARD_CFG_MISMATCH", value); }
		}

		public CTQualityValues A_BOARD_RED_MISMATCH
		{
			get { return NamedSeries.Get(_data.QualityValue, "A_BOARD_RED_MISMATCH"); }
			set { NamedSeries.Set(_data.QualityValue, "A_BOARD_RED_MISMATCH", value); }
		}
	}
}
