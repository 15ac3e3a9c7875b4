/*
 * Reads device information from a device id string in two ways. For FF, the id is a key into
 * FFDeviceReader lookups; for any other fieldbus, it is expected to be an XML DeviceInformation
 * element, the format CreatePaDeviceInformation writes and ParsePaDeviceId reads back. Each public
 * getter branches on the fieldbus type first. When nothing can be read, a getter falls back to the
 * id itself, an empty string or null.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml;
using Briririx.Services.CommonLibrary;
using Briririx.DataTypes;
using PrireLin.Services.ProtocolSpecific.Profibus;

namespace Briririx.Services.Snapshot
{
    public static class DeviceDbHelper
    {
        /// <summary>
        /// A null or empty id is rejected before any lookup. For FF, only the manufacturer lookup
        /// is checked. Other fieldbus types return true without parsing the XML, so true there does
        /// not mean ParsePaDeviceId will succeed.
        /// </summary>
        public static bool CanParse(string deviceId, FieldbusTypeEnum fieldbusType)
        {
            if (string.IsNullOrEmpty(deviceId))
            {
                return false;
            }

            if (fieldbusType == FieldbusTypeEnum.FF)
            {
				return FFDeviceReader.GetInstance().getDevType(deviceId, FFDeviceReader.enumFFDeviceInformation.Manfacturer) != FFDeviceReader.getUnknownType();
            }

            return true;
        }

        /// <summary>
        /// On the non-FF path, deviceId must not be null, because ParsePaDeviceId reads its Length.
        /// An id that does not parse gives String.Empty.
        /// </summary>
        public static string GetManufacturer(string deviceId, FieldbusTypeEnum fieldbusType)
        {
            if (fieldbusType == FieldbusTypeEnum.FF)
            {
                return FFDeviceReader.GetInstance().getDevType(deviceId, FFDeviceReader.enumFFDeviceInformation.Manfacturer);
            }

            string manufacturer;
            string description;
            string serial;
            byte[] rawData;
            if (ParsePaDeviceId(deviceId, out manufacturer, out description, out serial, out rawData))
            {
                return manufacturer;
            }

            return String.Empty;
        }

        /// <summary>
        /// An FF id is already the device id. For other fieldbuses, the Description attribute takes
        /// its place, and an id that does not parse is returned unchanged.
        /// </summary>
        public static string GetDeviceId(string deviceId, FieldbusTypeEnum fieldbusType)
        {
            if (fieldbusType == FieldbusTypeEnum.FF)
            {
                return deviceId;
            }

            string manufacturer;
            string description;
            string serial;
            byte[] rawData;
            if (ParsePaDeviceId(deviceId, out manufacturer, out description, out serial, out rawData))
            {
                return description;
            }

            return deviceId;
        }

        public static string GetType(string deviceId, FieldbusTypeEnum fieldbusType)
        {
			if (fieldbusType == FieldbusTypeEnum.FF)
			{
				string manufacturer = FFDeviceReader.GetInstance().getDevType(deviceId, FFDeviceReader.enumFFDeviceInformation.Manfacturer);
				string type = FFDeviceReader.GetInstance().getDevType(deviceId, FFDeviceReader.enumFFDeviceInformation.Type);
				string function = FFDeviceReader.GetInstance().getDevType(deviceId, FFDeviceReader.enumFFDeviceInformation.Function);

				// The result is three lines, manufacturer, type and function, separated by
				// Environment.NewLine, built when at least one lookup is known. Unknown parts
				// still appear as the reader's unknown text, and the result is empty only when all
				// three are unknown.
				if (manufacturer != FFDeviceReader.getUnknownType() ||
				    type != FFDeviceReader.getUnknownType() ||
				    function != FFDeviceReader.getUnknownType())
				{
					var sb = new StringBuilder();
					sb.AppendLine(manufacturer);
					sb.AppendLine(type);
					sb.Append(function);
					return sb.ToString();
				}

				return string.Empty;
			}

            string manufacturerString;
            string descriptionString;
            string serialString;
            byte[] rawData;
            if (ParsePaDeviceId(deviceId, out manufacturerString, out descriptionString, out serialString, out rawData))
            {
                return ToPaString(manufacturerString, descriptionString, serialString);
            }

            return deviceId;
        }

        public static string GetDeviceInformationText(string deviceId, FieldbusTypeEnum fieldbusType)
        {
			if (fieldbusType == FieldbusTypeEnum.FF)
			{
				string manufacturer = FFDeviceReader.GetInstance().getDevType(deviceId, FFDeviceReader.enumFFDeviceInformation.Manfacturer);
				string type = FFDeviceReader.GetInstance().getDevType(deviceId, FFDeviceReader.enumFFDeviceInformation.Type);
				string function = FFDeviceReader.GetInstance().getDevType(deviceId, FFDeviceReader.enumFFDeviceInformation.Function);

				// Unlike GetType, this FF text starts with an "Id: " line and puts manufacturer
				// and type on one line. When all three lookups are unknown, it falls back to
				// deviceId instead of an empty string.
				if (manufacturer != FFDeviceReader.getUnknownType() ||
				    type != FFDeviceReader.getUnknownType() ||
				    function != FFDeviceReader.getUnknownType())
				{
					var sb = new StringBuilder();
					sb.Append("Id: ");
					sb.AppendLine(deviceId);
					sb.Append(manufacturer);
					sb.Append(" ");
					sb.AppendLine(type);
					sb.Append(function);
					return sb.ToString();
				}

				return deviceId;
			}

            string manufacturerString;
            string descriptionString;
            string serialString;
            byte[] rawData;
            if (ParsePaDeviceId(deviceId, out manufacturerString, out descriptionString, out serialString, out rawData))
            {
                return ToPaString(manufacturerString, descriptionString, serialString);
            }

            return deviceId;
        }

        /// <summary>
        /// Example: manufacturer "", description "D" and serial "7" give "D", a newline and "S/N:
        /// 7", while manufacturer "M" with the same description gives "M D". The inputs come from a
        /// successful parse, where missing attributes read as empty strings, never null.
        /// </summary>
        private static string ToPaString(string manufacturer, string description, string serial)
        {
            string paString = manufacturer;
            if (description.Length > 0)
                if (paString.Length == 0)
                    paString = description;
                else
                    paString = paString + " " + description;

            if (serial.Length > 0) 
            {
                paString = paString + Environment.NewLine;
                paString = paString + String.Format("S/N: {0}", serial);
            }

            return paString;
        }

        public static byte[] GetRawData(string deviceId, FieldbusTypeEnum fieldbusType, int deviceInformationLength)
        {
            if (fieldbusType == FieldbusTypeEnum.FF)
            {
                // Encoding.ASCII turns any non-ASCII character into '?'. The id is copied into a
                // zero-filled buffer of deviceInformationLength bytes, so "AB" with length 4 gives
                // 41 42 00 00; an id longer than the buffer makes Array.Copy throw.
                byte[] asciiDeviceId = Encoding.ASCII.GetBytes(deviceId);
                var rawData = new byte[deviceInformationLength];
                Array.Copy(asciiDeviceId, 0, rawData, 0, asciiDeviceId.Length);
                return rawData;
            }

            string manufacturer;
            string serial;
            string description;
            byte[] bytes;
            if (ParsePaDeviceId(deviceId, out manufacturer, out serial, out description, out bytes))
            {
                // Only the raw bytes are used here, and their count must equal
                // deviceInformationLength. An id that does not parse returns null, not an empty
                // array.
                BrinoLin.Infrastructure.DesignByContract.DbC.Assert(typeof(DeviceDbHelper), bytes.Length == deviceInformationLength, "Incorrect amount of bytes for device information");
                return bytes;
            }

            return null;
        }

		/// <summary>
		/// Writes the XML that ParsePaDeviceId reads. The parser reads back Description, Serial,
		/// Manufacturer and RawData, while Protocol, Version and ManufacturerId are written but not
		/// read there. OuterXml starts with the XML declaration, so the result begins with "&lt;"
		/// as the parser requires.
		/// </summary>
		public static string CreatePaDeviceInformation(string description, string serial, ushort manufacturerId, byte[] rawData)
		{
			XmlDocument doc = new XmlDocument();
			XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
			doc.AppendChild(xmldecl);

			XmlElement deviceInfoElement = doc.CreateElement("DeviceInformation");
			doc.AppendChild(deviceInfoElement);

			string manufacturer;
			var profibusManufacturerInfo = ProfibusHelper.GetManufacturerInfo(manufacturerId);
			if (profibusManufacturerInfo != null && !string.IsNullOrEmpty(profibusManufacturerInfo.Name))
			{
				manufacturer = profibusManufacturerInfo.Name;
			}
			else
			{
				// When ProfibusHelper has no name, the fallback is four uppercase hex digits:
				// manufacturerId 26 gives "Id: 001A". The ManufacturerId attribute below holds the
				// same id in decimal, "26".
				manufacturer = string.Format("Id: {0:X4}", manufacturerId);
			}

			deviceInfoElement.SetAttribute("Protocol", "Profibus");
			deviceInfoElement.SetAttribute("Version", "0");
			deviceInfoElement.SetAttribute("Description", description);
			deviceInfoElement.SetAttribute("Serial", serial);
			deviceInfoElement.SetAttribute("Manufacturer", manufacturer);
			deviceInfoElement.SetAttribute("ManufacturerId", manufacturerId.ToString(CultureInfo.InvariantCulture));
			// rawData must not be null, or Convert.ToBase64String throws.
			deviceInfoElement.SetAttribute("RawData", Convert.ToBase64String(rawData));
			return doc.OuterXml;
		}

		/// <summary>
		/// Returns true only when the id starts with "&lt;" and loads as XML whose RawData decodes
		/// from Base64. Every out value starts empty.
		/// </summary>
		private static bool ParsePaDeviceId(string deviceId, out string manufacturer, out string description, out string serial, out byte[] rawData)
		{
			manufacturer = String.Empty;
			description = String.Empty;
			serial = String.Empty;
			rawData = new byte[0];

			if (deviceId.Length > 0 && deviceId.StartsWith("<"))
			{
				try
				{
					XmlDocument doc = new XmlDocument();
					// With no XmlResolver, external DTDs or entities referenced by the id are not
					// fetched while loading.
					doc.XmlResolver = null;
					doc.LoadXml(deviceId);

					// GetAttribute returns an empty string for a missing attribute, and an empty
					// RawData decodes to an empty array. If Base64 decoding fails, description,
					// serial and manufacturer already hold values while the method returns false,
					// so callers use the out values only on true.
					description = doc.DocumentElement.GetAttribute("Description");
					serial = doc.DocumentElement.GetAttribute("Serial");
					manufacturer = doc.DocumentElement.GetAttribute("Manufacturer");
					rawData = Convert.FromBase64String(doc.DocumentElement.GetAttribute("RawData"));
					return true;
				}
				catch
				{
				}
			}
			return false;
		}
	}
}
