using System;

namespace PrireLin.Components.GUI.Xceed
{
    /// <summary>
    /// The licence keys of the Xceed components, by component licenser type. No key ships with
    /// the first commit, so none is known: the result is null.
    /// </summary>
    public static class Licenses
    {
        public static string GetLicense(Type licenserType)
        {
            return null;
        }
    }
}
