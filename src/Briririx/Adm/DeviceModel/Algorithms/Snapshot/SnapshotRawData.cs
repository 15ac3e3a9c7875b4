/*
 * Parses one binary snapshot block into read-only objects, reading in this order: system data,
 * segment data, expert messages, then a variable number of node records. Each section is read from
 * a shared little-endian EndianBinaryReader over the byte array. Each section constructor reads
 * its fixed fields, decodes alarm and warning bits with BitArray, then skips any bytes beyond its
 * expected length. The skip keeps the next section aligned when the device reports longer records.
 * Lengths supplies each section's size and count, and from these it derives the cumulative offsets
 * and the minimum array length. TranslateExpertMessage turns a packed 16-bit word into a rule
 * result.
 */
namespace Briririx.Adm.DeviceModel.Algorithms.Snapshot
{
	public class SnapshotRawData
	{
		/// <summary>
		/// Holds the device-reported section sizes. For example, system 10, segment 32, expert
		/// length 4 with 3 messages, and node length 10 with 5 nodes give SystemSegmentLength 42,
		/// SystemSegmentExpertLength 54 and TotalLength 104.
		/// </summary>
		public class Lengths	
		{
			public readonly byte SnapshotSystemLength;
			public readonly byte SnapshotSegmentLength;
			public readonly byte ExpertMessageLength;
			public readonly byte ExpertMessageNumber;
			public readonly byte NodeDataLength;
			public readonly byte NodeNumber;

			public Lengths(byte system, byte segment, byte expertMsg, byte expertMsgCount, byte node, byte nodeCount)
			{
				SnapshotSystemLength = system;
				SnapshotSegmentLength = segment;
				ExpertMessageLength = expertMsg;
				ExpertMessageNumber = expertMsgCount;
				NodeDataLength = node;
				NodeNumber = nodeCount;
			}

			public int SystemSegmentLength
			{
				get{return SnapshotSegmentLength+SnapshotSystemLength;}
			}

			public int SystemSegmentExpertLength
			{
				get{return SystemSegmentLength + ExpertMessageNumber*ExpertMessageLength;}
			}

			public int TotalLength
			{
				get{return SystemSegmentExpertLength + NodeDataLength*NodeNumber;}
			}

		}

		/// <summary>
		/// Reads one bit. BitArray numbers bits from the least significant bit of raw[0] upward, so
		/// offset 9 is bit 1 of raw[1].
		/// </summary>
		public class WarningFlag
		{
			public readonly bool Warning;

			public WarningFlag(byte[] raw, int offset)
			{
				BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, raw);
				System.Collections.BitArray bits = new System.Collections.BitArray(raw);

				BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, offset<bits.Length, "Offset exceeds raw data range");

