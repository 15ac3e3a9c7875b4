/*
 * Maps a 32-bit value onto FdActiveEnum flags, showing a maintenance-required icon for set bits
 * and an OK icon otherwise. Reads and writes both convert through BitShifter.ReverseBits.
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
    public class FD_MR_ACTIVE_Record : VirtualBitfieldRecord
    {
         /// <summary>
         /// FdActiveEnum is shared with FD_OOS_ACTIVE_Record; only the icon chosen for set bits
         /// differs.
         /// </summary>
         public FD_MR_ACTIVE_Record()
            : base(
            typeof(FdActiveEnum),
            new ConstantTrueImageAttribute("DataTypes.Namur.Icons", "DeviceStatus.MaintenanceRequired", "235af671-0584-4df3-b25f-eb130f719a34"),
            new ConstantFalseImageAttribute("DataTypes.Namur.Icons", "DeviceStatus.Ok", "2f2ee832-bff5-4507-a870-4bd4a9f198dc"))
        {
        }

        #region IDataObject Members

        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                // A base value that is not a U32Value turns the as-cast into null, so the Value
                // access throws.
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
