using System;
using System.Threading;
using System.Xml;
using System.IO;
using System.Collections;
using System.Text.RegularExpressions;
using System.Globalization;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Exceptions;

using PrireLin.Infrastructure.Helper;

namespace Briririx.ZenraFen.DeviceModel.Structure.Tagging.Honeywell
{
	/// <summary>
	/// Reads a configuration export on a thread-pool thread; call Start, then JoinThread to wait
	/// for the result or rethrow the worker's exception.
	/// </summary>
	public class HoneywellDeviceParser
	{
		private readonly string _fileName;

		private Exception _exception;
		private HoneywellDevice[] _result;
		private readonly AutoResetEvent _event = new AutoResetEvent(false);
		
		public HoneywellDeviceParser(string fileName)
		{
			_fileName = fileName;
		}
		
		public void Start()
		{
			// Queue ThreadFn to thread pool
			ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadFn));
		}
		
		/// <summary>
		/// Blocks until ThreadFn signals; the auto-reset event releases only one wait per Start.
		/// </summary>
		public HoneywellDevice[] JoinThread()
		{
			_event.WaitOne();
			
			// Check, if the thread had produced an exception
			if (_exception != null)
				throw new CoDIAException("ThreadedWorker(" + this.GetType() + ") failed.", _exception);

			return _result;
		}
		
		private void ThreadFn(object state)
		{
			_exception = null;

			try
			{
				_result = GetDeviceTreeFromConfigFile(_fileName);
			}
			catch(Exception exception)
			{
				// Save the exception for handling it in JoinThread()
				_exception = exception;
			}
			
			// Set runs after both success and failure, so JoinThread never waits forever once the
			// work item has run.
			_event.Set();
		}
		
		/// <summary>
		/// TemplateName to DevId, so each template's folder is searched only once per parser; an
		/// empty result is cached too.
		/// </summary>
		private readonly Hashtable _devIdCache = new Hashtable();

		private HoneywellDevice[] GetDeviceTreeFromConfigFile(string fileName)
		{
			// Create hul file structure.

			ExtendedXmlDocument xmlSesd = new ExtendedXmlDocument();
			// No resolver, so external entities and DTDs referenced by the file are not fetched.
			xmlSesd.XmlResolver = null;
			xmlSesd.Load(fileName);
			XmlNamespaceManager nsmgr = xmlSesd.NamespaceManager;
			
			// Determine Segment(s).
			XmlNode xNode = xmlSesd.SelectSingleNode("default:MultiBlock/default:Block");

			// Iterate over the SegBlocks
			HoneywellDevice[] hivBlockList = GetChildBlock(xNode, nsmgr);
			if (null == hivBlockList)
				return null;

			// Search all FieldbusDevices and fill in the DevID
			foreach(HoneywellDevice device in hivBlockList)
			{
				if (device is FieldbusDevice)
				{
					FieldbusDevice fbDevice = device as FieldbusDevice;

					// Check if the device-id is already known
					if (_devIdCache.ContainsKey(fbDevice.TemplateName))
					{
						fbDevice.DevId = (string) _devIdCache[fbDevice.TemplateName];
					}
					else
					{
					    FileInfo fileInfo = new FileInfo(fileName);
					    string validFolderName = GetValidFolderName(fbDevice.TemplateName);

					    // Only the subfolder whose name matches the sanitized template name,
					    // compared case-insensitively, is searched.
					    foreach (DirectoryInfo subDir in fileInfo.Directory.GetDirectories())
					    {
					        if (validFolderName.ToLower() != subDir.Name.ToLower())
					        {
					            continue;
					        }

					        // Iterate through all *.CFF files and search for manufacturer- and device-string
					        FileInfo[] cffList = subDir.GetFiles("*.cff");
					        
					        foreach (FileInfo fi in cffList)
					        {
					            // Tries each CFF until one yields a full 32-character DevId; if
					            // none does, the last file's result (possibly empty) is kept.
					            fbDevice.DevId = ParseCFFFile(fi);
					            if (fbDevice.DevId.Length == 32)
					            {
					                // Done
					                break;
					            }
					        }
					    }

					    _devIdCache[fbDevice.TemplateName] = fbDevice.DevId;
					}
				}
			}
			
			return hivBlockList;	
		}
		
		/// <summary>
		/// Builds the device tree for one block by its class name. Unknown classes give null, and a
		/// null child list is skipped rather than passed to AddChildren.
		/// </summary>
		private static HoneywellDevice[] GetChildBlock(XmlNode root, XmlNamespaceManager nsmgr)
		{
			HoneywellDevice[] hdList;

			XmlNode cNode = root.SelectSingleNode("default:BlockDef/default:ClassName", nsmgr);

			switch (cNode.InnerText)
			{
				case "FIM4FB":
					FIM4FB fim = new FIM4FB(root, nsmgr);
					foreach (XmlNode node in root.SelectNodes("default:EmbBlocks/default:Block", nsmgr))
					{
						HoneywellDevice[] embList = GetChildBlock(node, nsmgr);
						if (embList != null)
							fim.AddChildren(embList);
					}
					hdList = new HoneywellDevice[] { fim };
					break;

				case "FIM8FB":
					FIM8FBhalf fim1 = new FIM8FBhalf(root, nsmgr, 0);
					FIM8FBhalf fim2 = new FIM8FBhalf(root, nsmgr, 1);
					hdList = new HoneywellDevice[] { fim1, fim2 };

					XmlNodeList xmlnl = root.SelectNodes("default:EmbBlocks/default:Block", nsmgr);
					// Embedded blocks are split between the two halves four at a time: blocks 0-3
					// go to half 0 and 4-7 to half 1. A ninth block would index past the array.
					for (int i = 0; i < xmlnl.Count; i++)
					{
						HoneywellDevice[] childList = GetChildBlock(xmlnl[i], nsmgr);
						if (childList != null)
							hdList[i/4].AddChildren(childList);
					}
					break;

				case "FFLINK":
					FFLink ffLink = new FFLink(root, nsmgr);
					hdList = new HoneywellDevice[] { ffLink };
					break;

				case "DEVFB":
					FieldbusDevice fbDevice = new FieldbusDevice(root, nsmgr);
					return new HoneywellDevice[] { fbDevice };

				default:
					return null;
			}

			return hdList;
		}

		/// <summary>
		/// Returns the manufacturer as six hex digits followed by the device type as four, padded
		/// with spaces to 32 characters, or an empty string on any failure. Example: MANUFAC_ID =
		/// 0x1A, DEV_TYPE = 5 gives "00001A0005" plus 22 spaces.
		/// </summary>
		private static string ParseCFFFile(FileInfo fileInfo)
		{
			// Defines
			string manufacturerString = null;
			string devTypeString = null;

			// Search both strings
			Regex regMan = new Regex(@"^\s*MANUFAC_ID\s*=\s*([0-9a-fA-FxX]+)");
			Regex regDev = new Regex(@"^\s*DEV_TYPE\s*=\s*([0-9a-fA-FxX]+)");

			StreamReader sr = fileInfo.OpenText();
			string line;
			// Stops reading as soon as both keys are found; if a key appears more than once before
			// that, the later value wins.
			while((line = sr.ReadLine()) != null)
			{	
				line = line.Trim();

				if (regMan.IsMatch(line))
				{
					Match match = regMan.Match(line);
					manufacturerString = match.Groups[1].Value;
				}

				if (regDev.IsMatch(line))
				{
					Match match = regDev.Match(line);
					devTypeString = match.Groups[1].Value;
				}

				// Check if the strings are found
				if (manufacturerString != null && devTypeString != null)
					break;
			}
			sr.Close();

			// Check if everything was ok
			if (manufacturerString == null)
			{
				Log.Info(typeof(HoneywellDeviceParser), "manufacturerString not found for CFF \"" + fileInfo.FullName + "\".", null);
				return string.Empty;
			}

			if (devTypeString == null)
			{
				Log.Info(typeof(HoneywellDeviceParser), "devTypeString not found for CFF \"" + fileInfo.FullName + "\".", null);
				return string.Empty;		
			}

			uint uiManufacturerString;
			uint uiDevTypeString;

			// Convert the strings to uints
			if (!ConvertUInt32(manufacturerString, out uiManufacturerString))
			{
				Log.Info(typeof(HoneywellDeviceParser), "Parsing CFF manufacturer \"" + manufacturerString + "\" failed for CFF \"" + fileInfo.FullName + "\".", null);
				return string.Empty;
			}

			// DevID limits
			if (uiManufacturerString > 0xFFFFFF)
			{
				Log.Info(typeof(HoneywellDeviceParser), "Invalid CFF manufacturer \"" + uiManufacturerString + "\" for CFF \"" + fileInfo.FullName + "\".", null);
				return string.Empty;
			}
			
			if (!ConvertUInt32(devTypeString, out uiDevTypeString))
			{
				Log.Info(typeof(HoneywellDeviceParser), "Parsing CFF devType \"" + devTypeString + "\" failed for CFF \"" + fileInfo.FullName + "\".", null);
				return string.Empty;
			}

			// DevID limits
			if (uiDevTypeString < 0 || uiDevTypeString > 0xFFFF) 
			{
				Log.Info(typeof(HoneywellDeviceParser), "Invalid CFF devType \"" + uiDevTypeString + "\" for CFF \"" + fileInfo.FullName + "\".", null);
				return string.Empty;
			}

			// Make hex representation
			string manSTR = uiManufacturerString.ToString("X6");
			string devSTR = uiDevTypeString.ToString("X4");

			// Result Str
			string resultStr = (manSTR + devSTR).ToUpper();

			// Final test
			if (resultStr.Length == 10)
			{
				Log.Info(typeof(HoneywellDeviceParser), "Loaded DevID \"" + resultStr + "\" for CFF \"" + fileInfo.FullName + "\".", null);
				return resultStr.PadRight(32, ' ');
			}
			// Done
			else
				return string.Empty;
		}

        /// <summary>
        /// Replaces all invalid file name characters of the passed templateName with a dot,
        /// resulting in a valid folder name. 
        /// 
        /// Used for finding the folder where the CFF file for the device is located, matching 
        /// the template name of the device with A2 Devices.xml
        /// 
        /// Exmaple: replaces: "Smar DF <T1>" with "Smar DF .T1."
        /// </summary>
        /// <param name="templateName"></param>
        /// <returns></returns>
        private static string GetValidFolderName(string templateName)
        {
            // Only these characters are replaced; other characters invalid in folder names stay as
            // they are.
            string valid = templateName;
            
            valid = valid.Replace('<', '.');
            valid = valid.Replace('>', '.');
            valid = valid.Replace(':', '.');
            valid = valid.Replace('"', '.');
            valid = valid.Replace('/', '.');
            valid = valid.Replace('\\', '.');
            valid = valid.Replace('|', '.');
            valid = valid.Replace('?', '.');
            valid = valid.Replace('*', '.');

            return valid;
        }

		/// <summary>
		/// Accepts "0x"-prefixed hex or plain decimal; any parse failure, including overflow, is
		/// logged and gives false with number set to 0.
		/// </summary>
		private static bool ConvertUInt32(string strIn, out uint number)
		{
			string strProc = strIn.Trim();
			number = 0;

			try
			{
				if (strIn.ToLower().StartsWith("0x")) // Is it a 0x prefixed number
				{
					// Remove prefix
					strProc = strProc.Remove(0, 2);

					// Is it a hex string
					number = uint.Parse(strProc, NumberStyles.HexNumber);
				}
				else
					// Try decimal
					number = uint.Parse(strProc ,NumberStyles.Integer);
			}
			catch(Exception e)
			{
				Log.Error(typeof(HoneywellDeviceParser), "Cannot parse '" + strIn + "'. ", e);
				return false;
			}

			return true;
		}
	}
}
