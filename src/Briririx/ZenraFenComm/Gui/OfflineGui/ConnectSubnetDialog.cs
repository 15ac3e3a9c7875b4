using System;
using System.Windows.Forms;
using PrireLin;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Components.GUI.NativeControls;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.ZenraFenComm.Gui.OfflineGui
{
    /// <summary>
    /// The ConnectSubnetDialog offers the user the possibility to enter an ip address.
    /// This address is used to connect to a subnet where the devices can not be connected by sending a broadcast.
    /// </summary>
    // $(ED124F34-7BD9-4aa9-B250-EDA3A144FEAC) ( DO NOT DELETE THIS COMMENT! )
    public partial class ConnectSubnetDialog
    {
        #region .NET generated code

        /// <summary>
        /// Initialize a new ConnectSubnetDialog.
        /// </summary>
        // $(31B97DCA-971A-4c56-BCF7-B384E49EBB91) ( DO NOT DELETE THIS COMMENT! )
        public ConnectSubnetDialog()
        {
            InitializeComponent();
        }
        
        #endregion

		#region Dialog template methods

		/// <summary>
		/// Handler for global DIA initialization.
		/// </summary>
		// $(4AA23481-0516-4663-9D6A-349673D6C039) ( DO NOT DELETE THIS COMMENT! )
		protected override void OnInitialize()
		{
			// The base initialization runs first so the texts set below are applied on top of it
			// rather than overwritten.
			base.OnInitialize();

			Title = ResourceManager.GetString(
					"ZenraFenComm.OfflineGui.Strings",
					"ConnectToSubnetDialog.Title",
					"8f87e124-3382-4832-8213-22d18ea81176",
					"Connect to remote subnet",
					"Dialog title shown in 'connect to subnet' dialog.");
			
			labelDescription.Text = ResourceManager.GetString(
					"ZenraFenComm.OfflineGui.Strings",
					"ConnectToSubnetDialog.Text",
					"40898266-9b2d-4e18-8f6b-a104824077fd",
					"Please enter IP address of a Diagnostic Gateway inside remote subnet.",
					"Text shown in 'connect to Subnet' dialog which wants the user to input an ip address of a gateway inside remote subnet.");
			
			buttonOk.Text = ResourceManager.GetString(
					"PrireLin.CommonStrings",
					"MessageboxButton.Ok",
					"9dc4712b-fced-4343-ae5f-7d3c3134b689",
					"OK",
					"None");
			
			buttonCancel.Text = ResourceManager.GetString(
					"PrireLin.CommonStrings",
					"MessageboxButton.Cancel",
					"29426d0b-647c-435b-8c51-bbd28f8f50fa",
					"Cancel",
					"None");
			
		}
		#endregion

        #region Control event methods

        // $(1B96F1C9-4C48-44d5-A6EF-CAEE758D20D3) ( DO NOT DELETE THIS COMMENT! )

        #endregion

        #region Private member attributes

        // $(466D4410-C339-4904-93C6-88423BA70FC5) ( DO NOT DELETE THIS COMMENT! )

        #endregion

		#region Private methods

        private void buttonOk_Click(object sender, System.EventArgs e)
        {
			// Only blank fields are refused here; the range of each field is not checked in this
			// method. The message text still describes the full four-number format.
			if (ipTextBox.IsAnyBlank)
			{
				InteractionManager.ShowFdtMessageBox(
						new LocalizedString(
								"ZenraFenComm.OfflineGui.Strings",
								"ConnectToSubnetDialog.InvalidIpAddressFormatError.Caption",
								"1f041e51-e2f6-460d-910d-72690ccb677e",
								"Input error",
								"Messagebox caption shown to the user, when at least one field of the entered ip address is empty."),
						new LocalizedString(
								"ZenraFenComm.OfflineGui.Strings",
								"ConnectToSubnetDialog.InvalidIpAddressFormatError.Text",
								"3cc3fdb4-5090-4d7d-96b1-ab0c5e2cdf3e",
								"The entered IP address is invalid. Only addresses consisting of four numbers between 0 and 255, seperated by a point are valid.",
								"Message shown to the user, when at least one field of the entered ip address is empty."),
						MessageBoxIcon.Error,
						MessageBoxButtons.OK,
						MessageBoxDefaultButton.Button1,
						null);
				// Returning leaves DialogResult unset, so the dialog stays open and the user can
				// correct the address; ipAddress keeps its previous value.
				return;
			}


			// ipAddress is assigned only on a confirmed OK, so IpAddress stays null if the dialog
			// was cancelled or closed before a valid entry.
			ipAddress = ipTextBox.IPAddress.ToString();
			// Setting DialogResult closes the modal dialog; it must come after ipAddress is stored
			// so callers reading IpAddress after OK see the entered value.
			DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
			// CancelButton also maps the Escape key to this handler, so Escape and the button
			// behave alike.
			DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
