/*
 * Lists the commissioning status codes as int-backed values, each tagged with a parameterless
 * EnumEntryLabelAttribute. The codes sit in separate bands with gaps between them: 0 to 3, then 17
 * to 21, then 33, then 241 to 244, and 255 last for UnknownError.
 */
#region Using directives

#endregion

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    /// <summary>
    ///  Element <see cref="CommissioningStatusEnum"/> is the Commissioning status enumeration
    /// </summary>
    public enum CommissioningStatusEnum
    {
        /// <summary>
        /// Idle is 0 and is therefore the type's default value, so an unset status reads as Idle.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute()]
        Idle = 0,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute()]
        Running = 1,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute()]
        SnapshotSuccess = 2,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute()]
        CommissioningSuccess = 3,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute()]
        UIModeOnOtherSegment = 17,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute()]
        NVDirty = 18,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute()]
        SegmentDisabled = 19,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute()]
        TooManyNodes = 20,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute()]
        OscilloscopeRunning = 21,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute()]
        NoValidSnapshotFound = 33,
        /// <summary>
        /// Codes 241 to 244 run one after another. The numbers 245 to 254 have no member, so
        /// casting such a number gives an unnamed value rather than an error.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute()]
        InvalidAdmResponse = 241,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute()]
        TooManyFieldDevices = 242,
        /// <summary>
        /// The failures the commissioning command ends with the device's own result (its numbers are
        /// not in the repository; chosen here in the error band).
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute()]
        CommissioningError = 243,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute()]
        HardwareProblem = 244,
        /// <summary>
        /// UnknownError takes 255, the largest value a single byte can hold.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute()]
        UnknownError = 255
    }
}
