using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.ProtocolSpecific.Profibus
{
    //Values from: Profibus Profil (2003) Process Field Bus PROFIBUS PA Profile for Sensors e.g. Analog Inputs (AI)
    //Order: 2013.10 Spec 3.02 / Page 25, 4.6 Unit/ Engineering unit code

    /// <summary>
    /// Enumeration of unit code from "Profibus PA Profile for Sensors e.g. Analog Input (AI)" spec chapter 4.6 page 25.
    /// </summary>
    public enum EUnit
    {
        /// <summary>
        /// Values are the unit codes from the profile, not a running index, so they must stay
        /// exactly as listed. Gaps between codes are normal.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "TempearatureUnit.Kelvin", "bec951f4-2dec-40e7-9131-8239c9a1a9b8", "K", ".")]
        Kelvin = 1000,
        [EnumEntryLabel(typeof(Strings), "TempearatureUnit.DegreeCelsius", "b24174c4-0019-4111-8f77-4386a21aa438", "°C", ".")]
        DegreeCelsius = 1001,
        [EnumEntryLabel(typeof(Strings), "TempearatureUnit.DegreeFahrenheit", "53d8e100-b56e-4fa4-bf88-04fa5e12fac6", "°F", ".")]
        DegreeFahrenheit =1002,
        [EnumEntryLabel(typeof(Strings), "TempearatureUnit.DegreeRankine", "8adae723-1bd3-4f2f-b2ce-8d85b8ae6b8f", "°R", ".")]
        DegreeRankine = 1003,
        /// <summary>
        /// Second, the electrical units and the rest share the "TempearatureUnit." resource key
        /// prefix. Keys are looked up as spelled, so renaming one breaks its label.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "TempearatureUnit.Second", "2435a6ee-e105-4894-a731-72e0f7d4a1d7", "s", ".")]
        Second = 1054,
        [EnumEntryLabel(typeof(Strings), "TempearatureUnit.Volt", "943edeb4-41cf-4c26-9310-1034dac4de9c", "V", ".")]
        Volt = 1240,
        [EnumEntryLabel(typeof(Strings), "TempearatureUnit.MilliVolt", "976ab561-5ad0-4e82-b509-9f39757810e3", "mV", ".")]
        MilliVolt = 1243,
        [EnumEntryLabel(typeof(Strings), "TempearatureUnit.Ohm", "c5251ecb-4369-4e37-ab5f-268123d0dcdf", "Ω", ".")]
        Ohm = 1281,
        [EnumEntryLabel(typeof(Strings), "TempearatureUnit.Percent", "75e1cdb1-ea8b-4eab-a996-bd93217a737f", "%", ".")]
        Percent = 1342,
        /// <summary>
        /// TextualDefinition means the unit is given as free text rather than by one of these
        /// codes.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "TempearatureUnit.TextualDefinition", "7e8e2608-4fa0-41d6-8ff6-8f57815bb68e", "Custom Textual Definition", ".")]
        TextualDefinition = 1995,
        /// <summary>
        /// Unknown is a code in its own right, not a default: the enum has no member with value 0.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "TempearatureUnit.Unknown", "7e04acc6-9d38-4ea5-9b6e-ebabd1faace3", "Unknown", ".")]
        Unknown = 1998,
    }
}
