/*
 * Converts the IO_BOARD_INFO record to and from 17 bytes. Byte 0 holds the board type, and bytes 1
 * to 16 hold the software revision as ASCII text through ByteArrayToASCIIString. The revision
 * field is applicable only while BOARD_TYPE equals IOBoardTypeEnum.Supported. The getter builds
 * the bytes from the fields' device values, and the setter splits received bytes back into them.
 */
using System;
using Briririx.DataTypes.ZenraFen;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
	public class IO_BOARD_INFO_Record : SimpleRecordDataObjectBase
	{
            [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.IO_BOARD_INFO_Record.BOARD_TYPE", "d9b4a5b4-280c-426a-9664-a659db1c8580", "BOARD_TYPE", "IO_BOARD_INFO_Record")]
            [NoConstraints]
            public GenericNonExtendableEnumerationDataObject<IOBoardTypeEnum> BOARD_TYPE;

            [ApplicableIfArgumentsAndParametersEqual("BOARD_TYPE", IOBoardTypeEnum.Supported)]
            [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.IO_BOARD_INFO_Record.BOARD_SW_REVISION", "92ff117d-a417-41f4-bf7c-37aec825fa76", "BOARD_SW_REVISION", "IO_BOARD_INFO_Record")]
            [NoConstraints]
            public StringDataObject BOARD_SW_REVISION;

		public override CoDIAValue RecordDeviceValue
		{
			get
			{
                            // 17 bytes: one type byte followed by a 16-byte revision area that
                            // starts out zero-filled.
                            byte[] values = new byte[17];
                            // Convert.ToByte throws if the board type is negative or above 255.
                            values[0] = Convert.ToByte((BOARD_TYPE.DeviceValue as I32Value).Value);

                            var board_sw_rev_bytes = (new ByteArrayToASCIIString().Reverse(BOARD_SW_REVISION.DeviceValue as StringValue) as ByteArrayValue)
                                .Value;
                            // A revision whose encoding is shorter than 16 bytes leaves the
                            // trailing bytes zero. A longer one makes Array.Copy throw because the
                            // destination is too short.
                            Array.Copy(board_sw_rev_bytes, 0, values, 1, board_sw_rev_bytes.Length);

                            return new ByteArrayValue(values, false);
			}
			set
			{
                            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, value is ByteArrayValue, "Expected ByteArrayValue but was " + value.GetType());
                            ByteArrayValue byteArray = value as ByteArrayValue;
                            // Bytes after the first 17 are ignored.
                            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, byteArray.Length >= 17, "Expected at least 17 bytes, but was " + byteArray.Length);

                            BOARD_TYPE.DeviceValue = new I32Value(byteArray.Value[0]);
                            // The revision bytes are decoded with the same converter type the
                            // getter uses in the opposite direction.
                            BOARD_SW_REVISION.DeviceValue = new ByteArrayToASCIIString().Forward(new ByteArrayValue(byteArray.GetRangeL(1, 16), false));
			}
		}
	}
}
