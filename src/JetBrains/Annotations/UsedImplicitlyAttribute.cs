using System;

namespace JetBrains.Annotations
{
    /// <summary>
    /// Marks a symbol as used implicitly (by reflection, serialization or a framework).
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public sealed class UsedImplicitlyAttribute : Attribute
    {
    }
}
