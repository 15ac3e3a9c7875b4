/*
 * A resizable dialog with a multiline text box filling the area above a bottom strip that holds
 * the OK and Cancel buttons. Content and MaxLength read and write the text box directly, so
 * callers set them before showing the dialog and read Content afterwards. Initialize gives the
 * buttons their localized text; the constructor leaves them without text. Each button's click
 * handler only sets DialogResult.
 */
using System;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.Fdh1.Shared.Controls
{
    /// <summary>
    /// Asks for a text (a description) of at most MaxLength characters; Content holds it before
    /// and after the dialog.
    /// </summary>
    public class TextInputDialog : CustomDialogTemplate, IManagedComponent
    {
        private readonly AdvancedTextBox textboxContent;
        private readonly AdvancedButton buttonOk;
        private readonly AdvancedButton buttonCancel;

        public TextInputDialog()
        {
            this.textboxContent = new AdvancedTextBox();
            this.buttonOk = new AdvancedButton();
            this.buttonCancel = new AdvancedButton();
            var seperatorActionArea = new Seperator();

            this.textboxContent.Multiline = true;
            // With AcceptsReturn on, Enter adds a new line in the text box instead of pressing the
            // form's AcceptButton, so descriptions can span several lines.
            this.textboxContent.AcceptsReturn = true;
            this.textboxContent.ScrollBars = ScrollBars.Vertical;
            this.textboxContent.Dock = DockStyle.Fill;
            this.textboxContent.TabIndex = 0;

            this.buttonOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // Both buttons are anchored top-right, so they stay at the right edge when the dialog
            // is resized: OK ends at 254, Cancel starts at 263 and ends at 363 within the 372-wide
            // strip.
            this.buttonOk.Location = new System.Drawing.Point(154, 8);
            this.buttonOk.Size = new System.Drawing.Size(100, 23);
            // Tab order 0 and 1 counts only within the separator, which is the buttons' container.
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Click += this.ButtonOkClick;

            this.buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonCancel.Location = new System.Drawing.Point(263, 8);
            this.buttonCancel.Size = new System.Drawing.Size(100, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Click += this.ButtonCancelClick;

            seperatorActionArea.Dock = DockStyle.Bottom;
            seperatorActionArea.Size = new System.Drawing.Size(372, 39);
            seperatorActionArea.Controls.Add(this.buttonOk);
            seperatorActionArea.Controls.Add(this.buttonCancel);

            // Escape triggers Cancel. Enter reaches OK only when focus is outside the text box,
            // because the text box accepts Return.
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            // The fill-docked text box is added before the bottom-docked separator, so docking
            // reserves the separator's 39-pixel height first and the text box takes the rest.
            this.Controls.Add(this.textboxContent);
            this.Controls.Add(seperatorActionArea);
            this.Size = new System.Drawing.Size(372, 200);
        }

        /// <summary>
        /// Resizing is safe because the text box fills the client area and the buttons are
        /// anchored.
        /// </summary>
        protected override bool IsSizeable => true;

        public string Content
        {
            get { return this.textboxContent.Text; }
            set { this.textboxContent.Text = value; }
        }

        public int MaxLength
        {
            get { return this.textboxContent.MaxLength; }
            set { this.textboxContent.MaxLength = value; }
        }

        /// <summary>
        /// Only resourceManager is used; each string is looked up by table, key and id, with "OK"
        /// and "Cancel" passed alongside.
        /// </summary>
        public void Initialize(IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
        {
            this.buttonOk.Text = resourceManager.GetString(
                "PrireLin.CommonStrings",
                "MessageboxButton.Ok",
                "57b8f028-f68d-4fb8-ab3c-9a7672be8efc",
                "OK",
                "Button text used for MessageBox replacement when modal windows messagebox must not/shall not be shown");
            this.buttonCancel.Text = resourceManager.GetString(
                "PrireLin.CommonStrings",
                "MessageboxButton.Cancel",
                "9abb9f3d-2fec-45f7-ab1a-e8fa0c10a7d0",
                "Cancel",
                "Button text used for MessageBox replacement when modal windows messagebox must not/shall not be shown");
        }

        /// <summary>
        /// Nothing is released here; the dialog's own controls are the only resources it holds.
        /// </summary>
        public void Release(ReleaseReason reason)
        {
        }

        private void ButtonOkClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void ButtonCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
