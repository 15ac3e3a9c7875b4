using System;

namespace PrireLin.Infrastructure.Helper
{
    /// <summary>
    /// Attaches a free tag object to an enum entry; EnumAttributeExtractor.GetEnumEntryTag reads it back.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class EnumEntryTagAttribute : EnumEntryAttributeBase
    {
        public readonly object Value;

        public EnumEntryTagAttribute(object tag)
        {
            Value = tag;
        }
    }
}
