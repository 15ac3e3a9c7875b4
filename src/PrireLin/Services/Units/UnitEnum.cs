using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.Units
{
    /// <summary>
    /// Units
    /// </summary>
    public enum UnitEnum
    {
         /// <summary>
         /// Celsius unit
         /// </summary>
         [EnumEntryLabel(typeof(PrireLin.Services.Strings), "UNIT_CELSIUS","7677e0c1-fb80-41cc-ae46-9a3fc15f3294", "°C", "Unit: Temperature unit degree celsius")] Celsius = 0,
         /// <summary>
         /// Milliampere unit
         /// </summary>
         [EnumEntryLabel(typeof(PrireLin.Services.Strings), "UNIT_MILLIAMPERE", "084c251c-e838-4b85-9cd1-3c52d49f19a5", "mA", "Unit: Milliampere")] Milliampere = 1,
         /// <summary>
         /// Microseconds unit
         /// </summary>
         [EnumEntryLabel(typeof(PrireLin.Services.Strings), "UNIT_MICROSECONDS", "CDD6817F-CFC2-4879-9650-29F73D7FB18C", "µs", "Unit: Microseconds")] Microseconds = 2,
         /// <summary>
         /// Milliseconds unit
         /// </summary>
         [EnumEntryLabel(typeof(PrireLin.Services.Strings), "UNIT_MILLISECONDS", "d175f6ba-49ca-4a27-b1fa-71c27486901e", "ms", "Unit: Milliseconds")] Milliseconds = 3,
         /// <summary>
         /// Millivolt unit
         /// </summary>
         [EnumEntryLabel(typeof(PrireLin.Services.Strings), "UNIT_MILLIVOLT", "077DAE5A-787F-4992-979C-D0C6629F79EE", "mV", "Unit: Millivolt")]  Millivolt = 4,
         /// <summary>
         /// Percent unit
         /// </summary>
         [EnumEntryLabel(typeof(PrireLin.Services.Strings), "UNIT_PERCENT", "759DA641-00E1-43a4-900F-6E02480AAFEA", "%", "Unit: Percent")] Percent = 5,
         /// <summary>
         /// Seconds unit
         /// </summary>
         [EnumEntryLabel(typeof(PrireLin.Services.Strings), "UNIT_SECOND", "9e81fcf1-4a21-4baa-8b65-a3c69d737c99", "s", "Unit: Seconds")] Seconds = 6,
         /// <summary>
         /// Minutes unit
         /// </summary>
         [EnumEntryLabel(typeof(PrireLin.Services.Strings), "UNIT_MINUTES", "3a6559e8-7c1a-46a2-96c8-b001aa98ad2d", "min", "Unit: Minutes")] Minutes = 7,
         /// <summary>
         /// Volt unit
         /// </summary>
         [EnumEntryLabel(typeof(PrireLin.Services.Strings), "UNIT_VOLT", "721d621e-0726-4f8a-9e29-b491f0c3273b", "V", "Unit: Volt")] Volt = 8,
         /// <summary>
         /// TBit unit
         /// </summary>
         [EnumEntryLabel(typeof(PrireLin.Services.Strings), "UNIT_TBIT", "0423d67b-3778-478d-b6a3-e64062b33e73", "TBit", "Unit: TBit")] TBit = 9,
         /// <summary>
         /// Meter
         /// </summary>
         [EnumEntryLabel(typeof(PrireLin.Services.Strings), "UNIT_METER", "049f7414-bc1d-48e2-9cfa-e66769086dd8", "m", "Unit: Meter")] Meter = 10,
         /// <summary>
         /// Ohm per Kilometer
         /// </summary>
         [EnumEntryLabel(typeof(PrireLin.Services.Strings), "UNIT_OHM_PER_KILOMETER", "c813062b-92b1-4113-9943-b74d14dfb58a", "Ohm/km", "Unit: Ohm per Kilometer")] OhmPerKilometer = 11,
         /// <summary>
         /// Hertz
         /// </summary>
         [EnumEntryLabel(typeof(PrireLin.Services.Strings), "UNIT_HZ", "017cef8c-5b08-4661-9bdf-993283d837ae", "Hz", "Unit: Hz")] Hz = 12,
         /// <summary>
         /// Ampere
         /// </summary>
         [EnumEntryLabel(typeof(PrireLin.Services.Strings), "UNIT_AMPERE", "b1f1745e-823b-40d7-aa30-f5c757dc56ea", "A", "Unit: Ampere")] Ampere = 13,
         /// <summary>
         /// Decibel
         /// </summary>
         [EnumEntryLabel(typeof(PrireLin.Services.Strings), "UNIT_DB", "35c669a4-a7e9-41a1-b820-78e3dd7dc0c4", "dB", "Unit: Decibel")] dB = 14,
         /// <summary>
         /// Decibel microvolt
         /// </summary>
         [EnumEntryLabel(typeof(PrireLin.Services.Strings), "UNIT_DECIBEL_MICROVOLT", "df1aaabb-3c93-4875-a0cc-8d93763b3ba2", "dBµV", "Unit: Decibel microvolt")] DecibelMicrovolt = 15,
         /// <summary>
         /// Decibel milliwatt
         /// </summary>
         [EnumEntryLabel(typeof(PrireLin.Services.Strings), "UNIT_DBM", "3a8ab398-ec4d-4f71-93fe-aba81254315a", "dBm", "Unit: Decibel milliwatt")] dBm = 16,
         /// <summary>
         /// Unit interval (bit time)
         /// </summary>
         [EnumEntryLabel(typeof(PrireLin.Services.Strings), "UNIT_UI", "daf4e984-1102-42c7-a605-29d8dd41da8a", "UI", "Unit: Unit interval (bit time)")] ui = 17,
         /// <summary>
         /// Picosecond
         /// </summary>
         [EnumEntryLabel(typeof(PrireLin.Services.Strings), "UNIT_PICOSECOND", "166e0835-683e-4c7a-bc0e-57d7153ed5bf", "ps", "Unit: Picosecond")] PicoSecond = 18,
         /// <summary>
         /// Cycles
         /// </summary>
         [EnumEntryLabel(typeof(PrireLin.Services.Strings), "UNIT_CYCLES", "f7f402fa-564d-4917-90de-7031f2c3aa1d", "cycles", "Unit: Cycles")] Cycles = 19,
         /// <summary>
         /// No unit
         /// </summary>
         [EnumEntryLabel(typeof(PrireLin.Services.Strings), "UNIT_UNDEFINED", "b9c4e52d-8059-407b-b95a-96596c6f5944", "", "Unit: none")] Undefined = 20,
         /// <summary>
         /// Millivolt peak to peak
         /// </summary>
         [EnumEntryLabel(typeof(PrireLin.Services.Strings), "UNIT_MILLIVOLT_PEAK_PEAK", "81ec7f08-e83e-4937-89b7-66a26ab1873b", "mVpp", "Unit: Millivolt peak to peak")] mVpp = 21,
         /// <summary>
         /// A plain number (count), shown without a unit
         /// </summary>
         [EnumEntryLabel(typeof(PrireLin.Services.Strings), "UNIT_NUMBER", "5cace4d1-b41d-467e-9558-9fe795a5db27", "", "Unit: Number")] number = 22,
         /// <summary>
         /// The ZenraFen device model's (014) names of these units
         /// </summary>
         UnitPercent = Percent,
         percent = Percent,
         PERCENT_OF_RANGE = Percent,
         Percentage = Percent,
         mA = Milliampere,
         Current = Milliampere,
         V = Volt,
         VoltageDirectCurrent = Volt,
         mV = Millivolt,
         Second = Seconds,
         s = Seconds,
         Microsecond = Microseconds,
         MicroSecond = Microseconds,
         us = Microseconds,
         /// <summary>
         /// Units the ZenraFen device model (014) names that have no member above (numbers chosen here)
         /// </summary>
         [EnumEntryLabel] microvolt_rms = 23,
         [EnumEntryLabel] Mvrms = 24,
         [EnumEntryLabel] Power = 25,
         [EnumEntryLabel] Ohm = 26,
         [EnumEntryLabel] EngineeringUnit1 = 27,
    }
}
