using System;
using System.Reflection;

namespace ALVATEC.NorleRix
{
    public class AlvatecOpcVersion
    {
        /// <summary>
        /// Filled by the static initializer, so every read returns the same string computed once
        /// per process.
        /// </summary>
        public static readonly string Version = GetVersion();

        private static string GetVersion()
        {
            var assembly = typeof(AlvatecOpcVersion).Assembly;
            var assemblyVersion = assembly.GetName().Version;
            if(assemblyVersion != null && assemblyVersion != new Version(0, 0, 0, 0))
            {
                return assemblyVersion.ToString();
            }
            var informationalAttributes = assembly.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), true) as AssemblyInformationalVersionAttribute[];
            if(informationalAttributes != null && informationalAttributes.Length > 0 && informationalAttributes[0] != null)
            {
                return informationalAttributes[0].InformationalVersion;
            }
            // Whichever matching attribute comes first in the returned order wins, whether it is a
            // plain or an informational version.
            var attributes =  assembly.GetCustomAttributes(true);
            foreach(var attribute in attributes)
            {
                var versionAttribute = attribute as AssemblyVersionAttribute;
                if(versionAttribute != null)
                {
                    return versionAttribute.Version;
                }
                var informationalAttribute = attribute as AssemblyInformationalVersionAttribute;
                if(informationalAttribute != null)
                {
                    return informationalAttribute.InformationalVersion;
                }
            }

            return "0.0.0.0";
        }
    }
}
