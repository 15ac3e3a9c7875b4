/*
 * Adapts the shared firmware update wizard for FDH-1 by hiding its toolbars, identification area
 * and status bar, removing the content panel border and giving the message area a white blend. The
 * constructor also subscribes to the Next event of the default select page, so leaving that page
 * first asks the user to confirm, since device data may be deleted.
 */
using System.Windows.Forms;
using Briririx.Adm.Gui.FirmwareUpdate;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Fdh1.Shared.Controls;


namespace Briririx.Fdh1.Gui.FirmwareUpdate
{
    public class FirmwareUpdateGui : Briririx.Adm.Gui.FirmwareUpdate.FirmwareUpdateGui
    {
        /// <summary>
        /// Builds an Fdh1Treeview and passes it with this to DbC.RequireParameterNotNull; the tree
        /// view is not stored or returned.
        /// </summary>
        public void ForceReferenceToFdh1Shared()
        {
            Fdh1Treeview fdh1TreeView = new Fdh1Treeview();
            DbC.RequireParameterNotNull(this, fdh1TreeView);
        }

        public FirmwareUpdateGui() : base(false)
        {
            ToolbarsVisible = false;
            IdentificationAreaAvailable = false;
            StatusBarVisible = false;
            panelContent.BorderStyle = BorderStyle.None;

            //messageArea markup
            messageArea.BlendColor = System.Drawing.Color.White;
            messageArea.BlendControl = null;
            

            // Subscribing here means every instance prompts on each Next from the select page.
            defaultWizardPageSelect.Next += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(defaultWizardPageSelect_Next);
        }

        private void defaultWizardPageSelect_Next(object sender, PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventArgs e)
        {
            DialogResult result = MessageBox.Show(this, 
                resourceManagerProvider.ResourceManager.GetString("Briririx.Adm.Gui.FirmwareUpdate", "FDH1.UpdateDeleteWarning",
                    "a82ddc63-c29f-45ef-ac14-bf16a0d42736",
                    "Data stored on FDH-1 may be deleted during firmware update. Are you sure you want to start the firmware update?",
                    "Warning that data may be erased during fw update. Shown to user directly before update starts with 'yes'/'no' buttons."),
                resourceManagerProvider.ResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Fdh1MessageboxTitle",
                    "6aa20c76-7c3b-41e4-8166-e3ddfc02ed6a",
                    "FDH1",
                    "."),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            // No is the default button, so pressing Enter keeps the wizard on this page; only Yes
            // lets the switch proceed.
            e.Cancel = (result == DialogResult.No);
        }
    }
}
