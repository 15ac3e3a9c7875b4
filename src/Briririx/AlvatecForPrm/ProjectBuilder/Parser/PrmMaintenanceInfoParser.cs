/*
 * Reads a device XML file and groups its FF-H1 device masters by DevicePath, so devices can later
 * be looked up by a segment's device path. ParseDeviceTags must run before
 * GetDeviceTagsForSegment, because it creates the map. Each entry gets an address, ids, a tag and
 * a ten-character code built from the six-digit manufacturer id and the four-digit device type.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Infrastructure.Helper;
using Briririx.Shared.Gui.ProjectBuilder.Data;
using Briririx.AlvatecForPrm.OfflineGui.Parser;

namespace Briririx.AlvatecForPrm.ProjectBuilder.Parser
{
	public class PrmMaintenanceInfoParser : IDeviceTagParser
	{
		#region IDeviceTagParser Members

		private readonly string filename;
		private Dictionary<string, ICollection<DeviceInfo>> devicePathToDevicesMap;
		public PrmMaintenanceInfoParser(string filename)
		{
			this.filename = filename;
		}

		public void ParseDeviceTags()
		{
			ExtendedXmlDocument doc = new ExtendedXmlDocument();
			doc.XmlResolver = null;
			doc.Load(filename);
			XmlNodeList list = doc.SelectNodes("//DeviceMaster[Device/CommType='FF-H1']/DevicePath");
			devicePathToDevicesMap = new Dictionary<string, ICollection<DeviceInfo>>();
			foreach (XmlNode node in list)
			{
				// Duplicate paths are skipped, so each path is queried only once. Masters with an
				// empty Address are left out of the inner query.
				if (!devicePathToDevicesMap.ContainsKey(node.InnerText))
				{
					XmlNodeList innerList = doc.SelectNodes(string.Format("//DeviceMaster[Device/CommType='FF-H1' and DevicePath={0} and Address!='']", ToXPathLiteral(node.InnerText)));
					List<DeviceInfo> devices = new List<DeviceInfo>(innerList.Count);
					foreach (XmlNode innerNode in innerList)
					{
						try
						{
							string addressText = innerNode.SelectSingleNode("Address").InnerText;
							int address;
							// "0x1A" is parsed as hex and gives 26, and any other text is parsed
							// as decimal.
							if (addressText.ToLower().StartsWith("0x"))
							{
								address = Convert.ToInt32(addressText, 16);
							}
							else
							{
								address = int.Parse(addressText);
							}
							string tag = innerNode.SelectSingleNode("Device/DeviceTag").InnerText;
							string deviceID = innerNode.SelectSingleNode("Device/DeviceID").InnerText;
							string revision = innerNode.SelectSingleNode("Device/Revision").InnerText;
							string devType = innerNode.SelectSingleNode("DeviceType").InnerText;
							string mID = innerNode.SelectSingleNode("ManufacturerID").InnerText;
							// Device type is reduced to four hex digits: "0x1A" becomes "001A",
							// decimal "26" becomes "001a", and a longer value keeps its last four
							// characters. Manufacturer id below is handled the same way with six
							// digits.
							if (devType.Length > 0)
							{
								if (devType.ToLower().StartsWith("0x"))
								{
									devType = devType.Remove(0, 2);
								}
								else
								{
									uint value;
									if (uint.TryParse(devType, out value))
									{
										devType = value.ToString("x4");
									}
								}

								if (devType.Length > 4)
								{
									devType = devType.Substring(devType.Length - 4, 4);
								}
								else
								{
									devType = devType.PadLeft(4, '0');
								}
							}
							if (mID.Length > 0)
							{
								if (mID.ToLower().StartsWith("0x"))
								{
									mID = mID.Remove(0, 2);
								}
								else
								{
									uint value;
									if (uint.TryParse(mID, out value))
									{
										mID = value.ToString("x6");
									}
								}

								if (mID.Length > 6)
								{
									mID = mID.Substring(mID.Length - 6, 6);
								}
								else
								{
									mID = mID.PadLeft(6, '0');
								}
							}
							devices.Add(new DeviceInfo(address, deviceID, revision, tag, mID + devType, DataTypes.ALVATECTopology.DeviceStatusFlags.None));
						}
						catch
						{
							// A missing child element or an unparsable address ends up here, and
							// the device is logged and skipped.
							Log.Warn(this, "Found invalid FF-H1 device. Device Tag could not be imported: " + innerNode.InnerText, null);
						}
					}
					devicePathToDevicesMap.Add(node.InnerText, devices);
				}
			}
		}

		
		/// <summary>
		/// Returns null when the segment's device path is not in the map.
		/// </summary>
		public ICollection<DeviceInfo> GetDeviceTagsForSegment(Segment seg)
		{
			ICollection<DeviceInfo> devicesTags;
			if (devicePathToDevicesMap.TryGetValue(seg.Device.DevicePath, out devicesTags))
			{
				return devicesTags;
			}
			return null;
		}

		#endregion

		private static string ToXPathLiteral(string value)
		{
			if (value.IndexOf('\'') < 0)
			{
				return "'" + value + "'";
			}
			if (value.IndexOf('"') < 0)
			{
				return "\"" + value + "\"";
			}
			return "concat('" + value.Replace("'", "',\"'\",'") + "')";
		}
	}
}
