/*
 * Interprets a comma-split device path line whose fields 2, 3 and 4 hold fixed-width position
 * codes, and slices them by character offset into domain, station, line, node, unit, slot and
 * port. AddToALVATECSystem walks the port, ADM and segment levels, reusing objects whose tag
 * matches and creating them otherwise, then binds this device to one segment. AddDeviceToTree
 * builds a matching chain of tree nodes whose tags are dash-joined paths. DevicePath, FilterPath
 * and SegmentTagName build the other identifiers from the same fields.
 */
using System;
using System.Windows.Forms;
using Briririx.Shared.Gui.ProjectBuilder.Controls;
using Briririx.Shared.Gui.ProjectBuilder.Devices;
using Briririx.DataTypes.ALVATECTopology;
using Briririx.AlvatecForPrm.ProjectBuilder.Data;
using Briririx.AlvatecForPrm.OfflineGui.Controls;
using Briririx.Shared.Gui.ProjectBuilder.Data;

namespace Briririx.AlvatecForPrm.ProjectBuilder.Devices
{
    // The class, not the root namespace of the same name (one assembly holds both here).
    using ALVATEC = Briririx.Shared.Gui.ProjectBuilder.Data.ALVATEC;
    using Adm = Briririx.Shared.Gui.ProjectBuilder.Data.Adm;
    public abstract class Centum : Device, IDevice
	{
        protected Centum(string line) : base (line)
        {
        }

        public override string System
		{
			get {return "CENTUM";}
		}

		public string Device_Path_Info1
		{
			get 
			{
				// Field 1 is the project name read by Device; a line with too few fields makes
				// these indexers throw.
				return devicePathData[2];
			}
		}

		public string Device_Path_Info2
		{
			get 
			{
				return devicePathData[3];
			}
		}
		public string Device_Path_Info3
		{
			get 
			{
				return devicePathData[4];
			}
		}

		public string Domain
		{
			get 
			{
				// Field 2 holds two characters of domain followed by two of station, e.g. "0102"
				// gives domain "01" and station "02"; a shorter value throws.
				return Device_Path_Info1.Substring(0,2);
			}
		}

		public string Station
		{
			get 
			{
				return Device_Path_Info1.Substring(2,2);
			}
		}

		public string Line
		{
			get 
			{
				// Field 3 is sliced by offset: line at 0, node at 1-2, unit at 3 and slot at 4, so
				// it needs at least five characters.
				return Device_Path_Info2.Substring(0,1);
			}
		}

		public string Node
		{
			get 
			{
				return Device_Path_Info2.Substring(1,2);
			}
		}
		public string Unit
		{
			get 
			{
				return Device_Path_Info2.Substring(3,1);
			}
		}

		public string Slot
		{
			get 
			{
				return Device_Path_Info2.Substring(4,1);
			}
		}

		public string Port
		{
			get 
			{
				return Device_Path_Info3;
			}
		}

