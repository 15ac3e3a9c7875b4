/*
 * Shows four fieldbus parameter controls bound to paths under Segment.FieldbusCommunication, with
 * OK and Cancel in a bottom action area. Each button sets a flag and then the dialog result.
 * OnClosing checks that flag and clicks Cancel itself when the dialog closes any other way, so
 * every close ends on one of the two buttons. OnInitialize clears the flag and gives the buttons
 * their session actions.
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
    /// Dialog of the identification area's "Communication settings": the FDH-1's fieldbus master
    /// configuration of the segment (PA master address and retries, FF auto address start and the
    /// reset of changed addresses on disable; each applies to its fieldbus type), written to the
    /// device with OK, dropped with Cancel.
    /// </summary>
    public class CommunicationSettingsDialog : CustomManagedDialogTemplate
    {
        /// <summary>
        /// True once OK or Cancel has been clicked; any other close cancels the edit.
        /// </summary>
        private bool closedByActionAreaButtons;
        private AdvancedPanel panelContent;
        private IntegerTextbox textboxMasterAddress;
        private IntegerTextbox textboxRetries;
        private IntegerTextbox textboxAutoAddressStart;
        private BooleanCheckbox checkboxResetChangedAutoAddress;
        private Seperator seperatorActionArea;
        private SessionControlButton buttonOk;
        private SessionControlButton buttonCancel;

        public CommunicationSettingsDialog()
        {
            InitializeComponent();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            closedByActionAreaButtons = false;
            buttonOk.ActionToExecute = SessionAction.Apply;
            buttonCancel.ActionToExecute = SessionAction.Cancel;
            Title = ResourceManager.GetString("Fdh1.OnlineGui.Strings", "DialogCommunicationSettings.Title", "5d7c1f3e-2a9b-4e86-b0d4-91e3a6c2f845", "Communication Settings");
        }

        private void ButtonOkClick(object sender, System.EventArgs e)
        {
            // The flag is set before DialogResult because setting the result can close the dialog
            // and run OnClosing, which must already see that a button was clicked.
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
            // A close the base handler cancelled is left alone; PerformClick runs
            // ButtonCancelClick, which sets the flag and the Cancel result.
            if (!e.Cancel && !closedByActionAreaButtons)
            {
                buttonCancel.PerformClick();
            }
        }

        /// <summary>
        /// Adds a parameter control of the segment's fieldbus communication (one row, top down in
        /// the order added last first).
        /// </summary>
        private T AddParameter<T>(T control, string path) where T : ParameterControlBase
        {
            control.DataPath = new DataPath("Segment.FieldbusCommunication." + path);
            control.DataPathValid = true;
            control.Dock = DockStyle.Top;
            control.Name = path;
            // 384 is the dialog width 416 less the content panel's padding of 16 on each side.
            control.Size = new System.Drawing.Size(384, 25);
            panelContent.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Rows dock to the top, so the master address row, added last, ends up on top and the
        /// reset checkbox, added first, at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            panelContent = new AdvancedPanel();
            seperatorActionArea = new Seperator();
            buttonOk = new SessionControlButton();
            buttonCancel = new SessionControlButton();
            panelContent.SuspendLayout();
            seperatorActionArea.SuspendLayout();
            SuspendLayout();
            checkboxResetChangedAutoAddress = AddParameter(new BooleanCheckbox(), "C_H1_FF_MASTER_CONFIG.ResetChangedAutoAddressOnDisable");
            textboxAutoAddressStart = AddParameter(new IntegerTextbox(), "C_H1_FF_MASTER_CONFIG.AutoAddressStart");
            textboxRetries = AddParameter(new IntegerTextbox(), "C_H1_PA_MASTER_CONFIG.Retries");
            textboxMasterAddress = AddParameter(new IntegerTextbox(), "C_H1_PA_MASTER_CONFIG.MasterAddress");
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
            Name = "CommunicationSettingsDialog";
            Size = new System.Drawing.Size(416, 220);
            panelContent.ResumeLayout(false);
            seperatorActionArea.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
