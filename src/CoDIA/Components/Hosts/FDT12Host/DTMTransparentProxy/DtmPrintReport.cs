using System;
using System.IO;
using System.Text;
using PerpetuumSoft.Reporting.Components;
using PrireLin.Services.Application.DataAccess.PrintService;

namespace CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy
{
	/// <summary>
	/// The report of a DTM's print function: the template DtmPrint.rst (beside the assembly)
	/// filled with the DTM's name, its system tag and the print tree, a caption line for each node
	/// and a "label: value unit" line for each parameter.
	/// </summary>
	public static class DtmPrintReport
	{
		public const string TemplateFileName = "DtmPrint.rst";

		public static ReportSlot Create(string dtmName, string systemTag, PrintTreenode root)
		{
			FileReportSlot slot = new FileReportSlot();
			slot.ReportName = dtmName;
			slot.FilePath = Path.Combine(Path.GetDirectoryName(typeof(DtmPrintReport).Assembly.Location), TemplateFileName);
			ReportManager manager = new ReportManager();
			manager.DataSources = new ObjectPointerCollection(new[] { "DtmName", "SystemTag", "Parameters" },
				new object[] { dtmName, systemTag, Text(root) });
			manager.Reports.Add(slot);
			return slot;
		}

		/// <summary>The print tree as lines of text.</summary>
		public static string Text(PrintTreenode root)
		{
			StringBuilder text = new StringBuilder();
			Append(text, root);
			return text.ToString().TrimEnd();
		}

		private static void Append(StringBuilder text, PrintTreenode node)
		{
			text.Append(node.Name).Append(Environment.NewLine);
			foreach (PrintParameterDescription parameter in node.Parameters)
			{
				text.Append("  ").Append(parameter.Label).Append(": ").Append(parameter.Value);
				if (!string.IsNullOrEmpty(parameter.Unit))
					text.Append(' ').Append(parameter.Unit);
				text.Append(Environment.NewLine);
			}
			foreach (PrintTreenode subnode in node.Subnodes)
				Append(text, subnode);
		}
	}
}
