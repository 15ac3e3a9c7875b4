using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes
{
    /// <summary>
    /// Choices for the field barrier type of a segment (segment topology settings). ToPhase (0) is a
    /// segment without field barriers; Coupler a diagnostic coupler (no catalogue entry); the others
    /// name a device of the segment planner's catalogue by its id.
    /// </summary>
    public class FiBaTypeEnumList
    {
        public enum FiBaTypeEnum
        {
            [EnumEntryLabel]
            ToPhase = 0,
            [EnumEntryLabel]
            FDXX = 1,
            [EnumEntryLabel]
            Coupler = 2,
            [EnumEntryLabel]
            Barrier = 3,
            [EnumEntryLabel]
            TransparentLBF = 4,
            [EnumEntryLabel]
            FiberOptic = 5
        }

        /// <summary>No field barrier on the segment.</summary>
        public const FiBaTypeEnum NoFiba = FiBaTypeEnum.ToPhase;
        /// <summary>Field barrier modules.</summary>
        public const FiBaTypeEnum FiBaModule = FiBaTypeEnum.FDXX;
        /// <summary>Transparent segment protectors.</summary>
        public const FiBaTypeEnum TransparentLBF = FiBaTypeEnum.TransparentLBF;
        /// <summary>Fiber optic couplers.</summary>
        public const FiBaTypeEnum FiberOptic = FiBaTypeEnum.FiberOptic;

        /// <summary>
        /// The catalogue id of a field barrier type; null for the types without a catalogue entry.
        /// </summary>
        public static string GetId(FiBaTypeEnum fiBaType)
        {
            switch (fiBaType)
            {
                case FiBaTypeEnum.FDXX:
                case FiBaTypeEnum.Barrier:
                case FiBaTypeEnum.TransparentLBF:
                case FiBaTypeEnum.FiberOptic:
                    return fiBaType.ToString();
                default:
                    return null;
            }
        }

        /// <summary>
        /// The field barrier type of a catalogue id (see CableTypeEnumList.GetEnum); an unknown id is
        /// no field barrier.
        /// </summary>
        public static FiBaTypeEnum GetEnum(string id, bool exact)
        {
            foreach (FiBaTypeEnum fiBaType in System.Enum.GetValues(typeof(FiBaTypeEnum)))
            {
                if (CableTypeEnumList.IdMatches(GetId(fiBaType), id, exact))
                    return fiBaType;
            }
            return NoFiba;
        }

        /// <summary>
        /// Whether field devices behind this field barrier type get the coupler's diagnostics (the
        /// diagnostic coupler and the field barrier modules).
        /// </summary>
        public static bool SupportsDiagnostics(int fiBaType)
        {
            return fiBaType == (int)FiBaTypeEnum.Coupler || fiBaType == (int)FiBaTypeEnum.FDXX;
        }
    }
}
