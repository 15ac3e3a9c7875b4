/*
 * Maps the bits of a 32-bit PA profile diagnosis word to named flags, so one uint value can report
 * several device conditions at once and be tested with masks or HasFlag. Every member carries both
 * an EnumEntryLabel and an EnumEntryHelp, keyed under Diagnosis.PAProfileDiagnosis in the Profibus
 * Strings resources, with a short label and a longer help text. The three maintenance bits and
 * DIA_INV_PRO_COND also have an EnumEntryImage naming an icon under DataTypes.Namur.Icons. Bits 0
 * to 19 and bit 31 are defined, while bits 20 to 30 have no member.
 */
using System;

namespace PrireLin.Services.ProtocolSpecific.Profibus
{
    /// <summary>
    /// With Flags, ToString lists the names of the set members, so 0x2800 gives 'DIA_WARMSTART,
    /// DIA_MAINTENANCE'. If any set bit lies in 20 to 30, no name covers it and the plain number is
    /// printed. There is no zero member, so a clear word prints as '0'.
    /// </summary>
    [Flags]
    public enum EDiagnosis_PAProfile : uint
    {
        /// <summary>
        /// Bit 0, value 0x1. Its Label and Help keys differ only in the .Label or .Help suffix
        /// after the member name, as for every member.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_HW_ELECTR.Help",
            "d3b8e127-9ab8-460d-b6e7-ac3e2811ee74", "Hardware failure of the electronic", "n.a.")]
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_HW_ELECTR.Label",
            "97fc07f6-5407-4ce7-83bd-f15d8c9404f3", "Hardware failure electronics", "n.a.")]
        DIA_HW_ELECTR = 1<<0,

        /// <summary>
        /// Bit 1, 0x2. Label and help carry the same text here but have separate keys and
        /// identifiers, so each is edited on its own.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_HW_MECH.Label",
            "eb76ee90-742e-4110-9ec6-80a849211c59", "Hardware failure mechanics", "n.a.")]
        [PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_HW_MECH.Help",
            "ae15ab49-9d7a-4b95-bbad-31dcb66df131", "Hardware failure mechanics", "n.a.")]
        DIA_HW_MECH = 1<<1,

        /// <summary>
        /// Bit 2, 0x4. Both temperature bits can be tested at once with the mask 0x4 | 0x8 = 0xC.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_TEMP_MOTOR.Help",
            "126b9246-d674-4c69-a9c6-c2e2a42b58b1", "Motor temperature too high", "n.a.")]
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_TEMP_MOTOR.Label",
            "49d9ea35-e0dc-4cec-a53d-fa63af1ebf66", "Motor temperature too high", "n.a.")]
        DIA_TEMP_MOTOR = 1<<2,

        /// <summary>
        /// Bit 3, 0x8. With bits 0 to 3 all set, the low nibble reads 0xF.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_TEMP_ELECTR.Label",
            "f91484ab-314b-4d7d-8764-1bca4080f3a8", "Electronic temperature too high", "n.a.")]
        [PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_TEMP_ELECTR.Help",
            "7b771c68-b84e-4f7d-ad7b-d16a11197c00", "Electronic temperature too high", "n.a.")]
        DIA_TEMP_ELECTR = 1<<3,

        /// <summary>
        /// Bit 4, 0x10. Label and help text are the same words.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_MEM_CHKSUM.Help",
            "d574fecd-28e0-47db-b8e4-a5236c49559c", "Memory error", "n.a.")]
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_MEM_CHKSUM.Label",
            "b08a9571-4752-4c8f-b4f2-f1ec7e9a2419", "Memory error", "n.a.")]
        DIA_MEM_CHKSUM = 1<<4,

        /// <summary>
        /// Bit 5, 0x20. Label and help text differ only in wording.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_MEASUREMENT.Label",
            "39cac748-e852-4ce7-a04e-1d2f695ee1c4", "Measurement failure", "n.a.")]
        [PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_MEASUREMENT.Help",
            "fa886a2b-15e7-4684-8c87-5ffdad99df9f", "Failure in measurement", "n.a.")]
        DIA_MEASUREMENT = 1<<5,

        /// <summary>
        /// Bit 6, 0x40. The help text adds that no self calibration has taken place, which pairs
        /// this bit with DIA_INIT_ERR, whose help speaks of a failed self calibration.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_NOT_INIT.Label",
            "09ae9d6e-bde6-444b-af51-332dfcabe5bf", "Device not initialized", "n.a.")]
        [PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_NOT_INIT.Help",
            "8b8c830d-4537-4c1c-bcd5-b6d2d6a0e7bd", "Device not initialized (No self calibration)", "n.a.")]
        DIA_NOT_INIT = 1<<6,

        /// <summary>
        /// Bit 7, 0x80, the top bit of the lowest byte. A word of 0xFF has every member from
        /// DIA_HW_ELECTR through DIA_INIT_ERR set.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_INIT_ERR.Label",
            "08914a06-e206-42aa-aaf6-77e429d59e5b", "Device initialization failed", "n.a.")]
        [PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_INIT_ERR.Help",
            "4e1f6178-dde8-4f8a-b85d-2db72451eb47", "Self calibration failed", "n.a.")]
        DIA_INIT_ERR = 1<<7,
	
        /// <summary>
        /// Bit 8, 0x100, the first bit of the second byte. The help text adds the limit position to
        /// the shorter label.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_ZERO_ERR.Help",
            "a7a7a599-aaad-4d9e-b580-6d2a0a14d92b", "Zero point error (limit position)", "n.a.")]
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_ZERO_ERR.Label",
            "e1cfc88e-652a-4994-a882-7430a54b0f26", "Zero point error", "n.a.")]
        DIA_ZERO_ERR = 1<<8,

        /// <summary>
        /// Bit 9, 0x200. The help text names both electrical and pneumatic supply.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_SUPPLY.Help",
            "5cfc17fe-c8c6-4767-8b42-9c80919f39a9", "Power supply failed (electrical, pneumatic)", "n.a.")]
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_SUPPLY.Label",
            "20523007-e51e-4cb4-983f-b9bb08e9f57f", "Power supply failed", "n.a.")]
        DIA_SUPPLY = 1<<9,

        /// <summary>
        /// Bit 10, 0x400. A word with this bit and DIA_SUPPLY set reads 0x400 | 0x200 = 0x600.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_CONF_INVAL.Help",
            "e971fd4a-aef6-4e2e-8c13-333a3dda2a32", "Configuration not valid", "n.a.")]
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_CONF_INVAL.Label",
            "6063066a-21ad-4554-a193-277e1208153d", "Configuration invalid", "n.a.")]
        DIA_CONF_INVAL = 1<<10,

        /// <summary>
        /// Bit 11, 0x800. Its help text ties it to power-on or one FACTORY_RESET value, while the
        /// help of DIA_COLDSTART names a different value, so the two bits tell the kinds of restart
        /// apart.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_WARMSTART.Label",
            "b4a598b1-6c9e-4827-a7c8-2d14b7ee0035", "Restart", "n.a.")]
        [PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_WARMSTART.Help",
            "dbf2ce74-79c4-4a3e-ac13-6f3ba7a84555", "Bit is set after power-on or after FACTORY_RESET = 2506 has been executed.",
            "n.a.")]
        DIA_WARMSTART = 1<<11,

        /// <summary>
        /// Bit 12, 0x1000. DIA_WARMSTART and DIA_COLDSTART together form the mask 0x1800.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_COLDSTART.Label",
            "7d888d81-e6be-4ef3-a741-d9989c8e478b", "Coldstart", "n.a.")]
        [PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_COLDSTART.Help",
            "f8abdcef-567f-4e99-a457-8e794403328d", "Bit is set after FACTORY_RESET = 1 has been executed.",
            "n.a.")]
        DIA_COLDSTART = 1<<12,

        /// <summary>
        /// Bit 13, 0x2000, the first member with an EnumEntryImage, here the MaintenanceRequired
        /// icon. EDiagStatusLinkDiagnosis uses the number 1, not 0x2000, for its entry of the same
        /// name.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryImage("DataTypes.Namur.Icons", "DeviceStatus.MaintenanceRequired")]
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", 
            "Diagnosis.PAProfileDiagnosis.DIA_MAINTENANCE.Label", "eccff69e-d7f1-4ff9-8746-5ff46154f28f", "Maintenance required", "n.a.")]
        [PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_MAINTENANCE.Help",
            "3650b9ed-5eba-4389-8fb3-46a407072132", "Maintenance required",
            "n.a.")]
        DIA_MAINTENANCE = 1<<13,

        /// <summary>
        /// Bit 14, 0x4000. The label says 'Characteristics' and the help says 'Characterization'.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_CHARACT.Label",
            "c73db2e1-ac05-42a7-a5cf-adbcb6d023f9", "Characteristics invalid", "n.a.")]
        [PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_CHARACT.Help",
            "d3a1591b-b954-487e-9ccf-8de669b45d57", "Characterization invalid",
            "n.a.")]
        DIA_CHARACT = 1<<14,

        /// <summary>
        /// Bit 15, 0x8000, the top bit of the second byte. Apart from EXTENSION_AVAILABLE, it is
        /// the only member whose name lacks the DIA_ prefix. Its help text states, in terms of
        /// IDENT_NUMBER_SELECTOR, when the bit is set and when it stays clear.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.IDENT_NUMBER_VIOLATION.Label",
            "4005290e-5740-469e-a2ff-34cb717de4ca", "Ident number violation", "n.a.")]
        [PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.IDENT_NUMBER_VIOLATION.Help",
            "9621bcbd-17de-496c-9886-09487d4888b8", "Bit is set if the Ident_Number of the running cyclic data transfer and the value of Physical Block IDENT_NUMBER_SELECTOR parameter do not correspond. If IDENT_NUMBER_SELECTOR = 127 (adaption mode) then the DIAGNOSIS bit IDENT_NUMBER_VIOLATION is cleared / not set.",
            "n.a.")]
        IDENT_NUMBER_VIOLATION = 1<<15,		

        /// <summary>
        /// Bit 16, 0x10000, the first bit of the third byte, shown with the Failure icon. A word of
        /// 0x30000 has both this bit and DIA_MAINTENANCE_DEMANDED set.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryImage("DataTypes.Namur.Icons", "DeviceStatus.Failure")]
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_MAINTENANCE_ALARM.Label", "55bfaa80-7a6a-4bea-84d0-44339002593a",
            "Maintenance alarm", "n.a.")]
        [PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_MAINTENANCE_ALARM.Help",
            "c762ba47-a5a8-4cbc-a411-752019db5daf", "Failure of the device or armature",
            "n.a.")]
        DIA_MAINTENANCE_ALARM = 1<<16,

        /// <summary>
        /// Bit 17, 0x20000. It shares the OutOfSpecification icon with DIA_INV_PRO_COND, so the
        /// image alone does not tell the two apart.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryImage("DataTypes.Namur.Icons", "DeviceStatus.OutOfSpecification")]
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_MAINTENANCE_DEMANDED.Label",
            "9e38d1c9-a919-4013-98a6-54606d7bc953", "Maintenance demanded", "n.a.")]
        [PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_MAINTENANCE_DEMANDED.Help",
            "a9bd05cf-9789-451d-a35b-662951e8f920", "Maintenance demanded",
            "n.a.")]
        DIA_MAINTENANCE_DEMANDED = 1<<17,

        /// <summary>
        /// Bit 18, 0x40000. Unlike the three maintenance bits and DIA_INV_PRO_COND, it has no
        /// EnumEntryImage.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_FUNCTION_CHECK.Label",
            "3ea4cabe-e781-4892-ad4d-9823e5ce3356", "Function check", "n.a.")]
        [PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_FUNCTION_CHECK.Help",
            "e03ed88c-fed9-4617-a4ff-cc8446e07017", "Device is in function check mode or in simulation or under local control e.g. maintenance",
            "n.a.")]
        DIA_FUNCTION_CHECK = 1<<18,

        /// <summary>
        /// Bit 19, 0x80000, the highest of the contiguous bits, so setting all of bits 0 to 19
        /// gives 0xFFFFF. Its help text ties it to the process related UNCERTAIN and BAD qualities
        /// that EDiagStatusLinkStatus lists as 5 and 6.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryImage("DataTypes.Namur.Icons", "DeviceStatus.OutOfSpecification")]
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_INV_PRO_COND.Label",
            "98a44fc2-8136-4d1a-a9ad-2d2d93cf183c", "Invalid values", "n.a.")]
        [PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.DIA_INV_PRO_COND.Help",
            "b8a4d75a-298c-43aa-917d-3c34b85cc2ac", "The process conditions do not allow to return valid values. (Set if a value has the quality 'Uncertain - Process related, no maintenance' or 'Bad - Process related, no maintenance')",
            "n.a.")]
        DIA_INV_PRO_COND = 1<<19,

        /// <summary>
        /// Bit 31, 0x80000000. It is written 1u&lt;&lt;31 because 1&lt;&lt;31 is the int constant
        /// -2147483648, which does not convert to the uint underlying type and would not compile. A
        /// word with this bit set turns negative if cast to int, as 0x80000000 becomes -2147483648.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.EXTENSION_AVAILABLE.Label",
            "25c4dfab-2145-47a0-8993-657f3a1c8938", "Extension available", "n.a.")]
        [PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "Diagnosis.PAProfileDiagnosis.EXTENSION_AVAILABLE.Help",
            "d791ceea-6c6b-47ed-a07b-5b676f918829", "More diagnosis information is available",
            "n.a.")]
        EXTENSION_AVAILABLE = 1u<<31
    }
}
