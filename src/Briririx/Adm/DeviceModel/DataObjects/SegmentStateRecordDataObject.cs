/*
 * Holds four segment-enabled booleans and converts them to and from a 16-bit device word, one bit
 * per segment. GuiSegmentStatusRule reads these booleans by segment index to decide whether a
 * segment shows as enabled.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.BasicDataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    public class SegmentStateRecordDataObject : SimpleRecordDataObjectBase
    {
        #region Members
        /// <summary>
        /// Bit masks for segments 0 to 3 in the low four bits of the word; being protected, they
        /// are also visible to derived records.
        /// </summary>
        protected const ushort SEGMENT0_ENABLED_CONST = 0x01;
        protected const ushort SEGMENT1_ENABLED_CONST = 0x02;
        protected const ushort SEGMENT2_ENABLED_CONST = 0x04;
        protected const ushort SEGMENT3_ENABLED_CONST = 0x08;
        #endregion

        #region Properties

        /// <summary>
        /// Each of the four flags maps to the mask with the same number; the attributes give its
        /// constant label and help text.
        /// </summary>
        [ConstantHelp("Briririx.Adm.DeviceModel",
            "SegmentStateSegment0Enabled.Help", "652c0c29-3f5f-43e5-a254-b89cb31934a5",
            "Segment 0 enabled",
            "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel",
            "SegmentStateSegment0Enabled.Label", "806095f9-df5a-4969-b9f7-b47d8604cfce",
            "Segment 0 enabled",
            "Device Model Parameter")]
        [NoConstraints]
        public BooleanDataObject Segment0Enabled;

        [ConstantHelp("Briririx.Adm.DeviceModel",
            "SegmentStateSegment1Enabled.Help", "652c0c29-3f5f-43e5-a254-b812b31934a5",
            "Segment 1 enabled",
            "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel",
            "SegmentStateSegment1Enabled.Label", "806095f9-df5a-4969-b9f7-b47d860412ce",
            "Segment 1 enabled",
            "Device Model Parameter")]
        [NoConstraints]
        public BooleanDataObject Segment1Enabled;

        [ConstantHelp("Briririx.Adm.DeviceModel",
            "SegmentStateSegment2Enabled.Help", "652c0c29-3f5f-43e5-a254-b89cb31912a5",
            "Segment 2 enabled",
            "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel",
            "SegmentStateSegment2Enabled.Label", "806095f9-df5a-4969-b9f7-b47d1204cfce",
            "Segment 2 enabled",
            "Device Model Parameter")]
        [NoConstraints]
        public BooleanDataObject Segment2Enabled;

        [ConstantHelp("Briririx.Adm.DeviceModel",
            "SegmentStateSegment3Enabled.Help", "652c0c29-3f5f-43e5-a254-b89cb12934a5",
            "Segment 3 enabled",
            "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel",
            "SegmentStateSegment3Enabled.Label", "806095f9-df5a-4969-b9f7-b47d86012fce",
            "Segment 3 enabled",
            "Device Model Parameter")]
        [NoConstraints]
        public BooleanDataObject Segment3Enabled;

        #endregion

        #region Constructors

        #endregion


        #region Other Methods

        /// <summary>
        /// Reading the word and writing it back leaves the four flags unchanged, because both
        /// directions use the same masks.
        /// </summary>
        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                // Starts at zero and ORs in the mask of each enabled segment; e.g. segments 0 and
                // 2 enabled give 0x01 | 0x04 = 0x05.
                ushort value = 0;

                if (Segment0Enabled.Value)
                    value |= SEGMENT0_ENABLED_CONST;
                if (Segment1Enabled.Value)
                    value |= SEGMENT1_ENABLED_CONST;
                if (Segment2Enabled.Value)
                    value |= SEGMENT2_ENABLED_CONST;
                if (Segment3Enabled.Value)
                    value |= SEGMENT3_ENABLED_CONST;

                return new U16Value(value);
            }
            set
            {
                // The value must be a U16Value or the cast throws. Each flag is set from its own
                // bit, so 0x0A enables segments 1 and 3 and disables 0 and 2, and bits above 0x08
                // are ignored.
                ushort temp = ((U16Value) value).Value;

                Segment0Enabled.DeviceValue = new BooleanValue((temp & SEGMENT0_ENABLED_CONST) != 0);
                Segment1Enabled.DeviceValue = new BooleanValue((temp & SEGMENT1_ENABLED_CONST) != 0);
                Segment2Enabled.DeviceValue = new BooleanValue((temp & SEGMENT2_ENABLED_CONST) != 0);
                Segment3Enabled.DeviceValue = new BooleanValue((temp & SEGMENT3_ENABLED_CONST) != 0);
            }
        }

        #endregion

    }
}
