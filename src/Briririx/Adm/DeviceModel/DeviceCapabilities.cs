namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Capability bits of the device ($.Capabilities) that data objects require
    /// (RequiredCapabilities). Bits 1 to 64 are the firmware features DeviceIdentificationContainer
    /// reads (revision 5, node coupler alarms, trunk alarms, oscilloscope trigger result, 32-bit
    /// data length, extended data request, 2290 mV amplitude); UnitModule, the next bit, marks a
    /// device with a module trigger output for an external oscilloscope.
    /// </summary>
    public static class DeviceCapabilities
    {
        public const ulong UnitModule = 128UL;
    }
}
