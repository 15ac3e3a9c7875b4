using System;

namespace JetBrains.Annotations
{
    /// <summary>
    /// Marks a parameter or method whose string is a path to a file or folder.
    /// Base of the view and partial-view attributes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class PathReferenceAttribute : Attribute
    {
    }
}
