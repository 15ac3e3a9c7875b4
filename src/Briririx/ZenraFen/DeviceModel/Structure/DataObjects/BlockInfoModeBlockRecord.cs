/*
 * Maps a three-byte block-mode record onto three bit-enumeration fields and a derived flag.
 * Writing RecordDeviceValue splits the bytes into TARGET, ACTUAL and NORMAL and computes
 * NormalNotActual; reading it packs the three fields back in the same order.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    using System;
    using BrinoLin.BasicDataTypes;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.Framework;
    using PrireLin.Infrastructure.Helper;
    using BrinoLin.Infrastructure.DesignByContract;

    public class BlockInfoModeBlockRecord : SimpleRecordDataObjectBase
    {
        /// <summary>
        /// Byte count that the setter requires and the getter allocates; because it is a mutable
        /// static, changing it affects both directions.
        /// </summary>
        public static uint RecordSize = 3;

        #region Data Object Members

        [NoConstraints]
        public GenericNonExtendableBitEnumerationDataObject<PrireLin.Services.ProtocolSpecific.FF.EBlockMode> TARGET;

        [NoConstraints]
        public GenericNonExtendableBitEnumerationDataObject<PrireLin.Services.ProtocolSpecific.FF.EBlockMode> ACTUAL;

        [NoConstraints]
        public GenericNonExtendableBitEnumerationDataObject<PrireLin.Services.ProtocolSpecific.FF.EBlockMode> NORMAL;

        [NoConstraints]
        [ConstantTrueImage("DataTypes.Namur.Icons", "DeviceStatus.UnderTest", "a81fd1d4-0a93-4dee-9917-4a146cba3b84")]
        [IsNotApplicable]
        public BooleanDataObject NormalNotActual;

        #endregion

        #region Public Properties

        public override CoDIAValue RecordDeviceValue
        {
            set
            {
                ByteArrayValue valueToSet = value as ByteArrayValue;
                // Any length other than 3 fails the contract before a single byte is read.
                DbC.Require(this, valueToSet.Length == RecordSize, "Require 3 bytes, but received " + valueToSet.Length);

                byte[] deviceValueToSet = valueToSet.Value;

                // Each byte is bit-reversed before being widened to a U32Value, and the getter
                // applies the same ReverseBits on the way out.
                this.TARGET.DeviceValue = new U32Value(BitShifter.ReverseBits(deviceValueToSet[0]));
                this.ACTUAL.DeviceValue = new U32Value(BitShifter.ReverseBits(deviceValueToSet[1]));
                this.NORMAL.DeviceValue = new U32Value(BitShifter.ReverseBits(deviceValueToSet[2]));

                // The flag is set only when NORMAL differs from ACTUAL and NORMAL is not 128:
                // NORMAL 8 with ACTUAL 16 sets it, while NORMAL 128 clears it whatever ACTUAL
                // holds.
                var normalNotActual = this.NORMAL.Value != this.ACTUAL.Value && (int)this.NORMAL.Value != 128;
                this.NormalNotActual.DeviceValue = new BooleanValue(normalNotActual);
                // Applicability follows the flag, so the field counts as applicable only while it
                // is true.
                this.NormalNotActual.IsApplicable = this.NormalNotActual.Value;
            }

            get
            {
                byte[] devValue = new byte[RecordSize];
                // Convert.ToByte throws OverflowException for a mode value above 255, because each
                // field must fit into one byte.
                devValue[0] = BitShifter.ReverseBits(Convert.ToByte(this.TARGET.Value));
                devValue[1] = BitShifter.ReverseBits(Convert.ToByte(this.ACTUAL.Value));
                devValue[2] = BitShifter.ReverseBits(Convert.ToByte(this.NORMAL.Value));

                return new ByteArrayValue(devValue, false);
            }
        }

        #endregion
    }
}
