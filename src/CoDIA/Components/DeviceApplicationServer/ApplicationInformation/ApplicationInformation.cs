using System.Collections;
using System.IO;
using System.Xml;
using BrinoLin.Infrastructure.AssemblyUtils;
using BrinoLin.Infrastructure.DesignByContract;

namespace CoDIA.Components.DeviceApplicationServer.ApplicationInformation
{
    /// <summary>
    /// What a device application says of itself to its host: the Attribute elements of the Host
    /// element of its configuration (DeviceApplication.xml in its folder), e.g.
    /// "DtmInformation.SupportedLanguages", "DeviceInformation.Name", "HostInformation.Name".
    /// </summary>
    public static class ApplicationInformation
    {
        public static IDictionary GetApplicationInformation(AssemblyResolver resolver, string deviceApplicationPath, string frameworkPath)
        {
            Hashtable information = new Hashtable();
            foreach (XmlElement attribute in LoadConfiguration(deviceApplicationPath).SelectNodes("/DeviceApplication/Host/Attribute"))
                information[attribute.GetAttribute("name")] = attribute.GetAttribute("value");
            return information;
        }

        /// <summary>
        /// The configuration of the device application in the folder.
        /// </summary>
        public static XmlDocument LoadConfiguration(string deviceApplicationPath)
        {
            string file = Path.Combine(deviceApplicationPath, DeviceApplicationServer.ConfigurationFileName);
            DbC.Require(typeof(ApplicationInformation), File.Exists(file), "No device application configuration: " + file);
            XmlDocument configuration = new XmlDocument();
            configuration.Load(file);
            return configuration;
        }
    }
}
