/*
 * Runs a three-page firmware update wizard. The pages are a selection page, a progress page and a
 * finished page, and their controls are bound through data paths to device identification and
 * firmware file parameters. On the selection page, Next executes the FirmwareUpdate.Start command.
 * On the finished page, Restart executes FirmwareUpdate.Restart and Close closes the session. The
 * Browse button opens a shared file dialog, and its closed handler writes the chosen path into the
 * read-only file name box. When the lab check is enabled, it reads the number of online sessions
 * after the GuiManager initializes. If more than one session is online, the form locks the
 * interface behind a wait dialog, whose closing unlocks the interface and, on Cancel, ends the
 * session.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using Briririx.Adm.Controls.IdentificationArea;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.ShellControls;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using AnchorStyles = System.Windows.Forms.AnchorStyles;
using BorderStyle = System.Windows.Forms.BorderStyle;
using Cursors = System.Windows.Forms.Cursors;
using DialogResult = System.Windows.Forms.DialogResult;
using DockStyle = System.Windows.Forms.DockStyle;
using FontStyle = System.Drawing.FontStyle;
using Padding = System.Windows.Forms.Padding;
using Point = System.Drawing.Point;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using Size = System.Drawing.Size;

namespace Briririx.Adm.Gui.FirmwareUpdate
{
	/// <summary>
	/// Specialized BaseForm inspired by the JournalForm of the BaseFramework.
	/// </summary>
	/// <threadsafety instance="false" />
    public partial class FirmwareUpdateGui : BaseForm
    {
		#region Fields

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The same dialog instance is shown by the Browse handler and read back in the closed
		/// handler. Its title and filter are replaced by the localized values in
		/// OnResourceManagerProviderInitialization.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		/// <summary>
		/// Holds the pages in the order select, progress, finished. This order is what the step
		/// titles "1 of 3" to "3 of 3" describe.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard fwupWizard;
		private DataPathPanel dataPathPanelLayout;
		/// <summary>
		/// Bound to DeviceIdentification, so the four text boxes inside it resolve their relative
		/// paths from there.
		/// </summary>
		private ParameterSection parameterSectionCheckDevice;
		/// <summary>
		/// Displays the PRODUCT_CODE value under DeviceIdentification.
		/// </summary>
		private StringTextbox protocolRevision;
		private StringTextbox softwareRevision;
		/// <summary>
		/// Executes FirmwareUpdate.CheckDevice. Unlike the Browse button, it has no
		/// RootPathProvider set.
		/// </summary>
		private CommandButton commandButtonCheckDevice;
		/// <summary>
		/// Bound to FirmwareUpdate. It is the root path provider for the file controls and also for
		/// the three controls on the finished page.
		/// </summary>
		private ParameterSection parameterSectionFirmwareFile;
		/// <summary>
		/// Bound to InternalOrFile under FirmwareUpdate.
		/// </summary>
		private EnumRadioGroup enumRadioGroupInternalOrFile;
		/// <summary>
		/// Bound to UpdateFile.FileName and preset read-only with validation off. It is written
		/// only by the file dialog's closed handler.
		/// </summary>
		private StringTextbox fileName;
		private StringTextbox fileType;
		private StringTextbox fileDeviceType;
		private StringTextbox fileVersion;
		private ImagePicturebox imagePictureboxFinished;
		private DataPathPanel dataPathPanelButtonCheckDevice;
		private DataPathPanel dataPathPanelButtonBrowse;
		/// <summary>
		/// Its click is wired to the Browse handler in the constructor, not in the designer code.
		/// </summary>
		private CommandButton commandButtonBrowse;
		/// <summary>
		/// Shows MessageFinishedSuccessOrError and has 24 pixels of bottom padding, which separates
		/// it from the error description docked below it.
		/// </summary>
		private UniversalLabel universalLabelMessageFinishedSuccessOrError;
		private AdvancedPanel panelResultText;
		/// <summary>
		/// Sits in the identification panel above the content panel.
		/// </summary>
		private IdentificationAreaFW identificationAreaFW1;
		private UniversalLabel universalLabelMessageFinishedErrorDescription;
		private StringTextbox serialNumber;
		private StringTextbox supportedLcids;
		/// <summary>
		/// Lists UpdateFile.FileSupportedLanguages from the selected file, next to the device's
		/// SUPPORTED_LCIDS shown in the device section.
		/// </summary>
		private EnumCombobox fileLcids;
		/// <summary>
		/// Cancel, Back and Next are all disabled here. The page is bound to FirmwareUpdate, so it
		/// advances only through the framework and not through a button on it.
		/// </summary>
		protected ProgressWizardPage progressWizardPageDownload;
		/// <summary>
		/// Back is disabled, and Close closes the session instead of returning to an earlier page.
		/// </summary>
		protected DefaultWizardPage defaultWizardPageFinished;
		/// <summary>
		/// Cancel is disabled on this page. Next is the only path forward, and it executes the
		/// start command.
		/// </summary>
		protected DefaultWizardPage defaultWizardPageSelect;

		#endregion Fields

		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="FirmwareUpdateGui" /> class.
		/// </summary>
		public FirmwareUpdateGui()
			: this(true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FirmwareUpdateGui" /> class.
		/// </summary>
		public FirmwareUpdateGui(bool checkOnlineGuis)
			: base()
		{
			// InitializeComponent must run first, because it creates commandButtonBrowse and the
			// controls the event handler and observed attributes rely on.
			this.InitializeComponent();

			// when the user clicks the Browse button, the filename dialog shall appear to select a firmware file
			this.commandButtonBrowse.ButtonOptions.Click += new EventHandler(this.buttonBrowse_Click);

			// register attributes that shall be read by GuiManager automatically (used for the "UpdatableAdm in lab" check)
			this.guiManager.AddObservedAttribute(8193, new DataPath("General.IsMobile"));
			// These attributes are registered with the GuiManager so it reads them automatically
			// for the lab check; the ids are kept as they stand.
			this.guiManager.AddObservedAttribute(8194, new DataPath("General.FixedSegment"));

			// Only the parameterless constructor passes true for certain, so callers passing false
			// never read the online session count.
			if (checkOnlineGuis)
			{
				// when the GUI is constructed, start reading online session count
				this.guiManager.Initialized += this.guiManager_Initialized;
			}
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so the null check keeps Dispose from
			// failing on an unset container.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			// The base call runs on both paths so the inherited panels and managers are released
			// too.
			base.Dispose(disposing);
		}

		#endregion Constructors and Destructors

		#region Component Designer generated code

		/// <summary>
		/// Layout is suspended for every container before the controls are configured and resumed
		/// at the end. Controls docked to Top stack in reverse order of adding. In the firmware
		/// file section, enumRadioGroupInternalOrFile is added last and sits highest at y=21, while
		/// fileLcids is added first and sits lowest at y=188.
		/// </summary>
		private void InitializeComponent()
		{
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.fwupWizard = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard();
			this.defaultWizardPageSelect = new DefaultWizardPage();
			this.dataPathPanelLayout = new DataPathPanel();
			this.parameterSectionFirmwareFile = new ParameterSection();
			this.fileLcids = new EnumCombobox();
			this.fileVersion = new StringTextbox();
			this.fileDeviceType = new StringTextbox();
			this.fileType = new StringTextbox();
			this.dataPathPanelButtonBrowse = new DataPathPanel();
			this.commandButtonBrowse = new CommandButton();
			this.fileName = new StringTextbox();
			this.enumRadioGroupInternalOrFile = new EnumRadioGroup();
			this.parameterSectionCheckDevice = new ParameterSection();
			this.dataPathPanelButtonCheckDevice = new DataPathPanel();
			this.commandButtonCheckDevice = new CommandButton();
			this.supportedLcids = new StringTextbox();
			this.serialNumber = new StringTextbox();
			this.softwareRevision = new StringTextbox();
			this.protocolRevision = new StringTextbox();
			this.progressWizardPageDownload = new ProgressWizardPage();
			this.defaultWizardPageFinished = new DefaultWizardPage();
			this.panelResultText = new AdvancedPanel();
			this.universalLabelMessageFinishedErrorDescription = new UniversalLabel();
			this.universalLabelMessageFinishedSuccessOrError = new UniversalLabel();
			this.imagePictureboxFinished = new ImagePicturebox();
			this.identificationAreaFW1 = new IdentificationAreaFW();
			this.panelIdentificationArea.SuspendLayout();
			this.panelContent.SuspendLayout();
			this.fwupWizard.SuspendLayout();
			this.defaultWizardPageSelect.PanelContent.SuspendLayout();
			this.defaultWizardPageSelect.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataPathPanelLayout)).BeginInit();
			this.dataPathPanelLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionFirmwareFile)).BeginInit();
			this.parameterSectionFirmwareFile.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fileLcids)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fileVersion)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fileDeviceType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fileType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataPathPanelButtonBrowse)).BeginInit();
			this.dataPathPanelButtonBrowse.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.commandButtonBrowse)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fileName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.enumRadioGroupInternalOrFile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionCheckDevice)).BeginInit();
			this.parameterSectionCheckDevice.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataPathPanelButtonCheckDevice)).BeginInit();
			this.dataPathPanelButtonCheckDevice.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.commandButtonCheckDevice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.supportedLcids)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.serialNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.softwareRevision)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.protocolRevision)).BeginInit();
			this.progressWizardPageDownload.SuspendLayout();
			this.defaultWizardPageFinished.PanelContent.SuspendLayout();
			this.defaultWizardPageFinished.SuspendLayout();
			this.panelResultText.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.universalLabelMessageFinishedErrorDescription)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.universalLabelMessageFinishedSuccessOrError)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imagePictureboxFinished)).BeginInit();
			this.SuspendLayout();
			// 
			// codiaTooltip
			// 
			this.codiaTooltip.InitialDelay = 2000;
			// 
			// messageArea
			// 
			this.messageArea.Size = new Size(1040, 9);
			// 
			// panelIdentificationArea
			// 
			this.panelIdentificationArea.AutoSize = true;
			this.panelIdentificationArea.Controls.Add(this.identificationAreaFW1);
			this.panelIdentificationArea.Size = new Size(1040, 58);
			// 
			// panelUserToolbar
			// 
			this.panelUserToolbar.Size = new Size(951, 25);
			this.panelUserToolbar.TabIndex = 0;
			// 
			// panelContent
			// 
			this.panelContent.BorderStyle = BorderStyle.Fixed3D;
			this.panelContent.Controls.Add(this.fwupWizard);
			this.panelContent.Location = new Point(0, 93);
			this.panelContent.Size = new Size(1040, 580);
			// 
			// panelActionArea
			// 
			this.panelActionArea.Location = new Point(0, 673);
			this.panelActionArea.Size = new Size(1040, 0);
			this.panelActionArea.Visible = false;
			// 
			// fwupWizard
			// 
			this.fwupWizard.Location = new Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(this.fwupWizard, true);
			this.fwupWizard.Name = "fwupWizard";
			this.fwupWizard.Pages.AddRange(new WizardPage[] {
				this.defaultWizardPageSelect,
				this.progressWizardPageDownload,
				this.defaultWizardPageFinished});
			this.fwupWizard.Size = new Size(1038, 578);
			this.fwupWizard.TabIndex = 0;
			// 
			// defaultWizardPageSelect
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.defaultWizardPageSelect, true);
			this.defaultWizardPageSelect.CancelAction.Enabled = BooleanSetting.False;
			this.defaultWizardPageSelect.CloseVisible = true;
			this.defaultWizardPageSelect.Location = new Point(0, 0);
			this.defaultWizardPageSelect.Name = "defaultWizardPageSelect";
			this.defaultWizardPageSelect.NextAction.CommandDataPath = new DataPath("FirmwareUpdate.Start");
			this.defaultWizardPageSelect.NextAction.SessionAction = SessionAction.ExecuteCommand;
			this.defaultWizardPageSelect.PanelContent.AutoScroll = true;
			this.defaultWizardPageSelect.PanelContent.Controls.Add(this.dataPathPanelLayout);
			this.defaultWizardPageSelect.Size = new Size(1038, 530);
			this.defaultWizardPageSelect.StepDescription = "Please select firmware file and press 'Next' button to begin the firmware update.";
			this.defaultWizardPageSelect.StepTitle = "Firmware Update - Step 1 of 3";
			this.defaultWizardPageSelect.TabIndex = 0;
			// 
			// dataPathPanelLayout
			// 
			this.dataPathPanelLayout.AutoSize = true;
			this.dataPathPanelLayout.AutoSizeDirection = AutoSizeDirection.Vertical;
			this.dataPathPanelLayout.Controls.Add(this.parameterSectionFirmwareFile);
			this.dataPathPanelLayout.Controls.Add(this.parameterSectionCheckDevice);
			this.dataPathPanelLayout.Location = new Point(0, 0);
			this.dataPathPanelLayout.Name = "dataPathPanelLayout";
			this.dataPathPanelLayout.Padding = new Padding(8);
			this.dataPathPanelLayout.Size = new Size(600, 429);
			this.dataPathPanelLayout.TabIndex = 1;
			// 
			// parameterSectionFirmwareFile
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionFirmwareFile, true);
			this.parameterSectionFirmwareFile.AutoSize = true;
			this.parameterSectionFirmwareFile.AutoSizeDirection = AutoSizeDirection.Vertical;
			this.parameterSectionFirmwareFile.Controls.Add(this.fileLcids);
			this.parameterSectionFirmwareFile.Controls.Add(this.fileVersion);
			this.parameterSectionFirmwareFile.Controls.Add(this.fileDeviceType);
			this.parameterSectionFirmwareFile.Controls.Add(this.fileType);
			this.parameterSectionFirmwareFile.Controls.Add(this.dataPathPanelButtonBrowse);
			this.parameterSectionFirmwareFile.Controls.Add(this.fileName);
			this.parameterSectionFirmwareFile.Controls.Add(this.enumRadioGroupInternalOrFile);
			this.parameterSectionFirmwareFile.DataPath = new DataPath("FirmwareUpdate");
			this.parameterSectionFirmwareFile.DataPathValid = true;
			this.parameterSectionFirmwareFile.Dock = DockStyle.Top;
			this.parameterSectionFirmwareFile.HeaderCaption.FontStyle = FontStyle.Bold;
			this.parameterSectionFirmwareFile.HeaderCaption.Text = "Firmware File";
			this.parameterSectionFirmwareFile.Location = new Point(8, 188);
			this.parameterSectionFirmwareFile.Name = "parameterSectionFirmwareFile";
			this.parameterSectionFirmwareFile.PaddingInner = new Padding(16, 8, 16, 16);
			this.parameterSectionFirmwareFile.Size = new Size(584, 233);
			this.parameterSectionFirmwareFile.TabIndex = 1;
			// 
			// fileLcids
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.fileLcids, true);
			this.fileLcids.AutoSize = true;
			this.fileLcids.DataPath = new DataPath("UpdateFile.FileSupportedLanguages");
			this.fileLcids.DataPathValid = true;
			this.fileLcids.Dock = DockStyle.Top;
			this.fileLcids.Location = new Point(16, 188);
			this.guiManager.SetManagedByGuiFramework(this.fileLcids, true);
			this.fileLcids.Margin = new Padding(0, 0, 0, 8);
			this.fileLcids.Name = "fileLcids";
			this.fileLcids.RootPathProvider = this.parameterSectionFirmwareFile;
			this.fileLcids.Size = new Size(552, 21);
			this.fileLcids.TabIndex = 7;
			// 
			// fileVersion
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.fileVersion, true);
			this.fileVersion.AutoSize = true;
			this.fileVersion.DataPath = new DataPath("UpdateFile.FileFirmwareVersion");
			this.fileVersion.DataPathValid = true;
			this.fileVersion.Dock = DockStyle.Top;
			this.fileVersion.Location = new Point(16, 160);
			this.guiManager.SetManagedByGuiFramework(this.fileVersion, true);
			this.fileVersion.Margin = new Padding(0, 0, 0, 8);
			this.fileVersion.Name = "fileVersion";
			this.fileVersion.RootPathProvider = this.parameterSectionFirmwareFile;
			this.fileVersion.Size = new Size(552, 20);
			this.fileVersion.TabIndex = 6;
			this.fileVersion.TextboxOptions.Size = new Size(370, 20);
			// 
			// fileDeviceType
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.fileDeviceType, true);
			this.fileDeviceType.AutoSize = true;
			this.fileDeviceType.DataPath = new DataPath("UpdateFile.FileDeviceType");
			this.fileDeviceType.DataPathValid = true;
			this.fileDeviceType.Dock = DockStyle.Top;
			this.fileDeviceType.Location = new Point(16, 132);
			this.guiManager.SetManagedByGuiFramework(this.fileDeviceType, true);
			this.fileDeviceType.Margin = new Padding(0, 0, 0, 8);
			this.fileDeviceType.Name = "fileDeviceType";
			this.fileDeviceType.RootPathProvider = this.parameterSectionFirmwareFile;
			this.fileDeviceType.Size = new Size(552, 20);
			this.fileDeviceType.TabIndex = 5;
			this.fileDeviceType.TextboxOptions.Size = new Size(370, 20);
			// 
			// fileType
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.fileType, true);
			this.fileType.AutoSize = true;
			this.fileType.DataPath = new DataPath("UpdateFile.FileType");
			this.fileType.DataPathValid = true;
			this.fileType.Dock = DockStyle.Top;
			this.fileType.Location = new Point(16, 104);
			this.guiManager.SetManagedByGuiFramework(this.fileType, true);
			this.fileType.Margin = new Padding(0, 0, 0, 8);
			this.fileType.Name = "fileType";
			this.fileType.RootPathProvider = this.parameterSectionFirmwareFile;
			this.fileType.Size = new Size(552, 20);
			this.fileType.TabIndex = 4;
			this.fileType.TextboxOptions.Size = new Size(370, 20);
			// 
			// dataPathPanelButtonBrowse
			// 
			this.dataPathPanelButtonBrowse.AutoSize = true;
			this.dataPathPanelButtonBrowse.AutoSizeDirection = AutoSizeDirection.Vertical;
			this.dataPathPanelButtonBrowse.Controls.Add(this.commandButtonBrowse);
			this.dataPathPanelButtonBrowse.Dock = DockStyle.Top;
			this.dataPathPanelButtonBrowse.Location = new Point(16, 73);
			this.dataPathPanelButtonBrowse.Margin = new Padding(0, 0, 0, 8);
			this.dataPathPanelButtonBrowse.Name = "dataPathPanelButtonBrowse";
			this.dataPathPanelButtonBrowse.Size = new Size(552, 23);
			this.dataPathPanelButtonBrowse.TabIndex = 3;
			// 
			// commandButtonBrowse
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.commandButtonBrowse, true);
			this.commandButtonBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.commandButtonBrowse.AutoSize = true;
			this.commandButtonBrowse.ButtonOptions.Size = new Size(160, 23);
			this.commandButtonBrowse.DataPath = new DataPath("Browse");
			this.commandButtonBrowse.DataPathValid = true;
			this.commandButtonBrowse.LabelSettings.ShowColon = false;
			this.commandButtonBrowse.LabelSettings.Visible = false;
			this.commandButtonBrowse.Location = new Point(392, 0);
			this.guiManager.SetManagedByGuiFramework(this.commandButtonBrowse, true);
			this.commandButtonBrowse.Name = "commandButtonBrowse";
			this.commandButtonBrowse.ParameterStateVisibility = ControlVisibility.Hidden;
			this.commandButtonBrowse.RootPathProvider = this.parameterSectionFirmwareFile;
			this.commandButtonBrowse.Size = new Size(160, 23);
			this.commandButtonBrowse.TabIndex = 0;
			// 
			// fileName
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.fileName, true);
			this.fileName.AutoSize = true;
			this.fileName.DataPath = new DataPath("UpdateFile.FileName");
			this.fileName.DataPathValid = true;
			this.fileName.Dock = DockStyle.Top;
			this.fileName.Location = new Point(16, 45);
			this.guiManager.SetManagedByGuiFramework(this.fileName, true);
			this.fileName.Margin = new Padding(0, 0, 0, 8);
			this.fileName.Name = "fileName";
			this.fileName.ReadOnlyPreset = BooleanSetting.True;
			this.fileName.RootPathProvider = this.parameterSectionFirmwareFile;
			this.fileName.Size = new Size(552, 20);
			this.fileName.TabIndex = 2;
			this.fileName.TextboxOptions.Size = new Size(370, 20);
			this.fileName.ValidationEnabled = false;
			// 
			// enumRadioGroupInternalOrFile
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.enumRadioGroupInternalOrFile, true);
			this.enumRadioGroupInternalOrFile.AutoSize = true;
			this.enumRadioGroupInternalOrFile.DataPath = new DataPath("InternalOrFile");
			this.enumRadioGroupInternalOrFile.DataPathValid = true;
			this.enumRadioGroupInternalOrFile.Dock = DockStyle.Top;
			this.enumRadioGroupInternalOrFile.LineAlignment = VerticalAlignment.Top;
			this.enumRadioGroupInternalOrFile.Location = new Point(16, 21);
			this.guiManager.SetManagedByGuiFramework(this.enumRadioGroupInternalOrFile, true);
			this.enumRadioGroupInternalOrFile.Margin = new Padding(0, 0, 0, 8);
			this.enumRadioGroupInternalOrFile.Name = "enumRadioGroupInternalOrFile";
			this.enumRadioGroupInternalOrFile.RootPathProvider = this.parameterSectionFirmwareFile;
			this.enumRadioGroupInternalOrFile.Size = new Size(552, 16);
			this.enumRadioGroupInternalOrFile.TabIndex = 1;
			// 
			// parameterSectionCheckDevice
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionCheckDevice, true);
			this.parameterSectionCheckDevice.AutoSize = true;
			this.parameterSectionCheckDevice.AutoSizeDirection = AutoSizeDirection.Vertical;
			this.parameterSectionCheckDevice.Controls.Add(this.dataPathPanelButtonCheckDevice);
			this.parameterSectionCheckDevice.Controls.Add(this.supportedLcids);
			this.parameterSectionCheckDevice.Controls.Add(this.serialNumber);
			this.parameterSectionCheckDevice.Controls.Add(this.softwareRevision);
			this.parameterSectionCheckDevice.Controls.Add(this.protocolRevision);
			this.parameterSectionCheckDevice.DataPath = new DataPath("DeviceIdentification");
			this.parameterSectionCheckDevice.DataPathValid = true;
			this.parameterSectionCheckDevice.Dock = DockStyle.Top;
			this.parameterSectionCheckDevice.HeaderCaption.FontStyle = FontStyle.Bold;
			this.parameterSectionCheckDevice.HeaderCaption.Text = "Device Data";
			this.parameterSectionCheckDevice.Location = new Point(8, 8);
			this.parameterSectionCheckDevice.Name = "parameterSectionCheckDevice";
			this.parameterSectionCheckDevice.PaddingInner = new Padding(16, 8, 16, 16);
			this.parameterSectionCheckDevice.Size = new Size(584, 180);
			this.parameterSectionCheckDevice.TabIndex = 0;
			// 
			// dataPathPanelButtonCheckDevice
			// 
			this.dataPathPanelButtonCheckDevice.AutoSize = true;
			this.dataPathPanelButtonCheckDevice.AutoSizeDirection = AutoSizeDirection.Vertical;
			this.dataPathPanelButtonCheckDevice.Controls.Add(this.commandButtonCheckDevice);
			this.dataPathPanelButtonCheckDevice.Dock = DockStyle.Top;
			this.dataPathPanelButtonCheckDevice.Location = new Point(16, 133);
			this.dataPathPanelButtonCheckDevice.Margin = new Padding(0, 0, 0, 8);
			this.dataPathPanelButtonCheckDevice.Name = "dataPathPanelButtonCheckDevice";
			this.dataPathPanelButtonCheckDevice.Size = new Size(552, 23);
			this.dataPathPanelButtonCheckDevice.TabIndex = 4;
			// 
			// commandButtonCheckDevice
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.commandButtonCheckDevice, true);
			this.commandButtonCheckDevice.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.commandButtonCheckDevice.AutoSize = true;
			this.commandButtonCheckDevice.ButtonOptions.Size = new Size(160, 23);
			this.commandButtonCheckDevice.DataPath = new DataPath("FirmwareUpdate.CheckDevice");
			this.commandButtonCheckDevice.DataPathValid = true;
			this.commandButtonCheckDevice.LabelSettings.ShowColon = false;
			this.commandButtonCheckDevice.LabelSettings.Visible = false;
			this.commandButtonCheckDevice.Location = new Point(392, 0);
			this.guiManager.SetManagedByGuiFramework(this.commandButtonCheckDevice, true);
			this.commandButtonCheckDevice.Name = "commandButtonCheckDevice";
			this.commandButtonCheckDevice.ParameterStateVisibility = ControlVisibility.Hidden;
			this.commandButtonCheckDevice.Size = new Size(160, 23);
			this.commandButtonCheckDevice.TabIndex = 0;
			// 
			// supportedLcids
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.supportedLcids, true);
			this.supportedLcids.AutoSize = true;
			this.supportedLcids.DataPath = new DataPath("SUPPORTED_LCIDS");
			this.supportedLcids.DataPathValid = true;
			this.supportedLcids.Dock = DockStyle.Top;
			this.supportedLcids.Location = new Point(16, 105);
			this.guiManager.SetManagedByGuiFramework(this.supportedLcids, true);
			this.supportedLcids.Margin = new Padding(0, 0, 0, 8);
			this.supportedLcids.Name = "supportedLcids";
			this.supportedLcids.RootPathProvider = this.parameterSectionCheckDevice;
			this.supportedLcids.Size = new Size(552, 20);
			this.supportedLcids.TabIndex = 3;
			this.supportedLcids.TextboxOptions.Size = new Size(370, 20);
			// 
			// serialNumber
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.serialNumber, true);
			this.serialNumber.AutoSize = true;
			this.serialNumber.DataPath = new DataPath("SERIAL_NUMBER");
			this.serialNumber.DataPathValid = true;
			this.serialNumber.Dock = DockStyle.Top;
			this.serialNumber.Location = new Point(16, 77);
			this.guiManager.SetManagedByGuiFramework(this.serialNumber, true);
			this.serialNumber.Margin = new Padding(0, 0, 0, 8);
			this.serialNumber.Name = "serialNumber";
			this.serialNumber.RootPathProvider = this.parameterSectionCheckDevice;
			this.serialNumber.Size = new Size(552, 20);
			this.serialNumber.TabIndex = 2;
			this.serialNumber.TextboxOptions.Size = new Size(370, 20);
			// 
			// softwareRevision
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.softwareRevision, true);
			this.softwareRevision.AutoSize = true;
			this.softwareRevision.DataPath = new DataPath("SW_REVISION");
			this.softwareRevision.DataPathValid = true;
			this.softwareRevision.Dock = DockStyle.Top;
			this.softwareRevision.Location = new Point(16, 49);
			this.guiManager.SetManagedByGuiFramework(this.softwareRevision, true);
			this.softwareRevision.Margin = new Padding(0, 0, 0, 8);
			this.softwareRevision.Name = "softwareRevision";
			this.softwareRevision.RootPathProvider = this.parameterSectionCheckDevice;
			this.softwareRevision.Size = new Size(552, 20);
			this.softwareRevision.TabIndex = 1;
			this.softwareRevision.TextboxOptions.Size = new Size(370, 20);
			// 
			// protocolRevision
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.protocolRevision, true);
			this.protocolRevision.AutoSize = true;
			this.protocolRevision.DataPath = new DataPath("PRODUCT_CODE");
			this.protocolRevision.DataPathValid = true;
			this.protocolRevision.Dock = DockStyle.Top;
			this.protocolRevision.Location = new Point(16, 21);
			this.guiManager.SetManagedByGuiFramework(this.protocolRevision, true);
			this.protocolRevision.Margin = new Padding(0, 0, 0, 8);
			this.protocolRevision.Name = "protocolRevision";
			this.protocolRevision.RootPathProvider = this.parameterSectionCheckDevice;
			this.protocolRevision.Size = new Size(552, 20);
			this.protocolRevision.TabIndex = 0;
			this.protocolRevision.TextboxOptions.Size = new Size(370, 20);
			// 
			// progressWizardPageDownload
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.progressWizardPageDownload, true);
			this.progressWizardPageDownload.BackAction.Enabled = BooleanSetting.False;
			this.progressWizardPageDownload.CancelAction.Enabled = BooleanSetting.False;
			this.progressWizardPageDownload.DataPath = new DataPath("FirmwareUpdate");
			this.progressWizardPageDownload.DataPathValid = true;
			this.progressWizardPageDownload.Location = new Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(this.progressWizardPageDownload, true);
			this.progressWizardPageDownload.Name = "progressWizardPageDownload";
			this.progressWizardPageDownload.NextAction.Enabled = BooleanSetting.False;
			this.progressWizardPageDownload.Size = new Size(1038, 530);
			this.progressWizardPageDownload.StepDescription = "Updating firmware...";
			this.progressWizardPageDownload.StepTitle = "Firmware Update - Step 2 of 3";
			this.progressWizardPageDownload.TabIndex = 2;
			// 
			// defaultWizardPageFinished
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.defaultWizardPageFinished, true);
			this.defaultWizardPageFinished.BackAction.Enabled = BooleanSetting.False;
			this.defaultWizardPageFinished.CloseAction.SessionAction = SessionAction.CloseSession;
			this.defaultWizardPageFinished.CloseVisible = true;
			this.defaultWizardPageFinished.Location = new Point(0, 0);
			this.defaultWizardPageFinished.Name = "defaultWizardPageFinished";
			this.defaultWizardPageFinished.PanelContent.AutoScroll = true;
			this.defaultWizardPageFinished.PanelContent.Controls.Add(this.panelResultText);
			this.defaultWizardPageFinished.PanelContent.Controls.Add(this.imagePictureboxFinished);
			this.defaultWizardPageFinished.RestartAction.CommandDataPath = new DataPath("FirmwareUpdate.Restart");
			this.defaultWizardPageFinished.RestartVisible = true;
			this.defaultWizardPageFinished.Size = new Size(1038, 530);
			this.defaultWizardPageFinished.StepDescription = "Firmware update finished.";
			this.defaultWizardPageFinished.StepTitle = "Firmware Update - Step 3 of 3";
			this.defaultWizardPageFinished.TabIndex = 3;
			// 
			// panelResultText
			// 
			this.panelResultText.AutoSize = true;
			this.panelResultText.AutoSizeDirection = AutoSizeDirection.Vertical;
			this.panelResultText.Controls.Add(this.universalLabelMessageFinishedErrorDescription);
			this.panelResultText.Controls.Add(this.universalLabelMessageFinishedSuccessOrError);
			this.panelResultText.Location = new Point(128, 16);
			this.panelResultText.Name = "panelResultText";
			this.panelResultText.Size = new Size(400, 50);
			this.panelResultText.TabIndex = 2;
			// 
			// universalLabelMessageFinishedErrorDescription
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabelMessageFinishedErrorDescription, true);
			this.universalLabelMessageFinishedErrorDescription.AutoSize = true;
			this.universalLabelMessageFinishedErrorDescription.DataPath = new DataPath("MessageCommErrorDescription");
			this.universalLabelMessageFinishedErrorDescription.DataPathValid = true;
			this.universalLabelMessageFinishedErrorDescription.Dock = DockStyle.Top;
			this.universalLabelMessageFinishedErrorDescription.LabelOptions.MultiLine = true;
			this.universalLabelMessageFinishedErrorDescription.LabelOptions.Size = new Size(400, 13);
			this.universalLabelMessageFinishedErrorDescription.LabelSettings.Visible = false;
			this.universalLabelMessageFinishedErrorDescription.Location = new Point(0, 37);
			this.guiManager.SetManagedByGuiFramework(this.universalLabelMessageFinishedErrorDescription, true);
			this.universalLabelMessageFinishedErrorDescription.Name = "universalLabelMessageFinishedErrorDescription";
			this.universalLabelMessageFinishedErrorDescription.ParameterStateVisibility = ControlVisibility.Hidden;
			this.universalLabelMessageFinishedErrorDescription.RootPathProvider = this.parameterSectionFirmwareFile;
			this.universalLabelMessageFinishedErrorDescription.Size = new Size(400, 13);
			this.universalLabelMessageFinishedErrorDescription.TabIndex = 1;
			// 
			// universalLabelMessageFinishedSuccessOrError
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabelMessageFinishedSuccessOrError, true);
			this.universalLabelMessageFinishedSuccessOrError.AutoSize = true;
			this.universalLabelMessageFinishedSuccessOrError.DataPath = new DataPath("MessageFinishedSuccessOrError");
			this.universalLabelMessageFinishedSuccessOrError.DataPathValid = true;
			this.universalLabelMessageFinishedSuccessOrError.Dock = DockStyle.Top;
			this.universalLabelMessageFinishedSuccessOrError.LabelOptions.MultiLine = true;
			this.universalLabelMessageFinishedSuccessOrError.LabelOptions.Size = new Size(400, 13);
			this.universalLabelMessageFinishedSuccessOrError.LabelSettings.Visible = false;
			this.universalLabelMessageFinishedSuccessOrError.Location = new Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(this.universalLabelMessageFinishedSuccessOrError, true);
			this.universalLabelMessageFinishedSuccessOrError.Name = "universalLabelMessageFinishedSuccessOrError";
			this.universalLabelMessageFinishedSuccessOrError.Padding = new Boundary(0, 0, 0, 24);
			this.universalLabelMessageFinishedSuccessOrError.ParameterStateVisibility = ControlVisibility.Hidden;
			this.universalLabelMessageFinishedSuccessOrError.RootPathProvider = this.parameterSectionFirmwareFile;
			this.universalLabelMessageFinishedSuccessOrError.Size = new Size(400, 37);
			this.universalLabelMessageFinishedSuccessOrError.TabIndex = 0;
			// 
			// imagePictureboxFinished
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.imagePictureboxFinished, true);
			this.imagePictureboxFinished.AutoSize = true;
			this.imagePictureboxFinished.DataPath = new DataPath("PictureFinished");
			this.imagePictureboxFinished.DataPathValid = true;
			this.imagePictureboxFinished.LabelSettings.Visible = false;
			this.imagePictureboxFinished.Location = new Point(24, 16);
			this.guiManager.SetManagedByGuiFramework(this.imagePictureboxFinished, true);
			this.imagePictureboxFinished.Name = "imagePictureboxFinished";
			this.imagePictureboxFinished.ParameterStateVisibility = ControlVisibility.Hidden;
			this.imagePictureboxFinished.RootPathProvider = this.parameterSectionFirmwareFile;
			this.imagePictureboxFinished.Size = new Size(80, 16);
			this.imagePictureboxFinished.TabIndex = 1;
			// 
			// identificationAreaFW1
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationAreaFW1, true);
			this.identificationAreaFW1.AutoSize = true;
			this.identificationAreaFW1.Dock = DockStyle.Top;
			this.identificationAreaFW1.Location = new Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(this.identificationAreaFW1, true);
			this.identificationAreaFW1.Name = "identificationAreaFW1";
			this.identificationAreaFW1.Size = new Size(1040, 58);
			this.identificationAreaFW1.TabIndex = 0;
			// 
			// FirmwareUpdateGui
			// 
			this.Name = "FirmwareUpdateGui";
			this.Size = new Size(1040, 696);
			this.panelIdentificationArea.ResumeLayout(false);
			this.panelIdentificationArea.PerformLayout();
			this.panelContent.ResumeLayout(false);
			this.fwupWizard.ResumeLayout(false);
			this.defaultWizardPageSelect.PanelContent.ResumeLayout(false);
			this.defaultWizardPageSelect.PanelContent.PerformLayout();
			this.defaultWizardPageSelect.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataPathPanelLayout)).EndInit();
			this.dataPathPanelLayout.ResumeLayout(false);
			this.dataPathPanelLayout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionFirmwareFile)).EndInit();
			this.parameterSectionFirmwareFile.ResumeLayout(false);
			this.parameterSectionFirmwareFile.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fileLcids)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fileVersion)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fileDeviceType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fileType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataPathPanelButtonBrowse)).EndInit();
			this.dataPathPanelButtonBrowse.ResumeLayout(false);
			this.dataPathPanelButtonBrowse.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.commandButtonBrowse)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fileName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.enumRadioGroupInternalOrFile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionCheckDevice)).EndInit();
			this.parameterSectionCheckDevice.ResumeLayout(false);
			this.parameterSectionCheckDevice.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataPathPanelButtonCheckDevice)).EndInit();
			this.dataPathPanelButtonCheckDevice.ResumeLayout(false);
			this.dataPathPanelButtonCheckDevice.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.commandButtonCheckDevice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.supportedLcids)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.serialNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.softwareRevision)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.protocolRevision)).EndInit();
			this.progressWizardPageDownload.ResumeLayout(false);
			this.defaultWizardPageFinished.PanelContent.ResumeLayout(false);
			this.defaultWizardPageFinished.PanelContent.PerformLayout();
			this.defaultWizardPageFinished.ResumeLayout(false);
			this.panelResultText.ResumeLayout(false);
			this.panelResultText.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.universalLabelMessageFinishedErrorDescription)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.universalLabelMessageFinishedSuccessOrError)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imagePictureboxFinished)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion Component Designer generated code

		#region Methods

		#region Resource Management

		/// <summary>
		/// Encapsulates the supplemental loading routines of localized resources.
		/// </summary>
		/// <param name="sender">event sender</param>
		/// <param name="e">event parameter</param>
		protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
		{
			// The base initialization runs first. The localized strings below then replace the
			// designer's literal titles, and those same literals are passed again as fallback
			// defaults.
			base.OnResourceManagerProviderInitialization(sender, e);

			// Each lookup takes a namespace, a key, an id, a default text and a translator hint;
			// changing the key or id detaches the text from its existing translations.
			this.defaultWizardPageSelect.StepTitle = this.resourceManagerProvider.ResourceManager.GetString(
				"Briririx.Adm.Gui.FirmwareUpdate",
				"WizardPageSelect_StepTitle",
				"437777ad-edd5-43d0-ac23-1d7c5a4bd606",
				"Firmware Update - Step 1 of 3",
				"StepTitle of 1st page in FirmwareUpdateWizard: select firmware file");

			// The default text equals the designer literal, so where no translation exists the
			// page shows the same text it had before localization.
			this.defaultWizardPageSelect.StepDescription = this.resourceManagerProvider.ResourceManager.GetString(
				"Briririx.Adm.Gui.FirmwareUpdate",
				"WizardPageSelect_StepDescription",
				"948fa62c-b9e9-4432-9263-cc8a6a0cc1cb",
				"Please select firmware file and press 'Next' button to begin the firmware update.",
				"StepDescription of 1st page in FirmwareUpdateWizard: select firmware file");

			// The keys follow the pattern WizardPage<Page>_StepTitle or _StepDescription, and each
			// key has its own id. A new page needs a new key and id pair, not a reused one.
			this.progressWizardPageDownload.StepTitle = this.resourceManagerProvider.ResourceManager.GetString(
				"Briririx.Adm.Gui.FirmwareUpdate",
				"WizardPageDownload_StepTitle",
				"1a49eb6f-bfe4-4d46-badd-c8f701ae805c",
				"Firmware Update - Step 2 of 3",
				"StepTitle of 2nd page in FirmwareUpdateWizard: downloading firmware");
			// The hint here names a step title although the key is a step description.
			this.progressWizardPageDownload.StepDescription = this.resourceManagerProvider.ResourceManager.GetString(
				"Briririx.Adm.Gui.FirmwareUpdate",
				"WizardPageDownload_StepDescription",
				"18bdcd21-2a1c-4314-bd54-6f103eac168a",
				"Updating firmware...",
				"StepTitle of 2nd page in FirmwareUpdateWizard: downloading firmware");

			// The title of the finished page is the same for success and failure. The actual
			// outcome is shown by the bound result labels and the picture.
			this.defaultWizardPageFinished.StepTitle = this.resourceManagerProvider.ResourceManager.GetString(
				"Briririx.Adm.Gui.FirmwareUpdate",
				"WizardPageFinished_StepTitle",
				"7572d674-58fc-4fbe-85bb-2874260fc5f7",
				"Firmware Update - Step 3 of 3",
				"StepTitle of 3rd page in FirmwareUpdateWizard: finished (success or failure)");
			// The hint here names a step title although the key is a step description.
			this.defaultWizardPageFinished.StepDescription = this.resourceManagerProvider.ResourceManager.GetString(
				"Briririx.Adm.Gui.FirmwareUpdate",
				"WizardPageFinished_StepDescription",
				"8dff98a3-a509-49cb-86e6-c4cb0524a9a4",
				"Firmware update finished.",
				"StepTitle of 3rd page in FirmwareUpdateWizard: finished (success or failure)");

			// Setting the title here on the shared dialog instance means every later Browse click
			// opens the dialog with the localized title.
			this.openFileDialog1.Title = this.resourceManagerProvider.ResourceManager.GetString(
				"Briririx.Adm.Gui.FirmwareUpdate",
				"FileOpenDialog.Title",
				"ddbbd0df-c5f6-411a-8d8b-f5113ad03efb",
				"Open Firmware File",
				"Title of the file open dialog that opens a firmware file that shall be used to update the ADM.");

			// The filter is built from the firmware file format together with its localized
			// description, so the dialog lists only that format by default.
			this.openFileDialog1.Filter = FileDialogFilterGenerator.Generate(this.resourceManagerProvider.ResourceManager,
				new FilterItem(
					FileFormat.BinaryFirmwareUpdate,
					this.resourceManagerProvider.ResourceManager.GetString("Briririx.Adm.Gui.FirmwareUpdate", "FileOpenDialog.FirmwareFileFormat.Description",
																				 "83c6a430-e007-4e4c-bde5-4a63b1824c5d", "ADM Firmware Files",
																				 "Text shown in File Type Combobox of File Open Dialog to filter the files in the current folder.")));
		}

		#endregion Resource Management

		/// <summary>
		/// Invoked when the file open dialog has been closed after the Browse Button has been clicked.
		/// </summary>
		/// <param name="sender">event sender</param>
		/// <param name="e">event parameter</param>
		private void OpenFileDialog1ClosedEventHandler(object sender, CommonDialogClosedEventArgs e)
		{
			// check if the File Open Dialog has been canceled by the user; if not,
			// take the returned filename and write it into the filename parameter (update GUI)

			if (e.DialogResult == DialogResult.OK)
			{
				// Only an OK result writes the name. After a cancel the previous selection stays.
				// The text box is preset read-only, so this dialog is the only way the user sets
				// the file name.
				this.fileName.Value = this.openFileDialog1.FileName;
			}
		}

		/// <summary>
		/// This begins the processing of the file selection clicked on the Browse Button.
		/// </summary>
		/// <param name="sender">event sender</param>
		/// <param name="e">event parameter</param>
		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			// open file explorer and open Open File Dialog Window; call this.OpenFileDialog1ClosedEventHandler when closed

			this.interactionManager.ShowCommonDialog(this.openFileDialog1, this.OpenFileDialog1ClosedEventHandler);
		}

		#region ADM in Lab Check
		/// <summary>
		/// The read is asynchronous, and its result arrives in ReadOnlineSessionCountComplete. More
		/// than one online session means the device is treated as not being in lab mode.
		/// </summary>
		void guiManager_Initialized(object sender, EventArgs e)
		{
			// read attribute "number of online sessions" and compare to "1"; if more than 1 session online --> ADM in non-lab mode
			dataAccessManager.Read(0, new DataPath("SessionState.NumberOfOnlineSessions"), new ReadCompleteNotificationDelegate(this.ReadOnlineSessionCountComplete));
		}

		/// <summary>
		/// Result of the read of the online session count: with other online sessions open the
		/// user interface is locked and the WaitDialog shown until they are closed (or the user
		/// cancels).
		/// </summary>
		void ReadOnlineSessionCountComplete(BrinoLin.Infrastructure.Exceptions.CoDIAException exception, BrinoLin.Services.Application.DataAccess.DataAccessService.ReadResponseData[] dataObjects)
		{
			// Returns without any effect when the read failed, gave no data, or gave a null first
			// value. The interface then stays unlocked and the wizard is usable. An exception
			// object that reports success does not stop the check.
			if ((exception != null && !exception.IsSuccess()) || dataObjects == null || dataObjects.Length == 0 || dataObjects[0].Value == null)
			{
				// Leaving here means an unreadable session count is handled like a single session.
				return;
			}
			// Only the first response element is read. For example, a count of 1 skips the dialog,
			// while a count of 2 locks the interface and shows it.
			if (Convert.ToInt32(dataObjects[0].Value.BoxedValue) > 1)
			{
				// A new dialog is created on each call and receives the data access manager before
				// it is shown.
				WaitAllApplicationsClosedDialog dialog = new WaitAllApplicationsClosedDialog();
				dialog.Initialize(this.dataAccessManager);
				// The lock is taken before the dialog appears, so the wizard cannot be used while
				// other sessions are online. WaitDialogClosed releases it.
				this.guiManager.LockUserInterface();
				// Passes WaitDialogClosed as the callback, which receives the result the dialog
				// closed with and decides whether the session ends.
				this.interactionManager.ShowCustomDialog(dialog, this.WaitDialogClosed);
			}
		}

		/// <summary>
		/// Will be called when the WaitDialog "ADM not updatable" has been closed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void WaitDialogClosed(object sender, PrireLin.Components.GUI.ShellControls.ModalDialogFramework.CustomDialogClosedEventArgs e)
		{
			// The interface is unlocked whatever button closed the dialog; otherwise it would stay
			// locked after a non-Cancel close.
			this.guiManager.UnlockUserInterface();

			// if user clicked Cancel, close session
			if (e.DialogResult == DialogResult.Cancel)
			{
				// Cancel closes the whole session instead of just returning to the wizard.
				guiManager.CloseSession();
			}
		}

		#endregion ADM in Lab Check

		#endregion Methods
    }
}
