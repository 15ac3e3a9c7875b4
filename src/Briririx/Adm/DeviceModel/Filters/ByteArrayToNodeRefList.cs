using Briririx.DataTypes;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel.Filters
{
    /// <summary>
    /// Convert a ByteArray into list of NodeRefList Items
    /// </summary>
    public sealed class ByteArrayToNodeRefList : FilterBase
    {
        /// <summary>
        /// Converts a ByteArrayValue into an NodeRefList
        /// </summary>
        /// <param name="value">Input value.</param>
        /// <returns>Converted value.</returns>
        public override BrinoLin.BasicDataTypes.CoDIAValue Forward(CoDIAValue value)
        {
            ByteArrayValue byteArray = value as ByteArrayValue;
            DbC.Require(this, byteArray != null, "Forward: Input object type incorrect");
            // Each node entry is exactly three bytes: one address byte and a two-byte status.
            DbC.Require(this, byteArray.Length % 3 == 0, "Forward: Input bytearray size must be a multiple of 3");
            // With a 97-byte limit and whole 3-byte records, at most 32 entries (96 bytes) can
            // pass; an empty array yields an empty list.
            DbC.Require(this, byteArray.Length <= 97, "Forward: Input bytearray size must be <= 96!");

            int countOfItems = byteArray.Length / 3;
            NodeRefListItem[] list = new NodeRefListItem[countOfItems];

            for (int i = 0; i < countOfItems; i++)
            {
                byte address = byteArray.Value[i * 3];
                
                // Status is big-endian: bytes 0x12, 0x34 give 0x1234.
                ushort status = (ushort)((byteArray.Value[i * 3 + 1] << 8) | byteArray.Value[i * 3 + 2]);

                NodeStatusDevice statusDev = new NodeStatusDevice(status);
                list[i] = new NodeRefListItem(address, statusDev);
            }

            return new GenericListValue<NodeRefListItem>(list);
        }

        /// <summary>
        /// Converts a NodeRefList into a byte array.
        /// </summary>
        /// <param name="value">Input value.</param>
        /// <returns>Converted value.</returns>
        public override BrinoLin.BasicDataTypes.CoDIAValue Reverse(CoDIAValue value)
        {
            // Inverse of Forward with no length limit, so a list with more than 32 entries gives
            // more bytes than Forward accepts.
            GenericListValue<NodeRefListItem> genListValue = value as GenericListValue<NodeRefListItem>;
            DbC.Require(this, genListValue != null, "Reverse: Input object type incorrect");
            NodeRefListItem[] list = genListValue.Value;
            byte[] byteArrayValue = new byte[list.Length * 3];
            for (int i = 0; i < list.Length; i++)
            {
                byteArrayValue[i * 3] = list[i].ADDRESS;
                // High status byte first, matching the byte order Forward reads.
                byteArrayValue[i * 3 + 1] = (byte)(list[i].STATUS.Value >> 8);
                byteArrayValue[i * 3 + 2] = (byte)(list[i].STATUS.Value & 0x00FF);
            }
            return new ByteArrayValue(byteArrayValue, false);
        }

        /// <summary>
        /// Get the input type of the filter. The actual input type must match the input type of the filter.
        /// </summary>
        /// <returns>The associated input type.</returns>
        public override System.Type InputType
        {
            get
            {
                return typeof(ByteArrayValue);
            }
        }

        /// <summary>
        /// Get the output type that is produced by the filter. The actual output type is exactly the output type of the filter.
        /// </summary>
        /// <returns>The output type.</returns>
        public override System.Type OutputType
        {
            get
            {
                return typeof(GenericListValue<NodeRefListItem>);
            }
        }

    }
}
