/*
 * Checks a project XmlDocument against the decrypted device database, sorts its segment devices by
 * group, and measures the trunk between the first two terminators. The constructor walks each
 * PojectData/Segment//Device node, wraps the node's parent in a TopologyElement keyed by its Key
 * attribute, and resolves group and ID references through the SegmentXPath and DeviceXPath stored
 * in the project. CalcTrunkData then runs the recursive FindChildren search and sums cable length
 * and resistance as the recursion unwinds. The results are only read back through the properties.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;

namespace Briririx.Services.CommonLibrary.SegmentChecker
{
	public class ProjectLoader
	{
		private readonly ushort _endDevices;
		/// <summary>
		/// Parsed from the InnerText of the project's UserEndDevices node and used only as a
		/// fallback in GetCableIdRef.
		/// </summary>
		private readonly XmlDocument _userDatabase = new XmlDocument();
        /// <summary>
        /// Add throws on a duplicate Key, and FindChildren indexes this map directly, so every key
        /// named as a spur, input or output must be registered here.
        /// </summary>
        private readonly Dictionary<string, TopologyElement> _devices = new Dictionary<string, TopologyElement>();
		/// <summary>
		/// Keys in document order; the constructor uses only the first two.
		/// </summary>
		private readonly List<string> _terminators = new List<string>();
		private readonly XmlDocument _project = new XmlDocument();
		private readonly XmlDocument _database = new XmlDocument();
		/// <summary>
		/// When several power supplies match, each one overwrites this, so the last one found is
		/// kept.
		/// </summary>
		private readonly string _powerSupply = string.Empty;
		private readonly List<string> _couplers = new List<string>();
		private readonly List<string> _diagnosisSurgeProtectors = new List<string>();
		private double _trunkLen;
		private double _trunkRes;
		private string[] _trunkCables;

		public ProjectLoader(PFSegPlanLoader database, XmlDocument projectFilename)
		{
			BrinoLin.Infrastructure.DesignByContract.DbC.RequireParameterNotNull(this, database.Document);

            _project = projectFilename;
            _database = database.Document;

            // user end devices using the geerc templates are saved in the segplan XML
            // doc and need to be loaded explicitly.
            XmlNode userEndDevices = _project.SelectSingleNode("PojectData/DeviceCatalogEditorData/UserEndDevices");
            // The node has to exist and its text has to be XML; otherwise this throws.
            _userDatabase.LoadXml(userEndDevices.InnerText);

            foreach (XmlNode device in _project.SelectNodes("PojectData/Segment//Device"))
            {
                var found = false;

                // The parent of the Device node is wrapped, so TopologyElement paths such as
                // "Device/@SegmentXPath" start one level above it.
                var element = new TopologyElement(device.ParentNode);
                _devices.Add(element.Key(), element);

                // Generic end devices are still in _devices so the trunk search can pass through
                // them, but they are not grouped, counted or tested as terminators.
                if (!element.IsGenericEndDevice())
                {
                    // Empty when the database lookup fails, which matches no branch and leads to
                    // the warning.
                    string group = GetDeviceGroup(element);

                    if (group == "PowerSupply")
                    {
                        string id = GetDeviceIdRef(element);
                        if (id != string.Empty)
                        {
                            _powerSupply = id;
                            found = true;
                        }
                    }
                    else if (group == "FieldBusBarrier" || group == "SegmentProtector")
                    {
                        string id = GetDeviceIdRef(element);
                        if (id != string.Empty)
                        {
                            _couplers.Add(id);
                            found = true;
                        }
                    }
                    else if (group == "LPBarrier")
                    {
                        // A low-power barrier counts only when the project instance carries a
                        // DiagnosisCurrent value.
                        if (device.SelectSingleNode("Data/DeviceData/DiagnosisCurrent") != null)
                        {
                            string id = GetDeviceIdRef(element);
                            if (id != string.Empty)
                            {
                                _diagnosisSurgeProtectors.Add(id);
                                found = true;
                            }
                        }
                    }
                    else if (group == "EndDevice")
                    {
                        // End devices are counted without resolving an ID.
                        _endDevices++;
                        found = true;
                    }

                    // Runs for every non-generic device whatever its group; a device of group
                    // "Terminator" matches no branch above and so also reaches the warning.
                    if (IsTerminator(element))
                        _terminators.Add(element.Key());

                    if (!found)
                        BrinoLin.Infrastructure.Logging.Log.Warn(this,
                            "Found unknown device in device group " + group + Environment.NewLine +
                            element.Device.InnerXml, null);
				}
			}

			// Needs at least two terminators, or the indexer throws; any terminators past the
			// second are ignored.
			CalcTrunkData(_terminators[0], _terminators[1]);
		}

		public string PowerSupply
		{
		    get { return _powerSupply; }
		}

		/// <summary>
		/// Returns the stored array itself, unlike Couplers and DiagnosisSurgeProtectors, which
		/// return a new copy on each call.
		/// </summary>
		public string[] TrunkCables
		{
		    get { return _trunkCables; }
		}

		public string[] Couplers
		{
		    get { return _couplers.ToArray(); }
		}

        /// <summary>
        /// Calculated trunk length (m).
        /// </summary>
        /// <returns></returns>
		public double TrunkLength
		{
		    get { return _trunkLen; }
		}

        /// <summary>
        /// Calculated trunk resistance (ohm/km).
        /// </summary>
        /// <returns></returns>
		public double TrunkResistance
		{
		    get { return _trunkRes; }
		}

		public string[] DiagnosisSurgeProtectors
		{
		    get { return _diagnosisSurgeProtectors.ToArray(); }
		}

		public ushort EndDevices
		{
		    get { return _endDevices; }
		}

        /// <summary>
        /// Search for a way from one bus terminator the the other one.
        /// All lengths and resistances on the way are summed up.
        /// </summary>
        /// <param name="currentPos"></param>
        /// <param name="searchFor"></param>
        /// <param name="ignoreChild"></param>
        /// <param name="length"></param>
        /// <param name="resistance"></param>
        /// <param name="cables"></param>
        /// <returns></returns>
		private bool FindChildren(string currentPos, string searchFor, string ignoreChild, ref double length, ref double resistance, ref List<string> cables)
		{
			if (currentPos == searchFor) return true;

			TopologyElement elementCurr = _devices[currentPos];

			// Order of search: spurs, then the output, then the input.
			foreach (string spurKey in elementCurr.SpurKeys())
			{
				// ignoreChild is the element we came from, so the walk does not step straight
				// back.
				if (spurKey == ignoreChild) continue;

				if (FindChildren(spurKey, searchFor, currentPos, ref length, ref resistance, ref cables))
				{
                    //// update cable length
					string id;
					double sublen, subres;
					// For a spur step the child's cable is counted.
					GetCableData(_devices[spurKey], out id, out sublen, out subres);
					length += sublen;
					resistance += subres;
					// Each cable ID is listed once, while length and resistance are still added
					// for every segment that uses it.
					if (!cables.Contains(id)) cables.Add(id);
					return true;
				}
			}

			// An empty key means no neighbour on that side.
			string nextDeviceOutputKey = elementCurr.OutputKey();
			string nextDeviceInputKey = elementCurr.InputKey();

			if (nextDeviceOutputKey.Length > 0 && nextDeviceOutputKey != ignoreChild && FindChildren(nextDeviceOutputKey, searchFor, currentPos, ref length, ref resistance, ref cables))
			{
				// update cable length
				string id;
				double sublen, subres;
				GetCableData(_devices[nextDeviceOutputKey], out id, out sublen, out subres);
				length += sublen;
				resistance += subres;
				if (!cables.Contains(id)) cables.Add(id);
				return true;
			}

			if (nextDeviceInputKey.Length > 0 && nextDeviceInputKey != ignoreChild && FindChildren(nextDeviceInputKey, searchFor, currentPos, ref length, ref resistance, ref cables))
			{
				// update cable length
				string id;
				double sublen, subres;
				// For an input step the current element's own cable is counted, so each hop adds
				// exactly one element's cable.
				GetCableData(elementCurr, out id, out sublen, out subres);
				length += sublen;
				resistance += subres;
				if (!cables.Contains(id)) cables.Add(id);
				return true;
			}

			// Dead end: totals are only added on the way back from a successful branch, so they
			// stay unchanged here.
			return false;
		}

		private void CalcTrunkData(string start, string end)
		{
			double len = 0.0;
			double res = 0.0;
			var cables = new List<string>();

            // The result is ignored; if no path is found, len and res stay 0.
            FindChildren(start, end, string.Empty, ref len, ref res, ref cables);

            _trunkLen = len;

            _trunkCables = cables.ToArray();

            double lenInKilometers = len / 1000d;
            // Example: 500 m and 22 ohm give 22 / 0.5 = 44 ohm/km; a length of 0 gives NaN or
            // infinity, not an exception.
            _trunkRes = res / lenInKilometers;
        }

		private void GetCableData(TopologyElement e, out string id, out double len, out double res)
		{
			len = e.CableLength();
			
			//
			// Bugfix 09.08.04: 
			// XML stores the length in meters (m) but the resistance in ohm/km. As the 
			// overall resistance is calculated using ohm/m, the length has to be recalculated
			// to km first.
            //
			const int meterPerKilometer = 1000;
			// Example: 200 m at 44 ohm/km gives 44 / 1000 * 200 = 8.8 ohm.
			res = e.CableResistance() / meterPerKilometer * len;
			id = GetCableIdRef(e);
		}

		private string GetDeviceGroup(TopologyElement element)
		{
			// The segment is found in the database, then the device is found relative to it.
			XmlNode node = _database.SelectSingleNode(element.SegmentXPath());
			if (node != null)
			{
				XmlNode devNode = node.SelectSingleNode(element.DeviceXPath());
				// The group is an attribute of the device node's parent; a missing deviceGroupType
				// attribute throws here.
				if (devNode != null && devNode.ParentNode != null && devNode.ParentNode.Attributes != null)
				    return devNode.ParentNode.Attributes["deviceGroupType"].Value;
			}
			return string.Empty;
		}

		private string GetDeviceIdRef(TopologyElement element)
		{
			XmlNode node = _database.SelectSingleNode(element.SegmentXPath());
			if (node != null)
			{
				XmlNode devNode = node.SelectSingleNode(element.DeviceXPath());
				if (devNode != null && devNode.Attributes != null) return devNode.Attributes["deviceIDRef"].Value;
			}
			return string.Empty;
		}

		private string GetCableIdRef(TopologyElement element)
		{
			XmlNode node = _database.SelectSingleNode(element.CableSegmentXPath());
			if (node != null)
			{
				XmlNode cableNode = node.SelectSingleNode(element.CableDeviceXPath());

                // Cables not found in the database segment are looked up in the user end-device
                // document with the same path.
                if (cableNode == null)
                    cableNode = _userDatabase.SelectSingleNode(element.CableDeviceXPath());

				if (cableNode != null && cableNode.Attributes != null) return cableNode.Attributes["deviceIDRef"].Value;
			}

			return string.Empty;
		}

		private bool IsTerminator(TopologyElement element)
		{
			// The ID is resolved before the group test so it is ready for the database check
			// further down.
			string deviceGroup = GetDeviceGroup(element);
			var deviceIdRef = GetDeviceIdRef(element);

			if (deviceGroup == "Terminator")
				return true;

			// A per-instance Terminator value in the project takes precedence over the database
			// default.
			XmlNode terminator = element.Device.SelectSingleNode("Device/Data/DeviceData/Terminator/@Value");
			if (terminator != null)
				return XmlConvert.ToBoolean(terminator.Value);

			if (deviceIdRef != string.Empty)
			{
				// Database default for the device; note the lowercase "value" attribute, where the
				// project uses "Value".
				string xpath = string.Format("//Devices/Device[@deviceIDKey='{0}']/DeviceData//Terminator", deviceIdRef);
				XmlNode termNode = _database.SelectSingleNode(xpath);
				if (termNode != null)
				{
                    if (termNode.Attributes != null)
                        return XmlConvert.ToBoolean(termNode.Attributes["value"].Value);
				}
			}

			return false;
		}
	}

	/// <summary>
	/// Read-only view over one project node, giving its topology keys, database paths and cable
	/// data.
	/// </summary>
	internal class TopologyElement
	{
		public readonly XmlNode Device;

		public TopologyElement(XmlNode node)
		{
		    Device = node;
		}

	    public string Key()
	    {
	        // Key, InputKey and OutputKey must exist as attributes, or these accessors throw.
	        return Device.Attributes["Key"].Value;
	    }

	    public string InputKey()
	    {
	        return Device.Attributes["InputKey"].Value;
	    }

	    public string OutputKey()
	    {
	        return Device.Attributes["OutputKey"].Value;
	    }

		public string[] SpurKeys()
		{
            XmlNode spurkeyNode = Device.SelectSingleNode("SpurKeys/Strings");
            if (spurkeyNode != null)
            {
                var keys = new ArrayList();

                foreach (XmlAttribute key in spurkeyNode.Attributes)
                {
                    // Empty attribute values are skipped, so unused spur slots give no key.
                    if (key.Value.Length > 0)
                        keys.Add(key.Value);
                }

                return (string[])keys.ToArray(typeof(string));
            }

			return new string[] { };
		}

		public string DeviceXPath()
		{
		    return Device.SelectSingleNode("Device/@DeviceXPath").Value;
		}

		public string CableDeviceXPath()
		{
		    return Device.SelectSingleNode("Cable/@DeviceXPath").Value;
		}

		public string SegmentXPath()
		{
		    return Device.SelectSingleNode("Device/@SegmentXPath").Value;
		}

		public string CableSegmentXPath()
		{
		    return Device.SelectSingleNode("Cable/@SegmentXPath").Value;
		}

        /// <summary>
        /// Returns the length (m) of this device's cable.
        /// </summary>
        /// <returns></returns>
		public double CableLength()
		{
		    string len = Device.SelectSingleNode("Cable/Data/DeviceData/Length/@Value").Value;
		    // XmlConvert uses the invariant format, so "12.5" reads as 12.5 whatever the culture.
		    return XmlConvert.ToDouble(len);
		}

        /// <summary>
        /// Cable resistance (ohm/km)
        /// </summary>
        /// <returns></returns>
		public double CableResistance()
		{
		    string res = Device.SelectSingleNode("Cable/Data/DeviceData/LineResistance/@Value").Value;
		    return XmlConvert.ToDouble(res);
		}

		public bool IsGenericEndDevice()
		{
		    // Throws if the Device node has no TemplateID attribute.
		    return Device.SelectSingleNode("Device/@TemplateID").Value == "GenericEndDevice";
		}
	}
}
