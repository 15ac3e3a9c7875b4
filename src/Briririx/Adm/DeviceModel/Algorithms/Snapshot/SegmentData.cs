/*
 * Holds one segment's state for a snapshot entry in public fields that are set directly and
 * serialized with the entry. After construction no field is null: the tag is empty, every
 * STEQuality alarm starts at Good and every QualityDoubleValue is already created. The flags,
 * numbers and counters start at false or zero.
 */
using System;
using Briririx.DataTypes.Snapshot;

namespace Briririx.Adm.DeviceModel.Algorithms.Snapshot
{
	/// <summary>
	/// The segment values a snapshot entry holds. The L_ values are the segment's levels taken
	/// from its field devices (the worst of them), the _Start/_End values the segment's counters
	/// when the entry began and ended.
	/// </summary>
	[Serializable]
	public class SegmentData
	{
		public string TAG = string.Empty;
		public bool C_H1_ENABLE;
		public bool D_H1_COMMUNICATION_ACTIVE;

		public int C_H1_MODULE_TYPE_A;
		public int C_H1_MODULE_TYPE_B;
		public int D_H1_MODULE_TYPE_A;
		public int D_H1_MODULE_TYPE_B;
		public bool D_H1_MODULE_FAILURE_A;
		public bool D_H1_MODULE_FAILURE_B;
		/// <summary>
		/// An alarm that is never written during the entry reads as Good.
		/// </summary>
		public STEQuality A_H1_MODULE_MISMATCH = STEQuality.Good;
		public STEQuality A_H1_MODULE_MISMATCH_A = STEQuality.Good;
		public STEQuality A_H1_MODULE_MISMATCH_B = STEQuality.Good;
		public STEQuality A_H1_MODULE_FAILURE_A = STEQuality.Good;
		public STEQuality A_H1_MODULE_FAILURE_B = STEQuality.Good;

		public STEQuality H1_LL_NODE_MISSING = STEQuality.Good;
		public STEQuality H1_LL_NODE_UNKNOWN = STEQuality.Good;

		public bool D_H1_TRUNKALARM;
		public STEQuality A_H1_TRUNKALARM = STEQuality.Good;

		/// <summary>
		/// Each entry creates its own measurement instances, so two entries never share one.
		/// </summary>
		public QualityDoubleValue D_H1_U = new QualityDoubleValue();
		public QualityDoubleValue D_H1_I = new QualityDoubleValue();
		public QualityDoubleValue D_H1_DC_UNBALANCE = new QualityDoubleValue();
		public QualityDoubleValue D_H1_NOISE_LEVEL = new QualityDoubleValue();
		public QualityDoubleValue D_H1_JITTER_LEVEL = new QualityDoubleValue();
		public QualityDoubleValue D_H1_SIGNAL_LEVEL_MIN = new QualityDoubleValue();
		public QualityDoubleValue D_H1_SIGNAL_LEVEL_MAX = new QualityDoubleValue();
		public QualityDoubleValue L_H1_NOISE_LEVEL = new QualityDoubleValue();
		public QualityDoubleValue L_H1_JITTER_LEVEL = new QualityDoubleValue();
		public QualityDoubleValue L_H1_SIGNAL_LEVEL_MIN = new QualityDoubleValue();
		public QualityDoubleValue L_H1_SIGNAL_LEVEL_MAX = new QualityDoubleValue();

		/// <summary>
		/// Each counter is held twice, once at the entry's start and once at its end; these are
		/// ushort, from 0 to 65535.
		/// </summary>
		public ushort D_H1_FF_PN_B01_Start;
		public ushort D_H1_FF_PN_B01_End;
		public ushort D_H1_FF_PN_V_MID_Start;
		public ushort D_H1_FF_PN_V_MID_End;
		public ushort D_H1_FF_PN_V_MRD_Start;
		public ushort D_H1_FF_PN_V_MRD_End;
		public ushort D_H1_FF_PN_V_ST_Start;
		public ushort D_H1_FF_PN_V_ST_End;
		public ushort D_H1_CRC_ERRORS_Start;
		public ushort D_H1_CRC_ERRORS_End;
		public ushort D_H1_FRAMING_ERRORS_Start;
		public ushort D_H1_FRAMING_ERRORS_End;
		/// <summary>
		/// Only the received-frame counters are uint, from 0 to 4294967295.
		/// </summary>
		public uint D_H1_RECEIVED_FRAMES_Start;
		public uint D_H1_RECEIVED_FRAMES_End;
	}
}
