#region Using directives

#endregion

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    /// <summary>
    ///  Element <see cref="CommonAlarmOutputSettingsEnum"/> is the Enumeration of the CommonAlarmOutputSettings
    /// </summary>
    [global::System.FlagsAttribute()]
    public enum CommonAlarmOutputSettingsEnum : uint
    {
        /// <summary>
        /// This is a flags enum with a single bit. A value of 0 means no bit is set, and no named
        /// entry covers 0.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.CommonAlarmOutputSettingsEnum.Invert", "71c56a79-ba67-4610-9e66-4e938a2c3df1", "Invert", "CommonAlarmOutputSettingsEnum")]
        Invert = 1
    }
}
