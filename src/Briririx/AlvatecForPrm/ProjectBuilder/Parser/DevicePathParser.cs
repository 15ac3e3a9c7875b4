/*
 * Reads a device path file line by line, turns each supported line into a Device through
 * Device.GetWelbetorDevice, and keeps the devices in a list sorted by the raw line.
 * ReadDevicePathFromFile must run first to fill that list, and GetDevices and GetUpdatedSegments
 * then read it. GetUpdatedSegments compares the loaded devices with those already bound to
 * segments, by exact raw line, to report which devices are new and which are gone. Both methods
 * flag when more than one project name is seen.
 */
using System;
using System.IO;
using System.Collections;
using Briririx.AlvatecForPrm.ProjectBuilder.Devices;

using Briririx.Shared.Gui.ProjectBuilder.Parser;
using Briririx.Shared.Gui.ProjectBuilder.Devices;
using Briririx.Shared.Gui.ProjectBuilder.Data;

namespace Briririx.AlvatecForPrm.ProjectBuilder.Parser
{
    /// <summary>
    /// Get the mainenance packs and convert to Device
    /// </summary>
    public class DevicePathParser : ParserBase
    {
        /// <summary>
        /// Path read by ReadDevicePathFromFile; the file is not opened before that call.
        /// </summary>
        protected string deviceFilename;

        /// <summary>
        /// Full Line from the DevicePath
        /// Key=Devicepathline
        /// Value=DevicePath
        /// </summary>
        private readonly SortedList list = new SortedList();

        public DevicePathParser(string Filename)
        {
            deviceFilename = Filename;
        }

        /// <summary>
        /// Read all DevicePaths from file
        /// </summary>
        public void ReadDevicePathFromFile(out bool foundUnsupportedModules, out bool foundMultipleProjects)
        {
            foundUnsupportedModules = false;

            // Distinct project names, kept only to set foundMultipleProjects.
            ArrayList projectNames = new ArrayList();

            // Read one line from file
            using (StreamReader stream = new StreamReader(deviceFilename))
            {
                string line;
                while ((line = stream.ReadLine()) != null)
                {
                    string tmpLine = line.Trim();
                    // Blank lines, and lines starting with ";" after trimming, are skipped and not
                    // counted as unsupported.
                    if (tmpLine.Length != 0 && !tmpLine.StartsWith(";"))
                    {
                        // The untrimmed line is passed on, so it becomes the stored key and the
                        // text compared later.
                        Device device = Device.GetWelbetorDevice(line);
                        if (device != null)
                        {
                            if (!projectNames.Contains(device.ProjectName))
                            {
                                projectNames.Add(device.ProjectName);
                            }
                            // SortedList.Add throws ArgumentException on a duplicate key, so a
                            // line that appears twice ends the read.
                            list.Add(device.DevicePathLine, device);
                        }
                        else
                        {
                            // Unrecognised lines are reported only through this flag, never
                            // stored.
                            foundUnsupportedModules = true;
                        }
                    }
                }
                foundMultipleProjects = projectNames.Count > 1;
            }

        }

        /// <summary>
        /// Returns an array of the devices.
        /// </summary>
        public IDevice[] GetDevices()
        {
            // Values come out in key order, so the devices are sorted by raw line; the array is
            // empty before ReadDevicePathFromFile runs.
            IDevice[] devices = new IDevice[list.Count];
            list.Values.CopyTo(devices, 0);
            return devices;
        }

        public void GetUpdatedSegments(Segment[] newSegments, out IDevice[] newDevices, out IDevice[] deletedDevices, out bool foundMultipleProjects)
        {
            // Matching uses the raw line, so any difference in a line, even in whitespace, counts
            // as one device deleted and another added.
            IDevice[] currentDevices = GetDevices();
            ArrayList newList = new ArrayList();
            ArrayList deletedList = new ArrayList();
            ArrayList projectNames = new ArrayList();
            // Check for deleted devices
            foreach (Segment seg in newSegments)
            {
                // Segments with no device, or with a device not derived from Device, are ignored.
                Device currDevice = seg.Device as Device;
                if (currDevice != null)
                {
                    bool found = false;
                    foreach (IDevice newDevice in currentDevices)
                    {
                        // The cast holds because the list is filled only with Device instances
                        // from GetWelbetorDevice.
                        Device newTheDevice = (Device)newDevice;
                        if (currDevice.DevicePathLine == newTheDevice.DevicePathLine)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        deletedList.Add(currDevice);
                    }
                    // Project names from the segments and from the file are pooled, so an old
                    // project that differs from the new one also sets foundMultipleProjects.
                    if (!projectNames.Contains(currDevice.ProjectName))
                    {
                        projectNames.Add(currDevice.ProjectName);
                    }
                }
            }
            // Check for new devices
            foreach (IDevice currentDevice in currentDevices)
            {
                Device currDevice = (Device)currentDevice;
                bool found = false;
                foreach (Segment seg in newSegments)
                {
                    Device newDevice = seg.Device as Device;
                    if (newDevice != null)
                    {
                        if (currDevice.DevicePathLine == newDevice.DevicePathLine)
                        {
                            found = true;
                            break;
                        }
                    }
                }
                if (!found)
                {
                    // A file device that no segment holds yet.
                    newList.Add(currDevice);
                }

                if (!projectNames.Contains(currDevice.ProjectName))
                {
                    projectNames.Add(currDevice.ProjectName);
                }
            }
            // Example: segments hold lines A and B and the file has B and C, so deleted is A and
            // new is C.
            newDevices = new IDevice[newList.Count];
            newList.CopyTo(newDevices);

            deletedDevices = new IDevice[deletedList.Count];
            deletedList.CopyTo(deletedDevices);
            foundMultipleProjects = projectNames.Count > 1;
        }
    }
}
