/*
 * Holds the system-wide values of a snapshot entry in public, serializable fields. The tag and
 * temperature unit start empty, both mismatch alarms start at Good, and both supply voltages are
 * created objects, so none of them is null.
 */
using System;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;

namespace Briririx.Adm.DeviceModel.Algorithms.Snapshot
{
	/// <summary>
	/// The system values a snapshot entry holds.
	/// </summary>
	[Serializable]
	public class SystemData
	{
		public string TAG = string.Empty;
		public uint D_ACTUAL_TIME;
		public uint D_LAST_TIME_SYNC;
		public FieldbusTypeEnum C_FIELDBUS_TYPE;
		public FieldbusTypeEnum D_FIELDBUS_TYPE;
		public ushort D_ST_REV;
		public ushort D_ALARM_STATUS;
		public string C_TEMP_UNIT = string.Empty;
		/// <summary>
		/// Signed, so a temperature below zero can be stored.
		/// </summary>
		public short D_TEMPERATURE;

		public BoardTypeEnumList.BoardTypeEnum C_BOARD_TYPE;
		public BoardRedEnumList.BoardRedEnum C_BOARD_RED;
		public BoardTypeEnumList.BoardTypeEnum D_BOARD_TYPE;
		public BoardRedEnumList.BoardRedEnum D_BOARD_RED;
		public STEQuality A_BOARD_CFG_MISMATCH = STEQuality.Good;
		public STEQuality A_BOARD_RED_MISMATCH = STEQuality.Good;

		public QualityDoubleValue D_U_PWR_PRI = new QualityDoubleValue();
		public QualityDoubleValue D_U_PWR_SEC = new QualityDoubleValue();
		/// <summary>The alarm limits of the supply voltages.</summary>
		public double D_U_PWR_PRI_MIN_A;
		/// <summary>
		/// Unlike the voltages, these limits are plain doubles with no quality attached, and they
		/// start at 0.
		/// </summary>
		public double D_U_PWR_PRI_MAX_A;
		public double D_U_PWR_SEC_MIN_A;
		public double D_U_PWR_SEC_MAX_A;
	}
}
