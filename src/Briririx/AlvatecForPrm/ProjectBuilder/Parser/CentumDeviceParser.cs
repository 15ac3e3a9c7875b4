/*
 * Builds a lookup from project name to field device list. It scans a folder tree for project
 * folders, reads each one's device file and indexes the devices by the PrjName found in that
 * folder's .prj file. ParseDeviceTags must run first: it clears and refills the shared dictionary,
 * which GetDeviceTagsForSegment then reads using the segment device's path. Both file types are
 * read by ParseFile as bracketed sections of trimmed key=value lines, and GetValue pulls single
 * values out of one section.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Shared.Gui.ProjectBuilder.Data;
using Briririx.AlvatecForPrm.ProjectBuilder.Devices;
using Briririx.AlvatecForPrm.OfflineGui.Parser;
using Briririx.DataTypes.ALVATECTopology;


namespace Briririx.AlvatecForPrm.ProjectBuilder.Parser
{
    /// <summary>
    /// Parser for Centum Projects
    /// </summary>
    public class CentumDeviceParser : IDeviceTagParser
    {
        protected string path = string.Empty;
        /// <summary>
        /// Keyed by the PrjName value from a project's .prj file, which GetDeviceTagsForSegment
        /// compares with a segment device's DevicePath using the default ordinal, case-sensitive
        /// string comparison.
        /// </summary>
        protected Dictionary<string, ICollection<DeviceInfo>> deviceHash = new Dictionary<string, ICollection<DeviceInfo>>();
        
        public CentumDeviceParser(string path)
        {
            this.path = path;
        }

        #region IDeviceTagParser Members
        public void ParseDeviceTags()
        {
            // Clearing first lets repeated calls rebuild the lookup instead of failing on Add with
            // keys already present.
            deviceHash.Clear();

            ArrayList foundFiles = new ArrayList();
            SearchDeviceHsfFiles(path, ref foundFiles);
            
            foreach (FileInfo fi in foundFiles)
            {
                CreateDeviceList(fi);
            }
        }

        public ICollection<DeviceInfo> GetDeviceTagsForSegment(Segment seg)
        {
            string devPath = seg.Device.DevicePath;
            ICollection<DeviceInfo> diList = null;
            // A null return, not an empty collection, means no project matched either spelling of
            // the path.
            if (deviceHash.TryGetValue(devPath, out diList))
            {
                return diList;
            }
            else
            {
                if (seg.Device is Centum)
                { // at centum FCS Devices with a Channel Index >= 10 the base device has no trailing 0 so we try to find the device path either with or without a trailing 0
                    // Net effect of the next two lines: the character two places before the last
                    // hyphen becomes 0, e.g. "ab12-3" gives "ab012-3" after Insert and "ab02-3"
                    // after removing index 3. A path with no hyphen, or fewer than two characters
                    // before it, makes Insert throw.
                    int idx = devPath.LastIndexOf("-", StringComparison.Ordinal);
                    devPath = devPath.Insert(idx - 2, "0"); // insert trailing 0                    
                    devPath = devPath.Remove((idx-1), 1); // remove single 0 that is not a trailing 0
                    if (deviceHash.TryGetValue(devPath, out diList))
                    {
                        return diList;
                    }
                }
                return null;
            }
        }
        #endregion

        private void SearchDeviceHsfFiles(string rootPath, ref ArrayList foundFiles)
        {
            // A folder counts as a project when it holds any .prj file; its device list is
            // expected in HFS\device.hfs, and only an existing file is queued.
            string[] prjFiles = Directory.GetFiles(rootPath, "*.prj"); // search for prj files
            if (prjFiles.Length > 0)
            {
                string hfsPath = Path.Combine(rootPath, "HFS");
                FileInfo fileInfo = new FileInfo(Path.Combine(hfsPath, "device.hfs"));
                if (fileInfo.Exists)
                {
                    foundFiles.Add(fileInfo);
                }
            }

            // Recursion enters every subfolder, including those inside projects already found, so
            // nested projects are collected too; directory access errors propagate out of
            // ParseDeviceTags.
            string[] hpsFolders = Directory.GetDirectories(rootPath);
            foreach (string folder in hpsFolders)
            {
                SearchDeviceHsfFiles(folder, ref foundFiles);
            }
        }

        private void CreateDeviceList(FileInfo fi)
        {
            // fi sits in HFS, so its directory's parent is the project folder; a folder with zero
            // or several .prj files is skipped entirely.
            FileInfo[] prjInfo = fi.Directory.Parent.GetFiles("*.prj");
            if (prjInfo.Length == 1)
            {
                List<DeviceInfo> deviceInfoList = new List<DeviceInfo>();

                string folderName = string.Empty;
                Hashtable hash = ParseFile(prjInfo[0]);
                // break only leaves the inner loop, so if several sections hold a PrjName entry,
                // the last one enumerated wins, and Hashtable order is unspecified.
                foreach (string key in hash.Keys)
                {
                    string[] blockEntry = hash[key] as string[];

                    foreach (string blockEntryItem in blockEntry)
                    {
                        if (blockEntryItem.StartsWith("PrjName"))
                        {
                            int idx = blockEntryItem.IndexOf("=", StringComparison.Ordinal);
                            folderName = blockEntryItem.Substring(idx + 1);
                            break;
                        }
                    }
                    
                }
                


                // Each remaining section describes one device; the section name itself is not
                // used.
                hash = ParseFile(fi);

                foreach (string key in hash.Keys)
                {
                    if (key == "[Device Structure List]")
                    {
                        continue;
                    }

                    // Any failure here, such as a non-numeric ID or a bad hex address, drops just
                    // this device and parsing moves on.
                    try
                    {
                        string[] blockEntry = hash[key] as string[];

                        string nodeAdr = GetValue(blockEntry, "NodeAddress");
                        string deviceId = GetValue(blockEntry, "DeviceID");
                        string deviceRev = GetValue(blockEntry, "DeviceRevision");
                        string tag = GetValue(blockEntry, "PdTag");
                        string manufId = GetValue(blockEntry, "ManufacturerID");
                        string devType = GetValue(blockEntry, "DeviceType");

                        // Both IDs are read as decimal text, e.g. ManufacturerID "417" and
                        // DeviceType "1025" are 0x1A1 and 0x401, formatted as "0001a1" and "0401",
                        // giving the lowercase ID "0001a10401".
                        uint manufIdInt = Convert.ToUInt32(manufId);
                        uint devTypeInt = Convert.ToUInt32(devType);
                        // generate CWP32 => EEMMMMMMDDDD - EE Manufacturer 2 bit, M - Manufacturer ID, D - Device Type
                        // e.g. 0000001A0401 => Manufacturer ID: 1A1 , Device Type: 401 (Standard Type)
                        // msb => lsb !
                        string alvatecDeviceId = string.Format("{0:x6}{1:x4}", manufIdInt, devTypeInt);

                        // E.g. "0x1A" becomes "1A" and parses as 26; a value without the prefix is
                        // read as hex as well.
                        nodeAdr = nodeAdr.Replace("0x", String.Empty);
                        int address = int.Parse(nodeAdr, System.Globalization.NumberStyles.HexNumber);
                        deviceInfoList.Add(new DeviceInfo(address, deviceId, deviceRev, tag, alvatecDeviceId, DeviceStatusFlags.Okay));

                    }
                    catch
                    {
                        // continue
                    }
                }

                // Without a PrjName the parsed devices are discarded; a second project with the
                // same PrjName makes Add throw, which ends ParseDeviceTags.
                if (folderName.Length > 0)
                {
                    deviceHash.Add(folderName, deviceInfoList);
                }
                
            }

            
        }

        /// <summary>
        /// Returns each section header, brackets included, mapped to a string[] of its trimmed,
        /// non-empty lines. Lines before the first header go under the empty key, and a repeated
        /// header replaces the earlier section. The last section is stored after the loop, so an
        /// empty file yields one empty entry under the empty key.
        /// </summary>
        private Hashtable ParseFile(FileInfo fileInfo)
        {
            Hashtable hashTable = new Hashtable();

            using (StreamReader sr = new StreamReader(fileInfo.FullName))
            {
                string line;
                string currentKey = String.Empty;
                ArrayList values = new ArrayList();
                while ((line = sr.ReadLine()) != null)
                {
                    string encodeLine = line.Trim();
                    if (encodeLine.Length == 0)
                    {
                        continue;
                    }

                    if (encodeLine.StartsWith("[") && encodeLine.EndsWith("]"))
                    {
                        if (currentKey != String.Empty)
                        {
                            hashTable[currentKey] = values.ToArray(typeof(string));
                            values.Clear();
                        }
                        currentKey = encodeLine;
                    }
                    else
                    {
                        values.Add(encodeLine);
                    }
                }
                hashTable[currentKey] = values.ToArray(typeof(string));
            }
            return hashTable;
        }

        /// <summary>
        /// Returns the text after the first '=' of the first entry starting with name plus '=', so
        /// "DeviceID" does not match "DeviceIDx=...".
        /// </summary>
        private string GetValue(string[] blockentry, string name)
        {
            foreach (string entry in blockentry)
            {
                if (entry.StartsWith(name + "="))
                {
                    int idx = entry.IndexOf("=", StringComparison.Ordinal);
                    string val = entry.Substring(idx + 1);

                    return val;
                    
                }
            }
            DbC.Fail(this, "Could not find entry " + name);
            return string.Empty;
        }

    }
}
