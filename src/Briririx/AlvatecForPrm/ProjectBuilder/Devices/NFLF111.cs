/*
 * Stardom device for another IOM type; it adds separate unit and slot nodes under the host node,
 * then optionally a port node.
 */
using System.Windows.Forms;
using Briririx.Shared.Gui.ProjectBuilder.Controls;
using Briririx.DataTypes.ALVATECTopology;
using Briririx.AlvatecForPrm.ProjectBuilder.Data;

namespace Briririx.AlvatecForPrm.ProjectBuilder.Devices
{
	/// <summary>
	/// decription of NFLF111
	/// </summary>
	public class NFLF111 : Stardom
	{
		public NFLF111(string line) : base (line)
		{
		}

        public override TreeNode AddDeviceToTree(TreeViewEx tree, System.Windows.Forms.TreeNodeCollection nodes, bool includePort)
		{
            TreeNode treeNodeCollection = base.AddDeviceToTree(tree, nodes, includePort);
			string path = (string)treeNodeCollection.Tag;

			// Unit
			path += "-" + this.Unit;
			// The unit tag is the host path plus "-" and the unit character; the slot then appends
			// with no separator, so the slot tag again equals Stardom.FilterPath.
			treeNodeCollection = tree.AddNode(treeNodeCollection.Nodes, "Unit " + this.Unit, path, (int) DeviceImages.Unit);
			
			// Slot
			path += this.Slot;
			treeNodeCollection = tree.AddNode(treeNodeCollection.Nodes, "Slot " + this.Slot, path, (int) DeviceImages.IOM);

			// Port
			if(includePort)
			{
				path = path + "-" + this.Port;
				// The port label and tag keep the port text as read, unlike ReportDescription,
				// which parses it.
				treeNodeCollection = tree.AddNode(treeNodeCollection.Nodes, "Port " + this.Port, path, (int) DeviceImages.Port);
			}

            return treeNodeCollection;

		}
		public override string ReportDescription
		{
			get
			{
				// Unit and slot are printed as read; the port is parsed and loses its leading
				// zeros.
				return string.Format("NFLF111 Path {0}-{1}-{2}, Port {3}", HostName, Unit, Slot, int.Parse(this.Port));
			}
		}
		
	}
}
