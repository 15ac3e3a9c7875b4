using System;
using System.Data;
using System.Windows.Forms;

using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBaseModule;

[assembly: BrinoLin.Infrastructure.Localization.EmbeddedResX("ZenraFenComm.OfflineGui.Images.resources")]

namespace Briririx.ZenraFenComm.Gui.OfflineGui
{
	public partial class OfflineGui : BaseForm
	{
		/// <summary>
		/// Built once in resourceManagerProvider_Initialize and reused, so the hint can be added to
		/// or removed from the message area without being rebuilt.
		/// </summary>
		private MessageTemplate messageAutodetectHint;

		/// <summary>
		/// The order matters: InitializeComponent must run before the forced reference so that
		/// every designer control exists first.
		/// </summary>
		public OfflineGui()
		{
			InitializeComponent();

			// enforce a real code reference to GuiBase.GuiBaseModule.GuiBaseControlPort.
			// Otherwise it' optimized away, the assembly is not referenced as a real dependency of the
			// framework-module .DLL and the framework module is not loaded by the File Dependency
			// Loader.
			GuiBaseControlPort.ForceRealReference();
		}


		//
		// Enforce references to all other dependency-assemblies, in order for the Module Analyzer to add them to  the module dependency list
		// (Load Adm.Controls.dll Under an alternative name and add it to the ZenraFenComm.OfflineGui.ModulePackageDependencies.xml file.
		public void ForceReferenceToAdm2Controls()
		{
			// Only the constructor call matters here; the instance is thrown away at once.
			new Briririx.Adm.Controls.AlarmViewerControl();
		}



		// Load string-resources.
		private void resourceManagerProvider_Initialize(object sender, EventArgs e)
		{
			BrinoLin.Infrastructure.Localization.IResourceManager resourceManager = resourceManagerProvider.ResourceManager;

			sectionDtmSettings.HeaderCaption.Text = resourceManager.GetString(
				"ZenraFenComm.OfflineGui.Strings",
				"SectionDtmSettings.Title",
				"e0567862-ddf3-40d9-ac0f-787e199d3b1b",
				"DTM Settings",
				"Section in Offline GUI where the DTM settings like tag and IP address are adjusted");

			sectionZenraFenDevices.HeaderCaption.Text = resourceManager.GetString(
				"ZenraFenComm.OfflineGui.Strings",
				"SectionZenraFenDevices.Title",
				"aada997b-3d7f-4805-ad88-fa911097658d",
				"ZENRAFEN Devices",
				"Caption of the section where a list of all available ZENRAFEN devices in subnet is shown");


			// The hint is only built here, not shown; comboboxIpAddress_ValueChanged decides when
			// it appears.
			messageAutodetectHint = new MessageTemplate(null,
				resourceManager.GetString(
				"ZenraFenComm.OfflineGui.Strings",
				"IpAddress.AutoDetect.Hint",
				"84b54a27-7650-4fd9-9733-1fc2aa928396",
				"AutoDetect works properly only, when exactly one device is present in local subnet (e.g. direct connection between a laptop and device).\r\nWhen more than 1 device is found in local subnet, no connection will be established. In this case manually select the device to communicate to here.",
				"Hint that is shown below the combobox, when the user selected AutoDetect inside the combobox."),


				MessageLayout.Heading,
				resourceManager.GetImage("PrireLin.CommonImages", "IconStyle.Information", "bf727484-105e-489b-bd71-59e5328c8548"));
		}



		/// <summary>
		/// Shows the autodetect hint only while entry 0 is chosen and hides it for any real
		/// address.
		/// </summary>
		private void comboboxIpAddress_ValueChanged(object sender, EventArgs e)
		{
			// The cast assumes the enum combobox value is boxed as an int; any other type would
			// throw here.
			if ((int)comboboxIpAddress.Value == 0) // entry 0 of combobox: auto detect
			{
				// The count checks keep the handler idempotent, so repeated value changes never
				// add the hint twice.
				if (messageareaAutodetectHint.Messages.Count == 0)
				{
					messageareaAutodetectHint.Messages.Add(messageAutodetectHint);
				}
			}
			else
			{
				if (messageareaAutodetectHint.Messages.Count > 0)
				{
					messageareaAutodetectHint.Messages.Clear();
				}
			}
		}
	}
}
