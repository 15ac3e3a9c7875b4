using Briririx.Shared.Gui.ProjectBuilder.Controls;
using Briririx.Shared.Gui.ProjectBuilder.Data;
using Briririx.Shared.Gui.ProjectBuilder.Devices;
using Briririx.AlvatecForPrm.ProjectBuilder.Data;
using System.Windows.Forms;
using System;

namespace Briririx.AlvatecForPrm.ProjectBuilder.Devices
{
    // The class, not the root namespace of the same name (one assembly holds both here).
    using ALVATEC = Briririx.Shared.Gui.ProjectBuilder.Data.ALVATEC;
    using Adm = Briririx.Shared.Gui.ProjectBuilder.Data.Adm;
    /// <summary>
    /// Represents a generic FCN device
    /// </summary>
    public abstract class Device
    {
        #region Constants

        public const string CENTUM = "CENTUM";
        public const string STARDOM = "STARDOM";
        public const string UNDEFINED = "undefined";

        #endregion

        #region Public Properties / Methods

        
        /// <summary>
        /// Add device to the port, ADM and segment of the ALVATEC system.
        /// </summary>
        public abstract void AddToALVATECSystem(ref ALVATEC alvatec);
        
        /// <summary>
        /// Add device to TreeView control. 
        /// </summary>
        public abstract System.Windows.Forms.TreeNode AddDeviceToTree(TreeViewEx tree, System.Windows.Forms.TreeNodeCollection nodes, bool includePort);

        /// <summary>
        /// Get the system i.e. CENTUM or STARDOM
        /// </summary>
        public abstract string System { get; }

        /// <summary>
        /// Description of the device for reports
        /// </summary>
        public abstract string ReportDescription { get; }
        
        /// <summary>
        /// Name of the project
        /// </summary>
        public string ProjectName
        {
            get
            {
                // The project is the second comma-separated field of the line. A line with fewer
                // than two fields throws IndexOutOfRangeException here.
                return devicePathData[1];
            }
        }		

        /// <summary>
        /// This does nothing unless seg holds this device. Once no segment of the ADM holds a
        /// device, the ADM's PRM id is released and the ADM leaves its port. A port left with no
        /// ADMs is then removed from the ALVATEC.
        /// </summary>
        public void RemoveFromDmaSegment(Segment seg)
        {
            if(seg.Device == this)
            {
                Adm admTmp = seg.ADM;
                seg.Device = null;
                seg.Active = false;

                foreach (Segment i in admTmp.Items)
                {
                    if (i.Device != null)
                    {
                        // Another segment still holds a device, so the ADM and port stay.
                        return;
                    }
                }

                (seg.ALVATEC as AlvatecPrm).ReleasePrmId((seg.ADM as AdmPrm).PrmId);
					seg.Port.Items.Remove(seg.ADM);
                if(seg.Port.Items.Count == 0)
                {
                    seg.ALVATEC.Items.Remove(seg.Port);
                }
            }
        }


        /// <summary>
        /// Full path line from MaintenancePack
        /// </summary>
        public string DevicePathLine
        {
            set
            {
                devicePathLine = value;
                // Assigning the line always re-splits it, so devicePathData stays in step with
                // devicePathLine. Empty fields are kept and fields are not trimmed.
                devicePathData = devicePathLine.Split(',');
            }
            get
            {
                return devicePathLine;
            }
        }

        /// <summary>
        /// Picks the concrete type by substring. ALF111 is tested before SYSTEM, so it wins
        /// whatever the system field says. Unsupported lines give null.
        /// </summary>
        public static Device GetWelbetorDevice(string line)
        {
            if (line.IndexOf("IOM=ALF111", StringComparison.Ordinal) > 0)
            {
                return new ALF111(line);
            }
            else if (line.IndexOf("SYSTEM=STARDOM", StringComparison.Ordinal) > 0)
            {
                if (line.IndexOf("IOM=NFLF111", StringComparison.Ordinal) > 0)
                {
                    return new NFLF111(line);
                }
                else if (line.IndexOf("IOM=NFJT100-H", StringComparison.Ordinal) > 0)
                {
                    return new NFJT100_H(line);
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the raw line, which GetWelbetorDevice can turn back into a device.
        /// </summary>
        public string GetSerializedValue()
        {
            return this.DevicePathLine;
        }

        #endregion


        #region Protected / Private Methods / Properties

        protected string devicePathLine = string.Empty;

        /// <summary>
        /// Data splitted from Full path line
        /// </summary>
        protected string[] devicePathData;

        protected Device(string line)
        {
            this.DevicePathLine = line;
        }

        /// <summary>
        /// Returns the rest of the first field that starts with keyword, e.g. "CPU=X" with "CPU="
        /// gives "X". Returns an empty string when no field matches.
        /// </summary>
        protected string GetValueForKeywordInDevicePathData(string keyword)
        {
            foreach (string s in devicePathData)
            {
                if (s.StartsWith(keyword))
                {
                    return s.Substring(keyword.Length);
                }
            }
            return string.Empty;
        }

        #endregion
    }
}
