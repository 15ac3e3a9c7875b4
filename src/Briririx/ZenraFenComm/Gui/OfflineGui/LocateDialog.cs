/*
 * Dialog shown while a device flashes its LEDs. It fills a localized title and text, loads an
 * animated image, and sets the result to OK through its single stop button, which serves as both
 * accept and cancel button. Closing by any other route replays that button's click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.ZenraFenComm.Gui.OfflineGui
{
	public partial class LocateDialog : CustomManagedDialogTemplate
	{
		public LocateDialog()
		{
			InitializeComponent();
		}

		public LocateDialog(IDataPathProvider rootPathProvider)
		{
			InitializeComponent();
			// Must follow InitializeComponent, which creates the button. The button's data path
			// "^.UnlocateDevice" is relative, and this provider is its root.
			commandbuttonStopLocating.RootPathProvider = rootPathProvider;
		}


		protected override void OnInitialize()
		{
			base.OnInitialize();

			Title = ResourceManager.GetString(
				"ZenraFenComm.OfflineGui.Strings",
				"LocateDialog.Title",
				"121d05fc-30a8-4735-b6ef-19f882c9b2fd",
				"Locating Device",
				"Dialog title shown in 'locate device' dialog.");


			labelLocateDescription.Text = ResourceManager.GetString(
				"ZenraFenComm.OfflineGui.Strings",
				"LocateDialog.Text",
				"a67072e8-1d68-49de-b392-d09c9320351a",
				"Selected device is flashing its LEDs...",
				"Text shown in Locate Dialog");


			// load as APNG. This allows transparency and more 8 bit colors (higher quality).
			// TransparentImage is better to handle non-animated (e.g. single, non transparent) images only.
			var imageStream = new System.IO.MemoryStream((byte[])ResourceManager.GetObject("ZenraFenComm.OfflineGui.Images", "LocateAnimation"));
			pictureboxLocateAnimation.Image = new APNG(imageStream);
		}

		private void commandbuttonStopLocating_ButtonClick(object sender, EventArgs e)
		{
			// OnClosing reads OK as "already stopped through the button".
			DialogResult = DialogResult.OK;
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);

			// if X in dialog-titllebar is pressed (or pressing ESC in dialog)
			if (DialogResult != DialogResult.OK)
			{
				// Title-bar close or ESC leave the result not OK, so the close is routed through
				// the same button.
				commandbuttonStopLocating.PerformClick();
			}
		}
	}
}
