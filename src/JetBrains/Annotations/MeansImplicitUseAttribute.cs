using System;

namespace JetBrains.Annotations
{
    /// <summary>
    /// Marks an attribute whose use on a symbol means the symbol is used implicitly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class MeansImplicitUseAttribute : Attribute
    {
    }
}
