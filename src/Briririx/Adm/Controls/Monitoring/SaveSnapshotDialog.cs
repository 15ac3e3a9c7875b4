/*
 * Asks for a description of a recorded snapshot: Save closes with OK, Discard closes with Cancel,
 * and callers read the typed text through ReportDescription. The constructor builds the controls,
 * and OnInitialize then replaces their designer texts with localized strings, so it relies on them
 * already existing.
 */
using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase;
using System.Windows.Forms;

namespace Briririx.Adm.Controls.Monitoring
{
	public class SaveSnapshotDialog : PrireLin.Frameworks.GUIBase.BaseControls.CustomManagedDialogTemplate
	{
		private Button buttonDiscard;
		private Button buttonSave;
		private TextBox textboxReportDescription;
		private PrireLin.Components.GUI.NativeControls.Seperator seperatorActionArea;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelContent;
		private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelHeader;

		public SaveSnapshotDialog()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// The action strip is added after the fill panel, so docking reserves its 40 pixels at the
		/// bottom first and the panel gets the rest (216 − 40 = 176). AcceptsReturn lets Enter add
		/// new lines in the text box rather than pressing Save.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonDiscard = new Button();
			this.buttonSave = new Button();
			this.textboxReportDescription = new TextBox();
			this.labelHeader = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
			this.seperatorActionArea = new PrireLin.Components.GUI.NativeControls.Seperator();
			this.panelContent = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();

			this.seperatorActionArea.SuspendLayout();
			this.panelContent.SuspendLayout();
			this.SuspendLayout();

			// buttonDiscard
			this.buttonDiscard.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonDiscard.DialogResult = DialogResult.Cancel;
			this.buttonDiscard.Location = new System.Drawing.Point(333, 8);
			this.buttonDiscard.Name = "buttonDiscard";
			this.buttonDiscard.TabIndex = 1;
			this.buttonDiscard.Text = "Discard";

			this.buttonSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonSave.DialogResult = DialogResult.OK;
			this.buttonSave.Location = new System.Drawing.Point(245, 8);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.TabIndex = 0;
			this.buttonSave.Text = "Save";

			// textboxReportDescription
			this.textboxReportDescription.AcceptsReturn = true;
			this.textboxReportDescription.Dock = DockStyle.Fill;
			this.textboxReportDescription.Location = new System.Drawing.Point(8, 32);
			this.textboxReportDescription.Multiline = true;
			this.textboxReportDescription.Name = "textboxReportDescription";
			this.textboxReportDescription.ScrollBars = ScrollBars.Both;
			this.textboxReportDescription.Size = new System.Drawing.Size(400, 136);
			this.textboxReportDescription.TabIndex = 1;
			this.textboxReportDescription.Text = "";

			// labelHeader
			this.labelHeader.AccessibleRole = AccessibleRole.StaticText;
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.labelHeader, true);
			this.labelHeader.AutoSize = true;
			this.labelHeader.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
			this.labelHeader.Dock = DockStyle.Top;
			this.labelHeader.Text = "Snapshot successfully recorded. Please enter description for it:";
			this.labelHeader.Location = new System.Drawing.Point(8, 8);
			this.labelHeader.Name = "labelHeader";
			this.labelHeader.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
			this.labelHeader.Size = new System.Drawing.Size(400, 24);
			this.labelHeader.TabIndex = 0;
			
			// seperatorActionArea
			this.seperatorActionArea.Controls.Add(this.buttonDiscard);
			this.seperatorActionArea.Controls.Add(this.buttonSave);
			this.seperatorActionArea.Dock = DockStyle.Bottom;
			this.seperatorActionArea.Location = new System.Drawing.Point(0, 176);
			this.seperatorActionArea.Name = "seperatorActionArea";
			this.seperatorActionArea.Size = new System.Drawing.Size(416, 40);
			this.seperatorActionArea.TabIndex = 1;

			// panelContent
			this.panelContent.Controls.Add(this.textboxReportDescription);
			this.panelContent.Controls.Add(this.labelHeader);
			this.panelContent.Dock = DockStyle.Fill;
			this.panelContent.DockPadding.All = 8;
			this.panelContent.Location = new System.Drawing.Point(0, 0);
			this.panelContent.Name = "panelContent";
			this.panelContent.Size = new System.Drawing.Size(416, 176);
			this.panelContent.TabIndex = 0;
			
			// SaveSnapshotDialog
			this.AcceptButton = this.buttonSave;
			this.CancelButton = this.buttonDiscard;
			this.Controls.Add(this.panelContent);
			this.Controls.Add(this.seperatorActionArea);
			this.Name = "SaveSnapshotDialog";
			this.Size = new System.Drawing.Size(416, 216);

			this.seperatorActionArea.ResumeLayout(false);
			this.panelContent.ResumeLayout(false);
			this.ResumeLayout(false);
		}


		/// <summary>
		/// Reads the text box live, so it is empty until the user types.
		/// </summary>
		public string ReportDescription
		{
			get { return textboxReportDescription.Text; }
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();

			this.Title = this.ResourceManager.GetString(
				new LocalizedString(
				"Monitoring.Strings",
				"Dialog.SaveSnapshot.Title",
				"ecedb6ae-c0d5-404e-b149-4f0e6d3d198b",
				"Save Snapshot Report",
				"Title of the SaveSnapshot Dialog"));

            labelHeader.Text = this.ResourceManager.GetString(
				new LocalizedString(
				"Monitoring.Strings",
				"Dialog.SaveSnapshot.Header",
				"e28b8438-1b0e-4830-82e8-5068aa364504",
				"Snapshot successfully recorded. Please enter description:",
				"Header text of the SaveSnapshot Dialog"));

            buttonSave.Text = this.ResourceManager.GetString(
				new LocalizedString(
				"Monitoring.Strings",
				"Dialog.SaveSnapshot.SaveButton.Text",
				"093bd013-f4ac-437c-83af-2334a3ff8de4",
				"Save",
				"Text of Save button in SaveSnapshot Dialog"));

            buttonDiscard.Text = this.ResourceManager.GetString(
				new LocalizedString(
				"Monitoring.Strings",
				"Dialog.SaveSnapshot.DiscardButton.Text",
				"96913c26-78dd-4e0b-8428-94b7fcec2246",
				"Discard",
				"Text of Discard button in SaveSnapshot Dialog"));
		}
	}
}
