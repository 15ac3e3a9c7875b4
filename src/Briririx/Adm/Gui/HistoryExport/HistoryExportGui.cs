/*
 * Runs a four-page wizard that exports the history data of one of four segments. Each Start button
 * on the first page carries a zero-based segment index in its Tag. Clicking it stores that index
 * and advances to the select page. Entering that page passes the index to the progress page,
 * freezes the session and writes an initialization command. The user then picks CSV or HIS, which
 * sets the save-dialog filter, and a file path that lands in a bound textbox. Start availability
 * follows the session and connection state, and section captions are rebuilt from the stored
 * segment tags.
 */
using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
using PrireLin.DataTypes;
using System.Windows.Forms;
using Briririx.DataTypes;

namespace Briririx.Adm.Gui.HistoryExport
{
	/// <summary>
	/// Gui for HistoryExport transaction.
	/// </summary>
	public partial class HistoryExportGui : BaseForm
	{
		#region Members

		/// <summary>
		/// Observes tag names of both segments.
		/// </summary>
		private Observer tagObserver;
		/// <summary>
		/// Observes sets of existing segments (corresponding to current product code).
		/// </summary>
		private Observer productCodeObserver;

		/// <summary>
		/// Default title of wizard pages (might contain place holders).
		/// </summary>
		private string wizardPagesTitleTemplate;

		/// <summary>
		/// Current segment identifier (determined by user input).
		/// </summary>
		private byte selectedSegmentId;

		/// <summary>
		/// Contains filenames for the save export file dialog filter for CSV exports. String is already localized.
		/// </summary>
		private string exportCsvFilter;
		/// <summary>
		/// Contains filenames for the save export file dialog filter for HIS exports. String is already localized.
		/// </summary>
		private string exportHisFilter;

		/// <summary>
		/// Stores segment tags.
		/// </summary>
		private string[] segmentTag = new string[4];

		#endregion

		#region Construction

		/// <summary>
		/// Constructor.
		/// </summary>
		public HistoryExportGui() {
			// Builds the four wizard pages, binds each control to its data path and wires the
			// Start-button, radio-group and select-page handlers, so every handler below refers to
			// fields created here.
			InitializeComponent();
			// These subscriptions target fixed data. The numeric arguments are the client
			// references that identify the notifications.
			guiManager.AddObservedAttribute(8193, new DataPath("General.IsMobile")); //subscribe General.IsMobile in fixed data
			guiManager.AddObservedAttribute(8194, new DataPath("General.FixedSegment")); //subscribe General.FixedSegment in fixed data
			// Handlers are attached in the constructor so they are in place before the framework
			// raises Initialized or any state change.
			guiManager.Initialized += new EventHandler(GuiManager_Initialized);
			// Release is the only place in this class where the two observers drop their
			// subscriptions.
			guiManager.Release += new EventHandler(GuiManager_Release);
			guiManager.SessionStateChanged += new SessionStateChangedEventHandler(GuiManager_SessionStateChanged);
			// Session and connection changes both end in UpdateStartButtonsState. Removing either
			// subscription would leave the Start buttons stale for that kind of change.
			guiManager.ConnectionStateChanged += new ConnectionStateChangedEventHandler(GuiManager_ConnectionStateChanged);
		}

		/// <summary>
		/// Called when resource manager provider is initialized.
		/// You may initialize i.e. custom controls here.
		/// </summary>
		/// <param name="sender">Sender of the event.</param>
		/// <param name="e">Event parameter.</param>
		protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e) {
			// The base initialization must run first so that
			// resourceManagerProvider.ResourceManager is available to the lookups below.
			base.OnResourceManagerProviderInitialization(sender, e);
			// The template keeps its {0} and {1} placeholders for the current step number and the
			// total number of steps.
			wizardPagesTitleTemplate = resourceManagerProvider.ResourceManager.GetString("Briririx.Adm.Gui.HistoryExport",
				"WizardPages_StepTitle",
				"e91891b7-1912-485f-aed6-c962a363cc9f",
				"History Export - Step {0} of {1}",
				"StepTitle of the page in HistoryExportWizard",
				new object[0]);
			// The designer leaves every page with the text "Description". Each lookup replaces it
			// for one page in the wizard's page order: Start, Select, Download, Finished.
			this.defaultWizardPageStart.StepDescription = resourceManagerProvider.ResourceManager.GetString("Briririx.Adm.Gui.HistoryExport",
				"WizardPageStart_StepDescription",
				"b769a158-8524-41c3-8a47-6fa4e04c0b5b",
				"Please press a 'Start' button to start the history data export process of the corresponding segment.",
				"StepDescription of 1st page in HistoryExportWizard: select segment", new object[0]);
			this.defaultWizardPageSelect.StepDescription = resourceManagerProvider.ResourceManager.GetString("Briririx.Adm.Gui.HistoryExport",
				"WizardPageSelect_StepDescription",
				"32326c64-3efd-41fd-bbed-0d335569d62e",
				"Please select export type and press 'Next' button to begin the history data export.",
				"StepDescription of 2nd page in HistoryExportWizard: select export mode", new object[0]);
			// This text is shown while the progress page runs the start command under
			// HistoryExport.CommandContainer.
			this.progressWizardPageDownload.StepDescription = resourceManagerProvider.ResourceManager.GetString("Briririx.Adm.Gui.HistoryExport",
				"WizardPageDownload_StepDescription",
				"4ac5c42b-637c-44b0-a59c-f25d0f247320",
				"Downloading history data...",
				"StepTitle of 3rd page in HistoryExportWizard: downloading history data", new object[0]);
			// The finished page shows this text whether the export succeeded or failed. The status
			// labels and picture on that page carry the outcome.
			this.defaultWizardPageFinished.StepDescription = resourceManagerProvider.ResourceManager.GetString("Briririx.Adm.Gui.HistoryExport",
				"WizardPageFinished_StepDescription",
				"f191cce5-7726-49a9-b422-e7ee80644f78",
				"History Export finished.",
				"StepTitle of 4th page in HistoryExportWizard: finished (success or failure)", new object[0]);

			// preset export file filter strings
			exportCsvFilter = FileDialogFilterGenerator.Generate(resourceManagerProvider.ResourceManager, new FilterItem[] {
				new FilterItem(FileFormat.CharSeparatedValuesFile, this.resourceManagerProvider.ResourceManager.GetString("Briririx.Adm.Gui.HistoryExport", 
				"FileOpenDialog.HistoryTextFileFormat.Description", 
				"a39b4476-18d7-48fe-bf38-c5058e957636", 
				"Character separated Textfile", 
				"Text shown in File Type Combobox of File Open Dialog to filter the files in the current folder.", new object[0]))
				, new FilterItem(FileFormat.All) });

			// The binary filter has no predefined file format and filters on the "*.his" pattern
			// directly.
			exportHisFilter = FileDialogFilterGenerator.Generate(resourceManagerProvider.ResourceManager, new FilterItem[] {
				new FilterItem(this.resourceManagerProvider.ResourceManager.GetString("Briririx.Adm.Gui.HistoryExport", 
				"FileOpenDialog.HistoryBinaryFileFormat.Description", 
				"fdcbf394-1286-4d14-b51b-7401b4146bae", 
				"Binary History File", 
				"Text shown in File Type Combobox of File Open Dialog to filter the files in the current folder.", new object[0]), "*.his")
				, new FilterItem(FileFormat.All) });

			// The FDH-1 message is added once here. The message area starts hidden in the designer
			// setup.
			messageareaHistoryExportOnFdh1.Messages.Add(new MessageTemplate(null,
				resourceManagerProvider.ResourceManager.GetString("Briririx.Adm.Gui.HistoryExport", 
				"DmamDtmWithFdh1ErrorMessage", 
				"aac0dfd2-784a-478f-9473-c005e88ce506", 
				"History Export does not work with FDH-1 attached to this DTM.\r\nPlease use FDH-1 manager software to perform a history export of FDH-1 module.", 
				"Error message shown in wizard when we are the mobile dtm and a FDH-1 is connected", new object[0]), 
                MessageLayout.InformationErrorWarning, 
				resourceManagerProvider.ResourceManager.GetImage("PrireLin.CommonImages", "IconStyle.Error", "eae75544-cea3-40bc-bff0-6128090a7140"))
			);

			// preset file dialog filter
			enumRadioGroup1_ValueChanged(this, EventArgs.Empty);

			// Captions are filled once now, because tag updates may arrive only later or not at
			// all.
			this.UpdateSegmentTags();
		}

