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
        fifth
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
