namespace Briririx.Adm.DeviceModel.DataObjects
{
    using PrireLin.Infrastructure.Helper;

    /// <summary>
    /// Interface to adapt different segment states on to a common enumeration
    /// </summary>
    public enum SegmentStatusEnum
    {
        /// <summary>
        /// unknown status
        /// </summary>
        [EnumEntryLabel("Briririx.Adm.DeviceModel",    // originating block
                        "SegmentStatusEnum.None.Label",   /* text label */ "17ebb375-6b93-4b37-ab0e-ae6d292f1bb2",   /* unique ID */ "None", "SegmentStatusEnum")]
        [EnumEntryHelp("Briririx.Adm.DeviceModel",     // originating block
             "SegmentStatusEnum.None.Help",    /* help text */"362b74f4-2e18-4a2c-86ce-1cfdd6b06982",   /* unique ID */ "None", "SegmentStatusEnum")]
        None = -1,
        /// <summary>
        /// segment is available but disabled
        /// </summary>
        [EnumEntryLabel("Briririx.Adm.DeviceModel",    // originating block
                "SegmentStatusEnum.Disabled.Label",   /* text label */ "8ebdb212-3b23-45d7-9844-01f8cfdf40e4",   /* unique ID */ "Disabled", "SegmentStatusEnum")]
        [EnumEntryHelp("Briririx.Adm.DeviceModel",     // originating block
            "SegmentStatusEnum.Disabled.Help",    /* help text */"3364933d-3fa9-4efa-b70b-2c64ab05e632",   /* unique ID */ "Disabled", "SegmentStatusEnum")]
        Disabled = 0x00,
        /// <summary>
        /// segment is available and enabled
        /// </summary>
        [EnumEntryLabel("Briririx.Adm.DeviceModel",    // originating block
            "SegmentStatusEnum.Enabled.Label",   /* text label */ "87830f73-acae-46b8-82f1-68c56a46f44d",   /* unique ID */ "Enabled", "SegmentStatusEnum")]
        [EnumEntryHelp("Briririx.Adm.DeviceModel",     // originating block
            "SegmentStatusEnum.Enabled.Help",    /* help text */"ca8e22c3-bd93-4765-8cf4-4ab6515cae52",   /* unique ID */ "Enabled", "SegmentStatusEnum")]
        Enabled = 0x01,
        /// <summary>
        /// multiple "Read&lock" accesses
        /// </summary>
        [EnumEntryLabel("Briririx.Adm.DeviceModel",    // originating block
            "SegmentStatusEnum.Locked.Label",   /* text label */ "23c08360-761d-4a60-a62a-b0d2adfc3519",   /* unique ID */ "Locked", "SegmentStatusEnum")]
        [EnumEntryHelp("Briririx.Adm.DeviceModel",     // originating block
             "SegmentStatusEnum.Locked.Help",    /* help text */"246ce371-b827-4d0c-bfd6-21ed65c43b2f",   /* unique ID */ "Locked", "SegmentStatusEnum")]
        Locked = 0x02,
        /// <summary>
        /// return to locked with "Lock Owner" item
        /// </summary>
        [EnumEntryHelp("Briririx.Adm.DeviceModel",     // originating block
                   "SegmentStatusEnum.LockOwner.Help",    /* help text */"61f179e5-f949-4d30-95b7-d36ea03d745b",   /* unique ID */ "Lock Owner", "SegmentStatusEnum")]
        [EnumEntryLabel("Briririx.Adm.DeviceModel",    // originating block
                "SegmentStatusEnum.LockOwner.Label",   /* text label */ "2e4b4f09-b61d-4bfa-b4b3-18962c4ceb49",   /* unique ID */ "Lock Owner", "SegmentStatusEnum")]
        LockOwner = 0x03,
    }
}
