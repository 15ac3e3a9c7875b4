/*
 * Packs twelve boolean device status flags into one 16-bit device value and unpacks them again.
 * The getter ORs a fixed power of two per flag, then passes the word through
 * BitShifter.ReverseBits. The setter calls ReverseBits on the incoming word first and tests the
 * same powers of two, so both directions share one bit layout. The values 4, 8, 128 and 16384 are
 * never set by the getter and are ignored by the setter. The display attributes only change
 * labels, strings and images, not the packing.
 */
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Infrastructure.Helper;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    public class DeviceStatusRecord : SimpleRecordDataObjectBase
    {
        /// <summary>
        /// Packs at value 1. True is shown with the DeviceStatus.Failure image and false with
        /// DeviceStatus.Ok.
        /// </summary>
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", 
            "TBAdm.Nodes.DeviceStatus.Inactive", "33a6464a-6f43-4c78-9dd6-bc1fd3f5fe62", 
            "Active",
            "Label Nodes Device Status Inactive")]
        [ConstantTrueImage("DataTypes.Namur.Icons", "DeviceStatus.Failure", "f2979b01-d1b1-4bb7-be05-9c2a7a1c6c02")]
        [ConstantFalseImage("DataTypes.Namur.Icons", "DeviceStatus.Ok", "5ea03be2-b341-48b2-9690-be86ff6908d6")]
        [NoConstraints]
        public BooleanDataObject Inactive;

        /// <summary>
        /// Packs at value 2, and its true and false strings read Inverse and Standard.
        /// </summary>
        [ConstantTrueString("Briririx.ZenraFen.DeviceModel.Strings", "NodePolarity.Inverse", "8c70676c-c4aa-4e5f-8125-3b9bffefb12d", "Inverse", "String which is displayed when Nodes Polarity is inversed")]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.Nodes.DeviceStatus.InversePolarity", "359d4e5d-0de0-4a72-88f8-931ff8cc9aec", "Polarity", "Label Nodes Device Status Polarity")]
        [ConstantFalseString("Briririx.ZenraFen.DeviceModel.Strings", "NodePolarity.Standard", "e0a318dc-dbd8-4650-a2cc-aad851136ee9", "Standard", "String which is displayed when Nodes Polarity is normal")]
        [NoConstraints]
        public BooleanDataObject InversePolarity;

        /// <summary>
        /// The three coupler flags have no label or display strings. In declaration order they pack
        /// at 16, 32 and 64.
        /// </summary>
        [NoConstraints]
        public BooleanDataObject CouplerGood;

        [NoConstraints]
        public BooleanDataObject CouplerMR;

        [NoConstraints]
        public BooleanDataObject CouplerOOS;

        /// <summary>
        /// The signal-level flags are declared in a different order than their bits: HiHiOOS 256,
        /// HiGood 512, HiMR 1024, LoMR 2048, LoGood 4096, LoLoOOS 8192. Only the constants in
        /// RecordDeviceValue decide the layout, so reordering fields changes nothing.
        /// </summary>
        [NoConstraints]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings",
            "TBAdm.Nodes.DeviceStatus.SignalLevelHiHiOOS",
            "870a5315-4b38-4bf8-becd-6062e3466cbd",
            "SignalLevelHiHiOOS",
            "Label Nodes Device Status")]
        public BooleanDataObject SignalLevelHiHiOOS;

        [NoConstraints]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings",
            "TBAdm.Nodes.DeviceStatus.SignalLevelHiMR",
            "3ef9d66a-4116-482a-95f1-3ffe312af6a2",
            "SignalLevelHiMR",
            "Label Nodes Device Status")]
        public BooleanDataObject SignalLevelHiMR;

        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings",
            "TBAdm.Nodes.DeviceStatus.SignalLevelLoMR",
            "9e0987dc-4215-41cc-8604-9d8455e4556a",
            "SignalLevelLoMR",
            "Label Nodes Device Status")]
        [NoConstraints]
        public BooleanDataObject SignalLevelLoMR;

        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", 
            "TBAdm.Nodes.DeviceStatus.SignalLevelLoLoOOS", 
            "6a0940a6-9952-4516-8fe7-aaaa13e72c96", 
            "SignalLevelLoLoOOS", 
            "Label Nodes Device Status")]
        [NoConstraints]
        public BooleanDataObject SignalLevelLoLoOOS;

        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", 
            "TBAdm.Nodes.DeviceStatus.SignalLevelLoGood", 
            "34632a2c-40c1-4f26-9514-9e03fbae01d5", 
            "SignalLevelLoGood", 
            "Label Nodes Device Status")]
        [NoConstraints]
        public BooleanDataObject SignalLevelLoGood;

        [NoConstraints]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings",
            "TBAdm.Nodes.DeviceStatus.SignalLevelHiGood",
            "2d02080a-d98f-47ab-a0a6-426a2975574f",
            "SignalLevelHiGood",
            "Label Nodes Device Status")]
        public BooleanDataObject SignalLevelHiGood;

        /// <summary>
        /// Packs at 32768, the highest bit of the word before ReverseBits. Both true and false have
        /// display strings, but only true has an image.
        /// </summary>
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", 
            "TBAdm.Nodes.DeviceStatus.LAS", 
            "7a170517-56b2-489a-89fd-772def890ca3", 
            "Is LAS", 
            "Label Nodes Device Status Is LAS")]
        [ConstantFalseString("Briririx.ZenraFen.DeviceModel.Strings", 
            "TBAdm.Nodes.DeviceStatus.LAS.False", "61d5e20b-14d6-4186-8f89-ede39edaff63", 
            "Inactive", 
            "Value Nodes Device Status Is Not LAS")]
        [NoConstraints]
        [ConstantTrueString("Briririx.ZenraFen.DeviceModel.Strings",  
            "TBAdm.Nodes.DeviceStatus.LAS.True",  "45b9501a-c2fa-4bbe-be0d-ffeff50cc92c", 
            "Active",
            "Value Nodes Device Status Is LAS")]
        [ConstantTrueImage("Briririx.Adm.DeviceStatus.Images", "DeviceStatus.IsLinkActiveScheduler", "37fc395b-4e4b-4f7c-be47-69ae3079677e")]
        public BooleanDataObject LAS;

        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                // Example: with only Inactive and LAS set, the word at this stage is 1 | 32768 =
                // 32769, or 0x8001.
                int value = Inactive.Value ? 1 : 0;
                value |= InversePolarity.Value ? 2 : 0;
                value |= CouplerGood.Value ? 16 : 0;
                value |= CouplerMR.Value ? 32 : 0;
                value |= CouplerOOS.Value ? 64 : 0;
                value |= SignalLevelHiHiOOS.Value ? 256 : 0;
                value |= SignalLevelHiGood.Value ? 512 : 0;
                value |= SignalLevelHiMR.Value ? 1024 : 0;
                value |= SignalLevelLoMR.Value ? 2048 : 0;
                value |= SignalLevelLoGood.Value ? 4096 : 0;
                value |= SignalLevelLoLoOOS.Value ? 8192 : 0;
                value |= LAS.Value ? 32768 : 0;

                // The largest possible sum, with all twelve flags set, is 49011, so the ushort
                // cast never drops bits before ReverseBits is applied.
                return new U16Value(BitShifter.ReverseBits((ushort)value));
            }
            set
            {
                // The incoming value is cast to U16Value, and its word goes through ReverseBits
                // before any mask is tested, mirroring the order of steps in the getter.
                int reversedBits = BitShifter.ReverseBits((value as U16Value).Value);

                // Every flag is assigned, false included, so a set fully replaces the previous
                // state. !((x & m) == 0) is true whenever bit m is set.
                Inactive.Value = !((reversedBits & 1) == 0);
                InversePolarity.Value = !((reversedBits & 2) == 0);
                CouplerGood.Value = !((reversedBits & 16) == 0);
                CouplerMR.Value = !((reversedBits & 32) == 0);
                CouplerOOS.Value = !((reversedBits & 64) == 0);
                SignalLevelHiHiOOS.Value = !((reversedBits & 256) == 0);
                SignalLevelHiGood.Value = !((reversedBits & 512) == 0);
                SignalLevelHiMR.Value = !((reversedBits & 1024) == 0);
                SignalLevelLoMR.Value = !((reversedBits & 2048) == 0);
                SignalLevelLoGood.Value = !((reversedBits & 4096) == 0);
                SignalLevelLoLoOOS.Value = !((reversedBits & 8192) == 0);

                LAS.Value = !((reversedBits & 32768) == 0);
            }
        }

        /// <summary>
        /// Rebuilds the word from the flags on each access and returns it after ReverseBits, not
        /// the pre-reversal mask built in the getter.
        /// </summary>
        public ushort Value { get { return (RecordDeviceValue as U16Value).Value; } }
    }
}
