/*
 * Stardom device for one IOM type; it puts a slot node directly under the host node built by
 * Stardom and labels reports with host, slot and port.
 */
using System.Windows.Forms;
using Briririx.Shared.Gui.ProjectBuilder.Controls;
using Briririx.AlvatecForPrm.ProjectBuilder.Data;
using Briririx.DataTypes.ALVATECTopology;

namespace Briririx.AlvatecForPrm.ProjectBuilder.Devices
{
	/// <summary>
	/// decription of NFJT100-H
	/// </summary>
	public class NFJT100_H : Stardom
	{
        public NFJT100_H(string line) : base(line)
        {

        }

        public override TreeNode AddDeviceToTree(TreeViewEx tree, System.Windows.Forms.TreeNodeCollection nodes, bool includePort)
		{
            // The base returns the host node, whose tag is the system-project-host path.
            TreeNode treeNodeCollection = base.AddDeviceToTree(tree, nodes, includePort);

			// Slot
            string path = treeNodeCollection.Tag + "-" + this.Unit + this.Slot;

            // Unit and slot are joined into one slot tag, so this tag equals Stardom.FilterPath,
            // e.g. field 3 "105" under host H gives "...-H-105".
            treeNodeCollection = tree.AddNode(treeNodeCollection.Nodes, "Slot " + this.Slot + " - NFJT100-H", path, (int)DeviceImages.IOM);

			// Port
			if(includePort)
			{
				path = path + "-" + Port;
				treeNodeCollection = tree.AddNode(treeNodeCollection.Nodes, "Ch " + Port, path, (int) DeviceImages.Port);
			}

            return treeNodeCollection;
        }
		public override string ReportDescription
		{
			get
			{
				// Slot keeps both of its characters, while the port loses its leading zeros.
				return string.Format("NFJT100-H IP {0}, Slot {1}, Port {2}", HostName, Slot, int.Parse(Port));
			}
		}
	}
}
