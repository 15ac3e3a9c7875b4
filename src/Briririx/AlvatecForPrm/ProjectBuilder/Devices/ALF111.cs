/*
 * Centum device for one IOM type; it only adds a report text, and all path fields and placement
 * come from Centum.
 */
using System.Windows.Forms;
using Briririx.Shared.Gui.ProjectBuilder.Controls;
using Briririx.AlvatecForPrm.ProjectBuilder.Data;
using Briririx.DataTypes.ALVATECTopology;

namespace Briririx.AlvatecForPrm.ProjectBuilder.Devices
{
	/// <summary>
	/// description of ALF111
	/// </summary>
	public class ALF111 : Centum
	{
		public ALF111(string line) : base (line)
		{
		}
		public override string ReportDescription
		{
			get
			{
				// int.Parse drops leading zeros, so port "03" prints as 3; non-numeric port text
				// throws.
				return string.Format("ALF111 Path {0}-{1}, Port {2}", Device_Path_Info1, Device_Path_Info2, int.Parse(this.Port));
			}
		}		
	}
}
