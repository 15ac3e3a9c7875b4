/*
 * Packs a single warning on/off flag into a 16-bit alarm configuration word for the device, and
 * unpacks it again.
 */
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects;


namespace Briririx.Adm.DeviceModel.DataObjects
{
	public class AlarmHoldingNoAlarmOfflineRecordDataObject : SimpleRecordDataObjectBase, IWarningConfigRecordObject
	{
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public BooleanDataObject WARNING_ON_OFF;
		
		public override BrinoLin.BasicDataTypes.CoDIAValue RecordDeviceValue
			{
				get{
					// The getter always sets both summary bits and adds WarningOnOff only when the
					// flag is true.
					EnumAlarmConfigFlags flags = EnumAlarmConfigFlags.WarningSummary|EnumAlarmConfigFlags.AlarmSummary;
					if(this.WARNING_ON_OFF.Value)
						flags |= EnumAlarmConfigFlags.WarningOnOff;
					return new BrinoLin.BasicDataTypes.U16Value((ushort)(flags));
				}
				set
				{
					EnumAlarmConfigFlags flags = 
						(EnumAlarmConfigFlags)(((BrinoLin.BasicDataTypes.U16Value)value).Value);
					// Only the WarningOnOff bit is read back and all other bits are ignored; a
					// value that is not a U16Value throws an invalid cast.
					this.WARNING_ON_OFF.DeviceValue = new BrinoLin.BasicDataTypes.BooleanValue(!(((ushort)((ushort)flags & (ushort)EnumAlarmConfigFlags.WarningOnOff)) == 0x0));
				}
			}
		
		public BooleanDataObject WarningDataObject
		{
			get {return WARNING_ON_OFF;}
		}
	}
}
