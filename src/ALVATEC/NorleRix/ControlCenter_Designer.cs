/*
 * Lays out the form's controls, creates the tray icon and its menu, and wires every event handler
 * that the main file implements. Most visible texts and images set here are replaced afterwards by
 * InitializeGuiI18n.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using BrinoLin.Infrastructure.Localization;

namespace ALVATEC.NorleRix
	{
    public partial class ControlCenter
    {
        private System.Windows.Forms.ToolStripButton toolStartAlvatec;
        private System.Windows.Forms.ToolStripButton toolStopAlvatec;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolSettings;
        private System.Windows.Forms.ToolStripDropDownButton toolToolsMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolInfo;
        private System.Windows.Forms.ToolStripStatusLabel statusPanelText;
        private System.Windows.Forms.ToolStripMenuItem toolImportConfig;
        private System.Windows.Forms.ToolStripMenuItem toolOpcWizard;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripNotifyIcon;
        private System.Windows.Forms.ToolStripMenuItem menuItemOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem menuItemStartAlvatec;
        private System.Windows.Forms.ToolStripMenuItem menuItemStopAlvatec;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem menuItemInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem menuItemExit;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripCopyToClipboard;
        private System.Windows.Forms.ToolStripMenuItem menuItemCopyToClipboard;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container disposes the components created with it, among them the tray icon and
            // both context menus.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Designer generated code

        /// <summary>
        /// Called once from the constructor. The Stop button starts disabled, and the Hide button
        /// doubles as CancelButton, so Escape also hides the window through NorleRix_Closing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlCenter));
            this.listBoxIPAddresses = new System.Windows.Forms.ListBox();
            this.contextMenuStripCopyToClipboard = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemCopyToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.textBoxHostName = new System.Windows.Forms.TextBox();
            this.textBoxSoapPort = new System.Windows.Forms.TextBox();
            this.textBoxAlvatecStartupType = new System.Windows.Forms.TextBox();
            this.textBoxReadTimeout = new System.Windows.Forms.TextBox();
            this.listBoxSoapClients = new System.Windows.Forms.ListBox();
            this.listBoxComPorts = new System.Windows.Forms.ListBox();
            this.buttonHide = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStripNotifyIcon = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemStartAlvatec = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemStopAlvatec = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.advancedPanelTop = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.groupingSectionSystemInformation = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.labelHostname = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.labelIpAddresses = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.groupingSectionAlvatecInformation = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.labelSoapPort = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.labelAlvatecStartupType = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.labelReadTimeout = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.labelSoapClients = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.labelComPorts = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.seperator1 = new PrireLin.Components.GUI.NativeControls.Seperator();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusPanelText = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStartAlvatec = new System.Windows.Forms.ToolStripButton();
            this.toolStopAlvatec = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolSettings = new System.Windows.Forms.ToolStripButton();
            this.toolToolsMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolImportConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.toolOpcWizard = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolInfo = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStripCopyToClipboard.SuspendLayout();
            this.contextMenuStripNotifyIcon.SuspendLayout();
            this.advancedPanelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupingSectionSystemInformation)).BeginInit();
            this.groupingSectionSystemInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupingSectionAlvatecInformation)).BeginInit();
            this.groupingSectionAlvatecInformation.SuspendLayout();
            this.seperator1.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBoxIPAddresses
            // 
            this.listBoxIPAddresses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listBoxIPAddresses.ContextMenuStrip = this.contextMenuStripCopyToClipboard;
            this.listBoxIPAddresses.Location = new System.Drawing.Point(184, 56);
            this.listBoxIPAddresses.Name = "listBoxIPAddresses";
            this.listBoxIPAddresses.Size = new System.Drawing.Size(296, 95);
            this.listBoxIPAddresses.TabIndex = 3;
            this.listBoxIPAddresses.Leave += new System.EventHandler(this.listBoxIPAddresses_Leave);
            // 
            // contextMenuStripCopyToClipboard
            // 
            this.contextMenuStripCopyToClipboard.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemCopyToClipboard});
            this.contextMenuStripCopyToClipboard.Name = "contextMenuStripCopyToClipboard";
            this.contextMenuStripCopyToClipboard.Size = new System.Drawing.Size(68, 26);
            this.contextMenuStripCopyToClipboard.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripCopyToClipboard_Opening);
            // 
            // menuItemCopyToClipboard
            // 
            this.menuItemCopyToClipboard.Name = "menuItemCopyToClipboard";
            this.menuItemCopyToClipboard.Size = new System.Drawing.Size(67, 22);
            this.menuItemCopyToClipboard.Click += new System.EventHandler(this.menuItemCopyToClipboard_Click);
            // 
            // textBoxHostName
            // 
            this.textBoxHostName.Location = new System.Drawing.Point(184, 24);
            this.textBoxHostName.Name = "textBoxHostName";
            this.textBoxHostName.ReadOnly = true;
            this.textBoxHostName.Size = new System.Drawing.Size(296, 20);
            this.textBoxHostName.TabIndex = 1;
            // 
            // textBoxSoapPort
            // 
            this.textBoxSoapPort.Location = new System.Drawing.Point(184, 24);
            this.textBoxSoapPort.Name = "textBoxSoapPort";
            this.textBoxSoapPort.ReadOnly = true;
            this.textBoxSoapPort.Size = new System.Drawing.Size(296, 20);
            this.textBoxSoapPort.TabIndex = 1;
            // 
            // textBoxAlvatecStartupType
            // 
            this.textBoxAlvatecStartupType.Location = new System.Drawing.Point(184, 56);
            this.textBoxAlvatecStartupType.Name = "textBoxAlvatecStartupType";
            this.textBoxAlvatecStartupType.ReadOnly = true;
            this.textBoxAlvatecStartupType.Size = new System.Drawing.Size(296, 20);
            this.textBoxAlvatecStartupType.TabIndex = 3;
            // 
            // textBoxReadTimeout
            // 
            this.textBoxReadTimeout.Location = new System.Drawing.Point(184, 88);
            this.textBoxReadTimeout.Name = "textBoxReadTimeout";
            this.textBoxReadTimeout.ReadOnly = true;
            this.textBoxReadTimeout.Size = new System.Drawing.Size(296, 20);
            this.textBoxReadTimeout.TabIndex = 5;
            // 
            // listBoxSoapClients
            // 
            this.listBoxSoapClients.ContextMenuStrip = this.contextMenuStripCopyToClipboard;
            this.listBoxSoapClients.Location = new System.Drawing.Point(184, 120);
            this.listBoxSoapClients.Name = "listBoxSoapClients";
            this.listBoxSoapClients.Size = new System.Drawing.Size(296, 69);
            this.listBoxSoapClients.TabIndex = 7;
            this.listBoxSoapClients.Leave += new System.EventHandler(this.listBoxSoapClients_Leave);
            // 
            // listBoxComPorts
            // 
            this.listBoxComPorts.ContextMenuStrip = this.contextMenuStripCopyToClipboard;
            this.listBoxComPorts.Location = new System.Drawing.Point(184, 200);
            this.listBoxComPorts.Name = "listBoxComPorts";
            this.listBoxComPorts.Size = new System.Drawing.Size(296, 69);
            this.listBoxComPorts.TabIndex = 9;
            this.listBoxComPorts.Leave += new System.EventHandler(this.listBoxComPorts_Leave);
            // 
            // buttonHide
            // 
            this.buttonHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHide.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonHide.Location = new System.Drawing.Point(336, 8);
            this.buttonHide.Name = "buttonHide";
            this.buttonHide.Size = new System.Drawing.Size(75, 23);
            this.buttonHide.TabIndex = 0;
            this.buttonHide.Click += new System.EventHandler(this.buttonHide_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExit.Location = new System.Drawing.Point(424, 8);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 23);
            this.buttonExit.TabIndex = 1;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.contextMenuStripNotifyIcon;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "NorleRix";
            this.notifyIcon.Visible = true;
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            // 
            // contextMenuStripNotifyIcon
            // 
            this.contextMenuStripNotifyIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemOpen,
            this.toolStripSeparator3,
            this.menuItemStartAlvatec,
            this.menuItemStopAlvatec,
            this.toolStripSeparator4,
            this.menuItemInfo,
            this.toolStripSeparator5,
            this.menuItemExit});
            this.contextMenuStripNotifyIcon.Name = "contextMenuStripNotifyIcon";
            this.contextMenuStripNotifyIcon.Size = new System.Drawing.Size(68, 132);
            // 
            // menuItemOpen
            // 
            this.menuItemOpen.Name = "menuItemOpen";
            this.menuItemOpen.Size = new System.Drawing.Size(67, 22);
            this.menuItemOpen.Click += new System.EventHandler(this.menuItemOpen_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(64, 6);
            // 
            // menuItemStartAlvatec
            // 
            this.menuItemStartAlvatec.Name = "menuItemStartAlvatec";
            this.menuItemStartAlvatec.Size = new System.Drawing.Size(67, 22);
            this.menuItemStartAlvatec.Click += new System.EventHandler(this.menuItemStartAlvatec_Click);
            // 
            // menuItemStopAlvatec
            // 
            this.menuItemStopAlvatec.Name = "menuItemStopAlvatec";
            this.menuItemStopAlvatec.Size = new System.Drawing.Size(67, 22);
            this.menuItemStopAlvatec.Click += new System.EventHandler(this.menuItemStopAlvatec_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(64, 6);
            // 
            // menuItemInfo
            // 
            this.menuItemInfo.Name = "menuItemInfo";
            this.menuItemInfo.Size = new System.Drawing.Size(67, 22);
            this.menuItemInfo.Click += new System.EventHandler(this.menuItemInfo_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(64, 6);
            // 
            // menuItemExit
            // 
            this.menuItemExit.Name = "menuItemExit";
            this.menuItemExit.Size = new System.Drawing.Size(67, 22);
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // advancedPanelTop
            // 
            this.advancedPanelTop.Controls.Add(this.groupingSectionSystemInformation);
            this.advancedPanelTop.Controls.Add(this.groupingSectionAlvatecInformation);
            this.advancedPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedPanelTop.Location = new System.Drawing.Point(0, 25);
            this.advancedPanelTop.Name = "advancedPanelTop";
            this.advancedPanelTop.Padding = new System.Windows.Forms.Padding(4, 8, 8, 0);
            this.advancedPanelTop.Size = new System.Drawing.Size(506, 464);
            this.advancedPanelTop.TabIndex = 3;
            // 
            // groupingSectionSystemInformation
            // 
            this.groupingSectionSystemInformation.Controls.Add(this.listBoxIPAddresses);
            this.groupingSectionSystemInformation.Controls.Add(this.textBoxHostName);
            this.groupingSectionSystemInformation.Controls.Add(this.labelHostname);
            this.groupingSectionSystemInformation.Controls.Add(this.labelIpAddresses);
            this.groupingSectionSystemInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupingSectionSystemInformation.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.groupingSectionSystemInformation.Location = new System.Drawing.Point(4, 293);
            this.groupingSectionSystemInformation.Name = "groupingSectionSystemInformation";
            this.groupingSectionSystemInformation.Size = new System.Drawing.Size(494, 171);
            this.groupingSectionSystemInformation.TabIndex = 1;
            // 
            // labelHostname
            // 
            this.labelHostname.ForceSingleLine = true;
            this.labelHostname.Location = new System.Drawing.Point(16, 24);
            this.labelHostname.Name = "labelHostname";
            this.labelHostname.Size = new System.Drawing.Size(160, 23);
            this.labelHostname.TabIndex = 0;
            // 
            // labelIpAddresses
            // 
            this.labelIpAddresses.ForceSingleLine = true;
            this.labelIpAddresses.Location = new System.Drawing.Point(16, 56);
            this.labelIpAddresses.Name = "labelIpAddresses";
            this.labelIpAddresses.Size = new System.Drawing.Size(160, 23);
            this.labelIpAddresses.TabIndex = 2;
            // 
            // groupingSectionAlvatecInformation
            // 
            this.groupingSectionAlvatecInformation.Controls.Add(this.labelSoapPort);
            this.groupingSectionAlvatecInformation.Controls.Add(this.listBoxComPorts);
            this.groupingSectionAlvatecInformation.Controls.Add(this.textBoxAlvatecStartupType);
            this.groupingSectionAlvatecInformation.Controls.Add(this.textBoxReadTimeout);
            this.groupingSectionAlvatecInformation.Controls.Add(this.textBoxSoapPort);
            this.groupingSectionAlvatecInformation.Controls.Add(this.listBoxSoapClients);
            this.groupingSectionAlvatecInformation.Controls.Add(this.labelAlvatecStartupType);
            this.groupingSectionAlvatecInformation.Controls.Add(this.labelReadTimeout);
            this.groupingSectionAlvatecInformation.Controls.Add(this.labelSoapClients);
            this.groupingSectionAlvatecInformation.Controls.Add(this.labelComPorts);
            this.groupingSectionAlvatecInformation.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupingSectionAlvatecInformation.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.groupingSectionAlvatecInformation.Location = new System.Drawing.Point(4, 8);
            this.groupingSectionAlvatecInformation.Name = "groupingSectionAlvatecInformation";
            this.groupingSectionAlvatecInformation.Size = new System.Drawing.Size(494, 285);
            this.groupingSectionAlvatecInformation.TabIndex = 0;
            // 
            // labelSoapPort
            // 
            this.labelSoapPort.ForceSingleLine = true;
            this.labelSoapPort.Location = new System.Drawing.Point(16, 24);
            this.labelSoapPort.Name = "labelSoapPort";
            this.labelSoapPort.Size = new System.Drawing.Size(160, 23);
            this.labelSoapPort.TabIndex = 0;
            // 
            // labelAlvatecStartupType
            // 
            this.labelAlvatecStartupType.ForceSingleLine = true;
            this.labelAlvatecStartupType.Location = new System.Drawing.Point(16, 56);
            this.labelAlvatecStartupType.Name = "labelAlvatecStartupType";
            this.labelAlvatecStartupType.Size = new System.Drawing.Size(160, 23);
            this.labelAlvatecStartupType.TabIndex = 2;
            // 
            // labelReadTimeout
            // 
            this.labelReadTimeout.ForceSingleLine = true;
            this.labelReadTimeout.Location = new System.Drawing.Point(16, 88);
            this.labelReadTimeout.Name = "labelReadTimeout";
            this.labelReadTimeout.Size = new System.Drawing.Size(160, 23);
            this.labelReadTimeout.TabIndex = 4;
            // 
            // labelSoapClients
            // 
            this.labelSoapClients.ForceSingleLine = true;
            this.labelSoapClients.Location = new System.Drawing.Point(16, 120);
            this.labelSoapClients.Name = "labelSoapClients";
            this.labelSoapClients.Size = new System.Drawing.Size(160, 23);
            this.labelSoapClients.TabIndex = 6;
            // 
            // labelComPorts
            // 
            this.labelComPorts.ForceSingleLine = true;
            this.labelComPorts.Location = new System.Drawing.Point(16, 200);
            this.labelComPorts.Name = "labelComPorts";
            this.labelComPorts.Size = new System.Drawing.Size(160, 23);
            this.labelComPorts.TabIndex = 8;
            // 
            // seperator1
            // 
            this.seperator1.Controls.Add(this.buttonHide);
            this.seperator1.Controls.Add(this.buttonExit);
            this.seperator1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.seperator1.Location = new System.Drawing.Point(0, 489);
            this.seperator1.Name = "seperator1";
            this.seperator1.Size = new System.Drawing.Size(506, 40);
            this.seperator1.TabIndex = 0;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusPanelText});
            this.statusStrip.Location = new System.Drawing.Point(0, 529);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.statusStrip.Size = new System.Drawing.Size(506, 22);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 4;
            // 
            // statusPanelText
            // 
            this.statusPanelText.Name = "statusPanelText";
            this.statusPanelText.Size = new System.Drawing.Size(491, 17);
            this.statusPanelText.Spring = true;
            this.statusPanelText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripMain
            // 
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStartAlvatec,
            this.toolStopAlvatec,
            this.toolStripSeparator1,
            this.toolSettings,
            this.toolToolsMenu,
            this.toolStripSeparator2,
            this.toolInfo});
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(506, 25);
            this.toolStripMain.TabIndex = 5;
            // 
            // toolStartAlvatec
            // 
            this.toolStartAlvatec.Name = "toolStartAlvatec";
            this.toolStartAlvatec.Size = new System.Drawing.Size(23, 22);
            this.toolStartAlvatec.Click += new System.EventHandler(this.toolStartAlvatec_Click);
            // 
            // toolStopAlvatec
            // 
            this.toolStopAlvatec.Enabled = false;
            this.toolStopAlvatec.Name = "toolStopAlvatec";
            this.toolStopAlvatec.Size = new System.Drawing.Size(23, 22);
            this.toolStopAlvatec.Click += new System.EventHandler(this.toolStopAlvatec_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolSettings
            // 
            this.toolSettings.Name = "toolSettings";
            this.toolSettings.Size = new System.Drawing.Size(23, 22);
            this.toolSettings.Click += new System.EventHandler(this.toolSettings_Click);
            // 
            // toolToolsMenu
            // 
            this.toolToolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolImportConfig,
            this.toolOpcWizard});
            this.toolToolsMenu.Name = "toolToolsMenu";
            this.toolToolsMenu.Size = new System.Drawing.Size(13, 22);
            // 
            // toolImportConfig
            // 
            this.toolImportConfig.Name = "toolImportConfig";
            this.toolImportConfig.Size = new System.Drawing.Size(67, 22);
            this.toolImportConfig.Click += new System.EventHandler(this.toolImportConfig_Click);
            // 
            // toolOpcWizard
            // 
            this.toolOpcWizard.Name = "toolOpcWizard";
            this.toolOpcWizard.Size = new System.Drawing.Size(67, 22);
            this.toolOpcWizard.Click += new System.EventHandler(this.toolOpcWizard_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolInfo
            // 
            this.toolInfo.Name = "toolInfo";
            this.toolInfo.Size = new System.Drawing.Size(23, 22);
            this.toolInfo.Click += new System.EventHandler(this.toolInfo_Click);
            // 
            // ControlCenter
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonHide;
            this.ClientSize = new System.Drawing.Size(506, 551);
            this.Controls.Add(this.advancedPanelTop);
            this.Controls.Add(this.seperator1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStripMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ControlCenter";
            this.Text = "NorleRix";
            this.Activated += new System.EventHandler(this.NorleRix_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.NorleRix_Closing);
            this.Load += new System.EventHandler(this.NorleRix_Load);
            this.contextMenuStripCopyToClipboard.ResumeLayout(false);
            this.contextMenuStripNotifyIcon.ResumeLayout(false);
            this.advancedPanelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupingSectionSystemInformation)).EndInit();
            this.groupingSectionSystemInformation.ResumeLayout(false);
            this.groupingSectionSystemInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupingSectionAlvatecInformation)).EndInit();
            this.groupingSectionAlvatecInformation.ResumeLayout(false);
            this.groupingSectionAlvatecInformation.PerformLayout();
            this.seperator1.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Hosts statusPanelText, which GetStatus fills.
        /// </summary>
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStrip toolStripMain;
	}
}