		#endregion

		#region Control Events

		/// <summary>
		/// Called when GuiFramework releases connection to adapter.
		/// </summary>
		/// <param name="sender">Sender of the event.</param>
		/// <param name="e">Event parameter.</param>
		private void GuiManager_Release(object sender, EventArgs e) {
			// The observers are created elsewhere and may not exist yet, hence the null checks.
			// Subscriptions are cleared before the observer is released.
			if (tagObserver != null) {
				// Clearing first drops the observed attributes, so Release is not left with live
				// subscriptions.
				tagObserver.Clear();
				// Release is called after Clear on the same observer. The observer field keeps its
				// reference afterwards.
				tagObserver.Release();
			}
			if (productCodeObserver != null) {
				// The product-code observer is torn down in the same Clear-then-Release order as
				// the tag observer.
				productCodeObserver.Clear();
				productCodeObserver.Release();
			}
		}

		/// <summary>
		/// Called when session state changes.
		/// </summary>
		/// <param name="sender">Sender of the event.</param>
		/// <param name="e">Event parameter.</param>
		private void GuiManager_SessionStateChanged(object sender, SessionStateChangedEventArgs e) {
			// Session and connection changes both feed the same rule, so the buttons follow
			// whichever changes last.
			UpdateStartButtonsState();
		}

		/// <summary>
		/// Called when connection changes.
		/// </summary>
		/// <param name="sender">Sender of the event.</param>
		/// <param name="e">Event parameter.</param>
		private void GuiManager_ConnectionStateChanged(object sender, ConnectionStateChangedEventArgs e) {
			// Same rule as for session changes. Whichever event fires, all three conditions are
			// re-read from guiManager, not from the event arguments.
			UpdateStartButtonsState();
		}

		/// <summary>
		/// Updates visibility of start buttons in action area.
		/// </summary>
		private void UpdateStartButtonsState() {
			// Start is allowed only when the ParameterGroupLocalSet bit is set, the SessionRunning
			// bit is clear, and the connection is Connected. All three must hold.
			bool enable = ((guiManager.SessionState & SessionState.ParameterGroupLocalSet) != 0
				&& (guiManager.SessionState & SessionState.SessionRunning) == 0
				&& guiManager.ConnectionState == PrireLin.Frameworks.GUIBase.ConnectionState.Connected);
			// One flag drives all four buttons, so there is no per-segment condition. The designer
			// creates them disabled, and they stay so until the first session or connection event
			// arrives.
			buttonStartSegment1.Enabled = enable;
			buttonStartSegment2.Enabled = enable;
			buttonStartSegment3.Enabled = enable;
			// The same flag also governs the select page, so a user already past the start page is
			// held back if the state changes.
			buttonStartSegment4.Enabled = enable;
			// When starting is not allowed, the select page's Next action is hidden rather than
			// just disabled. This keeps the export from being launched while a session runs or the
			// device is offline.
			if (enable) {
				// Default returns the Next action to the wizard's normal enabling instead of
				// forcing it on.
				defaultWizardPageSelect.NextAction.Enabled = BooleanSetting.Default;
			} else {
				defaultWizardPageSelect.NextAction.Enabled = BooleanSetting.Invisible;
			}
		}

		/// <summary>
		/// Called when user presses Button "SaveExportFile". Shows and handles a file save dialog.
		/// </summary>
		/// <param name="sender">Sender of the event.</param>
		/// <param name="e">Event parameter.</param>
		private void ButtonSetExportFile_Click(object sender, EventArgs e) {
			// The dialog is shown through the interaction manager. Its result is handled in the
			// closed callback, not returned here.
			interactionManager.ShowCommonDialog(saveExportFileDialog, new CommonDialogClosedEventHandler(SaveExportFileDialog_ClosedEventHandler));
		}

		/// <summary>
		/// Receives the result of the dialog opened in ButtonSetExportFile_Click. The sender is not
		/// used.
		/// </summary>
		private void SaveExportFileDialog_ClosedEventHandler( object sender, CommonDialogClosedEventArgs e ) {
			// Only OK updates the file name. Cancelling keeps the previously chosen file.
			if( e.DialogResult == DialogResult.OK ) {
				// Writing to the bound textbox stores the path in HistoryExport.Filename, which
				// the export uses.
				stringTextboxExportFileName.Value = saveExportFileDialog.FileName;
			}
		}

		/// <summary>
		/// Called when export type changes. Adjusts extension of export file in save file dialog to exported filetype.
		/// </summary>
		/// <param name="sender">Sender of the event.</param>
		/// <param name="e">Event parameter.</param>
		private void enumRadioGroup1_ValueChanged(object sender, EventArgs e) {
			// A null selection, or an export type other than CSV or HIS, clears the dialog filter
			// so the dialog shows no filter.
			if (enumRadioGroup1.Value != null) {
				// Value is boxed, so it is compared after a cast. A non-null value of another type
				// throws InvalidCastException. Example: choosing CSV installs exportCsvFilter,
				// which lists the character-separated format followed by the all-files entry.
				if ((HistoryExportTypeEnum)enumRadioGroup1.Value == HistoryExportTypeEnum.CSV) {
					this.saveExportFileDialog.Filter = exportCsvFilter;
				} else if ((HistoryExportTypeEnum)enumRadioGroup1.Value == HistoryExportTypeEnum.HIS) {
					// HIS installs the binary filter built on the "*.his" pattern, again followed
					// by all files.
					this.saveExportFileDialog.Filter = exportHisFilter;
				} else {
					this.saveExportFileDialog.Filter = "";
				}
			} else {				
				this.saveExportFileDialog.Filter = "";
			}
		}

		/// <summary>
		/// Called when clicking any of the start buttons in action area.
		/// </summary>
		/// <param name="sender">Sender of the event.</param>
		/// <param name="e">Event parameter.</param>
		private void buttonStartSegment_Click(object sender, EventArgs e) {
			// Each start button's Tag holds the zero-based segment index as a string ("0" for
			// Segment 1 up to "3" for Segment 4). Renumbering a Tag changes which segment is
			// exported. A Tag that is not a number from 0 to 255 makes Convert.ToByte throw.
			selectedSegmentId = Convert.ToByte(((Control)sender).Tag);
			// The index must be stored before PerformNext, because entering the select page reads
			// selectedSegmentId.
			exportWizard.PerformNext();
		}

		/// <summary>
		/// Called when the export settings page is entered.
		/// </summary>
		/// <param name="sender">Sender of the event.</param>
		/// <param name="e">Event parameter.</param>
		private void defaultWizardPageSelect_PageEnter(object sender, PageSwitchEventArgs e) {
			// The progress page gets the same zero-based index as its command argument. This has
			// to be set before the page's start command runs, or that command uses the previous
			// segment. Example: Segment 3 is sent as "2".
			progressWizardPageDownload.CommandArgs = new string[] { selectedSegmentId.ToString() };//set selected segment for doing export
			// The session is frozen before the initialization write is issued. This keeps session
			// changes from interfering while the export settings are prepared.
			guiManager.FreezeSession();
			// The segment index is passed as a string argument of a Start command. The result
			// arrives asynchronously in InitializationFinished.
			dataAccessManager.Write(0, new DataPath("InitializeExportSettings"),
				new CommandValue(ECommandState.Start, new string[] { selectedSegmentId.ToString() }), InitializationFinished);
		}

