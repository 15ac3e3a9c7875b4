/*
 * Wraps the configuration and data sections of a snapshot report and reads and writes straight
 * into those two objects, so changes reach the report at once. The C_ properties map to the
 * configuration and the D_ properties to the data. Measured value series are kept in the data's
 * named numeric and quality lists. CreateDynamicValues creates these series, and their getters
 * find nothing before it has run.
 */
namespace Briririx.DataTypes.Snapshot.DataStore
{
	/// <summary>
	/// The system part of a snapshot report: configuration and measured value series by name.
	/// </summary>
	public class SystemDataStore
	{
		/// <summary>
		/// The configuration and data objects are the report's own, not copies; SnapshotDataStore
		/// makes sure both are non-null before it builds this wrapper.
		/// </summary>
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

		/// <summary>
		/// Creates the system's value series, count samples each (the samples of the snapshot's
		/// entries, in order).
		/// </summary>
		public void CreateDynamicValues(int count)
		{
			// Eight numeric series and two quality series are created, each with count samples.
			// The names must match the getters below exactly, because a series missing here is
			// never found by its getter.
			foreach (string name in new string[] { "D_ALARM_STATUS", "D_TEMPERATURE", "D_U_PWR_PRI", "D_U_PWR_PRI_MIN_A", "D_U_PWR_PRI_MAX_A",
				"D_U_PWR_SEC", "D_U_PWR_SEC_MIN_A", "D_U_PWR_SEC_MAX_A" })
				NamedSeries.CreateNumeric(_data.NumericValue, name, count);
			NamedSeries.CreateQuality(_data.QualityValue, "A_BOARD_CFG_MISMATCH", count);
			NamedSeries.CreateQuality(_data.QualityValue, "A_BOARD_RED_MISMATCH", count);
		}

		/// <summary>The FDH-1's battery charge, percent.</summary>
		public byte D_PWR_BAT_PERCENTAGE
		{
			get { return _data.D_PWR_BAT_PERCENTAGE; }
			set { _data.D_PWR_BAT_PERCENTAGE = value; }
		}

		/// <summary>The system's overall rating.</summary>
		public STEQuality TotalQuality
		{
			get { return _data.TotalQuality; }
			// Setting the Specified flag is what makes the rating appear in the serialized data.
			set { _data.TotalQuality = value; _data.TotalQualitySpecified = true; }
		}

		public string TAG
		{
			get { return _configuration.TAG; }
			set { _configuration.TAG = value; }
		}

		/// <summary>The ADM's clock when the snapshot was taken.</summary>
		public uint C_ACTUAL_TIME
		{
			get { return _configuration.C_ACTUAL_TIME; }
			set { _configuration.C_ACTUAL_TIME = value; }
		}

		public BoardTypeEnumList.BoardTypeEnum C_BOARD_TYPE
		{
			get { return _configuration.C_BOARD_TYPE; }
			set { _configuration.C_BOARD_TYPE = value; }
		}

		public BoardRedEnumList.BoardRedEnum C_BOARD_RED
		{
			get { return _configuration.C_BOARD_RED; }
			set { _configuration.C_BOARD_RED = value; }
		}

		public string C_TEMP_UNIT
		{
			get { return _configuration.C_TEMP_UNIT; }
			set { _configuration.C_TEMP_UNIT = value; }
		}

		public FieldbusTypeEnum C_FIELDBUS_TYPE
		{
			get { return _configuration.C_FIELDBUS_TYPE; }
			set { _configuration.C_FIELDBUS_TYPE = value; }
		}

		public BoardTypeEnumList.BoardTypeEnum D_BOARD_TYPE
		{
			get { return _data.D_BOARD_TYPE; }
			set { _data.D_BOARD_TYPE = value; }
		}

		public BoardRedEnumList.BoardRedEnum D_BOARD_RED
		{
			get { return _data.D_BOARD_RED; }
			set { _data.D_BOARD_RED = value; }
		}

		public FieldbusTypeEnum D_FIELDBUS_TYPE
		{
			get { return _data.D_FIELDBUS_TYPE; }
			set { _data.D_FIELDBUS_TYPE = value; }
		}

		public uint D_LAST_TIME_SYNC
		{
			get { return _data.D_LAST_TIME_SYNC; }
			set { _data.D_LAST_TIME_SYNC = value; }
		}

		public ushort D_ST_REV
		{
			get { return _data.D_ST_REV; }
			set { _data.D_ST_REV = value; }
		}

		/// <summary>
		/// These numeric series are read-only and return null until CreateDynamicValues has added
		/// them.
		/// </summary>
		public CTNumericValues D_ALARM_STATUS
		{
			get { return NamedSeries.Get(_data.NumericValue, "D_ALARM_STATUS"); }
		}

		public CTNumericValues D_TEMPERATURE
		{
			get { return NamedSeries.Get(_data.NumericValue, "D_TEMPERATURE"); }
		}

		public CTNumericValues D_U_PWR_PRI
		{
			get { return NamedSeries.Get(_data.NumericValue, "D_U_PWR_PRI"); }
		}

		public CTNumericValues D_U_PWR_SEC
		{
			get { return NamedSeries.Get(_data.NumericValue, "D_U_PWR_SEC"); }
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

		/// <summary>
		/// The two quality series can also be replaced as a whole: the setter stores the given
		/// series under this name.
		/// </summary>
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
