/*
 * Lists the outcomes a commissioning run can end with, as an int enum nested in a static holder
 * class, so callers write CommissioningResultEnumList.CommissioningResultEnum.X. Values run
 * without gaps from 0x00 to 0x11. The first eight members carry label, help and image attributes.
 * The last ten carry only a bare label attribute, so they have no help text or image to read.
 */
#region Using Directives
using PrireLin.Frameworks.DataObjects;
#endregion

namespace Briririx.Adm.DeviceModel.DataObjects
{
    /// <summary>
    /// The class holds nothing but the nested enum and only serves as its qualifying name.
    /// </summary>
    public static class CommissioningResultEnumList
    {
        /// <summary>
        /// Backed by int, so a stored 0 maps to Undefined. An int above 0x11 still casts without
        /// error, to an unnamed value that ToString prints as a number.
        /// </summary>
        public enum CommissioningResultEnum : int
        {
            /// <summary>
            /// Undefined is the type's default value (0). Its image attribute has no arguments,
            /// while each of the seven members after it names an image.
            /// </summary>
            [PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.Adm.DeviceModel", "CommissioningResultEnum.Undefined.Label", "ab70efdf-1717-469f-bcb1-d9778329e9b0", "Undefined", "Enum Value")]
            [PrireLin.Infrastructure.Helper.EnumEntryHelp("Briririx.Adm.DeviceModel", "CommissioningResultEnum.Undefined.Help", "47714a92-c566-407c-bb1d-fdcfb60c992b", "Undefined", "Enum Value")]
            [PrireLin.Infrastructure.Helper.EnumEntryImage()]
            Undefined = 0x00,

            /// <summary>
            /// Each of the first eight members passes the same default text to its label and its
            /// help attribute; only the key suffix (.Label or .Help) and the third argument differ.
            /// </summary>
            [PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.Adm.DeviceModel", "CommissioningResultEnum.SystemSuccessful.Label", "4d5a820f-935a-41a1-b10c-2ada2d43316e", "System Commissioning completed successfully.", "Enum Value")]
            [PrireLin.Infrastructure.Helper.EnumEntryHelp("Briririx.Adm.DeviceModel", "CommissioningResultEnum.SystemSuccessful.Help", "a2f6ee39-3e1b-4f83-9540-0347c1b0155d", "System Commissioning completed successfully.", "Enum Value")]
            [PrireLin.Infrastructure.Helper.EnumEntryImage("PrireLin.CommonImages", "Wizard.Result.Success.64px.Shadow")]
            SystemSuccessful = 0x01,

            [PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.Adm.DeviceModel", "CommissioningResultEnum.SegmentSuccessful.Label", "9337f61c-09e3-4e7a-8f28-e4053109511c", "Segment Commissioning completed successfully.", "Enum Value")]
            [PrireLin.Infrastructure.Helper.EnumEntryHelp("Briririx.Adm.DeviceModel", "CommissioningResultEnum.SegmentSuccessful.Help", "cada9aa1-b51b-44c2-8d37-896a8ce40901", "Segment Commissioning completed successfully.", "Enum Value")]
            [PrireLin.Infrastructure.Helper.EnumEntryImage("PrireLin.CommonImages", "Wizard.Result.Success.64px.Shadow")]
            SegmentSuccessful = 0x02,

            /// <summary>
            /// Canceled, Error, ConnectionBreak and NoBaseline share the error image, and
            /// SystemSuccessful, SegmentSuccessful and NotCommissionable share the success image,
            /// so the image alone cannot tell a canceled run from a failed one.
            /// </summary>
            [PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.Adm.DeviceModel", "CommissioningResultEnum.Canceled.Label", "1daf6462-3c10-4e9e-9286-27c499ac6e9d", "Commissioning was canceled.", "Enum Value")]
            [PrireLin.Infrastructure.Helper.EnumEntryHelp("Briririx.Adm.DeviceModel", "CommissioningResultEnum.Canceled.Help", "42942496-1156-4a7c-a0b2-a74153772104", "Commissioning was canceled.", "Enum Value")]
            [PrireLin.Infrastructure.Helper.EnumEntryImage("PrireLin.CommonImages", "Wizard.Result.Error.64px.Shadow")]
            Canceled = 0x03,

            /// <summary>
            /// Error (4) is a separate value from CriticalError (0x0F) further down, so a check for
            /// failed runs must name each one it means to match.
            /// </summary>
            [PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.Adm.DeviceModel", "CommissioningResultEnum.Error.Label", "6f92a9f6-3015-4e87-b3fd-2f19d91067de", "Commissioning was canceled due to an error.", "Enum Value")]
            [PrireLin.Infrastructure.Helper.EnumEntryHelp("Briririx.Adm.DeviceModel", "CommissioningResultEnum.Error.Help", "9c4b07d3-3a9b-4139-b7fe-2a0b8859c33c", "Commissioning was canceled due to an error.", "Enum Value")]
            [PrireLin.Infrastructure.Helper.EnumEntryImage("PrireLin.CommonImages", "Wizard.Result.Error.64px.Shadow")]
            Error = 0x04,

            [PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.Adm.DeviceModel", "CommissioningResultEnum.ConnectionBreak.Label", "8a1c34f4-878f-48b3-a5e0-f15c6c49b1e7", "Commissioning was canceled due to a connection break.", "Enum Value")]
            [PrireLin.Infrastructure.Helper.EnumEntryHelp("Briririx.Adm.DeviceModel", "CommissioningResultEnum.ConnectionBreak.Help", "fe49d8df-1751-492e-abc6-65bd18c9a7a3", "Commissioning was canceled due to a connection break.", "Enum Value")]
            [PrireLin.Infrastructure.Helper.EnumEntryImage("PrireLin.CommonImages", "Wizard.Result.Error.64px.Shadow")]
            ConnectionBreak = 0x05,

            [PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.Adm.DeviceModel", "CommissioningResultEnum.NoBaseline.Label", "5751a596-a240-4152-a957-e06c413b886a", "Commissioning ended with not ignored errors. No baseline was set.", "Enum Value")]
            [PrireLin.Infrastructure.Helper.EnumEntryHelp("Briririx.Adm.DeviceModel", "CommissioningResultEnum.NoBaseline.Help", "63d19f03-2a82-4bd7-b42f-c89b481bfa16", "Commissioning ended with not ignored errors. No baseline was set.", "Enum Value")]
            [PrireLin.Infrastructure.Helper.EnumEntryImage("PrireLin.CommonImages", "Wizard.Result.Error.64px.Shadow")]
            NoBaseline = 0x06,

            /// <summary>
            /// NotCommissionable shows the success image even though its text says the segment type
            /// cannot be commissioned.
            /// </summary>
            [PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.Adm.DeviceModel", "CommissioningResultEnum.NotCommissionable.Label", "ac6505e0-3371-48db-9589-8c88a74c9ea3", "Commissioning completed successfully but segment type is not commissionable.", "Enum Value")]
            [PrireLin.Infrastructure.Helper.EnumEntryHelp("Briririx.Adm.DeviceModel", "CommissioningResultEnum.NotCommissionable.Help", "7a08c004-c6ad-4f97-a26d-d13b97328ce1", "Commissioning completed successfully but segment type is not commissionable.", "Enum Value")]
            [PrireLin.Infrastructure.Helper.EnumEntryImage("PrireLin.CommonImages", "Wizard.Result.Success.64px.Shadow")]
            NotCommissionable = 0x07,

            /// <summary>
            /// The outcomes the ZenraFen (014) and FDH1 (056) commissioning containers set; they carry no
            /// text of their own (the list shows their member names).
            /// </summary>
            [PrireLin.Infrastructure.Helper.EnumEntryLabel]
            Idle = 0x08,
            /// <summary>
            /// Successful (9) and Success (0x0D) differ from each other and from SystemSuccessful
            /// and SegmentSuccessful, so a test that names one of them misses the others.
            /// </summary>
            [PrireLin.Infrastructure.Helper.EnumEntryLabel]
            Successful = 0x09,
            [PrireLin.Infrastructure.Helper.EnumEntryLabel]
            Unsuccessful = 0x0A,
            /// <summary>
            /// CanceledWithWarnings (0x0B) and Canceled (3) are unrelated values when compared.
            /// </summary>
            [PrireLin.Infrastructure.Helper.EnumEntryLabel]
            CanceledWithWarnings = 0x0B,
            /// <summary>
            /// None is 0x0C, not zero. Undefined holds 0, so a default-initialized field reads as
            /// Undefined, not as None.
            /// </summary>
            [PrireLin.Infrastructure.Helper.EnumEntryLabel]
            None = 0x0C,
            [PrireLin.Infrastructure.Helper.EnumEntryLabel]
            Success = 0x0D,
            [PrireLin.Infrastructure.Helper.EnumEntryLabel]
            CommunicationNIdle = 0x0E,
            [PrireLin.Infrastructure.Helper.EnumEntryLabel]
            CriticalError = 0x0F,
            [PrireLin.Infrastructure.Helper.EnumEntryLabel]
            NoDevice = 0x10,
            /// <summary>
            /// Interrupted, at 0x11, ends the range; a member added after it without an explicit
            /// value gets 0x12.
            /// </summary>
            [PrireLin.Infrastructure.Helper.EnumEntryLabel]
            Interrupted = 0x11
        }
    }
}
