/*
 * Shows a dialog for editing oscilloscope record settings: three settings controls and an
 * external-trigger radio group, all bound through one data path provider rooted at "Oscilloscope",
 * plus OK and Cancel buttons. OnInitialize gives the buttons their session actions and sets the
 * localized title and caption. Each button's Click handler sets a flag and the DialogResult.
 * OnClosing uses that flag to route any other kind of close through a Cancel click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PrireLin.Components.GUI.ShellControls;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;

namespace Briririx.Fdh1.Gui.Online
{
    /// <summary>
    /// Dialog for the setting of oscilloscope record settings 
    /// </summary>
    public class OsciSettingsDialog : CustomManagedDialogTemplate
    {
        #region Fields (12) 

        /// <summary>
        /// Set to true only by the two button Click handlers and reset to false in OnInitialize.
        /// OnClosing reads it to tell a button close from any other close.
        /// </summary>
        private bool closedByActionAreaButtons;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This is the root path provider shared by all four bound controls. It is created with the
        /// components container, so Dispose releases it.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Components.DataPathProviderComponent dataPathProviderOscilloscope;
        private Briririx.Adm.Controls.Oscilloscope.OscilloscopeRecordSettingsGeneral oscilloscopeRecordSettingsGeneral;
        private Briririx.Adm.Controls.Oscilloscope.OscilloscopeRecordSettingsTriggerOptions oscilloscopeRecordSettingsTriggerOptions;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelContent;
        private Briririx.Adm.Controls.Oscilloscope.OscilloscopeRecordSettingsTriggerEvents oscilloscopeRecordSettingsTriggerEvents;
        private PrireLin.Components.GUI.NativeControls.Seperator seperatorActionArea;
        private PrireLin.Frameworks.GUIBase.StandardControls.SessionControlButton buttonCancel;
        private PrireLin.Frameworks.GUIBase.StandardControls.SessionControlButton buttonOk;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanRadioGroup radiogroupExternalTrigger;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionFirstColumn;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Create an instance of OsciSettingsDialog
        /// </summary>
        public OsciSettingsDialog()
        {
            // This creates every control field. OnInitialize uses buttonOk, buttonCancel and
            // sectionFirstColumn, so those fields must exist before it runs.
            InitializeComponent();
        }

        #endregion Constructors 

        #region Methods (6) 

        // Protected Methods (4) 

        /// <summary>
        /// Initializes the dialog.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // With the flag false, a close counts as not coming from the buttons until a button's
            // Click handler runs.
            closedByActionAreaButtons = false;


            // setup component
            buttonOk.ActionToExecute = PrireLin.Frameworks.GUIBase.SessionAction.Apply;
            buttonCancel.ActionToExecute = PrireLin.Frameworks.GUIBase.SessionAction.Cancel;

            // Setup Column #1
            sectionFirstColumn.HeaderCaption.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings", "DialogOsciSettings.FirstColumn.Caption",
                                                                                     "d05f4bdd-a1ee-4a9d-9b7a-46c8838048dd", "Record settings");

            // Dialog-properties
            Title = ResourceManager.GetString("Fdh1.OnlineGui.Strings", "DialogOsciSettings.Title", "c96543e2-2481-477b-81d5-d6d824938b5d",
                                                 "Oscilloscope Record Settings");
        }

        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            // The flag is set before DialogResult. If assigning DialogResult starts closing the
            // dialog, OnClosing already sees a button close and does not emulate Cancel.
            this.closedByActionAreaButtons = true;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.closedByActionAreaButtons = true;
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Calling the base first lets other handlers set e.Cancel before the check below.
            base.OnClosing(e);

            // The check passes only for a close that is not cancelled and did not come from a
            // button. WinForms PerformClick raises Click only while the button is enabled and
            // visible, and the designer creates buttonCancel disabled.
            if (e.Cancel == false
              && closedByActionAreaButtons == false)
            {
                // Emulate "Cancel"  
                this.buttonCancel.PerformClick();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal, not from a finalizer.
            if (disposing
               && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataPathProviderOscilloscope = new PrireLin.Frameworks.GUIBase.StandardControls.Components.DataPathProviderComponent( this.components );
            this.oscilloscopeRecordSettingsGeneral = new Briririx.Adm.Controls.Oscilloscope.OscilloscopeRecordSettingsGeneral();
            this.sectionFirstColumn = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.oscilloscopeRecordSettingsTriggerOptions = new Briririx.Adm.Controls.Oscilloscope.OscilloscopeRecordSettingsTriggerOptions();
            this.radiogroupExternalTrigger = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanRadioGroup();
            this.panelContent = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.oscilloscopeRecordSettingsTriggerEvents = new Briririx.Adm.Controls.Oscilloscope.OscilloscopeRecordSettingsTriggerEvents();
            this.seperatorActionArea = new PrireLin.Components.GUI.NativeControls.Seperator();
            this.buttonCancel = new PrireLin.Frameworks.GUIBase.StandardControls.SessionControlButton();
            this.buttonOk = new PrireLin.Frameworks.GUIBase.StandardControls.SessionControlButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataPathProviderOscilloscope)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oscilloscopeRecordSettingsGeneral)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionFirstColumn)).BeginInit();
            this.sectionFirstColumn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oscilloscopeRecordSettingsTriggerOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radiogroupExternalTrigger)).BeginInit();
            this.panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oscilloscopeRecordSettingsTriggerEvents)).BeginInit();
            this.seperatorActionArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataPathProviderOscilloscope
            // 
            this.dataPathProviderOscilloscope.DataPath = new PrireLin.Frameworks.GUIBase.DataPath( "Oscilloscope" );
            this.dataPathProviderOscilloscope.DataPathValid = true;
            // 
            // oscilloscopeRecordSettingsGeneral
            // 
            this.oscilloscopeRecordSettingsGeneral.AutoSize = true;
            this.tooltipProxy.SetAdvancedTooltipProxyDetected( this.oscilloscopeRecordSettingsGeneral, true );
            this.oscilloscopeRecordSettingsGeneral.DataPathValid = true;
            this.oscilloscopeRecordSettingsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.oscilloscopeRecordSettingsGeneral.HeaderCaptionStyle = System.Drawing.FontStyle.Regular;
            this.oscilloscopeRecordSettingsGeneral.Location = new System.Drawing.Point( 48, 63 );
            this.oscilloscopeRecordSettingsGeneral.Margin = new System.Windows.Forms.Padding( 48, 0, 0, 24 );
            this.oscilloscopeRecordSettingsGeneral.Name = "oscilloscopeRecordSettingsGeneral";
            this.oscilloscopeRecordSettingsGeneral.RootPathProvider = this.dataPathProviderOscilloscope;
            this.oscilloscopeRecordSettingsGeneral.Size = new System.Drawing.Size( 368, 112 );
            this.oscilloscopeRecordSettingsGeneral.TabIndex = 0;
            // 
            // sectionFirstColumn
            // 
            this.sectionFirstColumn.AutoSize = true;
            this.sectionFirstColumn.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionFirstColumn.Controls.Add( this.oscilloscopeRecordSettingsTriggerOptions );
            this.sectionFirstColumn.Controls.Add( this.oscilloscopeRecordSettingsGeneral );
            this.sectionFirstColumn.Controls.Add( this.radiogroupExternalTrigger );
            this.sectionFirstColumn.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionFirstColumn.Location = new System.Drawing.Point( 8, 8 );
            this.sectionFirstColumn.Name = "sectionFirstColumn";
            this.sectionFirstColumn.PaddingInner = new System.Windows.Forms.Padding( 0, 8, 16, 16 );
            this.sectionFirstColumn.Size = new System.Drawing.Size( 432, 321 );
            this.sectionFirstColumn.TabIndex = 3;
            this.tooltipProxy.SetAdvancedTooltipProxyDetected( this.sectionFirstColumn, true );
            // 
            // oscilloscopeRecordSettingsTriggerOptions
            // 
            this.oscilloscopeRecordSettingsTriggerOptions.AutoSize = true;
            this.tooltipProxy.SetAdvancedTooltipProxyDetected( this.oscilloscopeRecordSettingsTriggerOptions, true );
            this.oscilloscopeRecordSettingsTriggerOptions.DataPathValid = true;
            this.oscilloscopeRecordSettingsTriggerOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.oscilloscopeRecordSettingsTriggerOptions.HeaderCaptionStyle = System.Drawing.FontStyle.Regular;
            this.oscilloscopeRecordSettingsTriggerOptions.Location = new System.Drawing.Point( 48, 199 );
            this.oscilloscopeRecordSettingsTriggerOptions.Margin = new System.Windows.Forms.Padding( 48, 0, 0, 0 );
            this.oscilloscopeRecordSettingsTriggerOptions.Name = "oscilloscopeRecordSettingsTriggerOptions";
            this.oscilloscopeRecordSettingsTriggerOptions.RootPathProvider = this.dataPathProviderOscilloscope;
            this.oscilloscopeRecordSettingsTriggerOptions.Size = new System.Drawing.Size( 368, 106 );
            this.oscilloscopeRecordSettingsTriggerOptions.TabIndex = 1;
            // 
            // radiogroupExternalTrigger
            // 
            this.radiogroupExternalTrigger.AutoSize = true;
            this.tooltipProxy.SetAdvancedTooltipProxyDetected( this.radiogroupExternalTrigger, true );
            this.radiogroupExternalTrigger.DataPath = new PrireLin.Frameworks.GUIBase.DataPath( "RecordSettings.C_OSZI_MEASUREMENT.ExternalRecording" );
            this.radiogroupExternalTrigger.DataPathValid = true;
            this.radiogroupExternalTrigger.Dock = System.Windows.Forms.DockStyle.Top;
            this.radiogroupExternalTrigger.GroupOptions.Size = new System.Drawing.Size( 392, 29 );
            this.radiogroupExternalTrigger.LabelSettings.Visible = false;
            this.radiogroupExternalTrigger.Location = new System.Drawing.Point( 0, 10 );
            this.radiogroupExternalTrigger.Margin = new System.Windows.Forms.Padding( 0, 0, 0, 24 );
            this.radiogroupExternalTrigger.Name = "radiogroupExternalTrigger";
            this.radiogroupExternalTrigger.RootPathProvider = this.dataPathProviderOscilloscope;
            this.radiogroupExternalTrigger.Size = new System.Drawing.Size( 416, 29 );
            this.radiogroupExternalTrigger.TabIndex = 3;
            // 
            // panelContent
            // 
            this.panelContent.AutoScroll = true;
            this.panelContent.Controls.Add( this.sectionFirstColumn );
            this.panelContent.Controls.Add( this.oscilloscopeRecordSettingsTriggerEvents );
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point( 0, 0 );
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size( 890, 461 );
            this.panelContent.TabIndex = 2;
            // 
            // oscilloscopeRecordSettingsTriggerEvents
            // 
            this.oscilloscopeRecordSettingsTriggerEvents.AutoSize = true;
            this.tooltipProxy.SetAdvancedTooltipProxyDetected( this.oscilloscopeRecordSettingsTriggerEvents, true );
            this.oscilloscopeRecordSettingsTriggerEvents.DataPathValid = true;
            this.oscilloscopeRecordSettingsTriggerEvents.Location = new System.Drawing.Point( 464, 8 );
            this.oscilloscopeRecordSettingsTriggerEvents.Name = "oscilloscopeRecordSettingsTriggerEvents";
            this.oscilloscopeRecordSettingsTriggerEvents.RootPathProvider = this.dataPathProviderOscilloscope;
            this.oscilloscopeRecordSettingsTriggerEvents.Size = new System.Drawing.Size( 400, 386 );
            this.oscilloscopeRecordSettingsTriggerEvents.TabIndex = 2;
            // 
            // seperatorActionArea
            // 
            this.seperatorActionArea.AutoSize = true;
            this.seperatorActionArea.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.seperatorActionArea.Controls.Add( this.buttonCancel );
            this.seperatorActionArea.Controls.Add( this.buttonOk );
            this.seperatorActionArea.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.seperatorActionArea.Location = new System.Drawing.Point( 0, 461 );
            this.seperatorActionArea.Name = "seperatorActionArea";
            this.seperatorActionArea.Padding = new System.Windows.Forms.Padding( 8 );
            this.seperatorActionArea.Size = new System.Drawing.Size( 890, 39 );
            this.seperatorActionArea.TabIndex = 3;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.buttonCancel.Enabled = false;
            this.buttonCancel.Location = new System.Drawing.Point( 807, 8 );
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.SessionControlType = PrireLin.Frameworks.GUIBase.SessionAction.CancelAndClose;
            this.buttonCancel.Size = new System.Drawing.Size( 75, 23 );
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler( this.buttonCancel_Click );
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.buttonOk.AutoSize = true;
            this.buttonOk.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.buttonOk.Enabled = false;
            this.buttonOk.Location = new System.Drawing.Point( 724, 8 );
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.SessionControlType = PrireLin.Frameworks.GUIBase.SessionAction.ApplyAndClose;
            this.buttonOk.Size = new System.Drawing.Size( 75, 23 );
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler( this.buttonOk_Click );
            // 
            // OsciSettingsDialog
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add( this.panelContent );
            this.Controls.Add( this.seperatorActionArea );
            this.Name = "OsciSettingsDialog";
            this.Size = new System.Drawing.Size( 890, 500 );
            ((System.ComponentModel.ISupportInitialize)(this.dataPathProviderOscilloscope)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oscilloscopeRecordSettingsGeneral)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionFirstColumn)).EndInit();
            this.sectionFirstColumn.ResumeLayout( false );
            this.sectionFirstColumn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oscilloscopeRecordSettingsTriggerOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radiogroupExternalTrigger)).EndInit();
            this.panelContent.ResumeLayout( false );
            this.panelContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oscilloscopeRecordSettingsTriggerEvents)).EndInit();
            this.seperatorActionArea.ResumeLayout( false );
            this.seperatorActionArea.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        #endregion

        #endregion Methods 
    }
}
