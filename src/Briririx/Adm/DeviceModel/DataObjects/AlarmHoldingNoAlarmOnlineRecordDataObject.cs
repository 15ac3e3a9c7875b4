/*
 * Adds a RESET command to the offline alarm-holding record and folds it into the 16-bit flag word.
 * Reading the record value merges RESET into bit 0x0100 of the base value. Writing it stores the
 * whole word in the base and sets RESET from that same bit.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.BasicDataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects
{
	public class AlarmHoldingNoAlarmOnlineRecordDataObject : AlarmHoldingNoAlarmOfflineRecordDataObject
	{
		/// <summary> Bit of the alarm configuration flags that represents RESET </summary>
		private const ushort ResetFlag = 0x0100;

		/// <summary> HoldAlarm RESET </summary>
		[DAWritableAttribute]
		[NoConstraintsAttribute]
		public BooleanDeviceCommandDataObject RESET;

        /// <summary>Sets/Reads the Value of the DataObjects: HOLD_ALARM and RESET</summary>
        /// <remarks>Documented by Dev06, 2008-08-15</remarks>
        override public BrinoLin.BasicDataTypes.CoDIAValue RecordDeviceValue
        {
            get
            {
                // Assumes the base value is a U16Value; the cast then fails for any other value
                // type.
                EnumAlarmConfigFlags enumAlarmConfigFlagsValue = (EnumAlarmConfigFlags)(base.RecordDeviceValue as U16Value).Value;

                if ((RESET.DeviceValue as BooleanValue).Value == true)
                {
                    // The bit is only ever added here, never cleared: base 0x0003 with RESET true
                    // gives 0x0103, and a base value that already has 0x0100 keeps it even when
                    // RESET is false.
                    enumAlarmConfigFlagsValue = (EnumAlarmConfigFlags)(((ushort)enumAlarmConfigFlagsValue) | ResetFlag);
                }
                return new U16Value((ushort)enumAlarmConfigFlagsValue);
            }
            set
            {
                // The full word, reset bit included, goes to the base, so a later read returns it
                // unchanged whatever RESET holds.
                base.RecordDeviceValue = value;
                EnumAlarmConfigFlags enumAlarmConfigFlagsValue = (EnumAlarmConfigFlags)((U16Value)value).Value;

                // For example, 0x0105 sets RESET to true and 0x0005 sets it to false.
                RESET.DeviceValue = new BooleanValue((((ushort)enumAlarmConfigFlagsValue) & ResetFlag) != 0);
            }
        }

	}
}
