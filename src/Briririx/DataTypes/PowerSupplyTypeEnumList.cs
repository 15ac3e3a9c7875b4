using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes
{
    /// <summary>
    /// Choices for the power supply of a segment (segment topology settings). Generic is a supply of
    /// 9..32 V and 1 A; the others name a power supply of the segment planner's catalogue by its id.
    /// </summary>
    public class PowerSupplyTypeEnumList
    {
        public enum PowerSupplyTypeEnum
        {
            [EnumEntryLabel]
            Generic = 0,
            [EnumEntryLabel]
            FCD21060E = 6
        }

        /// <summary>The catalogue id of a power supply type.</summary>
        public static string GetId(PowerSupplyTypeEnum powerSupplyType)
        {
            return powerSupplyType.ToString();
        }

        /// <summary>
        /// The power supply type of a catalogue id (see CableTypeEnumList.GetEnum); an unknown id is
        /// the generic power supply.
        /// </summary>
        public static PowerSupplyTypeEnum GetEnum(string id, bool exact)
        {
            foreach (PowerSupplyTypeEnum powerSupplyType in System.Enum.GetValues(typeof(PowerSupplyTypeEnum)))
            {
                if (CableTypeEnumList.IdMatches(GetId(powerSupplyType), id, exact))
                    return powerSupplyType;
            }
            return PowerSupplyTypeEnum.Generic;
        }
    }
}
