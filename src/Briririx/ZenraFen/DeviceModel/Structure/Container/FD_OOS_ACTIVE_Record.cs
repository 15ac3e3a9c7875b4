/*
 * Holds a 32-bit bitfield read as FdActiveEnum flags, with an out-of-specification icon for set
 * bits and an OK icon for clear ones. Every read and write runs through BitShifter.ReverseBits.
 */
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using CoDIA;
using BrinoLin.BasicDataTypes;
using PrireLin;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using Briririx.DataTypes.ZenraFen;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    public class FD_OOS_ACTIVE_Record : VirtualBitfieldRecord
    {
         /// <summary>
         /// The same enum as FD_MR_ACTIVE_Record is used here; only the true-state icon differs.
         /// </summary>
         public FD_OOS_ACTIVE_Record()
            : base(
            typeof(FdActiveEnum),
            new ConstantTrueImageAttribute("DataTypes.Namur.Icons", "DeviceStatus.OutOfSpecification", "eeb1ce9d-36bc-4a68-b565-2207c7055036"),
            new ConstantFalseImageAttribute("DataTypes.Namur.Icons", "DeviceStatus.Ok", "373cfd25-ec0b-48e9-8778-ecae19933818"))
        {
        }

        #region IDataObject Members

        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                return new U32Value(PrireLin.Infrastructure.Helper.BitShifter.ReverseBits((base.RecordDeviceValue as U32Value).Value));
            }
            set
            {
                // The value is converted before the base setter sees it, so the base always stores
                // the output of ReverseBits.
                base.RecordDeviceValue = new U32Value(PrireLin.Infrastructure.Helper.BitShifter.ReverseBits((value as U32Value).Value));
            }
        }
        #endregion
    }
}
