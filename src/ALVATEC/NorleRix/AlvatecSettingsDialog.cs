/*
 * A modal Windows Forms dialog for editing Control Center startup options and ALVATEC startup
 * type, TCP port, MODBUS read timeout, firewall adjustment and hostname. The constructor builds
 * the controls, replaces their captions with localized text and builds the read-timeout lookup
 * tables. It then registers a firewall listener on the supplied settings provider, waits for the
 * firewall settings and copies the stored values into the controls. OK checks the port and the
 * hostname, then only raises a change notification and closes; the dialog's own
 * ISettingsProvider.Settings getter turns the current control values back into a Settings object.
 * The two timeout tables, _lastGoodSoapPort and _allowClose are shared across these steps, and the
 * tables must exist before LoadSettings runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls;

namespace ALVATEC.NorleRix
{
	/// <summary>
	/// The dialog also acts as a settings provider: its Settings property builds a Settings object
	/// from the current control values. Its firewall listener members do nothing.
	/// </summary>
	public sealed class AlvatecSettingsDialog : Form, ISettingsProvider
	{
		private RadioButton radioALVATECStartupManual;
		private RadioButton radioALVATECStartupAutomatic;
		private RadioButton radioALVATECStartupControlcenter;
		private CheckBox checkBoxFirewall;
		private CheckBox checkStartWithWin;
		private CheckBox checkMinimizeOnStart;
		private Button buttonOk;
		private Button buttonCancel;
		private ComboBox comboBoxReadTimeout;
		private TextBox textBoxSoapPort;
		private Seperator seperator1;
		private GroupingSection groupingSectionCCSettings;
		private AdvancedLabel labelStartWithWin;
		private AdvancedLabel labelMinimizeOnStart;
		private AdvancedLabel labelAlvatecStartupType;
		private AdvancedLabel labelSoapPort;
		private AdvancedLabel labelReadTimeout;
		private AdvancedLabel labelAdjustFirewall;
		private Button buttonDefault;
		private GroupingSection groupingSectionAlvatecSettings;
		private AdvancedPanel advancedPanelTop;
		private AdvancedLabel labelAlvatecIp;
		private TextBox textBoxHostNameIp;
		private System.ComponentModel.Container components;
        private readonly BrinoLin.Infrastructure.Localization.IResourceManager _resourceManager;
        private readonly IChangeNotification _changeNotifier;
        private readonly ISettingsProvider _settingsProvider;
        private readonly IDataProvider _dataProvider;
		/// <summary>
		/// Maps each timeout in milliseconds to the localized text the combo box shows, e.g. 300 to
		/// "300 ms". LoadSettings uses it to pick the item to select.
		/// </summary>
		private System.Collections.Hashtable _readTimeoutInt2String;
		/// <summary>
		/// The reverse of _readTimeoutInt2String, from display text to milliseconds. The Settings
		/// getter uses it to read the selected timeout.
		/// </summary>
		private System.Collections.Hashtable _readTimeoutString2Int;
		/// <summary>
		/// The last port that was loaded, set by the Default button or parsed by the Settings
		/// getter. The getter writes it out whenever the text box holds text that does not parse.
		/// </summary>
		private ushort _lastGoodSoapPort;

        override protected void Dispose(bool disposing)
		{
			// Managed parts are released only on an explicit Dispose, not from the finalizer path.
			if (disposing)
			{
				// This pairs with AddFwListener in the constructor. It goes through the provider
				// that was passed in, not through this dialog's own empty implementation.
				this._settingsProvider.RemoveFwListener();
				if (this.components != null) 
				{
					this.components.Dispose();
				}
			}
			// The base Form is always given the chance to release its own resources, whichever
			// branch ran.
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
        /// <summary>
        /// Builds the fixed-pixel layout and wires the Click, TextChanged and Closing handlers. The
        /// captions and combo box items set here are placeholders that InitializeI18n and
        /// InitializeReadTimeouts later replace.
        /// </summary>
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlvatecSettingsDialog));
			this.radioALVATECStartupManual = new System.Windows.Forms.RadioButton();
			this.radioALVATECStartupAutomatic = new System.Windows.Forms.RadioButton();
			this.radioALVATECStartupControlcenter = new System.Windows.Forms.RadioButton();
			this.buttonDefault = new System.Windows.Forms.Button();
			this.comboBoxReadTimeout = new System.Windows.Forms.ComboBox();
			this.checkBoxFirewall = new System.Windows.Forms.CheckBox();
			this.checkStartWithWin = new System.Windows.Forms.CheckBox();
			this.checkMinimizeOnStart = new System.Windows.Forms.CheckBox();
			this.textBoxSoapPort = new System.Windows.Forms.TextBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.seperator1 = new Seperator();
			this.groupingSectionCCSettings = new GroupingSection();
			this.labelMinimizeOnStart = new AdvancedLabel();
			this.labelStartWithWin = new AdvancedLabel();
			this.groupingSectionAlvatecSettings = new GroupingSection();
			this.labelSoapPort = new AdvancedLabel();
			this.labelAlvatecStartupType = new AdvancedLabel();
			this.labelReadTimeout = new AdvancedLabel();
			this.labelAdjustFirewall = new AdvancedLabel();
			this.textBoxHostNameIp = new System.Windows.Forms.TextBox();
			this.labelAlvatecIp = new AdvancedLabel();
			this.advancedPanelTop = new AdvancedPanel();
			this.seperator1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupingSectionCCSettings)).BeginInit();
			this.groupingSectionCCSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupingSectionAlvatecSettings)).BeginInit();
			this.groupingSectionAlvatecSettings.SuspendLayout();
			this.advancedPanelTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioALVATECStartupManual
			// 
			this.radioALVATECStartupManual.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radioALVATECStartupManual.Location = new System.Drawing.Point(272, 20);
			this.radioALVATECStartupManual.Name = "radioALVATECStartupManual";
			this.radioALVATECStartupManual.Size = new System.Drawing.Size(152, 20);
			this.radioALVATECStartupManual.TabIndex = 1;
			// 
			// radioALVATECStartupAutomatic
			// 
			this.radioALVATECStartupAutomatic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radioALVATECStartupAutomatic.Location = new System.Drawing.Point(272, 40);
			this.radioALVATECStartupAutomatic.Name = "radioALVATECStartupAutomatic";
			this.radioALVATECStartupAutomatic.Size = new System.Drawing.Size(152, 20);
			this.radioALVATECStartupAutomatic.TabIndex = 2;
			// 
			// radioALVATECStartupControlcenter
			// 
			this.radioALVATECStartupControlcenter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radioALVATECStartupControlcenter.Location = new System.Drawing.Point(272, 60);
			this.radioALVATECStartupControlcenter.Name = "radioALVATECStartupControlcenter";
			this.radioALVATECStartupControlcenter.Size = new System.Drawing.Size(152, 20);
			this.radioALVATECStartupControlcenter.TabIndex = 3;
			// 
			// buttonDefault
			// 
			this.buttonDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDefault.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonDefault.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonDefault.Location = new System.Drawing.Point(341, 120);
			this.buttonDefault.Name = "buttonDefault";
			this.buttonDefault.Size = new System.Drawing.Size(75, 23);
			this.buttonDefault.TabIndex = 6;
			this.buttonDefault.Click += new System.EventHandler(this.m_btnDefault_Click);
			// 
			// comboBoxReadTimeout
			// 
			this.comboBoxReadTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxReadTimeout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxReadTimeout.ItemHeight = 13;
			this.comboBoxReadTimeout.Items.AddRange(new object[] {
																	 "300",
																	 "400",
																	 "500",
																	 "600",
																	 "700",
																	 "800",
																	 "900",
																	 "1000",
																	 "1100",
																	 "1200",
																	 "1300",
																	 "1400",
																	 "1500",
																	 "1600",
																	 "1700",
																	 "1800",
																	 "1900",
																	 "2000"});
			this.comboBoxReadTimeout.Location = new System.Drawing.Point(272, 160);
			this.comboBoxReadTimeout.Name = "comboBoxReadTimeout";
			this.comboBoxReadTimeout.Size = new System.Drawing.Size(144, 21);
			this.comboBoxReadTimeout.TabIndex = 8;
			// 
			// checkBoxFirewall
			// 
			this.checkBoxFirewall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxFirewall.Location = new System.Drawing.Point(272, 192);
			this.checkBoxFirewall.Name = "checkBoxFirewall";
			this.checkBoxFirewall.Size = new System.Drawing.Size(152, 24);
			this.checkBoxFirewall.TabIndex = 10;
			// 
			// checkStartWithWin
			// 
			this.checkStartWithWin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkStartWithWin.Location = new System.Drawing.Point(272, 20);
			this.checkStartWithWin.Name = "checkStartWithWin";
			this.checkStartWithWin.Size = new System.Drawing.Size(152, 24);
			this.checkStartWithWin.TabIndex = 1;
			// 
			// checkMinimizeOnStart
			// 
			this.checkMinimizeOnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkMinimizeOnStart.Location = new System.Drawing.Point(272, 44);
			this.checkMinimizeOnStart.Name = "checkMinimizeOnStart";
			this.checkMinimizeOnStart.Size = new System.Drawing.Size(152, 24);
			this.checkMinimizeOnStart.TabIndex = 3;
			// 
			// textBoxSoapPort
			// 
			this.textBoxSoapPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSoapPort.Location = new System.Drawing.Point(272, 96);
			this.textBoxSoapPort.Name = "textBoxSoapPort";
			this.textBoxSoapPort.Size = new System.Drawing.Size(144, 20);
			this.textBoxSoapPort.TabIndex = 5;
			this.textBoxSoapPort.TextChanged += new System.EventHandler(this.textBoxSoapPort_TextChanged);
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(280, 8);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 0;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
            // buttonCancel
            // 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(360, 8);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// seperator1
			// 
			this.seperator1.Controls.Add(this.buttonCancel);
			this.seperator1.Controls.Add(this.buttonOk);
			this.seperator1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.seperator1.Location = new System.Drawing.Point(0, 367);
			this.seperator1.Name = "seperator1";
			this.seperator1.Size = new System.Drawing.Size(442, 40);
			this.seperator1.TabIndex = 1;
			// 
			// groupingSectionCCSettings
			// 
			this.groupingSectionCCSettings.Controls.Add(this.labelMinimizeOnStart);
			this.groupingSectionCCSettings.Controls.Add(this.labelStartWithWin);
			this.groupingSectionCCSettings.Controls.Add(this.checkMinimizeOnStart);
			this.groupingSectionCCSettings.Controls.Add(this.checkStartWithWin);
			this.groupingSectionCCSettings.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupingSectionCCSettings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.groupingSectionCCSettings.Location = new System.Drawing.Point(4, 8);
			this.groupingSectionCCSettings.Name = "groupingSectionCCSettings";
			this.groupingSectionCCSettings.Size = new System.Drawing.Size(430, 88);
			this.groupingSectionCCSettings.TabIndex = 0;
			// 
			// labelMinimizeOnStart
			// 
			this.labelMinimizeOnStart.Ellipsis = PrireLin.Components.GUI.NativeControls.AdvancedLabelEllipsis.Auto;
			this.labelMinimizeOnStart.FocusControl = this.checkMinimizeOnStart;
			this.labelMinimizeOnStart.ForceSingleLine = true;
			this.labelMinimizeOnStart.Location = new System.Drawing.Point(16, 44);
			this.labelMinimizeOnStart.Name = "labelMinimizeOnStart";
			this.labelMinimizeOnStart.Size = new System.Drawing.Size(240, 20);
			this.labelMinimizeOnStart.TabIndex = 2;
			this.labelMinimizeOnStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelStartWithWin
			// 
			this.labelStartWithWin.Ellipsis = PrireLin.Components.GUI.NativeControls.AdvancedLabelEllipsis.Auto;
			this.labelStartWithWin.FocusControl = this.checkStartWithWin;
			this.labelStartWithWin.ForceSingleLine = true;
			this.labelStartWithWin.Location = new System.Drawing.Point(16, 20);
			this.labelStartWithWin.Name = "labelStartWithWin";
			this.labelStartWithWin.Size = new System.Drawing.Size(240, 20);
			this.labelStartWithWin.TabIndex = 0;
			this.labelStartWithWin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupingSectionAlvatecSettings
			// 
			this.groupingSectionAlvatecSettings.Controls.Add(this.labelSoapPort);
			this.groupingSectionAlvatecSettings.Controls.Add(this.labelAlvatecStartupType);
			this.groupingSectionAlvatecSettings.Controls.Add(this.checkBoxFirewall);
			this.groupingSectionAlvatecSettings.Controls.Add(this.radioALVATECStartupControlcenter);
			this.groupingSectionAlvatecSettings.Controls.Add(this.comboBoxReadTimeout);
			this.groupingSectionAlvatecSettings.Controls.Add(this.buttonDefault);
			this.groupingSectionAlvatecSettings.Controls.Add(this.radioALVATECStartupManual);
			this.groupingSectionAlvatecSettings.Controls.Add(this.textBoxSoapPort);
			this.groupingSectionAlvatecSettings.Controls.Add(this.radioALVATECStartupAutomatic);
			this.groupingSectionAlvatecSettings.Controls.Add(this.labelReadTimeout);
			this.groupingSectionAlvatecSettings.Controls.Add(this.labelAdjustFirewall);
			this.groupingSectionAlvatecSettings.Controls.Add(this.textBoxHostNameIp);
			this.groupingSectionAlvatecSettings.Controls.Add(this.labelAlvatecIp);
			this.groupingSectionAlvatecSettings.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupingSectionAlvatecSettings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.groupingSectionAlvatecSettings.Location = new System.Drawing.Point(4, 96);
			this.groupingSectionAlvatecSettings.Name = "groupingSectionAlvatecSettings";
			this.groupingSectionAlvatecSettings.Size = new System.Drawing.Size(430, 264);
			this.groupingSectionAlvatecSettings.TabIndex = 1;
			// 
			// labelSoapPort
			// 
			this.labelSoapPort.Ellipsis = PrireLin.Components.GUI.NativeControls.AdvancedLabelEllipsis.Auto;
			this.labelSoapPort.ForceSingleLine = true;
			this.labelSoapPort.Location = new System.Drawing.Point(16, 96);
			this.labelSoapPort.Name = "labelSoapPort";
			this.labelSoapPort.Size = new System.Drawing.Size(240, 20);
			this.labelSoapPort.TabIndex = 4;
			this.labelSoapPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelAlvatecStartupType
			// 
			this.labelAlvatecStartupType.Ellipsis = PrireLin.Components.GUI.NativeControls.AdvancedLabelEllipsis.Auto;
			this.labelAlvatecStartupType.ForceSingleLine = true;
			this.labelAlvatecStartupType.Location = new System.Drawing.Point(16, 20);
			this.labelAlvatecStartupType.Name = "labelAlvatecStartupType";
			this.labelAlvatecStartupType.Size = new System.Drawing.Size(240, 20);
			this.labelAlvatecStartupType.TabIndex = 0;
			this.labelAlvatecStartupType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelReadTimeout
			// 
			this.labelReadTimeout.Ellipsis = PrireLin.Components.GUI.NativeControls.AdvancedLabelEllipsis.Auto;
			this.labelReadTimeout.ForceSingleLine = true;
			this.labelReadTimeout.Location = new System.Drawing.Point(16, 160);
			this.labelReadTimeout.Name = "labelReadTimeout";
			this.labelReadTimeout.Size = new System.Drawing.Size(240, 20);
			this.labelReadTimeout.TabIndex = 7;
			this.labelReadTimeout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelAdjustFirewall
			// 
			this.labelAdjustFirewall.Ellipsis = PrireLin.Components.GUI.NativeControls.AdvancedLabelEllipsis.Auto;
			this.labelAdjustFirewall.FocusControl = this.checkBoxFirewall;
			this.labelAdjustFirewall.ForceSingleLine = true;
			this.labelAdjustFirewall.Location = new System.Drawing.Point(16, 192);
			this.labelAdjustFirewall.Name = "labelAdjustFirewall";
			this.labelAdjustFirewall.Size = new System.Drawing.Size(240, 20);
			this.labelAdjustFirewall.TabIndex = 9;
			this.labelAdjustFirewall.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxHostNameIp
			// 
			this.textBoxHostNameIp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxHostNameIp.Location = new System.Drawing.Point(272, 224);
			this.textBoxHostNameIp.Multiline = true;
			this.textBoxHostNameIp.Name = "textBoxHostNameIp";
			this.textBoxHostNameIp.Size = new System.Drawing.Size(144, 20);
			this.textBoxHostNameIp.TabIndex = 12;
			// 
			// labelAlvatecIp
			// 
			this.labelAlvatecIp.Ellipsis = PrireLin.Components.GUI.NativeControls.AdvancedLabelEllipsis.Auto;
			this.labelAlvatecIp.ForceSingleLine = true;
			this.labelAlvatecIp.Location = new System.Drawing.Point(16, 224);
			this.labelAlvatecIp.Name = "labelAlvatecIp";
			this.labelAlvatecIp.Size = new System.Drawing.Size(240, 20);
			this.labelAlvatecIp.TabIndex = 11;
			this.labelAlvatecIp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// advancedPanelTop
			// 
			this.advancedPanelTop.Controls.Add(this.groupingSectionAlvatecSettings);
			this.advancedPanelTop.Controls.Add(this.groupingSectionCCSettings);
			this.advancedPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advancedPanelTop.Location = new System.Drawing.Point(0, 0);
			this.advancedPanelTop.Name = "advancedPanelTop";
			this.advancedPanelTop.Padding = new System.Windows.Forms.Padding(4, 8, 8, 0);
			this.advancedPanelTop.Size = new System.Drawing.Size(442, 367);
			this.advancedPanelTop.TabIndex = 0;
			// 
			// AlvatecSettingsDialog
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(442, 407);
			this.Controls.Add(this.advancedPanelTop);
			this.Controls.Add(this.seperator1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "AlvatecSettingsDialog";
			this.ShowInTaskbar = false;
			this.Text = "Edit Settings";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.AlvatecSettingsDialog_Closing);
			this.seperator1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupingSectionCCSettings)).EndInit();
			this.groupingSectionCCSettings.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupingSectionAlvatecSettings)).EndInit();
			this.groupingSectionAlvatecSettings.ResumeLayout(false);
			this.groupingSectionAlvatecSettings.PerformLayout();
			this.advancedPanelTop.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Read by the Closing handler. A failed OK sets it to false, and each OK or Cancel click
		/// sets it back to true before deciding.
		/// </summary>
		private bool _allowClose = true;

		public AlvatecSettingsDialog(BrinoLin.Infrastructure.Localization.IResourceManager resourceManager, IChangeNotification changeNotifier, ISettingsProvider settingsProvider, IDataProvider dataProvider)
		{
			// Scaling is turned off and the font is set before InitializeComponent, so the
			// designer's fixed pixel layout is applied unscaled.
			this.AutoScaleMode = AutoScaleMode.None;
			this.Font = System.Windows.Forms.SystemInformation.MenuFont;
			_resourceManager = resourceManager;
			_changeNotifier = changeNotifier;
			_settingsProvider = settingsProvider;
			_dataProvider = dataProvider;
			// The controls must exist before the next two calls write captions and combo items
			// into them.
			InitializeComponent();
			InitializeI18n();
			// This must run before LoadSettings. Until it runs, _readTimeoutInt2String is null,
			// and LoadSettings calls Contains on it.
			InitializeReadTimeouts();
            // The firewall listener is added before waiting and loading, so LoadSettings reads
            // firewall settings that are already present. Dispose removes it again on the provider
            // passed in here.
            settingsProvider.AddFwListener();
            settingsProvider.WaitForFirewallSettings();
			LoadSettings();
		}

		/// <summary>
		/// Replaces every designer caption, as well as the icon and the title, with text from the
		/// resource manager. Layout is suspended around the caption changes, so the new texts are
		/// laid out once, at ResumeLayout(true).
		/// </summary>
		private void InitializeI18n()
		{
            // This replaces the icon that InitializeComponent loaded from the form's embedded
            // resources.
            this.Icon = _resourceManager.GetIcon("NorleRix.Icons", "IconSettingsDialogTitle", "4e284d3f-b7de-4b3e-9487-00afa759f087", "Icon shown in the title of the settings dialog");
			SuspendLayout();
			this.Text = _resourceManager.GetString(
				new LocalizedString("NorleRix.Strings", "DLG_SETTINGS_CAPTION",
					"e0607557-192c-4ccc-a78d-41bb179aeb4c", "Edit Settings",
					@"Title of the dialog where ALVATEC and Control Center settings can be changed."));
			
            this.groupingSectionCCSettings.HeaderCaption.Text = _resourceManager.GetString(
                new LocalizedString("NorleRix.Strings", "SECTION_CC_SETTINGS",
                    "9e05dcd7-3b63-4db1-adf2-8dcfd2142f0d", "Control Center Settings",
                    @"Label of the settings section for control center options"));
			
			this.groupingSectionAlvatecSettings.HeaderCaption.Text = _resourceManager.GetString(
                new LocalizedString("NorleRix.Strings", "SECTION_ALVATEC_SETTINGS",
                    "f004ab75-81e3-4a9a-90dd-b61afb5598d8", "ALVATEC Settings",
                    @"Label of the settings section for ALVATEC options"));

			this.labelStartWithWin.Text = _resourceManager.GetString(
				new LocalizedString("NorleRix.Strings", "LABEL_START_WITH_WIN",
					"7e45e616-a343-4348-945d-a1f2af472b3c", "Start Control Center automatically:",
					@"Text of the label 'start control center automatically'"));

			this.labelMinimizeOnStart.Text = _resourceManager.GetString(
				new LocalizedString("NorleRix.Strings", "LABEL_MINIMIZE_ON_START",
					"db013ad6-ddec-4de9-9002-37ef2243afb3", "Minimize Control Center on startup:",
					@"Text of the label 'Minimize Control Center on startup'"));

			this.labelAlvatecStartupType.Text = _resourceManager.GetString(
				new LocalizedString("NorleRix.Strings", "LABEL_ALVATEC_STARTUP_TYPE",
					"cf3a8f55-d1a0-4157-adc9-9cba4f3afc89", "Startup type:",
					@"Text of the label 'Startup type'"));
			
            this.labelSoapPort.Text = _resourceManager.GetString(
				new LocalizedString("NorleRix.Strings", "LABEL_SOAP_PORT",
					"37eb15a7-12a0-47e6-a1c8-6498b87e0e7c", "TCP port:",
					@"Text of the label 'TCP port'"));

			this.labelReadTimeout.Text = _resourceManager.GetString(
				new LocalizedString("NorleRix.Strings", "LABEL_READ_TIMEOUT",
					"a4f39665-3686-4b49-bdc6-5667d9cf2e3a", "MODBUS read timeout:",
					@"Text of the label 'MODBUS read timeout'"));

			this.labelAdjustFirewall.Text = _resourceManager.GetString(
				new LocalizedString("NorleRix.Strings", "LABEL_ADJUST_FIREWALL",
					"be756825-2c7b-406f-b998-7df1054d55d0", "Adjust firewall to allow remote access:",
					@"Text of the label 'Adjust firewall to allow remote access'"));

			this.labelAlvatecIp.Text = _resourceManager.GetString(
				new LocalizedString("NorleRix.Strings", "LABEL_ALVATEC_IP",
					"292ed0e1-e0d3-4db3-86b2-b52202112c1d", "Hostname to read via OPC:",
					@"Text of the label 'Hostname to read via OPC'"));
			
			this.buttonCancel.Text = _resourceManager.GetString(
				new LocalizedString("NorleRix.Strings", "BUTTON_CANCEL",
					"9a57bc6a-9ab5-4386-ac1b-253e5a95d200", "Cancel",
					@"Caption of the cancel button"));

			this.buttonOk.Text = _resourceManager.GetString(
				new LocalizedString("NorleRix.Strings", "BUTTON_OK",
					"2ac47bd2-3a32-44d8-b189-e41eca1e0450", "OK",
					@"Caption of the OK button"));

			this.buttonDefault.Text = _resourceManager.GetString(
				new LocalizedString("NorleRix.Strings", "BUTTON_DEFAULT_SOAP_PORT",
					"0b0333fd-9df5-4123-8a2e-0cc7191bbc55", "Default",
					@"Caption of the button 'Default' for SOAP port"));

			this.radioALVATECStartupAutomatic.Text = _resourceManager.GetString(
				new LocalizedString("NorleRix.Strings", "RADIO_ALVATEC_STARTUP_AUTOMATIC",
					"397fdfd0-bed2-41c9-8c32-f513b8977c3f", "Start with Windows",
					@"Label after the radio button 'Start with Windows'"));

			this.radioALVATECStartupControlcenter.Text = _resourceManager.GetString(
				new LocalizedString("NorleRix.Strings", "RADIO_ALVATEC_STARTUP_CONTROLCENTER",
					"082c87e6-2323-4d6a-b37c-ab9d952eb2fe", "Start with Control Center",
					@"Label after the radio button 'Start with Control Center'"));

			this.radioALVATECStartupManual.Text = _resourceManager.GetString(
				new LocalizedString("NorleRix.Strings", "RADIO_ALVATEC_STARTUP_MANUAL",
					"1d5a7f4a-1566-497e-869b-cd9257455305", "Start manually",
					@"Label after the radio button 'Start manually'"));
			ResumeLayout(true);
		}

		private void InitializeReadTimeouts()
		{
			// This array is the only source of the order in which the combo box lists the values.
			int[] timeouts = new int[] {300, 400, 500, 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400, 1500, 1600, 1700, 1800, 1900, 2000};

			_readTimeoutInt2String = new System.Collections.Hashtable();
			foreach (int t in timeouts) {
				// The number is formatted with the invariant culture, so 1000 becomes "1000 ms"
				// and never "1,000 ms" or "1.000 ms". The unit is looked up again for each value,
				// so all entries share one unit text.
				_readTimeoutInt2String[t] = 
					t.ToString(CultureInfo.InvariantCulture) + " " +
					_resourceManager.GetString(new LocalizedString("NorleRix.Strings", "UNIT_MS",
						"80926d7a-b9ba-4808-a41b-b8eb7feeffd4", "ms", 
						@"The unit of miliseconds in short form."));
			}

			_readTimeoutString2Int = new System.Collections.Hashtable();
			// This removes the designer's bare numbers such as "300", which would not match any
			// key in the reverse table.
			comboBoxReadTimeout.Items.Clear();
			// The reverse table maps each display string such as "300 ms" back to 300. It must be
			// filled after the unit text is localized, because the keys are the exact strings the
			// combo box shows.
			foreach (System.Collections.DictionaryEntry de in _readTimeoutInt2String)
			{
				_readTimeoutString2Int[de.Value] = de.Key;
			}
			// Items are added from the array rather than from the Hashtable, because Hashtable
			// enumeration order is not defined and the list must run 300 to 2000 in order.
			foreach (int t in timeouts)
			{
				comboBoxReadTimeout.Items.Add(_readTimeoutInt2String[t]);
			}
		}
		
		#region ISettingsProvider
		/// <summary>
		/// A new Settings object is built on each read, so callers get a snapshot of the controls
		/// at that moment. The read is not free of side effects: a port that parses replaces
		/// _lastGoodSoapPort.
		/// </summary>
		Settings ISettingsProvider.Settings
		{
			get
			{
				Settings s = new Settings();
                s.ControlCenter.StartMinimized = checkMinimizeOnStart.Checked;
				s.ControlCenter.StartWithWindows = checkStartWithWin.Checked;
                s.Alvatec.AdjustFirewallForAlvatec = checkBoxFirewall.Checked;
                // Text that is not in the table, for example an empty selection, falls back to 300
                // ms, the same default that LoadSettings uses.
                if (_readTimeoutString2Int.Contains(comboBoxReadTimeout.Text))
                {
                    s.Alvatec.ReadTimeout = (int)_readTimeoutString2Int[comboBoxReadTimeout.Text];
                }
                else
                {
                    s.Alvatec.ReadTimeout = AlvatecConst.DefaultModbusReadTimeout; // default
                }
                ushort soapPort;
                // When the port text does not parse, the last good port is kept: the one loaded,
                // the default, or one from an earlier read of this property. An empty or
                // out-of-range entry therefore never becomes port 0 here.
                if (ParseSoapPort(out soapPort))
                {
                    _lastGoodSoapPort = soapPort;
                }
				string hostname = textBoxHostNameIp.Text;
				if (string.IsNullOrEmpty(hostname))
				{
					hostname = "localhost";
				}
				// The hostname and port are joined as "host:port", e.g. "plc1" with port 25061
				// gives "plc1:25061". LoadSettings splits on ':' and keeps the first part, so a
				// hostname containing a colon would not read back whole; CheckHostname rejects
				// colons for this reason.
				s.Alvatec.AlvatecHostName = hostname + ":" + _lastGoodSoapPort;
				s.Alvatec.SoapPort = _lastGoodSoapPort;
				// Only automatic and manual are tested directly. Any other state, including no
				// radio button checked, gives WithControlCenter.
				if (radioALVATECStartupAutomatic.Checked)
					s.Alvatec.StartupType = EnumAlvatecStartupType.WithWindows;
				else if (radioALVATECStartupManual.Checked)
					s.Alvatec.StartupType = EnumAlvatecStartupType.Manually;
				else 
					s.Alvatec.StartupType = EnumAlvatecStartupType.WithControlCenter;
				return s;
			}
		}

		void ISettingsProvider.AddFwListener()
		{
			// not used here
		}

		void ISettingsProvider.RemoveFwListener()
		{
			// not used here
		}

		void ISettingsProvider.WaitForFirewallSettings()
		{
			// not used here
		}
		#endregion ISettingsProvider

		/// <summary>
		/// Parses with NumberStyles.Integer and the invariant culture, so surrounding spaces and a
		/// leading plus sign are accepted, e.g. " +80 " gives 80, while "1e3" or "80.0" fail. On
		/// failure the out value is 0, and callers ignore it.
		/// </summary>
		private bool ParseSoapPort(out ushort value) 
		{
			ushort x;
			if (ushort.TryParse(this.textBoxSoapPort.Text, NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out x))
			{
				value = x;
				return true;
			}
			value = 0;
			return false;
		}

		/// <summary>
		/// Any text without a colon passes, including empty text, which the Settings getter
		/// replaces with "localhost".
		/// </summary>
		private bool CheckHostname() 
		{
			// we cannot check more than no colon, since we may deal with IP6 
			if (textBoxHostNameIp.Text.IndexOf(':') >= 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Closing is blocked only after OK fails validation. _allowClose stays false until the
		/// next OK or Cancel click, so closing by other means is also blocked until then.
		/// </summary>
		private void AlvatecSettingsDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!_allowClose) 
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The OK button has DialogResult.OK, so a failed check must cancel the close through
		/// _allowClose. Without that, the form would close after the error message.
		/// </summary>
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			// Reset first, so an earlier failed attempt does not keep blocking the close once this
			// click passes both checks.
			_allowClose = true;
			// check if SOAP PORT is valid
			ushort soapPort;
			// The text must parse as an unsigned 16-bit number, so values from 0 to 65535 pass.
			// Letters, negative numbers, and values of 65536 or more fail.
			if (!ParseSoapPort(out soapPort))
			{
				_allowClose = false;
				string msg = _resourceManager.GetString(
					new LocalizedString("NorleRix.Strings", "INVALID_SOAP_PORT",
					"08c08431-1e06-4610-8f49-0b1ec8db8fae", "The TCP port you entered is invalid.\r\nPlease enter a number between 1 and 65535",
						@"Parsing the text box 'TCP port' to an ushort failed."));
				string title = _resourceManager.GetString(DeviceModel.MSG_BOX_ERROR_TITLE);
				// Focus and selection are set before the modal message, so after it is dismissed
				// the user can type over the bad entry at once.
				this.textBoxSoapPort.Focus();
				this.textBoxSoapPort.SelectAll();
				MessageBox.Show(this, msg, title, MessageBoxButtons.OK,  MessageBoxIcon.Error);
				return;
			}
			// The hostname is checked only after the port passes, so one click shows at most one
			// error message.
			if (!CheckHostname()) 
			{
				_allowClose = false;
				string msg = _resourceManager.GetString(
					new LocalizedString("NorleRix.Strings", "INVALID_HOSTNAME",
					"4f0bf77f-bc3f-49cd-865d-402b0b0a9a7b", 
						"The hostname you entered is invalid.\r\nPlease enter a valid hostname or IP address.",
						@"Parsing the text box 'hostname or IP' failed (maybe a colon is included?)."));
				string title = _resourceManager.GetString(DeviceModel.MSG_BOX_ERROR_TITLE);
				this.textBoxHostNameIp.Focus();
				this.textBoxHostNameIp.SelectAll();
				MessageBox.Show(this, msg, title, MessageBoxButtons.OK,  MessageBoxIcon.Error);
				return;
			}

			// Saving only raises the change notification. The listener is expected to read the
			// values back through ISettingsProvider.Settings.
			SaveChanges();
			// _allowClose is true at this point, so the Closing handler lets the form close with
			// the OK result from the button.
			Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Cancel always closes, even after a failed OK. It raises no change notification, so
			// the edited values are never handed on.
			_allowClose = true;
			Close();
		}

		/// <summary>
		/// Reads from the provider passed to the constructor, not from this dialog's own Settings
		/// getter, and reads the system firewall state from the data provider. It also seeds
		/// _lastGoodSoapPort, the fallback the getter relies on.
		/// </summary>
		private void LoadSettings()
		{
			Settings s = _settingsProvider.Settings;
		    Information info = _dataProvider.Information;
            
            this.checkStartWithWin.Checked = s.ControlCenter.StartWithWindows;
            this.checkMinimizeOnStart.Checked = s.ControlCenter.StartMinimized;
			EnumAlvatecStartupType type = s.Alvatec.StartupType;
			// Any stored startup type other than the two named ones selects manual startup.
			switch (type)
			{ 
				case EnumAlvatecStartupType.WithWindows:
				this.radioALVATECStartupAutomatic.Checked = true; 
				break; 
				
				case EnumAlvatecStartupType.WithControlCenter:
				this.radioALVATECStartupControlcenter.Checked = true; 
				break; 
				
				default:
				this.radioALVATECStartupManual.Checked = true; 
				break; 
			} 
			
			// Setting the text below fires TextChanged, which sets the Default button's enabled
			// state for the loaded port.
			this._lastGoodSoapPort = s.Alvatec.SoapPort;
			this.textBoxSoapPort.Text = this._lastGoodSoapPort.ToString(CultureInfo.InvariantCulture);

			if (_readTimeoutInt2String.Contains(s.Alvatec.ReadTimeout))
			{
				// The combo box is a DropDownList, so setting Text selects the item with that
				// exact text. A stored value not in the list, e.g. 350, selects the 300 ms entry
				// instead.
				this.comboBoxReadTimeout.Text = _readTimeoutInt2String[s.Alvatec.ReadTimeout] as string;
			}
			else
			{
				this.comboBoxReadTimeout.Text = _readTimeoutInt2String[300] as string; // default
			}

			// When the system firewall is off, the option is disabled and unchecked, whatever
			// value is stored.
			this.labelAdjustFirewall.Enabled = info.System.FirewallEnabled;
            this.checkBoxFirewall.Enabled = info.System.FirewallEnabled;
            if (info.System.FirewallEnabled)
            {
                this.checkBoxFirewall.Checked = s.Alvatec.AdjustFirewallForAlvatec;
            }
            else
            {
                this.checkBoxFirewall.Checked = false;
            }
			// Only the part before the first colon is shown, e.g. "plc1:25061" shows "plc1". An
			// empty stored hostname is shown as "localhost".
			string[] s1 = s.Alvatec.AlvatecHostName.Split(':');
			// Split always returns at least one element, so index 0 exists even when the stored
			// value has no colon.
			string hostname = s1[0];
			if (string.IsNullOrEmpty(hostname))
			{
				hostname = "localhost";
			}
			this.textBoxHostNameIp.Text = hostname;
		}

		/// <summary>
		/// Nothing is written here. Persisting is left to whoever handles the notification.
		/// </summary>
		private void SaveChanges()
		{
			_changeNotifier.ChangeNotification();
		}

		/// <summary>
		/// The field is set as well as the text, so the default port is also the fallback if the
		/// text is edited into something unparsable afterwards.
		/// </summary>
		private void m_btnDefault_Click(object sender, System.EventArgs e)
		{
			// Setting the text below also fires TextChanged, which disables this button while the
			// port equals 25061.
			this._lastGoodSoapPort = AlvatecConst.DefaultSoapPort;
			this.textBoxSoapPort.Text = _lastGoodSoapPort.ToString(CultureInfo.InvariantCulture);
			// Focus goes back to the port box, so the user can keep editing from there.
			this.textBoxSoapPort.Focus();
		}

		/// <summary>
		/// The Default button is enabled whenever the text is not exactly the default port,
		/// including while the text does not parse.
		/// </summary>
		private void textBoxSoapPort_TextChanged(object sender, System.EventArgs e)
		{
			ushort ushortValue;
			// Text that does not parse, such as "abc" or an empty box, takes the else branch and
			// leaves the button enabled.
			if (ParseSoapPort(out ushortValue) && ushortValue == AlvatecConst.DefaultSoapPort)
			{
				this.buttonDefault.Enabled = false;
			}
			else
			{
				this.buttonDefault.Enabled = true;
			}
		}
	} // class
} // ns
