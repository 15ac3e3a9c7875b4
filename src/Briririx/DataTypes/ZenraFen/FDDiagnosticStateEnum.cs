using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes.ZenraFen
{
    /// <summary>
    /// The field diagnostic state of the gateway's resource block: the most severe NAMUR category
    /// with active conditions (FDDiagnosticStateDependency), or the physical-layer fault the block
    /// error combines with it (BlockErrorAndFDStateDependency).
    /// </summary>
    public enum FDDiagnosticStateEnum
    {
        [EnumEntryLabel("NOT_SUPPORTED")]
        NOT_SUPPORTED = 0,
        [EnumEntryLabel("AVAILABLE")]
        AVAILABLE = 1,
        [EnumEntryLabel("ADVISORY")]
        ADVISORY = 2,
        [EnumEntryLabel("MAINTENANCE")]
        MAINTENANCE = 3,
        [EnumEntryLabel("FAILED")]
        FAILED = 4,
        [EnumEntryLabel("SingleFail")]
        SingleFail = 5,
        [EnumEntryLabel("MultiFail")]
        MultiFail = 6,
        [EnumEntryLabel("PVFD")]
        PVFD = 7,
        [EnumEntryLabel("MinPVFD")]
        MinPVFD = 8
    }
}
