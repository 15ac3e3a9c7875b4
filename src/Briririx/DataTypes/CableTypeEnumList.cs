using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes
{
    /// <summary>
    /// Choices for the fieldbus cable type of a segment (segment topology settings). Each choice but
    /// the user-defined one names a cable of the segment planner's device catalogue by its id.
    /// </summary>
    public class CableTypeEnumList
    {
        public enum CableTypeEnum
        {
            [EnumEntryLabel]
            TypeA = 0,
            /// <summary>A cable given by its resistance only (no catalogue entry).</summary>
            [EnumEntryLabel]
            Generic = 1
        }

        /// <summary>The user-defined cable: its resistance is entered by the user.</summary>
        public const CableTypeEnum User = CableTypeEnum.Generic;

        /// <summary>
        /// The catalogue id of a cable type; null for the user-defined cable, which has no entry.
        /// </summary>
        public static string GetId(CableTypeEnum cableType)
        {
            switch (cableType)
            {
                case CableTypeEnum.TypeA:
                    return "TypeA";
                default:
                    return null;
            }
        }

        /// <summary>
        /// The cable type of a catalogue id (exact: the id as GetId gives it; else also a device name
        /// that contains the id, in any case). An unknown id is the user-defined cable.
        /// </summary>
        public static CableTypeEnum GetEnum(string id, bool exact)
        {
            foreach (CableTypeEnum cableType in System.Enum.GetValues(typeof(CableTypeEnum)))
            {
                if (IdMatches(GetId(cableType), id, exact))
                    return cableType;
            }
            return User;
        }

        internal static bool IdMatches(string catalogueId, string id, bool exact)
        {
            if (catalogueId == null || id == null)
                return false;
            if (exact)
                return catalogueId == id;
            return id.ToUpperInvariant().IndexOf(catalogueId.ToUpperInvariant(), System.StringComparison.Ordinal) >= 0;
        }
    }
}