		/// <summary>
		/// Matches the callback shape of dataAccessManager.Write. clientRefs is not read, and the
		/// write above used client reference 0.
		/// </summary>
		private void InitializationFinished(BrinoLin.Infrastructure.Exceptions.CoDIAException exception, int[] clientRefs) {
			// A failed initialization only triggers a design-by-contract assertion. The wizard
			// does not go back and does not report the failure to the user here.
			BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, exception.IsSuccess(), "Initialization failed.", null);
		}

		/// <summary>
		/// Called when tag observer notifies updates. Updates texts for segments depending on their tag.
		/// </summary>
		/// <param name="sender">Sender of the event.</param>
		/// <param name="e">Event arguments.</param>
		private void TagObserver_Update(object sender, ObserverUpdateEventArgs e) {
			// One notification can carry several updates. An empty batch still reaches the caption
			// rebuild below. Example: an update with ClientReference 2 and value "Line B" sets
			// segmentTag[2], and section 3 then reads "Line B (Segment 3)".
			foreach (DataContainer result in e.Updates) {
				// ClientReference is used directly as the slot in segmentTag. It must be 0 to 3,
				// or an IndexOutOfRangeException is thrown. The value is cast to StringValue, so
				// any other value type throws InvalidCastException.
				this.segmentTag[result.ClientReference] = ((StringValue)result.Value).Value;
			}
			// All four captions are rebuilt after the batch rather than once per update.
			this.UpdateSegmentTags();
		}

		/// <summary>
		/// Updates the texts of the segment sections, depending on their currently stored tag.
		/// </summary>
		private void UpdateSegmentTags() {
			// Before the resource manager is initialized, no caption is changed and the designer
			// texts "Segment1".."Segment4" stay.
			if (this.resourceManagerProvider != null && this.resourceManagerProvider.ResourceManager != null) {
				// {0} is the one-based segment number and {1} is the tag from the zero-based slot.
				// A tag that has not arrived yet is null and formats as empty, so Segment 1 shows
				// " (Segment 1)".
				this.parameterSection1.HeaderCaption.Text = this.resourceManagerProvider.ResourceManager.GetString("Briririx.Adm.Gui.HistoryExport", 
					"SectionTextSegment", "31ea978b-81e1-4264-80a3-3aec3ebca769", "{1} (Segment {0})", 
					"Caption used for Segment 1 section", new object[] { 1, this.segmentTag[0] });
				// All four sections share the resource key and format. Only the resource id, the
				// one-based number and the tag slot differ. Section 2 takes number 2 and
				// segmentTag[1].
				this.parameterSection2.HeaderCaption.Text = this.resourceManagerProvider.ResourceManager.GetString("Briririx.Adm.Gui.HistoryExport", 
					"SectionTextSegment", "d8581042-2965-4802-93bc-2545a486df91", "{1} (Segment {0})", 
					"Caption used for Segment 2 section", new object[] { 2, this.segmentTag[1] });
				// Section 3 takes number 3 and segmentTag[2], matching the Tag "2" on its Start
				// button.
				this.parameterSection3.HeaderCaption.Text = this.resourceManagerProvider.ResourceManager.GetString("Briririx.Adm.Gui.HistoryExport", 
					"SectionTextSegment", "6b2bb046-e1cb-4116-8d54-e669049efc44", "{1} (Segment {0})", 
					"Caption used for Segment 3 section", new object[] { 3, this.segmentTag[2] });
				// Section 4 takes number 4 and segmentTag[3]. This is the highest slot the
				// four-element array allows.
				this.parameterSection4.HeaderCaption.Text = this.resourceManagerProvider.ResourceManager.GetString("Briririx.Adm.Gui.HistoryExport", 
					"SectionTextSegment", "f2d544dd-7432-480f-be94-c298fc761979", "{1} (Segment {0})", 
					"Caption used for Segment 4 section", new object[] { 4, this.segmentTag[3] });
			}
		}
		#endregion

		#region Internals

		/// <summary>
		/// Disposes and releases all used resources.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Only managed designer components are disposed here. The base class releases the
			// rest.
			if (disposing) {
				// components stays null unless a designer component was put in a container, hence
				// the check before disposing.
				if (components != null) {
					components.Dispose();
				}
			}
			// The base class is called for both disposing and finalizer paths.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.identificationAreaOnline1 = new Briririx.Adm.Controls.IdentificationArea.IdentificationAreaOnline();
			this.saveExportFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.exportWizard = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard();
			this.defaultWizardPageStart = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
			this.panelFirstPage = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
			this.parameterSection4 = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.panelStartExportSegment4 = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.buttonStartSegment4 = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
			this.universalLabelExportDateSegment4 = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.parameterSection3 = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.panelStartExportSegment3 = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.buttonStartSegment3 = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
			this.universalLabelExportDateSegment3 = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.parameterSection2 = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.panelStartExportSegment2 = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.buttonStartSegment2 = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
			this.universalLabelExportDateSegment2 = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.parameterSection1 = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.panelStartExportSegment1 = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.buttonStartSegment1 = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
			this.universalLabelExportDateSegment1 = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.defaultWizardPageSelect = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
			this.panel2 = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.parameterSectionExportSettings = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.booleanCheckbox1 = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
			this.integerTextboxNumberOfEntries = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
			this.parameterSectionExportType = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.advancedPanel1 = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.stringTextboxExportFileName = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
			this.commandButtonSetFile = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
			this.enumRadioGroup1 = new PrireLin.Frameworks.GUIBase.StandardControls.EnumRadioGroup();
			this.parameterSectionExportGeneral = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.universalLabelLastExportDate = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.messageareaHistoryExportOnFdh1 = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea();
			this.progressWizardPageDownload = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
			this.defaultWizardPageFinished = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
			this.universalLabelFinishedSubStatus = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.universalLabelFinishedStatus = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.imagePicturebox1 = new PrireLin.Frameworks.GUIBase.StandardControls.ImagePicturebox();
			this.panelIdentificationArea.SuspendLayout();
			this.panelContent.SuspendLayout();
			this.exportWizard.SuspendLayout();
			this.defaultWizardPageStart.PanelContent.SuspendLayout();
			this.defaultWizardPageStart.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelFirstPage)).BeginInit();
			this.panelFirstPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.parameterSection4)).BeginInit();
			this.parameterSection4.SuspendLayout();
			this.panelStartExportSegment4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.universalLabelExportDateSegment4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSection3)).BeginInit();
			this.parameterSection3.SuspendLayout();
			this.panelStartExportSegment3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.universalLabelExportDateSegment3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSection2)).BeginInit();
			this.parameterSection2.SuspendLayout();
			this.panelStartExportSegment2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.universalLabelExportDateSegment2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSection1)).BeginInit();
			this.parameterSection1.SuspendLayout();
			this.panelStartExportSegment1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.universalLabelExportDateSegment1)).BeginInit();
			this.defaultWizardPageSelect.PanelContent.SuspendLayout();
			this.defaultWizardPageSelect.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionExportSettings)).BeginInit();
			this.parameterSectionExportSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.booleanCheckbox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.integerTextboxNumberOfEntries)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionExportType)).BeginInit();
			this.parameterSectionExportType.SuspendLayout();
			this.advancedPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.stringTextboxExportFileName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.commandButtonSetFile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.enumRadioGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionExportGeneral)).BeginInit();
			this.parameterSectionExportGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.universalLabelLastExportDate)).BeginInit();
			this.progressWizardPageDownload.SuspendLayout();
			this.defaultWizardPageFinished.PanelContent.SuspendLayout();
			this.defaultWizardPageFinished.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.universalLabelFinishedSubStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.universalLabelFinishedStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imagePicturebox1)).BeginInit();
			this.SuspendLayout();
			// 
			// guiManager
			// 
			this.guiManager.ApplicationType_ = PrireLin.Frameworks.GUIBase.ApplicationType.Form;
			// 
			// messageArea
			// 
			this.messageArea.Size = new System.Drawing.Size(944, 9);
			// 
			// panelIdentificationArea
			// 
			this.panelIdentificationArea.AutoSize = true;
			this.panelIdentificationArea.Controls.Add(this.identificationAreaOnline1);
			this.panelIdentificationArea.Size = new System.Drawing.Size(944, 58);
			// 
			// panelUserToolbar
			// 
			this.panelUserToolbar.Size = new System.Drawing.Size(855, 25);
			// 
			// panelContent
			// 
			this.panelContent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelContent.Controls.Add(this.exportWizard);
			this.panelContent.Location = new System.Drawing.Point(0, 93);
			this.panelContent.Size = new System.Drawing.Size(944, 540);
			// 
			// panelActionArea
			// 
			this.panelActionArea.Location = new System.Drawing.Point(0, 633);
			this.panelActionArea.Size = new System.Drawing.Size(944, 0);
			this.panelActionArea.Visible = false;
			// 
			// identificationAreaOnline1
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationAreaOnline1, true);
			this.identificationAreaOnline1.AutoSize = true;
			this.identificationAreaOnline1.BackColor = System.Drawing.Color.White;
			this.identificationAreaOnline1.Dock = System.Windows.Forms.DockStyle.Top;
			this.identificationAreaOnline1.Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(this.identificationAreaOnline1, true);
			this.identificationAreaOnline1.Name = "identificationAreaOnline1";
			this.identificationAreaOnline1.Size = new System.Drawing.Size(944, 58);
			this.identificationAreaOnline1.TabIndex = 0;
			// 
			// exportWizard
			// 
			this.exportWizard.Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(this.exportWizard, true);
			this.exportWizard.Name = "exportWizard";
			this.exportWizard.Pages.AddRange(new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.WizardPage[] {
            this.defaultWizardPageStart,
            this.defaultWizardPageSelect,
            this.progressWizardPageDownload,
            this.defaultWizardPageFinished});
			this.exportWizard.Size = new System.Drawing.Size(942, 538);
			this.exportWizard.TabIndex = 0;
			// 
			// defaultWizardPageStart
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.defaultWizardPageStart, true);
			this.defaultWizardPageStart.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.Invisible;
			this.defaultWizardPageStart.CloseVisible = true;
			this.defaultWizardPageStart.Location = new System.Drawing.Point(0, 0);
			this.defaultWizardPageStart.Name = "defaultWizardPageStart";
			this.defaultWizardPageStart.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.Invisible;
			this.defaultWizardPageStart.PanelContent.AutoScroll = true;
			this.defaultWizardPageStart.PanelContent.Controls.Add(this.panelFirstPage);
			this.defaultWizardPageStart.Size = new System.Drawing.Size(942, 490);
			this.defaultWizardPageStart.StepDescription = "Description";
			this.defaultWizardPageStart.StepTitle = "Title";
			this.defaultWizardPageStart.TabIndex = 0;
			// 
			// panelFirstPage
			// 
			this.panelFirstPage.AutoSize = true;
			this.panelFirstPage.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.panelFirstPage.Controls.Add(this.parameterSection4);
			this.panelFirstPage.Controls.Add(this.parameterSection3);
			this.panelFirstPage.Controls.Add(this.parameterSection2);
			this.panelFirstPage.Controls.Add(this.parameterSection1);
			this.panelFirstPage.Location = new System.Drawing.Point(0, 0);
			this.panelFirstPage.Name = "panelFirstPage";
			this.panelFirstPage.Padding = new System.Windows.Forms.Padding(16, 16, 8, 8);
			this.panelFirstPage.Size = new System.Drawing.Size(600, 392);
			this.panelFirstPage.TabIndex = 1;
			// 
			// parameterSection4
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSection4, true);
			this.parameterSection4.AutoSize = true;
			this.parameterSection4.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.parameterSection4.Controls.Add(this.panelStartExportSegment4);
			this.parameterSection4.Controls.Add(this.universalLabelExportDateSegment4);
			this.parameterSection4.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterSection4.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.parameterSection4.HeaderCaption.Text = "Segment4";
			this.parameterSection4.Location = new System.Drawing.Point(16, 292);
			this.parameterSection4.Name = "parameterSection4";
			this.parameterSection4.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			this.parameterSection4.Size = new System.Drawing.Size(576, 92);
			this.parameterSection4.TabIndex = 3;
			// 
			// panelStartExportSegment4
			// 
			this.panelStartExportSegment4.AutoSize = true;
			this.panelStartExportSegment4.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.panelStartExportSegment4.Controls.Add(this.buttonStartSegment4);
			this.panelStartExportSegment4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelStartExportSegment4.Location = new System.Drawing.Point(16, 53);
			this.panelStartExportSegment4.Name = "panelStartExportSegment4";
			this.panelStartExportSegment4.Size = new System.Drawing.Size(544, 23);
			this.panelStartExportSegment4.TabIndex = 3;
			// 
			// buttonStartSegment4
			// 
			this.buttonStartSegment4.AutoSize = true;
			this.buttonStartSegment4.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.buttonStartSegment4.Enabled = false;
			this.buttonStartSegment4.Location = new System.Drawing.Point(0, 0);
			this.buttonStartSegment4.Name = "buttonStartSegment4";
			this.buttonStartSegment4.Size = new System.Drawing.Size(120, 23);
			this.buttonStartSegment4.TabIndex = 2;
			this.buttonStartSegment4.Tag = "3";
			this.buttonStartSegment4.Text = "Start";
			this.buttonStartSegment4.Click += new System.EventHandler(this.buttonStartSegment_Click);
			// 
			// universalLabelExportDateSegment4
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabelExportDateSegment4, true);
			this.universalLabelExportDateSegment4.AutoSize = true;
			this.universalLabelExportDateSegment4.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[3].General.LastHistoryExportDate");
			this.universalLabelExportDateSegment4.DataPathValid = true;
			this.universalLabelExportDateSegment4.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.DateTime;
			this.universalLabelExportDateSegment4.Dock = System.Windows.Forms.DockStyle.Top;
			this.universalLabelExportDateSegment4.LabelOptions.Size = new System.Drawing.Size(362, 13);
			this.universalLabelExportDateSegment4.Location = new System.Drawing.Point(16, 21);
			this.guiManager.SetManagedByGuiFramework(this.universalLabelExportDateSegment4, true);
			this.universalLabelExportDateSegment4.Name = "universalLabelExportDateSegment4";
			this.universalLabelExportDateSegment4.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0,0,0,16);
			this.universalLabelExportDateSegment4.RootPathProvider = this.panelFirstPage;
			this.universalLabelExportDateSegment4.Size = new System.Drawing.Size(544, 32);
			this.universalLabelExportDateSegment4.TabIndex = 1;
			// 
			// parameterSection3
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSection3, true);
			this.parameterSection3.AutoSize = true;
			this.parameterSection3.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.parameterSection3.Controls.Add(this.panelStartExportSegment3);
			this.parameterSection3.Controls.Add(this.universalLabelExportDateSegment3);
			this.parameterSection3.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterSection3.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.parameterSection3.HeaderCaption.Text = "Segment3";
			this.parameterSection3.Location = new System.Drawing.Point(16, 200);
			this.parameterSection3.Name = "parameterSection3";
			this.parameterSection3.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			this.parameterSection3.Size = new System.Drawing.Size(576, 92);
			this.parameterSection3.TabIndex = 2;
			// 
			// panelStartExportSegment3
			// 
			this.panelStartExportSegment3.AutoSize = true;
			this.panelStartExportSegment3.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.panelStartExportSegment3.Controls.Add(this.buttonStartSegment3);
			this.panelStartExportSegment3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelStartExportSegment3.Location = new System.Drawing.Point(16, 53);
			this.panelStartExportSegment3.Name = "panelStartExportSegment3";
			this.panelStartExportSegment3.Size = new System.Drawing.Size(544, 23);
			this.panelStartExportSegment3.TabIndex = 3;
			// 
			// buttonStartSegment3
			// 
			this.buttonStartSegment3.AutoSize = true;
			this.buttonStartSegment3.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.buttonStartSegment3.Enabled = false;
			this.buttonStartSegment3.Location = new System.Drawing.Point(0, 0);
			this.buttonStartSegment3.Name = "buttonStartSegment3";
			this.buttonStartSegment3.Size = new System.Drawing.Size(120, 23);
			this.buttonStartSegment3.TabIndex = 2;
			this.buttonStartSegment3.Tag = "2";
			this.buttonStartSegment3.Text = "Start";
			this.buttonStartSegment3.Click += new System.EventHandler(this.buttonStartSegment_Click);
			// 
			// universalLabelExportDateSegment3
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabelExportDateSegment3, true);
			this.universalLabelExportDateSegment3.AutoSize = true;
			this.universalLabelExportDateSegment3.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[2].General.LastHistoryExportDate");
			this.universalLabelExportDateSegment3.DataPathValid = true;
			this.universalLabelExportDateSegment3.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.DateTime;
			this.universalLabelExportDateSegment3.Dock = System.Windows.Forms.DockStyle.Top;
			this.universalLabelExportDateSegment3.LabelOptions.Size = new System.Drawing.Size(362, 13);
			this.universalLabelExportDateSegment3.Location = new System.Drawing.Point(16, 21);
			this.guiManager.SetManagedByGuiFramework(this.universalLabelExportDateSegment3, true);
			this.universalLabelExportDateSegment3.Name = "universalLabelExportDateSegment3";
			this.universalLabelExportDateSegment3.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0,0,0,16);
			this.universalLabelExportDateSegment3.RootPathProvider = this.panelFirstPage;
			this.universalLabelExportDateSegment3.Size = new System.Drawing.Size(544, 32);
			this.universalLabelExportDateSegment3.TabIndex = 1;
			// 
			// parameterSection2
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSection2, true);
			this.parameterSection2.AutoSize = true;
			this.parameterSection2.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.parameterSection2.Controls.Add(this.panelStartExportSegment2);
			this.parameterSection2.Controls.Add(this.universalLabelExportDateSegment2);
			this.parameterSection2.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterSection2.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.parameterSection2.HeaderCaption.Text = "Segment2";
			this.parameterSection2.Location = new System.Drawing.Point(16, 108);
			this.parameterSection2.Name = "parameterSection2";
			this.parameterSection2.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			this.parameterSection2.Size = new System.Drawing.Size(576, 92);
			this.parameterSection2.TabIndex = 1;
			// 
			// panelStartExportSegment2
			// 
			this.panelStartExportSegment2.AutoSize = true;
			this.panelStartExportSegment2.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.panelStartExportSegment2.Controls.Add(this.buttonStartSegment2);
			this.panelStartExportSegment2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelStartExportSegment2.Location = new System.Drawing.Point(16, 53);
			this.panelStartExportSegment2.Name = "panelStartExportSegment2";
			this.panelStartExportSegment2.Size = new System.Drawing.Size(544, 23);
			this.panelStartExportSegment2.TabIndex = 3;
			// 
			// buttonStartSegment2
			// 
			this.buttonStartSegment2.AutoSize = true;
			this.buttonStartSegment2.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.buttonStartSegment2.Enabled = false;
			this.buttonStartSegment2.Location = new System.Drawing.Point(0, 0);
			this.buttonStartSegment2.Name = "buttonStartSegment2";
			this.buttonStartSegment2.Size = new System.Drawing.Size(120, 23);
			this.buttonStartSegment2.TabIndex = 2;
			this.buttonStartSegment2.Tag = "1";
			this.buttonStartSegment2.Text = "Start";
			this.buttonStartSegment2.Click += new System.EventHandler(this.buttonStartSegment_Click);
			// 
			// universalLabelExportDateSegment2
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabelExportDateSegment2, true);
			this.universalLabelExportDateSegment2.AutoSize = true;
			this.universalLabelExportDateSegment2.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[1].General.LastHistoryExportDate");
			this.universalLabelExportDateSegment2.DataPathValid = true;
			this.universalLabelExportDateSegment2.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.DateTime;
			this.universalLabelExportDateSegment2.Dock = System.Windows.Forms.DockStyle.Top;
			this.universalLabelExportDateSegment2.LabelOptions.Size = new System.Drawing.Size(362, 13);
			this.universalLabelExportDateSegment2.Location = new System.Drawing.Point(16, 21);
			this.guiManager.SetManagedByGuiFramework(this.universalLabelExportDateSegment2, true);
			this.universalLabelExportDateSegment2.Name = "universalLabelExportDateSegment2";
			this.universalLabelExportDateSegment2.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0,0,0,16);
			this.universalLabelExportDateSegment2.RootPathProvider = this.panelFirstPage;
			this.universalLabelExportDateSegment2.Size = new System.Drawing.Size(544, 32);
			this.universalLabelExportDateSegment2.TabIndex = 1;
			// 
			// parameterSection1
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSection1, true);
			this.parameterSection1.AutoSize = true;
			this.parameterSection1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.parameterSection1.Controls.Add(this.panelStartExportSegment1);
			this.parameterSection1.Controls.Add(this.universalLabelExportDateSegment1);
			this.parameterSection1.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterSection1.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.parameterSection1.HeaderCaption.Text = "Segment1";
			this.parameterSection1.Location = new System.Drawing.Point(16, 16);
			this.parameterSection1.Name = "parameterSection1";
			this.parameterSection1.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			this.parameterSection1.Size = new System.Drawing.Size(576, 92);
			this.parameterSection1.TabIndex = 0;
			// 
			// panelStartExportSegment1
			// 
			this.panelStartExportSegment1.AutoSize = true;
			this.panelStartExportSegment1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.panelStartExportSegment1.Controls.Add(this.buttonStartSegment1);
			this.panelStartExportSegment1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelStartExportSegment1.Location = new System.Drawing.Point(16, 53);
			this.panelStartExportSegment1.Name = "panelStartExportSegment1";
			this.panelStartExportSegment1.Size = new System.Drawing.Size(544, 23);
			this.panelStartExportSegment1.TabIndex = 3;
			// 
			// buttonStartSegment1
			// 
			this.buttonStartSegment1.AutoSize = true;
			this.buttonStartSegment1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.buttonStartSegment1.Enabled = false;
			this.buttonStartSegment1.Location = new System.Drawing.Point(0, 0);
			this.buttonStartSegment1.Name = "buttonStartSegment1";
			this.buttonStartSegment1.Size = new System.Drawing.Size(120, 23);
			this.buttonStartSegment1.TabIndex = 2;
			this.buttonStartSegment1.Tag = "0";
			this.buttonStartSegment1.Text = "Start";
			this.buttonStartSegment1.Click += new System.EventHandler(this.buttonStartSegment_Click);
			// 
			// universalLabelExportDateSegment1
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabelExportDateSegment1, true);
			this.universalLabelExportDateSegment1.AutoSize = true;
			this.universalLabelExportDateSegment1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[0].General.LastHistoryExportDate");
			this.universalLabelExportDateSegment1.DataPathValid = true;
			this.universalLabelExportDateSegment1.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.DateTime;
			this.universalLabelExportDateSegment1.Dock = System.Windows.Forms.DockStyle.Top;
			this.universalLabelExportDateSegment1.LabelOptions.Size = new System.Drawing.Size(362, 13);
			this.universalLabelExportDateSegment1.Location = new System.Drawing.Point(16, 21);
			this.guiManager.SetManagedByGuiFramework(this.universalLabelExportDateSegment1, true);
			this.universalLabelExportDateSegment1.Name = "universalLabelExportDateSegment1";
			this.universalLabelExportDateSegment1.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0,0,0,16);
			this.universalLabelExportDateSegment1.RootPathProvider = this.panelFirstPage;
			this.universalLabelExportDateSegment1.Size = new System.Drawing.Size(544, 32);
			this.universalLabelExportDateSegment1.TabIndex = 1;
			// 
			// defaultWizardPageSelect
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.defaultWizardPageSelect, true);
			this.defaultWizardPageSelect.BackAction.SessionAction = PrireLin.Frameworks.GUIBase.SessionAction.CancelSession;
			this.defaultWizardPageSelect.CancelAction.CommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("HistoryExport.Cancel");
			this.defaultWizardPageSelect.CancelAction.CommandExecution = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.CommandBehavior.Sequential;
			this.defaultWizardPageSelect.Location = new System.Drawing.Point(0, 0);
			this.defaultWizardPageSelect.Name = "defaultWizardPageSelect";
			this.defaultWizardPageSelect.NextAction.CommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("HistoryExport.Start");
			this.defaultWizardPageSelect.NextAction.SessionAction = PrireLin.Frameworks.GUIBase.SessionAction.RunImmediately;
			this.defaultWizardPageSelect.PanelContent.AutoScroll = true;
			this.defaultWizardPageSelect.PanelContent.Controls.Add(this.panel2);
			this.defaultWizardPageSelect.PanelContent.Controls.Add(this.messageareaHistoryExportOnFdh1);
			this.defaultWizardPageSelect.Size = new System.Drawing.Size(942, 490);
			this.defaultWizardPageSelect.StepDescription = "Description";
			this.defaultWizardPageSelect.StepTitle = "Title";
			this.defaultWizardPageSelect.TabIndex = 1;
			this.defaultWizardPageSelect.PageEnter += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSwitchEventHandler(this.defaultWizardPageSelect_PageEnter);
			// 
			// panel2
			// 
			this.panel2.AutoSize = true;
			this.panel2.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.panel2.Controls.Add(this.parameterSectionExportSettings);
			this.panel2.Controls.Add(this.parameterSectionExportType);
			this.panel2.Controls.Add(this.parameterSectionExportGeneral);
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(16, 16, 8, 8);
			this.panel2.Size = new System.Drawing.Size(600, 274);
			this.panel2.TabIndex = 1;
			// 
			// parameterSectionExportSettings
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionExportSettings, true);
			this.parameterSectionExportSettings.AutoSize = true;
			this.parameterSectionExportSettings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.parameterSectionExportSettings.Controls.Add(this.booleanCheckbox1);
			this.parameterSectionExportSettings.Controls.Add(this.integerTextboxNumberOfEntries);
			this.parameterSectionExportSettings.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterSectionExportSettings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.parameterSectionExportSettings.HeaderCaption.Text = "Export Settings";
			this.parameterSectionExportSettings.Location = new System.Drawing.Point(16, 185);
			this.parameterSectionExportSettings.Name = "parameterSectionExportSettings";
			this.parameterSectionExportSettings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			this.parameterSectionExportSettings.Size = new System.Drawing.Size(576, 81);
			this.parameterSectionExportSettings.TabIndex = 2;
			// 
			// booleanCheckbox1
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.booleanCheckbox1, true);
			this.booleanCheckbox1.AutoSize = true;
			this.booleanCheckbox1.CheckboxOptions.Size = new System.Drawing.Size(362, 14);
			this.booleanCheckbox1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("HistoryExport.ExportUntilReboot");
			this.booleanCheckbox1.DataPathValid = true;
			this.booleanCheckbox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.booleanCheckbox1.Location = new System.Drawing.Point(16, 49);
			this.guiManager.SetManagedByGuiFramework(this.booleanCheckbox1, true);
			this.booleanCheckbox1.Name = "booleanCheckbox1";
			this.booleanCheckbox1.Size = new System.Drawing.Size(544, 16);
			this.booleanCheckbox1.TabIndex = 2;
			// 
			// integerTextboxNumberOfEntries
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.integerTextboxNumberOfEntries, true);
			this.integerTextboxNumberOfEntries.AutoSize = true;
			this.integerTextboxNumberOfEntries.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("HistoryExport.NumberOfEntries");
			this.integerTextboxNumberOfEntries.DataPathValid = true;
			this.integerTextboxNumberOfEntries.Dock = System.Windows.Forms.DockStyle.Top;
			this.integerTextboxNumberOfEntries.Location = new System.Drawing.Point(16, 21);
			this.guiManager.SetManagedByGuiFramework(this.integerTextboxNumberOfEntries, true);
			this.integerTextboxNumberOfEntries.Name = "integerTextboxNumberOfEntries";
			this.integerTextboxNumberOfEntries.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0,0,0,8);
			this.integerTextboxNumberOfEntries.Size = new System.Drawing.Size(544, 28);
			this.integerTextboxNumberOfEntries.TabIndex = 1;
			this.integerTextboxNumberOfEntries.TextboxOptions.Size = new System.Drawing.Size(362, 20);
			this.integerTextboxNumberOfEntries.TextboxOptions.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			// 
			// parameterSectionExportType
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionExportType, true);
			this.parameterSectionExportType.AutoSize = true;
			this.parameterSectionExportType.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.parameterSectionExportType.Controls.Add(this.advancedPanel1);
			this.parameterSectionExportType.Controls.Add(this.enumRadioGroup1);
			this.parameterSectionExportType.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterSectionExportType.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.parameterSectionExportType.HeaderCaption.Text = "Export Type";
			this.parameterSectionExportType.Location = new System.Drawing.Point(16, 85);
			this.parameterSectionExportType.Name = "parameterSectionExportType";
			this.parameterSectionExportType.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 32);
			this.parameterSectionExportType.Size = new System.Drawing.Size(576, 100);
			this.parameterSectionExportType.TabIndex = 1;
			// 
			// advancedPanel1
			// 
			this.advancedPanel1.AutoSize = true;
			this.advancedPanel1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.advancedPanel1.Controls.Add(this.stringTextboxExportFileName);
			this.advancedPanel1.Controls.Add(this.commandButtonSetFile);
			this.advancedPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.advancedPanel1.Location = new System.Drawing.Point(16, 45);
			this.advancedPanel1.Name = "advancedPanel1";
			this.advancedPanel1.Size = new System.Drawing.Size(544, 23);
			this.advancedPanel1.TabIndex = 2;
			// 
			// stringTextboxExportFileName
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.stringTextboxExportFileName, true);
			this.stringTextboxExportFileName.AutoSize = true;
			this.stringTextboxExportFileName.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("HistoryExport.Filename");
			this.stringTextboxExportFileName.DataPathValid = true;
			this.stringTextboxExportFileName.Dock = System.Windows.Forms.DockStyle.Top;
			this.stringTextboxExportFileName.Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(this.stringTextboxExportFileName, true);
			this.stringTextboxExportFileName.Margin = new System.Windows.Forms.Padding(0, 0, 40, 0);
			this.stringTextboxExportFileName.Name = "stringTextboxExportFileName";
			this.stringTextboxExportFileName.ReadOnlyPreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Visible;
			this.stringTextboxExportFileName.Size = new System.Drawing.Size(504, 20);
			this.stringTextboxExportFileName.TabIndex = 0;
			this.stringTextboxExportFileName.TextboxOptions.Size = new System.Drawing.Size(322, 20);
			this.stringTextboxExportFileName.TreatReadonlyAsDisabled = true;
			// 
			// commandButtonSetFile
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.commandButtonSetFile, true);
			this.commandButtonSetFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.commandButtonSetFile.AutoSize = true;
			this.commandButtonSetFile.ButtonOptions.Size = new System.Drawing.Size(32, 23);
			this.commandButtonSetFile.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("HistoryExport.Browse");
			this.commandButtonSetFile.DataPathValid = true;
			this.commandButtonSetFile.LabelSettings.ShowColon = false;
			this.commandButtonSetFile.LabelSettings.Visible = false;
			this.commandButtonSetFile.Location = new System.Drawing.Point(512, 0);
			this.guiManager.SetManagedByGuiFramework(this.commandButtonSetFile, true);
			this.commandButtonSetFile.Name = "commandButtonSetFile";
			this.commandButtonSetFile.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.None;
			this.commandButtonSetFile.Size = new System.Drawing.Size(32, 23);
			this.commandButtonSetFile.TabIndex = 1;
			this.commandButtonSetFile.ButtonClick += new System.EventHandler(this.ButtonSetExportFile_Click);
			// 
			// enumRadioGroup1
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.enumRadioGroup1, true);
			this.enumRadioGroup1.AutoSize = true;
			this.enumRadioGroup1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("HistoryExport.ExportType");
			this.enumRadioGroup1.DataPathValid = true;
			this.enumRadioGroup1.Dock = System.Windows.Forms.DockStyle.Top;
			this.enumRadioGroup1.GroupOptions.Size = new System.Drawing.Size(362, 0);
			this.enumRadioGroup1.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
			this.enumRadioGroup1.Location = new System.Drawing.Point(16, 21);
			this.guiManager.SetManagedByGuiFramework(this.enumRadioGroup1, true);
			this.enumRadioGroup1.Name = "enumRadioGroup1";
			this.enumRadioGroup1.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0,0,0,8);
			this.enumRadioGroup1.Size = new System.Drawing.Size(544, 24);
			this.enumRadioGroup1.TabIndex = 1;
			this.enumRadioGroup1.ValueChanged += new System.EventHandler(this.enumRadioGroup1_ValueChanged);
			// 
			// parameterSectionExportGeneral
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionExportGeneral, true);
			this.parameterSectionExportGeneral.AutoSize = true;
			this.parameterSectionExportGeneral.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.parameterSectionExportGeneral.Controls.Add(this.universalLabelLastExportDate);
			this.parameterSectionExportGeneral.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterSectionExportGeneral.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.parameterSectionExportGeneral.HeaderCaption.Text = "General";
			this.parameterSectionExportGeneral.Location = new System.Drawing.Point(16, 16);
			this.parameterSectionExportGeneral.Name = "parameterSectionExportGeneral";
			this.parameterSectionExportGeneral.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 32);
			this.parameterSectionExportGeneral.Size = new System.Drawing.Size(576, 69);
			this.parameterSectionExportGeneral.TabIndex = 0;
			this.parameterSectionExportGeneral.Visible = false;
			// 
			// universalLabelLastExportDate
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabelLastExportDate, true);
			this.universalLabelLastExportDate.AutoSize = true;
			this.universalLabelLastExportDate.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[0].General.LastHistoryExportDate");
			this.universalLabelLastExportDate.DataPathValid = true;
			this.universalLabelLastExportDate.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.DateTime;
			this.universalLabelLastExportDate.Dock = System.Windows.Forms.DockStyle.Top;
			this.universalLabelLastExportDate.LabelOptions.Size = new System.Drawing.Size(362, 13);
			this.universalLabelLastExportDate.Location = new System.Drawing.Point(16, 21);
			this.guiManager.SetManagedByGuiFramework(this.universalLabelLastExportDate, true);
			this.universalLabelLastExportDate.Name = "universalLabelLastExportDate";
			this.universalLabelLastExportDate.RootPathProvider = this.parameterSectionExportGeneral;
			this.universalLabelLastExportDate.Size = new System.Drawing.Size(544, 16);
			this.universalLabelLastExportDate.TabIndex = 1;
			// 
			// messageareaHistoryExportOnFdh1
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.messageareaHistoryExportOnFdh1, true);
			this.messageareaHistoryExportOnFdh1.AutoSize = true;
			this.messageareaHistoryExportOnFdh1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.messageareaHistoryExportOnFdh1.Location = new System.Drawing.Point(0, 0);
			this.messageareaHistoryExportOnFdh1.Name = "messageareaHistoryExportOnFdh1";
			this.messageareaHistoryExportOnFdh1.Padding = new System.Windows.Forms.Padding(16, 16, 8, 8);
			this.messageareaHistoryExportOnFdh1.Size = new System.Drawing.Size(600, 24);
			this.messageareaHistoryExportOnFdh1.TabIndex = 2;
			this.messageareaHistoryExportOnFdh1.Visible = false;
			// 
			// progressWizardPageDownload
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.progressWizardPageDownload, true);
			this.progressWizardPageDownload.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.Invisible;
			this.progressWizardPageDownload.CancelAction.CommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("HistoryExport.Cancel");
			this.progressWizardPageDownload.CancelAction.CommandExecution = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.CommandBehavior.Sequential;
			this.progressWizardPageDownload.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("HistoryExport.CommandContainer");
			this.progressWizardPageDownload.DataPathValid = true;
			this.progressWizardPageDownload.Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(this.progressWizardPageDownload, true);
			this.progressWizardPageDownload.Name = "progressWizardPageDownload";
			this.progressWizardPageDownload.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.Invisible;
			this.progressWizardPageDownload.Size = new System.Drawing.Size(942, 494);
			this.progressWizardPageDownload.StartCommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("^.Start");
			this.progressWizardPageDownload.StepDescription = "Description";
			this.progressWizardPageDownload.StepTitle = "Title";
			this.progressWizardPageDownload.TabIndex = 2;
			// 
			// defaultWizardPageFinished
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.defaultWizardPageFinished, true);
			this.defaultWizardPageFinished.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.Invisible;
			this.defaultWizardPageFinished.CloseVisible = true;
			this.defaultWizardPageFinished.Location = new System.Drawing.Point(0, 0);
			this.defaultWizardPageFinished.Name = "defaultWizardPageFinished";
			this.defaultWizardPageFinished.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.Invisible;
			this.defaultWizardPageFinished.PanelContent.AutoScroll = true;
			this.defaultWizardPageFinished.PanelContent.Controls.Add(this.universalLabelFinishedSubStatus);
			this.defaultWizardPageFinished.PanelContent.Controls.Add(this.universalLabelFinishedStatus);
			this.defaultWizardPageFinished.PanelContent.Controls.Add(this.imagePicturebox1);
			this.defaultWizardPageFinished.PanelContent.Padding = new System.Windows.Forms.Padding(8, 16, 8, 8);
			this.defaultWizardPageFinished.RestartVisible = true;
			this.defaultWizardPageFinished.Size = new System.Drawing.Size(942, 494);
			this.defaultWizardPageFinished.StepDescription = "Description";
			this.defaultWizardPageFinished.StepTitle = "Title";
			this.defaultWizardPageFinished.TabIndex = 3;
			// 
			// universalLabelFinishedSubStatus
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabelFinishedSubStatus, true);
			this.universalLabelFinishedSubStatus.AutoSize = true;
			this.universalLabelFinishedSubStatus.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("HistoryExport.FinishedSubStatus");
			this.universalLabelFinishedSubStatus.DataPathValid = true;
			this.universalLabelFinishedSubStatus.Dock = System.Windows.Forms.DockStyle.Top;
			this.universalLabelFinishedSubStatus.LabelOptions.MultiLine = true;
			this.universalLabelFinishedSubStatus.LabelOptions.Size = new System.Drawing.Size(14, 13);
			this.universalLabelFinishedSubStatus.LabelSettings.Visible = false;
			this.universalLabelFinishedSubStatus.Location = new System.Drawing.Point(128, 53);
			this.guiManager.SetManagedByGuiFramework(this.universalLabelFinishedSubStatus, true);
			this.universalLabelFinishedSubStatus.Margin = new System.Windows.Forms.Padding(120, 0, 0, 0);
			this.universalLabelFinishedSubStatus.Name = "universalLabelFinishedSubStatus";
			this.universalLabelFinishedSubStatus.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.None;
			this.universalLabelFinishedSubStatus.Size = new System.Drawing.Size(14, 13);
			this.universalLabelFinishedSubStatus.TabIndex = 1;
			// 
			// universalLabelFinishedStatus
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabelFinishedStatus, true);
			this.universalLabelFinishedStatus.AutoSize = true;
			this.universalLabelFinishedStatus.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("HistoryExport.FinishedStatus");
			this.universalLabelFinishedStatus.DataPathValid = true;
			this.universalLabelFinishedStatus.Dock = System.Windows.Forms.DockStyle.Top;
			this.universalLabelFinishedStatus.LabelOptions.MultiLine = true;
			this.universalLabelFinishedStatus.LabelOptions.Size = new System.Drawing.Size(14, 13);
			this.universalLabelFinishedStatus.LabelSettings.Visible = false;
			this.universalLabelFinishedStatus.Location = new System.Drawing.Point(128, 16);
			this.guiManager.SetManagedByGuiFramework(this.universalLabelFinishedStatus, true);
			this.universalLabelFinishedStatus.Margin = new System.Windows.Forms.Padding(120, 0, 0, 24);
			this.universalLabelFinishedStatus.Name = "universalLabelFinishedStatus";
			this.universalLabelFinishedStatus.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.None;
			this.universalLabelFinishedStatus.Size = new System.Drawing.Size(14, 13);
			this.universalLabelFinishedStatus.TabIndex = 0;
			// 
			// imagePicturebox1
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.imagePicturebox1, true);
			this.imagePicturebox1.AutoSize = true;
			this.imagePicturebox1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("HistoryExport.FinishedPicture");
			this.imagePicturebox1.DataPathValid = true;
			this.imagePicturebox1.LabelSettings.Visible = false;
			this.imagePicturebox1.Location = new System.Drawing.Point(24, 16);
			this.guiManager.SetManagedByGuiFramework(this.imagePicturebox1, true);
			this.imagePicturebox1.Name = "imagePicturebox1";
			this.imagePicturebox1.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.None;
			this.imagePicturebox1.Size = new System.Drawing.Size(80, 16);
			this.imagePicturebox1.TabIndex = 1;
			// 
			// HistoryExportGui
			// 
			this.Name = "HistoryExportGui";
			this.Size = new System.Drawing.Size(944, 656);
			this.panelIdentificationArea.ResumeLayout(false);
			this.panelIdentificationArea.PerformLayout();
			this.panelContent.ResumeLayout(false);
			this.exportWizard.ResumeLayout(false);
			this.defaultWizardPageStart.PanelContent.ResumeLayout(false);
			this.defaultWizardPageStart.PanelContent.PerformLayout();
			this.defaultWizardPageStart.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelFirstPage)).EndInit();
			this.panelFirstPage.ResumeLayout(false);
			this.panelFirstPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.parameterSection4)).EndInit();
			this.parameterSection4.ResumeLayout(false);
			this.parameterSection4.PerformLayout();
			this.panelStartExportSegment4.ResumeLayout(false);
			this.panelStartExportSegment4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.universalLabelExportDateSegment4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSection3)).EndInit();
			this.parameterSection3.ResumeLayout(false);
			this.parameterSection3.PerformLayout();
			this.panelStartExportSegment3.ResumeLayout(false);
			this.panelStartExportSegment3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.universalLabelExportDateSegment3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSection2)).EndInit();
			this.parameterSection2.ResumeLayout(false);
			this.parameterSection2.PerformLayout();
			this.panelStartExportSegment2.ResumeLayout(false);
			this.panelStartExportSegment2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.universalLabelExportDateSegment2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSection1)).EndInit();
			this.parameterSection1.ResumeLayout(false);
			this.parameterSection1.PerformLayout();
			this.panelStartExportSegment1.ResumeLayout(false);
			this.panelStartExportSegment1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.universalLabelExportDateSegment1)).EndInit();
			this.defaultWizardPageSelect.PanelContent.ResumeLayout(false);
			this.defaultWizardPageSelect.PanelContent.PerformLayout();
			this.defaultWizardPageSelect.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionExportSettings)).EndInit();
			this.parameterSectionExportSettings.ResumeLayout(false);
			this.parameterSectionExportSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.booleanCheckbox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.integerTextboxNumberOfEntries)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionExportType)).EndInit();
			this.parameterSectionExportType.ResumeLayout(false);
			this.parameterSectionExportType.PerformLayout();
			this.advancedPanel1.ResumeLayout(false);
			this.advancedPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.stringTextboxExportFileName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.commandButtonSetFile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.enumRadioGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionExportGeneral)).EndInit();
			this.parameterSectionExportGeneral.ResumeLayout(false);
			this.parameterSectionExportGeneral.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.universalLabelLastExportDate)).EndInit();
			this.progressWizardPageDownload.ResumeLayout(false);
			this.defaultWizardPageFinished.PanelContent.ResumeLayout(false);
			this.defaultWizardPageFinished.PanelContent.PerformLayout();
			this.defaultWizardPageFinished.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.universalLabelFinishedSubStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.universalLabelFinishedStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imagePicturebox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}		

		#region Controls		
        /// <summary>
        /// Holds the pages in order Start, Select, Download, Finished. PerformNext from the Start
        /// page moves to Select, which raises its PageEnter.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard exportWizard;
        /// <summary>
        /// Back and Next are hidden here. Only Close and Restart are visible, and the status labels
        /// and picture read HistoryExport.FinishedStatus, FinishedSubStatus and FinishedPicture.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage defaultWizardPageFinished;
        private PrireLin.Frameworks.GUIBase.StandardControls.ImagePicturebox imagePicturebox1;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelFinishedSubStatus;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelFinishedStatus;
		/// <summary>
		/// Back and Next are hidden on this page, so the per-segment Start buttons are the only way
		/// forward.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage defaultWizardPageStart;
        /// <summary>
        /// Next runs HistoryExport.Start immediately. Back cancels the session, and Cancel runs
        /// HistoryExport.Cancel sequentially. Its PageEnter handler performs the segment
        /// initialization.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage defaultWizardPageSelect;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSection4;
		/// <summary>
		/// Tag "3" selects the fourth segment. It must agree with the Segment[3] path of the date
		/// label in the same section.
		/// </summary>
		private PrireLin.Components.GUI.NativeControls.AdvancedButton buttonStartSegment4;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSection3;
		private PrireLin.Components.GUI.NativeControls.AdvancedButton buttonStartSegment3;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSection2;
		private PrireLin.Components.GUI.NativeControls.AdvancedButton buttonStartSegment2;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSection1;
		/// <summary>
		/// Tag "0" selects the first segment, matching Segment[0] in the label beside it.
		/// </summary>
		private PrireLin.Components.GUI.NativeControls.AdvancedButton buttonStartSegment1;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panel2;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionExportType;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanel1;
		/// <summary>
		/// Bound to HistoryExport.Filename. Its value is written by
		/// SaveExportFileDialog_ClosedEventHandler after an OK result.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox stringTextboxExportFileName;
		/// <summary>
		/// Bound to HistoryExport.Browse. Its ButtonClick opens the save dialog through the
		/// interaction manager.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandButtonSetFile;
		/// <summary>
		/// Bound to HistoryExport.ExportType. Each ValueChanged swaps the save-dialog filter
		/// between the CSV and HIS presets.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.EnumRadioGroup enumRadioGroup1;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionExportSettings;
		/// <summary>
		/// Bound to HistoryExport.ExportUntilReboot in the export settings section.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox booleanCheckbox1;
		/// <summary>
		/// Bound to HistoryExport.NumberOfEntries and shown left-aligned.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox integerTextboxNumberOfEntries;
		/// <summary>
		/// Root path provider for the four export-date labels. Their paths Segment[0] to Segment[3]
		/// use the same zero-based index as the button Tags.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelFirstPage;
		/// <summary>
		/// Hidden by the designer. Its label is fixed to the Segment[0] path whatever segment was
		/// chosen.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionExportGeneral;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelLastExportDate;
        /// <summary>
        /// Shows Segment[3].General.LastHistoryExportDate as a date and time in section 4.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelExportDateSegment4;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelExportDateSegment3;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelExportDateSegment2;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelExportDateSegment1;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelStartExportSegment1;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelStartExportSegment2;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelStartExportSegment3;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelStartExportSegment4;
        /// <summary>
        /// Bound to HistoryExport.CommandContainer. Its start command "^.Start" is resolved
        /// relative to that path and receives the segment index through CommandArgs. Back and Next
        /// are hidden, and Cancel runs HistoryExport.Cancel.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage progressWizardPageDownload;
        /// <summary>
        /// Starts hidden and receives its single error message during resource initialization.
        /// Nothing in this class shows it.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea messageareaHistoryExportOnFdh1;
        /// <summary>
        /// Its Filter is set by the radio-group handler, and its FileName is read only in the close
        /// callback after OK.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveExportFileDialog;
        #endregion
        /// <summary>
        /// Docked at the top of panelIdentificationArea and managed by the GUI framework.
        /// </summary>
        private Briririx.Adm.Controls.IdentificationArea.IdentificationAreaOnline identificationAreaOnline1;
        /// <summary>
        /// Container for designer components. Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
