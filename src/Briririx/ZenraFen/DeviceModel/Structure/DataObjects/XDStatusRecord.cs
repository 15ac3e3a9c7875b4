/*
 * Converts between the device's five-byte transducer status record and five status enumerations:
 * byte 0 is the system status and bytes 1 to 4 are segments 1 to 4. Overall is not part of the
 * bytes; it is derived on every device write. Setting RecordDeviceValue checks the length and
 * stores each byte. It marks the segments not applicable when the system reports no segment. It
 * then sets Overall to the highest-ranked status found among the five bytes. Reading
 * RecordDeviceValue packs the five current values back into bytes in the same order, leaving
 * Overall out.
 */
using BrinoLin.BasicDataTypes;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

using Briririx.DataTypes.ZenraFen;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    public class XDStatusRecord : SimpleRecordDataObjectBase
    {

		/// <summary>
		/// Both the getter's buffer and the setter's length check use this value, and the fixed
		/// byte positions 0 to 4 below depend on it being five.
		/// </summary>
		public static uint RecordSize = 5;

		/// <summary label="Overall Status" type="DataObject">
		/// </summary>
		[ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "XDStatusRecord.Overall", "0d5b82c6-8eb3-4901-a22d-640408497223", "Overall Status", "XDStatusRecord.Overall")]
		[NoConstraints]
		[DynamicEnumerationEnum(typeof(ExpertSystemStatusEnum))]
		[ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "XDStatusRecord.Overall.Help", "f9d94562-905b-48c8-ad83-7aa24790661b", "Overall Status", "XDStatusRecord.Overall Help")]
		public EnumerationDataObject Overall;

		/// <summary label="System Status" type="DataObject">
		/// </summary>
		[ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "XDStatusRecord.SYSTEM_STATUS", "eca10137-c1be-4c47-92e2-37a2f80c4875", "System Status", "XDStatusRecord.SYSTEM_STATUS")]
		[NoConstraints]
		[DynamicEnumerationEnum(typeof(ExpertSystemStatusEnum))]
		[ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "XDStatusRecord.SYSTEM_STATUS.Help", "a78a1bba-d851-4f12-8f06-3c4c1d3c6735", "System Status", "XDStatusRecord.SYSTEM_STATUS Help")]
		public EnumerationDataObject SYSTEM_STATUS;

		/// <summary label="Segment 1 Status" type="DataObject">
		/// </summary>
		[ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "XDStatusRecord.SEGMENT_STATUS", "72fa46e9-c7fd-4036-8d3b-ce2d5acab32e", "Segment {0} Status", "XDStatusRecord.SEGMENT_1_STATUS", 1)]
		[NoConstraints]
		[DynamicEnumerationEnum(typeof(ExpertSystemStatusEnum))]
		[ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "XDStatusRecord.SEGMENT_STATUS.Help", "6459723f-177c-4fee-a986-21c1380e61ec", "Segment {0} Status", "XDStatusRecord.SEGMENT_1_STATUS Help", 1)]
		public EnumerationDataObject SEGMENT_1_STATUS;

		/// <summary label="Segment 2 Status" type="DataObject">
		/// </summary>
		[ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "XDStatusRecord.SEGMENT_STATUS", "343268b2-0fd0-4ded-b0b6-bf65e2582685", "Segment {0} Status", "XDStatusRecord.SEGMENT_2_STATUS", 2)]
		[NoConstraints]
		[DynamicEnumerationEnum(typeof(ExpertSystemStatusEnum))]
		[ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "XDStatusRecord.SEGMENT_STATUS.Help", "c5fbd3e6-0693-4985-b4cd-2bb02c50c6c9", "Segment {0} Status", "XDStatusRecord.SEGMENT_2_STATUS Help", 2)]
		public EnumerationDataObject SEGMENT_2_STATUS;

		/// <summary label="Segment 3 Status" type="DataObject">
		/// </summary>
		[ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "XDStatusRecord.SEGMENT_STATUS", "b7150250-af6a-4a0d-8837-3487b0554e72", "Segment {0} Status", "XDStatusRecord.SEGMENT_3_STATUS", 3)]
		[NoConstraints]
		[DynamicEnumerationEnum(typeof(ExpertSystemStatusEnum))]
		[ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "XDStatusRecord.SEGMENT_STATUS.Help", "d6bdce8b-78d6-42ff-8c57-e07f6737e093", "Segment {0} Status", "XDStatusRecord.SEGMENT_3_STATUS Help", 3)]
		public EnumerationDataObject SEGMENT_3_STATUS;

		/// <summary label="Segment 4 Status" type="DataObject">
		/// </summary>
		[ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "XDStatusRecord.SEGMENT_STATUS", "6a30ac22-31c4-4eb3-b61b-dcf4799b8cf4", "Segment {0} Status", "XDStatusRecord.SEGMENT_4_STATUS", 4)]
		[NoConstraints]
		[DynamicEnumerationEnum(typeof(ExpertSystemStatusEnum))]
		[ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "XDStatusRecord.SEGMENT_STATUS.Help", "1ada5957-4118-43fa-a4b9-1efce5c2427c", "Segment {0} Status", "XDStatusRecord.SEGMENT_4_STATUS Help", 4)]
		public EnumerationDataObject SEGMENT_4_STATUS;

        /// <summary>
        /// Gives indexed access where index i is segment i+1. Each call builds a new array of the
        /// same four data objects.
        /// </summary>
        public EnumerationDataObject[] SegmentStatus
        {
            get
            {
                EnumerationDataObject[] status = 
                {
                    SEGMENT_1_STATUS,
                    SEGMENT_2_STATUS,
                    SEGMENT_3_STATUS,
                    SEGMENT_4_STATUS, 
                };

                return status;
            }
        }

        /// <summary>
        /// The byte layout must match in both directions: index 0 is the system status and indexes
        /// 1 to 4 are segments 1 to 4.
        /// </summary>
        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                byte[] byteArray = new byte[RecordSize];

                // Convert.ToByte throws OverflowException for values outside 0 to 255, so only
                // byte-sized enum values can be packed.
                byteArray[0] = System.Convert.ToByte(SYSTEM_STATUS.Value);
                byteArray[1] = System.Convert.ToByte(SEGMENT_1_STATUS.Value);
                byteArray[2] = System.Convert.ToByte(SEGMENT_2_STATUS.Value);
                byteArray[3] = System.Convert.ToByte(SEGMENT_3_STATUS.Value);
                byteArray[4] = System.Convert.ToByte(SEGMENT_4_STATUS.Value);

                return new ByteArrayValue(byteArray, false);
            }
            set
            {
                ByteArrayValue byteArrayValue = value as ByteArrayValue;

                // Rejects any length other than RecordSize before any field is touched. For
                // example, four bytes fail here with the message "received 4".
                BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, byteArrayValue.Length == RecordSize, "Require 5 bytes, but received " + byteArrayValue.Length);

                byte[] extractedStatusValues = byteArrayValue.Value;

                // Each byte is widened to a 32-bit value, so the enumerations see 0 to 255 and
                // never negative numbers.
                SYSTEM_STATUS.DeviceValue = new I32Value(extractedStatusValues[0]);
                SEGMENT_1_STATUS.DeviceValue = new I32Value(extractedStatusValues[1]);
                SEGMENT_2_STATUS.DeviceValue = new I32Value(extractedStatusValues[2]);
                SEGMENT_3_STATUS.DeviceValue = new I32Value(extractedStatusValues[3]);
                SEGMENT_4_STATUS.DeviceValue = new I32Value(extractedStatusValues[4]);

                // This check reads SYSTEM_STATUS after it has received the new byte. Segments are
                // flagged not applicable for NoSegment and are cleared again for any other system
                // status.
                bool noSegmentPresent = (SYSTEM_STATUS.Value == (int)ExpertSystemStatusEnum.NoSegment);
                SEGMENT_1_STATUS.IsNotApplicable = noSegmentPresent;
                SEGMENT_2_STATUS.IsNotApplicable = noSegmentPresent;
                SEGMENT_3_STATUS.IsNotApplicable = noSegmentPresent;
                SEGMENT_4_STATUS.IsNotApplicable = noSegmentPresent;

                // The position in this array is the rank, and a later entry outranks an earlier
                // one. The numeric enum values play no part in the ordering. For example,
                // NoSegment at index 4 outranks MINOR_ERROR at index 3.
                ExpertSystemStatusEnum[] expertSystemStatusEnumArray = 
                {
                    ExpertSystemStatusEnum.GOOD,
					ExpertSystemStatusEnum.INIT,
					ExpertSystemStatusEnum.WARNING,
					ExpertSystemStatusEnum.MINOR_ERROR,
					ExpertSystemStatusEnum.NoSegment,
					ExpertSystemStatusEnum.Invalid,
					ExpertSystemStatusEnum.Missing,
					ExpertSystemStatusEnum.MAJOR_ERROR, 
					ExpertSystemStatusEnum.CRITICAL_ERROR,
					ExpertSystemStatusEnum.OUT_OF_SERVICE,
                };

                // Starting at 0 means that if no byte matches any entry, Overall becomes GOOD.
                int maxValueIndex = 0;

                // All five bytes are ranked, the system status included.
                foreach (byte statusValue in extractedStatusValues)
                {
                    for (int i = 0; i < expertSystemStatusEnumArray.Length; i++)
                    {
                        if (statusValue == (int)expertSystemStatusEnumArray[i])
                        {                            
                            maxValueIndex = System.Math.Max(i, maxValueIndex);
                            // Each status appears once in the ranking, so the first match is the
                            // only one.
                            break;
                        }
                    }                    
                }

                // Example: the system reports WARNING (index 2), segment 2 reports MAJOR_ERROR
                // (index 7) and the rest report GOOD. The maximum index is then 7, so Overall
                // becomes MAJOR_ERROR. Unknown bytes do not affect the result.
                Overall.DeviceValue = new I32Value((int)expertSystemStatusEnumArray[maxValueIndex]);
            }
        }        
    }
}
