using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Briririx.DataTypes.Fdh1;

namespace Briririx.Fdh1.DeviceModel.Licensing
{
    /// <summary>
    /// The licensed FDH-1 devices the licence management keeps in the registry (one string value):
    /// their serial numbers, tags and licence keys, as XML.
    /// </summary>
    public class LicensingData
    {
        public List<Fdh1LicensingInfo> List = new List<Fdh1LicensingInfo>();

        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(LicensingData));

        public static string Serialize(LicensingData data)
        {
            using (StringWriter writer = new StringWriter())
            {
                Serializer.Serialize(writer, data);
                return writer.ToString();
            }
        }

        /// <summary>The list kept in the string; null for an empty string (nothing kept yet).</summary>
        public static LicensingData Deserialize(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }
            using (StringReader reader = new StringReader(xml))
            {
                return (LicensingData)Serializer.Deserialize(reader);
            }
        }
    }
}