				Warning = bits[offset];
			}

		}

		public class AlarmFlag
		{
			public readonly bool Alarm;

			public AlarmFlag(byte[] raw, int offset)
			{
				BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, raw);
				System.Collections.BitArray bits = new System.Collections.BitArray(raw);

				BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, offset<bits.Length, "Offset exceeds raw data range");
				Alarm = bits[offset];
			}
		}

		public class AlarmWarningFlags
		{
			public readonly bool Warning;
			public readonly bool Alarm;

			public AlarmWarningFlags(byte[] raw, int offset)
			{
				BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, raw);
				System.Collections.BitArray bits = new System.Collections.BitArray(raw);

				// Needs both offset and offset+1 inside the array; for a 2-byte array (16 bits),
				// offset 6 reads bits 6 and 7.
				BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, offset+1<bits.Length, "Offset exceeds raw data range");

				Warning = bits[offset];
				Alarm = bits[offset+1];
			}

			/// <summary>
			/// The arguments come in alarm-then-warning order, the reverse of the field order.
			/// </summary>
			public AlarmWarningFlags(bool alarm, bool warning)
			{
				Warning = warning;
				Alarm = alarm;
			}
		}

		public class SystemData
		{
			/// <summary>
			/// Equals the sum of the fixed fields read below: 2+1+1+2+2 bytes of values plus 2
			/// bytes of alarm status.
			/// </summary>
			private const int ExpectedLength = 10;
			public readonly System.Int16 D_TEMPERATURE;
			public readonly System.Byte D_BOARD_TYPE;
			public readonly System.Byte D_BOARD_RED;
			public readonly System.UInt16 D_U_PWR_PRI;
			public readonly System.UInt16 D_U_PWR_SEC;
			public readonly System.Byte[] SYSTEM_ALARM_STATUS;
			public readonly AlarmWarningFlags A_U_PWR_PRI_HIGH;
			public readonly AlarmWarningFlags A_U_PWR_PRI_LOW;
			public readonly AlarmWarningFlags A_U_PWR_SEC_HIGH;
			public readonly AlarmWarningFlags A_U_PWR_SEC_LOW;
			public readonly AlarmFlag A_BOARD_CFG_MISMATCH;
			public readonly AlarmFlag A_BOARD_RED_MISMATCH;


			public SystemData(PrireLin.Infrastructure.Helper.EndianBinaryReader reader, int systemDataLength)
			{
				BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, systemDataLength >= ExpectedLength, "System data length must be >= "+ExpectedLength);

				D_TEMPERATURE = reader.ReadInt16();
				D_BOARD_TYPE = reader.ReadByte();
				D_BOARD_RED = reader.ReadByte();
				D_U_PWR_PRI = reader.ReadUInt16();
				D_U_PWR_SEC = reader.ReadUInt16();

				// The two status bytes are reversed before decoding, so bit offsets 0 to 7 address
				// the second byte read and 8 and 9 the first.
				SYSTEM_ALARM_STATUS = ReverseBytes(reader.ReadBytes(2));
				A_U_PWR_PRI_HIGH = new AlarmWarningFlags(SYSTEM_ALARM_STATUS, 0);
				A_U_PWR_PRI_LOW = new AlarmWarningFlags(SYSTEM_ALARM_STATUS, 2);
				A_U_PWR_SEC_HIGH = new AlarmWarningFlags(SYSTEM_ALARM_STATUS, 4);
				A_U_PWR_SEC_LOW = new AlarmWarningFlags(SYSTEM_ALARM_STATUS, 6);
				A_BOARD_CFG_MISMATCH = new AlarmFlag(SYSTEM_ALARM_STATUS, 8);
				A_BOARD_RED_MISMATCH = new AlarmFlag(SYSTEM_ALARM_STATUS, 9);

				// Skips the bytes beyond the 10 that were parsed, so the segment section starts at
				// the offset Lengths expects.
				reader.ReadBytes(systemDataLength-ExpectedLength);
			}
		}

		public class SegmentData
		{
			/// <summary>
			/// Matches the fields read below: 15 bytes of values, 4 bytes of alarm state, then 13
			/// bytes of counters.
			/// </summary>
			private const int ExpectedLength = 32;

			public readonly bool D_H1_COMMUNICATION_ACTIVE;
			public readonly System.Byte D_H1_MODULE_TYPE_A;
			public readonly System.Byte D_H1_MODULE_TYPE_B;
			public readonly System.UInt16 D_H1_U;
			public readonly System.UInt16 D_H1_I;
			public readonly System.SByte D_H1_DC_UNBALANCE;
			public readonly System.UInt16 D_H1_NOISE_LEVEL;
			public readonly System.Byte D_H1_JITTER_LEVEL;
			public readonly System.UInt16 D_H1_SIGNAL_LEVEL_MIN;
			public readonly System.UInt16 D_H1_SIGNAL_LEVEL_MAX;
			public readonly System.Byte[] SEGMENT_ALARM_STATE;
			public readonly AlarmFlag A_H1_MODULE_MISMATCH_A;
			public readonly AlarmFlag A_H1_MODULE_FAILURE_A;
			public readonly AlarmFlag A_H1_MODULE_MISMATCH_B;
			public readonly AlarmFlag A_H1_MODULE_FAILURE_B;
			public readonly AlarmFlag A_H1_MODULE_MISMATCH;
			public readonly AlarmFlag A_H1_TRUNK_ALARM;
			public readonly AlarmWarningFlags A_H1_U_HIGH;
			public readonly AlarmWarningFlags A_H1_U_LOW;
			public readonly WarningFlag A_H1_I_HIGH;
			public readonly WarningFlag A_H1_I_LOW;
			public readonly AlarmWarningFlags A_H1_UNBALANCE_HIGH;
			public readonly AlarmWarningFlags A_H1_UNBALANCE_LOW;
			public readonly AlarmWarningFlags A_H1_LEVEL_HIGH;
			public readonly AlarmWarningFlags A_H1_LEVEL_LOW;
			public readonly AlarmWarningFlags A_H1_NOISE_HIGH;
			public readonly AlarmWarningFlags A_H1_JITTER_HIGH;
			public readonly WarningFlag A_H1_LL_NODE_UNKNOWN;
			public readonly AlarmFlag A_H1_LL_NODE_MISSING;
			public readonly System.UInt16 D_H1_RECEIVED_FRAMES;
			public readonly System.UInt16 D_H1_CRC_ERRORS;
			public readonly System.UInt16 D_H1_FRAMING_ERRORS;
			public readonly System.UInt16 D_H1_FF_PN_B01;
			public readonly System.UInt16 D_H1_FF_PN_V_ST;
			public readonly System.Byte D_H1_FF_PN_V_MRD;
			public readonly System.UInt16 D_H1_FF_PN_V_MID;

			public SegmentData(PrireLin.Infrastructure.Helper.EndianBinaryReader reader, int segmentDataLength)
			{
				BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, segmentDataLength >= ExpectedLength, "Segment data length must be >= "+ExpectedLength);

				D_H1_COMMUNICATION_ACTIVE = reader.ReadBoolean();
				D_H1_MODULE_TYPE_A = reader.ReadByte();
				D_H1_MODULE_TYPE_B = reader.ReadByte();
				D_H1_U = reader.ReadUInt16();
				D_H1_I = reader.ReadUInt16();
				D_H1_DC_UNBALANCE = reader.ReadSByte();
				D_H1_NOISE_LEVEL = reader.ReadUInt16();
				D_H1_JITTER_LEVEL = reader.ReadByte();
				D_H1_SIGNAL_LEVEL_MIN = reader.ReadUInt16();
				D_H1_SIGNAL_LEVEL_MAX = reader.ReadUInt16();

				// The four bytes are reversed as a block before BitArray decoding, so offsets 0 to
				// 7 refer to the last byte read; only offsets 0 to 25 are decoded.
				SEGMENT_ALARM_STATE = ReverseBytes(reader.ReadBytes(4));
				A_H1_MODULE_MISMATCH_A = new AlarmFlag(SEGMENT_ALARM_STATE, 0);
				A_H1_MODULE_FAILURE_A = new AlarmFlag(SEGMENT_ALARM_STATE, 1);
				A_H1_MODULE_MISMATCH_B = new AlarmFlag(SEGMENT_ALARM_STATE, 2);
				A_H1_MODULE_FAILURE_B = new AlarmFlag(SEGMENT_ALARM_STATE, 3);
				A_H1_MODULE_MISMATCH = new AlarmFlag(SEGMENT_ALARM_STATE, 4);
				A_H1_TRUNK_ALARM = new AlarmFlag(SEGMENT_ALARM_STATE, 5);
				A_H1_U_HIGH = new AlarmWarningFlags(SEGMENT_ALARM_STATE, 6);
				A_H1_U_LOW = new AlarmWarningFlags(SEGMENT_ALARM_STATE, 8);
				A_H1_I_HIGH = new WarningFlag(SEGMENT_ALARM_STATE, 10);
				A_H1_I_LOW = new WarningFlag(SEGMENT_ALARM_STATE, 11);
				A_H1_UNBALANCE_HIGH = new AlarmWarningFlags(SEGMENT_ALARM_STATE, 12);
				A_H1_UNBALANCE_LOW = new AlarmWarningFlags(SEGMENT_ALARM_STATE, 14);
				A_H1_LEVEL_HIGH = new AlarmWarningFlags(SEGMENT_ALARM_STATE, 16);
				A_H1_LEVEL_LOW = new AlarmWarningFlags(SEGMENT_ALARM_STATE, 18);
				A_H1_NOISE_HIGH = new AlarmWarningFlags(SEGMENT_ALARM_STATE, 20);
				A_H1_JITTER_HIGH = new AlarmWarningFlags(SEGMENT_ALARM_STATE, 22);
				A_H1_LL_NODE_UNKNOWN = new WarningFlag(SEGMENT_ALARM_STATE, 24);
				A_H1_LL_NODE_MISSING = new AlarmFlag(SEGMENT_ALARM_STATE, 25);

				D_H1_RECEIVED_FRAMES = reader.ReadUInt16();
				D_H1_CRC_ERRORS = reader.ReadUInt16();
				D_H1_FRAMING_ERRORS = reader.ReadUInt16();
				D_H1_FF_PN_B01 = reader.ReadUInt16();
				D_H1_FF_PN_V_ST = reader.ReadUInt16();
				D_H1_FF_PN_V_MRD = reader.ReadByte();
				D_H1_FF_PN_V_MID = reader.ReadUInt16();
			
				// Skips trailing bytes so that the expert section stays aligned.
				reader.ReadBytes(segmentDataLength-ExpectedLength);
			}
		}

		public class LiveListAppearance
		{
			public readonly bool ComingAtLeastOnce;
			public readonly bool GoingAtLeastOnce;

			/// <summary>
			/// Bit 0 and bit 1 of the single byte are the only bits read.
			/// </summary>
			public LiveListAppearance(byte raw)
			{
				byte[] rawBytes = {raw};
				System.Collections.BitArray bits = new System.Collections.BitArray(rawBytes);

				ComingAtLeastOnce = bits[0];
				GoingAtLeastOnce = bits[1];
			}
		}


		public class NodeData
		{
			private const int ExpectedLength = 10;

			/// <summary>
			/// The low 12 bits of the noise word hold the level and the upper four bits are
			/// separate flags; for example, 0x5123 gives level 0x123 (291), with the 0x1000 and
			/// 0x4000 flags set.
			/// </summary>
			private const System.UInt16 NoiseLevelMask 			= 0x0FFF;
			private const System.UInt16 NoiseQualityMRMask 		= 0x1000;
			private const System.UInt16 NoiseQualityOOSMask 	= 0x2000;
			private const System.UInt16 JitterQualityMRMask 	= 0x4000;
			private const System.UInt16 JitterQualityOOSMask 	= 0x8000;

			public readonly System.Byte D_NODE_ADDRESS;
			public readonly System.Byte LIVE_LIST_APPEARANCE;
			public readonly LiveListAppearance LiveListAppearance;
			public readonly System.UInt16 D_NODE_STATUS;
			public readonly System.UInt16 D_NODE_SIGNAL_LEVEL;
			public readonly System.UInt16 D_NODE_NOISE_LEVEL;
			public readonly System.Byte D_NODE_JITTER_LEVEL;
			public readonly AlarmWarningFlags A_NODE_NOISE_HIGH;
			public readonly AlarmWarningFlags A_NODE_JITTER_HIGH;
			public readonly System.Byte NODE_ALARM_STATUS;
			public readonly AlarmWarningFlags A_NODE_LEVEL_HIGH;
			public readonly AlarmWarningFlags A_NODE_LEVEL_LOW;
			public readonly AlarmWarningFlags A_NODE_COUPLER_ERROR;

			public NodeData(PrireLin.Infrastructure.Helper.EndianBinaryReader reader, int nodeLength)
			{
				BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, nodeLength >= ExpectedLength, "Node data length must be >= "+ExpectedLength);

				D_NODE_ADDRESS = reader.ReadByte();
				LIVE_LIST_APPEARANCE = reader.ReadByte();
				LiveListAppearance = new LiveListAppearance(LIVE_LIST_APPEARANCE);
				D_NODE_STATUS = reader.ReadUInt16();
				D_NODE_SIGNAL_LEVEL = reader.ReadUInt16();
				System.UInt16 noiseStatusAndLevel = reader.ReadUInt16();
				D_NODE_NOISE_LEVEL = (System.UInt16)(noiseStatusAndLevel & NoiseLevelMask);
				bool noiseQualityMR = (noiseStatusAndLevel & NoiseQualityMRMask) != 0;
				bool noiseQualityOOS = (noiseStatusAndLevel & NoiseQualityOOSMask) != 0;
				bool jitterQualityMR = (noiseStatusAndLevel & JitterQualityMRMask) != 0;
				bool jitterQualityOOS = (noiseStatusAndLevel & JitterQualityOOSMask) != 0;
				// The OOS masks feed the alarm argument and the MR masks feed the warning
				// argument.
				A_NODE_NOISE_HIGH = new AlarmWarningFlags(noiseQualityOOS, noiseQualityMR);
				A_NODE_JITTER_HIGH = new AlarmWarningFlags(jitterQualityOOS, jitterQualityMR);
				D_NODE_JITTER_LEVEL = reader.ReadByte();
				NODE_ALARM_STATUS = reader.ReadByte();
				// Each pair reads bits (0,1), (2,3) and (4,5) of the status byte, taken as warning
				// then alarm; bits 6 and 7 are not read.
				A_NODE_LEVEL_HIGH = new AlarmWarningFlags(new byte[] {NODE_ALARM_STATUS}, 0);
				A_NODE_LEVEL_LOW = new AlarmWarningFlags(new byte[] {NODE_ALARM_STATUS}, 2);
				A_NODE_COUPLER_ERROR = new AlarmWarningFlags(new byte[] {NODE_ALARM_STATUS}, 4);
				// Skips bytes beyond the 10 parsed, so the next node record begins where expected.
				reader.ReadBytes(nodeLength-ExpectedLength);
			}
		}

		public class ExpertDiagnosisData
		{
			public const int ExpectedLength = 4;
			public readonly Briririx.DataTypes.Snapshot.QualityAnalyser.ExpertSystemRuleResult[] ExpertMessage;

			/// <summary>
			/// Reads exactly expertMessageNumber blocks of expertMessageLength bytes each, so the
			/// stream advances by their product even when messages are dropped.
			/// </summary>
			public ExpertDiagnosisData(PrireLin.Infrastructure.Helper.EndianBinaryReader reader, int expertMessageLength, int expertMessageNumber)
			{
				BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, expertMessageLength >= ExpectedLength, "Expected expert message length must be >= "+ExpectedLength);

				System.Collections.ArrayList expertResults = new System.Collections.ArrayList();

				for (int i = 0; i<expertMessageNumber; i++)
				{
					byte[] messageBytes = reader.ReadBytes(expertMessageLength);
					// Only messages whose byte 3 has its lowest bit set are translated; those
					// whose rule number is zero are dropped too.
					if ((messageBytes[3]&0x01) == 0x01)
					{
						Briririx.DataTypes.Snapshot.QualityAnalyser.ExpertSystemRuleResult ruleResult = TranslateExpertMessage(messageBytes);
						if (ruleResult != null)
							expertResults.Add(ruleResult);
					}
				}
				ExpertMessage = expertResults.ToArray(typeof(Briririx.DataTypes.Snapshot.QualityAnalyser.ExpertSystemRuleResult)) as Briririx.DataTypes.Snapshot.QualityAnalyser.ExpertSystemRuleResult[];
			}
		}


		/// <summary>
		/// Decodes the word from the first two bytes: bits 0 to 9 give the rule number, bits 10 to
		/// 12 the argument, and bits 13 to 15 the quality. For example, 0x4405 gives rule 5,
		/// argument code 1 (UL) and quality code 2 (OutOfSpec).
		/// </summary>
		public static Briririx.DataTypes.Snapshot.QualityAnalyser.ExpertSystemRuleResult TranslateExpertMessage(byte[] msgByte)
		{
			BrinoLin.Infrastructure.DesignByContract.DbC.RequireParameterNotNull(typeof(SnapshotRawData), msgByte);
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(typeof(SnapshotRawData), (msgByte.Length>=2), "Invalid msgByte length: "+msgByte.Length);

			System.UInt16 msgWord = PrireLin.Infrastructure.Helper.BitShifter.MakeWord(msgByte[0], msgByte[1]);
			int rulenumber = msgWord & 0x3FF;
			// A rule number of zero yields null, which callers treat as no message.
			if (rulenumber != 0)
			{
				int argumentCode = (msgWord >> 10) & 0x7;
				Briririx.DataTypes.Snapshot.QualityAnalyser.RulesDescription.EArgument argument;
				switch (argumentCode)
				{
					case 1: argument = Briririx.DataTypes.Snapshot.QualityAnalyser.RulesDescription.EArgument.UL; break;
					case 2: argument = Briririx.DataTypes.Snapshot.QualityAnalyser.RulesDescription.EArgument.OL; break;
					case 3: argument = Briririx.DataTypes.Snapshot.QualityAnalyser.RulesDescription.EArgument.RL; break;
					case 4: argument = Briririx.DataTypes.Snapshot.QualityAnalyser.RulesDescription.EArgument.LL; break;
					default: argument = Briririx.DataTypes.Snapshot.QualityAnalyser.RulesDescription.EArgument.NONE; break;
				}

				int ste = msgWord>>13;
				Briririx.DataTypes.Snapshot.STEQuality quality;
				// Codes 2 and 6 both map to OutOfSpec, and codes 3 and 7 fall to Unknown.
				switch(ste)
				{
					case 0: quality = Briririx.DataTypes.Snapshot.STEQuality.Good; break;
					case 1: quality = Briririx.DataTypes.Snapshot.STEQuality.Reported; break;
					case 2: quality = Briririx.DataTypes.Snapshot.STEQuality.OutOfSpec; break;
					case 4: quality = Briririx.DataTypes.Snapshot.STEQuality.MaintenanceRequired; break;
					case 5: quality = Briririx.DataTypes.Snapshot.STEQuality.Cached; break;
					case 6: quality = Briririx.DataTypes.Snapshot.STEQuality.OutOfSpec; break;
					default: quality = Briririx.DataTypes.Snapshot.STEQuality.Unknown; break;
				}

				Briririx.DataTypes.Snapshot.QualityAnalyser.RulesDescription.DescriptionEntry entry = Briririx.DataTypes.Snapshot.QualityAnalyser.RulesDescription.Instance()[rulenumber];
				return new Briririx.DataTypes.Snapshot.QualityAnalyser.ExpertSystemRuleResult(entry, quality, argument, 0, false);
			}
			else
				return null;
		}

		private readonly SystemData _system;
		private readonly SegmentData _segment;
		/// <summary>
		/// Filled with one NodeData per node record, in stream order.
		/// </summary>
		private readonly System.Collections.ArrayList _nodes = new System.Collections.ArrayList();
		private readonly ExpertDiagnosisData _expertDiagnosis;

		public SnapshotRawData(Lengths lengths, byte[] data)
		{
			BrinoLin.Infrastructure.DesignByContract.DbC.RequireParameterNotNull(this, data);
			// Requires the array to cover every section at the stated sizes; extra bytes are dealt
			// with by the node-length check below.
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, data.Length>=lengths.TotalLength, "Byte array is to short. Minimum length is "+lengths.TotalLength+" byte.");
			System.IO.MemoryStream stream = new System.IO.MemoryStream(data);
			PrireLin.Infrastructure.Helper.EndianBinaryReader reader = new PrireLin.Infrastructure.Helper.EndianBinaryReader(stream, PrireLin.Infrastructure.Helper.Endianness.LittleEndian);
			_system = new SystemData(reader, lengths.SnapshotSystemLength);
			_segment = new SegmentData(reader, lengths.SnapshotSegmentLength);
			_expertDiagnosis = new ExpertDiagnosisData(reader, lengths.ExpertMessageLength, lengths.ExpertMessageNumber);
			// The node section is parsed only when bytes remain after the expert messages.
			if (stream.Position < stream.Length)
			{
				// The node byte count comes from the whole array, so any extra trailing bytes fail
				// the check. For example, with the sizes above a 104-byte array gives 50 = 5 × 10
				// and passes, while 110 bytes gives 56 and fails.
				int nodeByteLength = data.Length - lengths.SystemSegmentExpertLength;
				if (nodeByteLength != lengths.NodeNumber*lengths.NodeDataLength)
				{
					string msg = string.Format("Invalid node data length: {0} byte. Does not match expected length {1}", nodeByteLength, lengths.NodeNumber*lengths.NodeDataLength);
					BrinoLin.Infrastructure.DesignByContract.DbC.Fail(this, msg, null);
				}

				// Reads node records until the stream ends, so the node count follows the data
				// length rather than NodeNumber itself.
				do
				{
					_nodes.Add(new NodeData(reader, lengths.NodeDataLength));
				}
				while (reader.BaseStream.Position<reader.BaseStream.Length);
			}
			reader.Close();
		}

		public SystemData System
		{
			get
			{ 
				return _system;
			}
		}

		public SegmentData Segment
		{
			get
			{ 
				return _segment;
			}
		}

		public ExpertDiagnosisData ExpertDiagnosis
		{
			get
			{ 
				return _expertDiagnosis;
			}
		}

		public NodeData[] Node
		{
			get
			{
				// Builds a new array on each access, so changing the returned array does not
				// affect the stored list.
				return _nodes.ToArray(typeof(NodeData)) as NodeData[];
			}
		}

		/// <summary>
		/// Returns a new array in reverse order and leaves the input unchanged; for example, {0x12,
		/// 0x34} becomes {0x34, 0x12}.
		/// </summary>
		private static System.Byte[] ReverseBytes(System.Byte[] array)
		{
			System.Byte[] reversedArray = new System.Byte[array.Length];
			for(int i = 0; i < array.Length; i++)
				reversedArray[i] = array[array.Length - 1 - i];
			return reversedArray;
		}

	}
}
