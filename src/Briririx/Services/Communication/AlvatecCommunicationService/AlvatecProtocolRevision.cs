using AlleLix;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
    /// <summary>
    /// Logical revision order; invalid is 0, so a default-initialized value counts as invalid.
    /// </summary>
    public enum EnumAlvatecProtocolRevision
    {
        invalid,
        first,
        second,
        third,
        fourth,
        fifth,

        /// <summary>
        /// The names the ALVATEC comm server (009) gives the same revisions: None/Undefined is
        /// invalid; VersionXY is ALVATEC protocol revision X.Y (2.0-2.2, 2.3-2.4, 2.5, 2.6, 2.7 and
        /// later); REV_x_y_z names the revision of an ALVATEC release by the comm server's
        /// expectations: 2.3.0 the first with device connections (protocol 2.5), 2.4.0 the one it
        /// expects (protocol 2.7, as its proxy expects).
        /// </summary>
        None = invalid,
        Undefined = invalid,
        Version21 = first,
        Version23 = second,
        REV_2_3_0 = third,
        REV_2_4_0 = fifth,
        Version25 = third,
        Version26 = fourth,
        Version27 = fifth
    };

    /// <summary>
    /// Pairs the logical enum value with the revision as reported by the device.
    /// </summary>
    public struct AlvatecProtocolRevision
    {
        public EnumAlvatecProtocolRevision LogicalRevision;                 // logical representation
        public Revision AlvatecRevision;                                    // physical representation
    };
}
