/*
 * Packs a segment number and an enabled flag into one 16-bit device value and unpacks it again:
 * bits 0–1 hold Segment and bit 2 holds Enabled.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.BasicDataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects {
    public class UIModeTriggerCommandRecordDataObject : SimpleRecordDataObjectBase {

        #region ENUM
        /// <summary>
        /// Two low bits, enough for segments 0 to 3, the same range as Segment's ConstantU8Max.
        /// </summary>
        protected const ushort SEGMENT_MASK = 0x03;
        /// <summary>
        /// Bit 2 is the enabled flag.
        /// </summary>
        protected const ushort ENABLED_CONST = 0x04;
        #endregion

        #region Record Elements
        [ConstantU8Max((byte)3)]
        [NoConstraints]
        [DAWritable(Initial = false)]
        public U8DataObject Segment;

        [NoConstraints]
        [DAWritable(Initial = false)]
        public BooleanDataObject Enabled;
        #endregion

        #region RecordDeviceValue Implementation

        /// <see cref="PrireLin.Frameworks.DataObjects.ISimpleRecordDataObject" />
        public override CoDIAValue RecordDeviceValue {
            get {
                // Example: Segment 2 with Enabled true gives 0x02 | 0x04 = 0x06.
                ushort recordValue = Segment.Value;
                if ( this.Enabled.Value) {
                    recordValue |= ENABLED_CONST;
                }
                return new U16Value(recordValue);
            }
            set {
                // The incoming value must be a U16Value; any other CoDIAValue makes this cast
                // throw.
                ushort recordValue = ((U16Value)value).Value;
                // Bits above bit 2 are discarded, so 0x06 yields segment 2 and Enabled true.
                Segment.DeviceValue = new U8Value((byte)(recordValue & SEGMENT_MASK));
                this.Enabled.DeviceValue = new BooleanValue( (recordValue&ENABLED_CONST) != 0);
            }
        }

        #endregion
    }
}