		public override void AddToALVATECSystem(ref ALVATEC alvatec)
		{
			EnumPacking packing = alvatec.Packing;
			Port thePort = null;
			Adm theAdm = null;

            int admAddress = 0;

			// Unpacked gives each line, node and unit combination its own port; otherwise whole
			// groups of nodes share one port.
			if(packing == EnumPacking.Unpacked)
			{
                string portTag = Device_Path_Info1 + "-" + Line + Node + Unit;

				foreach( Port p in alvatec.Ports)
				{
					if( p.TagName == portTag)
					{
						thePort = p;
						break;
					}
				}

				// Create a new Port if not found
				if(thePort == null)
				{
					// Create Port
					thePort = new Port(
                        alvatec,
						portTag, 
						new PortAddress(string.Empty, PortAddress.EnumPortType.PE));
				}
			}
			else
			{
				// We pack slots in groups
				// Port TagName				
				string portTag = Device_Path_Info1 + "-";

				// The Unit address part  xx
				int nodeVal = int.Parse(Node);
				// The packing value's integer is the group size, e.g. with 4, nodes "01" to "04"
				// give "00" and "05" to "08" give "01".
				portTag += ((nodeVal-1)/((int)packing)).ToString("d2");

				foreach( Port p in alvatec.Ports)
				{
					if( p.TagName == portTag)
					{
						thePort = p;
						break;
					}
				}

				// Create a new Port if not found
				if(thePort == null)
				{
					// Create Port
					thePort = new Port(
                        alvatec,
						portTag, 
						new PortAddress(string.Empty, PortAddress.EnumPortType.PE));
				}

			}

			// ADM-Level
			string dmaTag = Device_Path_Info1 + "-" + Device_Path_Info2;
			foreach(Adm dma in thePort.DMAs)
			{
				if(dma.TagName == dmaTag)
				{
					theAdm = dma;
					break;
				}

                // Holds the highest address seen before a match; it is used only when nothing
                // matched, and then it has seen every ADM, so the new one gets the maximum plus
                // one, or 1 on a port with no ADMs.
                admAddress = Math.Max(admAddress, dma.Address);
			}
			if(theAdm == null)
			{
                admAddress++;
				theAdm = new AdmPrm(thePort, dmaTag, admAddress);
			}

			// Segment-Level
            int segNr = int.Parse(this.Port);
			// Port is a 1-based channel number, so "01" selects Segments[0]; the value must lie
			// within the ADM's segment count.
			Segment theSeg = theAdm.Segments[segNr-1];

			// We always overwrite a segment
			theSeg.TagName = this.SegmentTagName;
			theSeg.Device = this;
		}

        public override TreeNode AddDeviceToTree(TreeViewEx tree, System.Windows.Forms.TreeNodeCollection nodes, bool includePort)
		{
            // Each level stores its path as the node tag, and the next level extends that path.
            TreeNode parentFCS = tree.AddNode(nodes, this.System, this.System, (int) DeviceImages.FCS);
            TreeNode treeViewNode = tree.AddNode(parentFCS.Nodes, this.ProjectName, this.System + "-" + this.ProjectName, (int) DeviceImages.Project);
			string path = treeViewNode.Tag.ToString();
			
			// FCS Domain Station
			path += "-" + Domain + Station;
			treeViewNode = tree.AddNode(treeViewNode.Nodes, "FCS " + Domain + Station, path, (int) DeviceImages.FCS_Module);

			string pathstring = path;
			
			// Node
			path = pathstring + "-" + Line + Node + Unit;
			treeViewNode = tree.AddNode(treeViewNode.Nodes, "Node " + Node, path, (int) DeviceImages.Nodes);
			
			// Slot
			path += Slot;
			// Example: project P, field 2 "0102", field 3 "10345" give the node tag
			// "CENTUM-P-0102-1034" and then the slot tag "CENTUM-P-0102-10345".
			treeViewNode = tree.AddNode(treeViewNode.Nodes, "Slot " + Slot + " - ALF111", path, (int) DeviceImages.ALF111);

			// Port
			if(includePort)
			{
				path = path + "-" + Port;
				treeViewNode = tree.AddNode(treeViewNode.Nodes, "Ch " + Port, path, (int) DeviceImages.Port);
			}

            return treeViewNode;
        }

		public string DevicePath
		{
            get
			{
				int portInt = int.Parse(Port);
                // Port is parsed, so "03" becomes 3 here while field 2 and field 3 stay as read.
                string devicePath = ProjectName + "-" + Device_Path_Info1 + "-" + Device_Path_Info2 + "-" + portInt;
				return devicePath;
			}
		}
        
		public string FilterPath
		{
            get 
			{
				string prjName = ProjectName;
				// This string equals the tag AddDeviceToTree gives the port node, because both
				// join the same parts in the same order.
				string devicePath = this.System + "-" + prjName + "-" + Domain + Station + "-" + Line + Node + Unit + Slot + "-" + Port;
				return devicePath;
			}
		}

        #region IDevice Members


        public string Name
        {
            get
            {
                return DevicePath;
            }
        }

        public string SegmentTagName
        {
            get
            {
                int portInt = int.Parse(this.Port);
                string dmaPath = Device_Path_Info1 + "-" + Device_Path_Info2;
                // Same ADM tag as in AddToALVATECSystem, plus the port number without leading
                // zeros.
                return "Z_" + dmaPath + "-" + portInt;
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
