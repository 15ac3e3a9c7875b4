/*
 * Presents a 32-bit bitfield whose bits are named by AnalogErrorsEnum, with a failure icon for set
 * bits and an OK icon for clear ones. Values going into or out of the base record pass through
 * BitShifter.ReverseBits.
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
    public class ANALOG_ERRORS_Record : VirtualBitfieldRecord
    {
        #region Constructors

        /// <summary>
        /// The enum type supplies the bit names; the true and false image attributes choose the
        /// icon per bit state.
        /// </summary>
        public ANALOG_ERRORS_Record()
            : base(
                typeof(AnalogErrorsEnum),
                new ConstantTrueImageAttribute("DataTypes.Namur.Icons", "DeviceStatus.Failure", "86755907-ede6-4b1e-bcba-65cf7d632543"),
                new ConstantFalseImageAttribute("DataTypes.Namur.Icons", "DeviceStatus.Ok", "7a3c1e86-8029-410e-b605-4ad08ac4c9cd"))
        {
        }

        #endregion

        #region IDataObject Members

        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                // The base must hold a U32Value: any other type makes the as-cast yield null, and
                // reading Value then throws.
                return new U32Value(PrireLin.Infrastructure.Helper.BitShifter.ReverseBits((base.RecordDeviceValue as U32Value).Value));
            }
            set
            {
                base.RecordDeviceValue = new U32Value(PrireLin.Infrastructure.Helper.BitShifter.ReverseBits((value as U32Value).Value));
            }
        }
        #endregion
    }
}
