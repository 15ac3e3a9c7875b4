/*
 * A modal dialog that lists the measure positions in the enum's order, without Undefined, and
 * preselects the one given to the constructor. OK is enabled only while an entry is selected. The
 * controls are built in the constructor, but the title and button texts come only from Initialize,
 * through the resource manager. The caller reads MeasurePosition after the dialog closes.
 */
using System;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using Briririx.DataTypes;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.Fdh1.Shared.Controls
{
    /// <summary>
    /// Asks where in the segment a snapshot was measured: one of the measure positions (Undefined is
    /// no choice); the position given to the constructor is preselected.
    /// </summary>
    public class MeasurePositionDialog : CustomDialogTemplate, IManagedComponent
    {
        /// <summary>
        /// Holds the enum values themselves, shown by their ToString.
        /// </summary>
        private readonly AdvancedListBox listboxPositions;
        private readonly AdvancedButton buttonOk;
        private readonly AdvancedButton buttonCancel;

        public MeasurePositionDialog(MeasurePositionEnumList.MeasurePositionEnum measurePosition)
        {
            this.listboxPositions = new AdvancedListBox();
            this.buttonOk = new AdvancedButton();
            this.buttonCancel = new AdvancedButton();
            var seperatorActionArea = new Seperator();

            this.listboxPositions.Dock = DockStyle.Fill;
            this.listboxPositions.IntegralHeight = false;
            this.listboxPositions.PerformDefaultActionOnDoubleClick = true;
            this.listboxPositions.TabIndex = 0;
            // Enum.GetValues returns the values sorted by their numbers. If the given position is
            // Undefined or not listed, nothing is preselected.
            foreach (MeasurePositionEnumList.MeasurePositionEnum position in Enum.GetValues(typeof(MeasurePositionEnumList.MeasurePositionEnum)))
            {
                if (position != MeasurePositionEnumList.MeasurePositionEnum.Undefined)
                {
                    int index = this.listboxPositions.Items.Add(position);
                    if (position == measurePosition)
                    {
                        this.listboxPositions.SelectedIndex = index;
                    }
                }
            }
            // Keeps OK in step with the selection from now on; the preselection in the loop above
            // happened before this handler existed.
            this.listboxPositions.SelectedIndexChanged += (sender, e) => this.buttonOk.Enabled = this.listboxPositions.SelectedIndex >= 0;

            this.buttonOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonOk.Location = new System.Drawing.Point(154, 8);
            this.buttonOk.Size = new System.Drawing.Size(100, 23);
            // Set by hand for that reason: enabled only when the constructor's position was found
            // in the list.
            this.buttonOk.Enabled = this.listboxPositions.SelectedIndex >= 0;
            this.buttonOk.TabIndex = 0;
            // The dialog's result follows the button pressed.
            this.buttonOk.Click += (sender, e) => DialogResult = DialogResult.OK;

            this.buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonCancel.Location = new System.Drawing.Point(263, 8);
            this.buttonCancel.Size = new System.Drawing.Size(100, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Click += (sender, e) => DialogResult = DialogResult.Cancel;

            // A strip docked at the bottom holds the buttons; they are anchored right, so they
            // stay at the right edge when the width changes.
            seperatorActionArea.Dock = DockStyle.Bottom;
            seperatorActionArea.Size = new System.Drawing.Size(372, 39);
            seperatorActionArea.Controls.Add(this.buttonOk);
            seperatorActionArea.Controls.Add(this.buttonCancel);

            // The dialog's accept and cancel keys act through these buttons.
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            // The fill-docked list is added before the bottom strip, so the strip is docked first
            // and the list takes only the space that is left.
            this.Controls.Add(this.listboxPositions);
            this.Controls.Add(seperatorActionArea);
            this.Size = new System.Drawing.Size(372, 200);
        }

        /// <summary>The position chosen (Undefined while none is).</summary>
        public MeasurePositionEnumList.MeasurePositionEnum MeasurePosition
        {
            get
            {
                // Undefined is never an entry, so it can only mean that nothing is selected.
                return this.listboxPositions.SelectedItem == null
                    ? MeasurePositionEnumList.MeasurePositionEnum.Undefined
                    : (MeasurePositionEnumList.MeasurePositionEnum)this.listboxPositions.SelectedItem;
            }
        }

        /// <summary>
        /// The dialog shows no title or button text until this runs.
        /// </summary>
        public void Initialize(IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
        {
            this.Title = resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MeasurePositionDialog.Title", "407f89dc-be68-47ee-b10f-52adcad8ca14", "Measure Position", "Title of the dialog in which the user tells where in the segment the snapshot was measured");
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
        /// Nothing to release; the dialog holds no subscriptions.
        /// </summary>
        public void Release(ReleaseReason reason)
        {
        }
    }
}
