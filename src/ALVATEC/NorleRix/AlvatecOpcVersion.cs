using System;
using System.Reflection;

namespace ALVATEC.NorleRix
{
    /// <summary>
    /// Exposes the entry version string, computed once when the type is first touched.
    /// </summary>
    public class AlvatecOpcVersion
    {
        public static readonly string Version = GetVersion();

        private static string GetVersion()
        {
            var assembly = typeof(AlvatecOpcVersion).Assembly;
            // Typed lookup first; the assembly version attribute wins over the informational one
            // when both are present.
            var attributes1 = assembly.GetName().Version;
            if(attributes1 != null && attributes1 != new Version(0, 0, 0, 0))
            {
                return attributes1.ToString();
            }
            var attributes2 = assembly.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), true) as AssemblyInformationalVersionAttribute[];
            if(attributes2 != null && attributes2.Length > 0 && attributes2[0] != null)
            {
                return attributes2[0].InformationalVersion;
            }
            // Fallback scan of every attribute in declaration order, taking whichever version kind
            // appears first.
            var attributes =  assembly.GetCustomAttributes(true);
            foreach(var attribute in attributes)
            {
                var version1 = attribute as AssemblyVersionAttribute;
                if(version1 != null)
                {
                    return version1.Version;
                }
                var version2 = attribute as AssemblyInformationalVersionAttribute;
                if(version2 != null)
                {
                    return version2.InformationalVersion;
                }
            }

            // Returned when no version attribute is found at all, so callers never get null.
            return "0.0.0.0";
        }
    }
}
