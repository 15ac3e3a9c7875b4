/*
 * Shows one text box bound to the DEVICE_TAG path, with OK and Cancel buttons. It closes the same
 * way as CommunicationSettingsDialog: each button sets a flag before the dialog result, and
 * OnClosing clicks Cancel itself when the dialog closes any other way and the base handler did not
 * cancel the close.
 */
using System.ComponentModel;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;

namespace Briririx.Fdh1.Gui.Online
{
    /// <summary>
    /// Dialog of the identification area's "Change device tag": the FDH-1's tag (DEVICE_TAG),
    /// written to the device with OK, dropped with Cancel.
    /// </summary>
    public class EditDeviceTagDialog : CustomManagedDialogTemplate
    {
        /// <summary>
        /// True once OK or Cancel has been clicked; any other close cancels the edit.
        /// </summary>
        private bool closedByActionAreaButtons;
        private AdvancedPanel panelContent;
        private StringTextbox textboxDeviceTag;
        private Seperator seperatorActionArea;
        private SessionControlButton buttonOk;
        private SessionControlButton buttonCancel;

        public EditDeviceTagDialog()
        {
            InitializeComponent();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Cleared on each initialization, so a later close without a button click is treated
            // as Cancel.
            closedByActionAreaButtons = false;
            buttonOk.ActionToExecute = SessionAction.Apply;
            buttonCancel.ActionToExecute = SessionAction.Cancel;
            Title = ResourceManager.GetString("Fdh1.OnlineGui.Strings", "DialogEditDeviceTag.Title", "0b5e8a52-4c1e-4d6f-9a43-6c8f2e1d7a10", "Change Device Tag");
        }

        private void ButtonOkClick(object sender, System.EventArgs e)
        {
            closedByActionAreaButtons = true;
            DialogResult = DialogResult.OK;
        }

        private void ButtonCancelClick(object sender, System.EventArgs e)
        {
            closedByActionAreaButtons = true;
            DialogResult = DialogResult.Cancel;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (!e.Cancel && !closedByActionAreaButtons)
            {
                buttonCancel.PerformClick();
            }
        }

        /// <summary>
        /// The text box is 384 wide, the 416 dialog width less 16 padding on each side; Cancel ends
        /// at 333 + 75 = 408, which leaves the action area's 8 padding at the right edge.
        /// </summary>
        private void InitializeComponent()
        {
            panelContent = new AdvancedPanel();
            textboxDeviceTag = new StringTextbox();
            seperatorActionArea = new Seperator();
            buttonOk = new SessionControlButton();
            buttonCancel = new SessionControlButton();
            ((ISupportInitialize)textboxDeviceTag).BeginInit();
            panelContent.SuspendLayout();
            seperatorActionArea.SuspendLayout();
            SuspendLayout();
            textboxDeviceTag.DataPath = new DataPath("DEVICE_TAG");
            textboxDeviceTag.DataPathValid = true;
            textboxDeviceTag.Dock = DockStyle.Top;
            textboxDeviceTag.Name = "textboxDeviceTag";
            textboxDeviceTag.Size = new System.Drawing.Size(384, 25);
            textboxDeviceTag.TabIndex = 0;
            panelContent.Controls.Add(textboxDeviceTag);
            panelContent.Dock = DockStyle.Fill;
            panelContent.Name = "panelContent";
            panelContent.Padding = new Padding(16);
            panelContent.TabIndex = 0;
            buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonCancel.Location = new System.Drawing.Point(333, 8);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.SessionControlType = SessionAction.CancelAndClose;
            buttonCancel.Size = new System.Drawing.Size(75, 23);
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "Cancel";
            buttonCancel.Click += ButtonCancelClick;
            buttonOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOk.Location = new System.Drawing.Point(250, 8);
            buttonOk.Name = "buttonOk";
            buttonOk.SessionControlType = SessionAction.ApplyAndClose;
            buttonOk.Size = new System.Drawing.Size(75, 23);
            buttonOk.TabIndex = 0;
            buttonOk.Text = "OK";
            buttonOk.Click += ButtonOkClick;
            seperatorActionArea.Controls.Add(buttonCancel);
            seperatorActionArea.Controls.Add(buttonOk);
            seperatorActionArea.Dock = DockStyle.Bottom;
            seperatorActionArea.Name = "seperatorActionArea";
            seperatorActionArea.Padding = new Padding(8);
            seperatorActionArea.Size = new System.Drawing.Size(416, 39);
            seperatorActionArea.TabIndex = 1;
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            Controls.Add(panelContent);
            Controls.Add(seperatorActionArea);
            Name = "EditDeviceTagDialog";
            Size = new System.Drawing.Size(416, 120);
            ((ISupportInitialize)textboxDeviceTag).EndInit();
            panelContent.ResumeLayout(false);
            seperatorActionArea.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
