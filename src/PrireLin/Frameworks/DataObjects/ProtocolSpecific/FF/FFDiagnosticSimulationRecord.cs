/*
 * Builds and splits the single nine-byte array the device exchanges for the whole record. The
 * getter packs the members' current values. The setter checks the type and length, then unpacks
 * into each member's DeviceValue. Put and Get are exact inverses, so both 32-bit values survive a
 * get followed by a set.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF
{
	/// <summary>
	/// FD_SIMULATE of an FF resource block (DS-89): the simulated and the actual diagnostic bits
	/// (32 bits each, high byte first) and the enable flag (2 enabled, 1 disabled): nine bytes.
	/// </summary>
	public class FFDiagnosticSimulationRecord : SimpleRecordDataObjectBase
	{
		[DAWritable]
		[NoConstraints]
		public FFBitEnumerationDataObject DIAGNOSTIC_SIMULATE_VALUE;

		[NoConstraints]
		public FFBitEnumerationDataObject DIAGNOSTIC_VALUE;

		[DAWritable]
		[NoConstraints]
		public BooleanDataObject ENABLE_DISABLE;

		public override CoDIAValue RecordDeviceValue
		{
			get
			{
				byte[] bytes = new byte[9];
				Put(bytes, 0, DIAGNOSTIC_SIMULATE_VALUE.Value);
				Put(bytes, 4, DIAGNOSTIC_VALUE.Value);
				bytes[8] = ENABLE_DISABLE.Value ? (byte)2 : (byte)1;
				return new ByteArrayValue(bytes);
			}
			set
			{
				DbC.Require(this, value is ByteArrayValue, "Input must be from type ByteArrayValue");
				byte[] bytes = ((ByteArrayValue)value).Value;
				DbC.Require(this, bytes.Length == 9, "Expected 9 bytes, but was " + bytes.Length);
				DIAGNOSTIC_SIMULATE_VALUE.DeviceValue = new U32Value(Get(bytes, 0));
				DIAGNOSTIC_VALUE.DeviceValue = new U32Value(Get(bytes, 4));
				// Any byte other than 2, including 0, reads as disabled, and the getter then
				// writes it back as 1.
				ENABLE_DISABLE.DeviceValue = new BooleanValue(bytes[8] == 2);
			}
		}

		private static void Put(byte[] bytes, int offset, uint value)
		{
			for (int i = 0; i < 4; i++)
			{
				// For 0x12345678, i = 0 shifts by 24 and stores 0x12, and i = 3 shifts by 0 and
				// stores 0x78; the byte cast keeps the low eight bits.
				bytes[offset + i] = (byte)(value >> (24 - 8 * i));
			}
		}

		private static uint Get(byte[] bytes, int offset)
		{
			return ((uint)bytes[offset] << 24) | ((uint)bytes[offset + 1] << 16) | ((uint)bytes[offset + 2] << 8) | bytes[offset + 3];
		}
	}
}
