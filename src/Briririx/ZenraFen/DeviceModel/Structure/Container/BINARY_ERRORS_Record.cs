/*
 * Wraps a 32-bit bitfield described by BinaryErrorsEnum and shows a failure icon for set bits and
 * an OK icon for clear bits. The getter and setter apply BitShifter.ReverseBits in both directions
 * around the base value.
 */
using CoDIA;
using BrinoLin.BasicDataTypes;
using PrireLin;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.DataTypes;
using Briririx.DataTypes.ZenraFen;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    public class BINARY_ERRORS_Record : VirtualBitfieldRecord
    {
        #region Constructors

        public BINARY_ERRORS_Record()
            : base(
                typeof(BinaryErrorsEnum),
                new ConstantTrueImageAttribute("DataTypes.Namur.Icons", "DeviceStatus.Failure", "68cf32db-0122-441e-995f-d17395f619d3"),
                new ConstantFalseImageAttribute("DataTypes.Namur.Icons", "DeviceStatus.Ok", "d09ce0ce-dc70-4fd3-a5f4-bc83ccf139ba"))
        {
        }

        #endregion

        #region IDataObject Members

        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                return new U32Value(PrireLin.Infrastructure.Helper.BitShifter.ReverseBits((base.RecordDeviceValue as U32Value).Value));
            }
            // The incoming value must be a U32Value, or the as-cast gives null and the Value read
            // throws before anything is stored.
            set
            {
                base.RecordDeviceValue = new U32Value(PrireLin.Infrastructure.Helper.BitShifter.ReverseBits((value as U32Value).Value));
            }
        }
        #endregion
    }
}
