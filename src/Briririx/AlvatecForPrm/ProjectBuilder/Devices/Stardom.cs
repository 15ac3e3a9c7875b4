/*
 * Interprets a comma-split device path line for the second system family: field 2 is a host name,
 * field 3 packs a one-character unit and a two-character slot, and field 4 is the port.
 * AddToALVATECSystem places the device in one port per host and unit and in one ADM per host and
 * field 3, with dots replaced by underscores in both tags. It then binds the device to the segment
 * for its port number. The tree and path members build host-level identifiers, which NFLF111 and
 * NFJT100_H extend.
 */
using System;
using System.Windows.Forms;
using Briririx.Shared.Gui.ProjectBuilder.Controls;
using Briririx.DataTypes.ALVATECTopology;
using Briririx.AlvatecForPrm.ProjectBuilder.Data;
using Briririx.AlvatecForPrm.OfflineGui.Controls;

using Briririx.Shared.Gui.ProjectBuilder.Data;
using Briririx.Shared.Gui.ProjectBuilder.Devices;

namespace Briririx.AlvatecForPrm.ProjectBuilder.Devices
{
    // The class, not the root namespace of the same name (one assembly holds both here).
    using ALVATEC = Briririx.Shared.Gui.ProjectBuilder.Data.ALVATEC;
    using Adm = Briririx.Shared.Gui.ProjectBuilder.Data.Adm;
    public abstract class Stardom : Device,IDevice
	{
        protected Stardom(string line) : base (line)
        {
        }

        public override string System
		{
			get 
			{
				// A SYSTEM= field anywhere in the line wins; a line without one, or with an empty
				// value, falls back to STARDOM.
				string s = this.GetValueForKeywordInDevicePathData("SYSTEM=");
				if(s.Length>0) return s;
				return STARDOM;
			}
		}

		public string HostName
		{
			get 
			{
				return devicePathData[2];
			}
		}

		public string Device_Path_Info1
		{
			get 
			{
				return devicePathData[3];
			}
		}

		public string Device_Path_Info2
		{
			get 
			{
				return devicePathData[4];
			}
		}

		public string Unit
		{
			get 
			{
				// Field 3 needs at least three characters, e.g. "105" gives unit "1" and slot
				// "05".
				return Device_Path_Info1.Substring(0,1);
			}
		}

		public string Slot
		{
			get 
			{
				return Device_Path_Info1.Substring(1,2);
			}
		}

		public string Port
		{
			get 
			{
				return Device_Path_Info2;
			}
		}

        public int PortNr
		{
			get 
			{
				// "03" gives 3; non-numeric port text throws FormatException.
				return int.Parse(Port);
			}
		}

		public string CPU
		{
			get 
			{
				// Gives an empty string when no field starts with CPU=.
				return this.GetValueForKeywordInDevicePathData ("CPU=");
			}
		}

		public string IOM
		{
            get 
            {
                return this.GetValueForKeywordInDevicePathData("IOM=");
            }
        }

        #region IDevice Members

		public override void AddToALVATECSystem(ref ALVATEC alvatec)
		{
			Port thePory = null;
			Adm theAdm = null;
            int admAddress = 0;
		
			string portTag = HostName + "-" + Unit;
            // Host "ST.01" and unit "1" give the port tag "ST_01-1".
            portTag = portTag.Replace(".", "_");

            // PORT-Level
			foreach( Port p in alvatec.Ports)
			{
				if( p.TagName == portTag)
				{
					thePory = p;
					break;
				}
			}

			if( thePory == null)
			{
				thePory = new Port(alvatec, portTag, new PortAddress(string.Empty, PortAddress.EnumPortType.PE));
			}

			// ADM-Level
			string dmaTag = HostName + "-" + Device_Path_Info1;
            dmaTag = dmaTag.Replace(".", "_");

			foreach(Adm dma in thePory.DMAs)
			{
				if(dma.TagName == dmaTag)
				{
					theAdm = dma;
					break;
				}

                // Holds the highest address seen so far; it is read only when no tag matched, so a
                // new ADM gets the maximum plus one, or 1 on a port with no ADMs.
                admAddress = Math.Max(admAddress, dma.Address);
			}
			if(theAdm == null)
			{
                admAddress++;
                theAdm = new AdmPrm(thePory, dmaTag, admAddress);
            }
			
			// Segment-Level
			Segment theSeg = theAdm.Segments[this.PortNr-1];

			// Overwrites whatever tag and device the segment held.
			theSeg.TagName = this.SegmentTagName;
			theSeg.Device = this;
		}

		public override TreeNode AddDeviceToTree(TreeViewEx tree, System.Windows.Forms.TreeNodeCollection nodes, bool includePort)
		{
			// Unlike Centum, this stops at the host node; subclasses add unit, slot and port nodes
			// below the returned node.
			TreeNode parentFCS = tree.AddNode(nodes, this.System, this.System, (int) DeviceImages.Stardom);
			TreeNode treeViewNode = tree.AddNode(parentFCS.Nodes, this.ProjectName, this.System + "-" + this.ProjectName, (int) DeviceImages.Project);
			
			string path = (string)treeViewNode.Tag;

			// Host
			path += "-" + this.HostName;
			treeViewNode = tree.AddNode(treeViewNode.Nodes, this.HostName, path, (int) DeviceImages.Host);
            
            return treeViewNode;
		}

		public string DevicePath
		{
			get 
			{
				string prjName = ProjectName;
				// Unlike SegmentTagName, this keeps dots and the port text as read.
				string devicePath = prjName + "-" + HostName +  "-" + Device_Path_Info1;
                devicePath += "-" + Device_Path_Info2;
				return devicePath;
			}
		}
        
		public string FilterPath
		{
			get 
			{		
				string prjName = ProjectName;
				string devicePath = this.System + "-" + prjName ;
			
				// Host, Unit and Slot
				devicePath += "-" + this.HostName +  "-" + this.Unit + this.Slot;
				
                // No port is added, so this equals the slot node tag built by the subclasses.
                return devicePath;
			}
		}
        #endregion

        #region IDevice Members


        public string Name
        {
            get
            {
                return DevicePath;
            }
        }

        /// <summary>
        /// Same dot replacement as the ADM tag in AddToALVATECSystem, e.g. host "ST.01", field 3 "105",
        /// port "03" gives "Z_ST_01-105-3".
        /// </summary>
        public string SegmentTagName
        {
            get
            {
                string adm = HostName + "-" + Device_Path_Info1;
                adm = adm.Replace(".", "_");
                return "Z_" + adm + "-" + PortNr;
            }
        }

        public TreeNode AddDeviceToTree(TreeViewEx treeView)
        {
            // Starts at the tree's root nodes and always includes the port level.
            return this.AddDeviceToTree(treeView, treeView.Nodes, true);
        }

        #endregion
    }
}
