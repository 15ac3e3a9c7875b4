/*
 * Defines the device reset choices as an enum nested in an otherwise empty class. Each entry
 * carries a help attribute and a label attribute, and each of those gives a namespace, a resource
 * key, an identifier and default English text.
 */
using System;
using PrireLin.Infrastructure.Helper;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    /// <summary>
    /// Holds the reset options of the device.
    /// </summary>
    public class ResetEnumList
    {
        public ResetEnumList()
        {
        }


        /// <summary>
        /// Selection of how the device is reset
        /// </summary>
        public enum ResetEnum
        {
            /// <summary>
            /// The values are set explicitly as 0 to 2, so Default is also the value of any
            /// uninitialized ResetEnum field.
            /// </summary>
            [EnumEntryHelp("Briririx.Adm.DeviceModel", "ResetEnum.Default.Help", "f3251c25-8c5f-4dbd-81b0-46f582067987", "Default", "Enum Value")]
            [EnumEntryLabel("Briririx.Adm.DeviceModel", "ResetEnum.Default.Label", "8a4f9332-345d-48ce-8a10-bfc076b92b6d", "Default", "Enum Value")]
            Default = 0,

            [EnumEntryHelp("Briririx.Adm.DeviceModel", "ResetEnum.ResetDevice.Help", "bc03357c-23f8-43c3-ad92-47dba2ba78d0", "Reset Device", "Enum Value")]
            [EnumEntryLabel("Briririx.Adm.DeviceModel", "ResetEnum.ResetDevice.Label", "36d73213-4981-43a8-9c26-9524a17c5049", "Reset Device", "Enum Value")]
            ResetDevice = 1,

            [EnumEntryHelp("Briririx.Adm.DeviceModel", "ResetEnum.ResetDeviceAndWaitForNewFirmware.Help", "b420442e-b26a-4f20-8b36-ad2964ec0717", "Reset device and wait for new firmware", "Enum Value")]
            [EnumEntryLabel("Briririx.Adm.DeviceModel", "ResetEnum.ResetDeviceAndWaitForNewFirmware.Label", "e13a8bc7-f400-4743-9296-df60ebc23fbe", "Reset device and wait for new firmware", "Enum Value")]
            ResetDeviceAndWaitForNewFirmware = 2,
        }
    }
}
