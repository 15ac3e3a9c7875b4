/*
 * Lists the NAMUR states of a device and, through attributes, ties each state to a label, a help
 * text and icons in three sizes for display. Localised entries name a string table, a key, an
 * identifier and an English text, and image entries name a size, an icon table and a key, with
 * 16px marked as the default. Only values 1 to 5 carry the full set; None, NOT_CONNECTED and 7 to
 * 10 carry a plain label, and OK is a second name for 2. Values are compared as numbers, so
 * existing numbers must not change.
 */
using PrireLin.Infrastructure.Helper;

namespace PrireLin.DataTypes
{
    /// <summary>
    /// NAMUR status of a device.
    /// </summary>
    public enum ENamurStatus
    {
        /// <summary>
        /// None uses the parameterless label and size-only image attributes, with 16px as the
        /// default, and gets no help text.
        /// </summary>
        [EnumEntryLabel]
        [EnumEntryImageEntry("16px", IsDefault = true)]
        [EnumEntryImageEntry("12px")]
        [EnumEntryImageEntry("32px")]
        None = 0,
        /// <summary>
        /// The label and help share the English text but use separate keys and identifiers, so they
        /// can be translated independently.
        /// </summary>
        [EnumEntryLabel("Namur.Strings", "DeviceStatus.Disabled", "3030b92c-4391-4416-a806-17e08415f342", "Diagnosis deactivated", "Text for Namur Status")]
        [EnumEntryHelp("Namur.Strings", "DeviceStatus.Disabled.Help", "75e5f0b8-67db-4c54-8b4e-e8a11b6fcb50", "Diagnosis deactivated", "Text for Namur Status")]
        [EnumEntryImageEntry("16px", "DataTypes.Namur.Icons", "DeviceStatus.Disabled", IsDefault=true)]
        [EnumEntryImageEntry("12px", "DataTypes.Namur.Icons", "DeviceStatus.Disabled.12px")]
        [EnumEntryImageEntry("32px", "DataTypes.Namur.Icons", "DeviceStatus.Disabled.32px")]
        Disabled = 1,

        /// <summary>
        /// OK also names the value 2, so converting 2 back to a name with ToString may give either
        /// spelling.
        /// </summary>
        [EnumEntryLabel("Namur.Strings", "DeviceStatus.Ok", "8cf86ecc-1743-48cf-a35c-2906d8251d81", "Output signal valid", "Text for Namur Status")]
        [EnumEntryHelp("Namur.Strings", "DeviceStatus.Ok.Help", "05b01700-144b-469e-a1de-682d4cfa3969", "Output signal valid", "Text for Namur Status")]
        [EnumEntryImageEntry("16px", "DataTypes.Namur.Icons", "DeviceStatus.Ok", IsDefault=true)]
        [EnumEntryImageEntry("12px", "DataTypes.Namur.Icons", "DeviceStatus.Ok.12px")]
        [EnumEntryImageEntry("32px", "DataTypes.Namur.Icons", "DeviceStatus.Ok.32px")]
        Ok = 2,

        /// <summary>
        /// For the other sizes, the image key adds a .12px or .32px suffix to the status key; the
        /// bare key is the 16px default.
        /// </summary>
        [EnumEntryLabel("Namur.Strings", "DeviceStatus.MaintenanceRequired", "30a93cf8-f329-498b-a0ec-6feecd8eec62", "Maintenance required", "Text for Namur Status")]
        [EnumEntryHelp("Namur.Strings", "DeviceStatus.MaintenanceRequired.Help", "9028921d-a2f2-4216-b2e8-81998e193dc1", "Maintenance required", "Text for Namur Status")]
        [EnumEntryImageEntry("16px", "DataTypes.Namur.Icons", "DeviceStatus.MaintenanceRequired", IsDefault=true)]
        [EnumEntryImageEntry("12px", "DataTypes.Namur.Icons", "DeviceStatus.MaintenanceRequired.12px")]
        [EnumEntryImageEntry("32px", "DataTypes.Namur.Icons", "DeviceStatus.MaintenanceRequired.32px")]
        MaintenanceRequired = 3,

        [EnumEntryLabel("Namur.Strings", "DeviceStatus.OutOfSpecification", "ee09f63e-0a2f-4cbf-be57-1851d7dfdb89", "Off-specification", "Text for Namur Status")]
        [EnumEntryHelp("Namur.Strings", "DeviceStatus.OutOfSpecification.Help", "d1ab178c-73ae-444c-be2e-5357081ad0ed", "Off-specification", "Text for Namur Status")]
        [EnumEntryImageEntry("16px", "DataTypes.Namur.Icons", "DeviceStatus.OutOfSpecification", IsDefault=true)]
        [EnumEntryImageEntry("12px", "DataTypes.Namur.Icons", "DeviceStatus.OutOfSpecification.12px")]
        [EnumEntryImageEntry("32px", "DataTypes.Namur.Icons", "DeviceStatus.OutOfSpecification.32px")]
        OutOfSpecification = 4,

        [EnumEntryLabel("Namur.Strings", "DeviceStatus.Failure", "0b6880a0-5500-4ca1-9e6b-3614d0b4053b", "Failure", "Text for Namur Status")]
        [EnumEntryHelp("Namur.Strings", "DeviceStatus.Failure.Help", "6c6119fb-09d2-4827-9c79-6eeab6422d36", "Failure", "Text for Namur Status")]
        [EnumEntryImageEntry("16px", "DataTypes.Namur.Icons", "DeviceStatus.Failure", IsDefault=true)]
        [EnumEntryImageEntry("12px", "DataTypes.Namur.Icons", "DeviceStatus.Failure.12px")]
        [EnumEntryImageEntry("32px", "DataTypes.Namur.Icons", "DeviceStatus.Failure.32px")]
        Failure = 5,

        /// <summary>
        /// A device found in the configuration that does not answer (the ALVATEC FDT adapter's
        /// topology server); 6 is the next free value.
        /// </summary>
        [EnumEntryLabel]
        NOT_CONNECTED = 6,

        /// <summary>
        /// The name of Ok that the ALVATEC FDT adapter writes.
        /// </summary>
        OK = Ok,

        /// <summary>
        /// The IO board's limit, simulation and connection states (014's NAMUR states of its inputs); numbers chosen
        /// here, after NOT_CONNECTED.
        /// </summary>
        [EnumEntryLabel]
        LimitBreach1 = 7,
        /// <summary>
        /// Unlike values 1 to 5, these entries carry no help text or icon attributes.
        /// </summary>
        [EnumEntryLabel]
        LimitBreach2 = 8,
        [EnumEntryLabel]
        SimulationMode = 9,
        [EnumEntryLabel]
        A = 10,
    }
}
