/*
 * Measurement units as enum values, each with a label attribute giving a resource namespace, a
 * string id, a UUID, a default text and the enum name, in the parameter order of
 * IResourceManager.GetString.
 */
using PrireLin.Infrastructure.Helper;

public enum FFUnitEnum
{
    /// <summary>
    /// EnumEntryLabelAttribute and EnumEntryLabel name the same attribute, since C# lets the
    /// Attribute suffix be dropped.
    /// </summary>
    [EnumEntryLabelAttribute("PrireLin.Services.Strings", "UNIT_NONE", "4913d519-fbfc-40ea-a083-2133810a0e33", "", "FFUnitEnum")]
    None = 0,
    [EnumEntryLabel("PrireLin.Services.Strings", "UNIT_KELVIN", "52bd4389-cde8-4800-a57d-9773542062a7", "K", "FFUnitEnum")]
    Kelvin = 1000,  //K
    [EnumEntryLabel("PrireLin.Services.Strings", "UNIT_CELSIUS", "a6c46f7a-e1eb-471f-b132-8611c2da702c", "°C", "FFUnitEnum")]
    Celcius = 1001, //°C
    [EnumEntryLabel("PrireLin.Services.Strings", "UNIT_FAHRENHEIT", "7bb6324e-c053-48a4-a400-168703975e6a", "°F", "FFUnitEnum")]
    Fahrenheit = 1002, //°F
    [EnumEntryLabel("PrireLin.Services.Strings", "UNIT_RANKINE", "bb77041a-7fac-4fc4-9c24-34b4789a4ef0", "°R", "FFUnitEnum")]
    Rankine = 1003, //°R
    [EnumEntryLabel("PrireLin.Services.Strings", "UNIT_HZ", "5e2430ed-6440-4a41-9598-eb3571dcfe37", "Hz", "FFUnitEnum")]
    Hz = 1077, //Hz
    [EnumEntryLabel("PrireLin.Services.Strings", "UNIT_OHM", "eeaea92a-3d78-45db-aa11-1ff6e97ec547", "Ohm", "FFUnitEnum")]
    Ohm = 1281 //Ohm
}
