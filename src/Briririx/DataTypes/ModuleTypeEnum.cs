using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes
{
    /// <summary>
    /// The module types of an ADM segment's module slots.
    /// </summary>
    public enum ModuleTypeEnum
    {
        [EnumEntryLabel]
        MODULE_NONE_EN
    }
}
