/*
 * A modal dialog that lets the user choose between creating a project, opening one, or reopening
 * one from a list of recent entries. The caller fills Recent, calls Initialize to set the
 * localized texts, shows the dialog, and after OK reads Result and, for the recent choice,
 * Filename. Every radio button change and list selection change goes through selection_Changed,
 * which keeps OK disabled while the recent choice lacks a selected entry. The Designer starts with
 * New checked and with the recent radio button and list disabled until Recent supplies at least
 * one item.
 */
using System;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.Fdh1.Shared.Controls
{
    public partial class CreateOrOpenProjectDialog : CustomDialogTemplate, IManagedComponent, IManageableControl
    {
        #region Enums

        /// <summary>
        /// One value per radio button; Result maps the checked button to its value.
        /// </summary>
        public enum DialogResultEnum
        {
            New,
            Open,
            Recent
        }
        #endregion

        #region Construction

        public CreateOrOpenProjectDialog()
        {
            InitializeComponent();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The list is docked to Fill, so it takes up any extra space when the dialog is resized.
        /// </summary>
        protected override bool IsSizeable => true;

        #endregion

        #region Properties

        /// <summary>
        /// New is checked first, then Open; any other state, including no button checked, yields
        /// Recent.
        /// </summary>
        public DialogResultEnum Result
        {
            get
            {
                if (radiobuttonNew.Checked)
                {
                    return DialogResultEnum.New;
                }

                if (radiobuttonOpen.Checked)
                {
                    return DialogResultEnum.Open;
                }

                return DialogResultEnum.Recent;
            }
        }

        /// <summary>
        /// Gives the selected list entry whatever Result is, and null when nothing is selected.
        /// </summary>
        public string Filename => (string)listboxRecent.SelectedItem;

        /// <summary>
        /// Write-only: it replaces all list items, and an empty array disables both the list and
        /// the recent radio button.
        /// </summary>
        public string[] Recent
        {
            set
            {
                listboxRecent.Items.Clear();
                listboxRecent.Items.AddRange(value);

                listboxRecent.Enabled = (listboxRecent.Items.Count > 0);
                radiobuttonRecent.Enabled = listboxRecent.Enabled;
            }
        }

        #endregion

        #region Private routines

        /// <summary>
        /// Tabbing or clicking into the list switches the choice to Recent, which in turn raises
        /// CheckedChanged and rechecks the OK button.
        /// </summary>
        private void listRecent_Enter(object sender, EventArgs e)
        {
            radiobuttonRecent.Checked = true;
        }

        /// <summary>
        /// Example: Recent checked and SelectedIndex -1 disables OK; with New or Open checked, or
        /// any entry selected, OK is enabled.
        /// </summary>
        private void selection_Changed(object sender, EventArgs e)
        {
            bool recentWithoutSelection = ((radiobuttonRecent.Checked) && (listboxRecent.SelectedIndex < 0));

            buttonOk.Enabled = !recentWithoutSelection;
        }

        /// <summary>
        /// The Designer also registers this button as AcceptButton and buttonCancel as
        /// CancelButton.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region Implementation of IManagedComponent

        /// <summary>
        /// Only resourceManager is used; each text is looked up by resource set and key, with the
        /// title and the three radio labels from the dialog's own set and the button texts from the
        /// shared common set.
        /// </summary>
        public void Initialize(IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
        {
            Title = resourceManager.GetString(
                "Briririx.Fdh1.Shared.Strings",
                "CreateOrOpenProjectDialog.Title",
                "39c16b4d-5efe-4ff7-b0d3-e689bf941e39",
                "Load or Create Project",
                "Title of the CreateOrOpenProjectDialog");

            radiobuttonNew.Text = resourceManager.GetString(
                "Briririx.Fdh1.Shared.Strings",
                "CreateOrOpenProjectDialog.RadioButtonNewProject",
                "91581811-f0c1-475f-bfe2-f1a72310d406",
                "Create new project",
                "Radion button text for create new project"
            );

            radiobuttonOpen.Text = resourceManager.GetString(
                "Briririx.Fdh1.Shared.Strings",
                "CreateOrOpenProjectDialog.RadioButtonOpenProject",
                "10ea020b-d05e-48fb-b2f8-fa9162c599ad",
                "Open existing project",
                "Radio button text for open exising project");

            radiobuttonRecent.Text = resourceManager.GetString(
                "Briririx.Fdh1.Shared.Strings",
                "CreateOrOpenProjectDialog.RadioButtonOpenRecentPrject",
                "8c2a8749-26bc-4667-a8ca-6cad66c4c151",
                "Open recently opened project",
                "Radio button text for open recent project");

            buttonOk.Text = resourceManager.GetString(
                "PrireLin.CommonStrings",
                "MessageboxButton.Ok",
                "57b8f028-f68d-4fb8-ab3c-9a7672be8efc",
                "OK",
                "Button text used for MessageBox replacement when modal windows messagebox must not/shall not be shown");

            buttonCancel.Text = resourceManager.GetString(
                "PrireLin.CommonStrings",
                "MessageboxButton.Cancel",
                "9abb9f3d-2fec-45f7-ab1a-e8fa0c10a7d0",
                "Cancel",
                "Button text used for MessageBox replacement when modal windows messagebox must not/shall not be shown");
        }

        /// <summary>
        /// Does nothing; the dialog takes nothing in Initialize that needs giving back.
        /// </summary>
        public void Release(ReleaseReason reason)
        {
        }
        
        #endregion
    }
}
