/*
 * A two-tab settings form. One tab binds the tag, communication and proxy fields and a connection
 * check to dataset paths. The other tab hosts a PRMControl topology builder. The builder's
 * UpdateToolbar event sends flags that are cached in two fields and applied again by UpdateToolbar
 * whenever the tab changes. Most toolbar clicks call a method on the builder. Set Topology is
 * bound to a command path. Its click goes through message boxes: an error when offline, then a
 * confirmation, then an apply prompt if data is dirty or checked with findings. Only after that
 * does the command run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls;
using Briririx.DataTypes;
using Briririx.Alvatec.Controls.IdentificationArea;
using Briririx.AlvatecForPrm.ProjectBuilder.Controls;
using Briririx.Shared.Gui.ProjectBuilder.Controls;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBaseModule;

namespace Briririx.AlvatecForPrm.OfflineGui
{
    /// <summary>
    /// Settings window with two tabs, communication/proxy settings and topology building. Its
    /// toolbar passes commands to the project builder control and writes the topology to the server
    /// after confirmation.
    /// </summary>
    public class OfflineGui : BaseForm
    {
        private IContainer components;
        private AdvancedTabControl tabControl;
        private AdvancedTabPage tabAlvatecSettings;
        private AdvancedTabPage tabProjectBuilder;
        private ParameterSection paramSectCheckResult;
        private CommandButton btnCheckConnection;
        private ParameterSection paramSectSettings;
        private StringTextbox textboxIpAddress;
        private StringTextbox textboxAlvatecTag;
        private IntegerTextbox numTextboxIpPort;
        private ActionArea actionArea;
        private EnumRadioGroup enumRadioGroup1;
        /// <summary>
        /// Every toolbar button except Set Topology calls a method on this control.
        /// </summary>
        private PRMControl prmProjectBuilderControl;
        private AdvancedPanel advancedPanel1;
        private ParameterSection parameterSection1;
        private IntegerTextbox numericTextbox1;
        private StringTextbox textboxProxyAddress;
        private EnumRadioGroup enumsProxyType;
        private UniversalLabel universalLabel1;
        private IdentificationAreaOffline identificationArea1;
        private ToolStrip toolstripApplication;
        /// <summary>
        /// The command framework sets this button's Visible, Enabled, Text and ToolTipText through
        /// the callbacks registered in the constructor. UpdateToolbar never touches it.
        /// </summary>
        private ToolStripButton toolbuttonSetTopology;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolbuttonUpdateDevicePathFile;
        private ToolStripButton toolbuttonSelectSegment;
        private ToolStripButton toolbuttonImportDeviceTags;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolbuttonExport;
        private ToolStripButton toolbuttonReportDesigner;
        private ToolStripButton toolbuttonReportPreview;

        /// <summary>
        /// Used only to bind the Set Topology button to its command.
        /// </summary>
        private readonly DataPath _dataPathSetTopology = new DataPath("OnlineCommands.SetTopologyCommand");

        // Toolbar button states
        private bool _toolSelectSegmentEnabled;
        /// <summary>
        /// Holds the last flags from the builder's UpdateToolbar event. Both stay false until that
        /// event first fires.
        /// </summary>
        private bool _toolExportEnabled;

        public OfflineGui()
        {
            // This must run first so the buttons exist before they are hidden and bound below.
            InitializeComponent();

            // hide debug tools
            toolbuttonReportDesigner.Visible = false;
            toolbuttonReportPreview.Visible = false;

            // Binds the toolbar button to the SetTopology command. The command framework then
            // decides its visibility, enabled state, text and tooltip through the two callbacks.
            commandExecuter.AddCommandExecutionControl(toolbuttonSetTopology, _dataPathSetTopology, toolSetTopology_StateChanged, toolSetTopology_PropertiesChanged);

            // force the GuiBaseControl to be linked
            GuiBaseControlPort.ForceRealReference();
        }

        /// <summary>
        /// The designer container is released only on an explicit dispose. The base then releases
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each editing control gets a DataPath into the dataset and is registered with guiManager,
        /// so the framework reads and writes its value. Layout is suspended at the start and
        /// resumed at the end, so the many property writes cause no layout passes in between.
        /// Sections docked Top are added in reverse of their on-screen order, as their Locations
        /// show: paramSectSettings is added last and sits at y 0.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OfflineGui));
            tabControl = new AdvancedTabControl();
            tabAlvatecSettings = new AdvancedTabPage();
            advancedPanel1 = new AdvancedPanel();
            paramSectCheckResult = new ParameterSection();
            universalLabel1 = new UniversalLabel();
            btnCheckConnection = new CommandButton();
            parameterSection1 = new ParameterSection();
            numericTextbox1 = new IntegerTextbox();
            textboxProxyAddress = new StringTextbox();
            enumsProxyType = new EnumRadioGroup();
            paramSectSettings = new ParameterSection();
            numTextboxIpPort = new IntegerTextbox();
            textboxIpAddress = new StringTextbox();
            enumRadioGroup1 = new EnumRadioGroup();
            textboxAlvatecTag = new StringTextbox();
            tabProjectBuilder = new AdvancedTabPage();
            prmProjectBuilderControl = new PRMControl();
            identificationArea1 = new IdentificationAreaOffline();
            actionArea = new ActionArea();
            toolstripApplication = new ToolStrip();
            toolbuttonSetTopology = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            toolbuttonUpdateDevicePathFile = new ToolStripButton();
            toolbuttonSelectSegment = new ToolStripButton();
            toolbuttonImportDeviceTags = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            toolbuttonExport = new ToolStripButton();
            toolbuttonReportDesigner = new ToolStripButton();
            toolbuttonReportPreview = new ToolStripButton();
            panelIdentificationArea.SuspendLayout();
            panelUserToolbar.SuspendLayout();
            panelContent.SuspendLayout();
            panelActionArea.SuspendLayout();
            ((ISupportInitialize)tabControl).BeginInit();
            tabControl.SuspendLayout();
            tabAlvatecSettings.SuspendLayout();
            advancedPanel1.SuspendLayout();
            ((ISupportInitialize)paramSectCheckResult).BeginInit();
            paramSectCheckResult.SuspendLayout();
            ((ISupportInitialize)universalLabel1).BeginInit();
            ((ISupportInitialize)btnCheckConnection).BeginInit();
            ((ISupportInitialize)parameterSection1).BeginInit();
            parameterSection1.SuspendLayout();
            ((ISupportInitialize)numericTextbox1).BeginInit();
            ((ISupportInitialize)textboxProxyAddress).BeginInit();
            ((ISupportInitialize)enumsProxyType).BeginInit();
            ((ISupportInitialize)paramSectSettings).BeginInit();
            paramSectSettings.SuspendLayout();
            ((ISupportInitialize)numTextboxIpPort).BeginInit();
            ((ISupportInitialize)textboxIpAddress).BeginInit();
            ((ISupportInitialize)enumRadioGroup1).BeginInit();
            ((ISupportInitialize)textboxAlvatecTag).BeginInit();
            tabProjectBuilder.SuspendLayout();
            ((ISupportInitialize)prmProjectBuilderControl).BeginInit();
            toolstripApplication.SuspendLayout();
            SuspendLayout();
            // 
            // interactionManager
            // 
            interactionManager.DefaultControl = actionArea;
            // 
            // messageArea
            // 
            messageArea.BlendControl = identificationArea1;
            // 
            // panelIdentificationArea
            // 
            panelIdentificationArea.AutoSize = true;
            panelIdentificationArea.Controls.Add(identificationArea1);
            panelIdentificationArea.Size = new Size(1024, 79);
            // 
            // panelUserToolbar
            // 
            panelUserToolbar.Controls.Add(toolstripApplication);
            panelUserToolbar.Size = new Size(935, 25);
            // 
            // panelContent
            // 
            panelContent.Controls.Add(tabControl);
            panelContent.Location = new Point(0, 114);
            panelContent.Padding = new Padding(3, 3, 3, 0);
            panelContent.Size = new Size(1024, 586);
            // 
            // panelActionArea
            // 
            panelActionArea.AutoSize = true;
            panelActionArea.Controls.Add(actionArea);
            panelActionArea.Location = new Point(0, 700);
            panelActionArea.Size = new Size(1024, 45);
            // 
            // tabControl
            // 
            tabControl.AccessibleRole = AccessibleRole.PageTabList;
            tabControl.Controls.Add(tabAlvatecSettings);
            tabControl.Controls.Add(tabProjectBuilder);
            tabControl.Dock = DockStyle.Fill;
            tabControl.Location = new Point(3, 3);
            tabControl.Name = "tabControl";
            tabControl.Size = new Size(1018, 583);
            tabControl.TabIndex = 8;
            tabControl.TabPageBorder = true;
            tabControl.SelectedTabPageChanged += new TabPageEventHandler(tabControl_SelectedTabPageChanged);
            // 
            // tabAlvatecSettings
            // 
            tabAlvatecSettings.AutoScroll = true;
            tabAlvatecSettings.Controls.Add(advancedPanel1);
            tabAlvatecSettings.Dock = DockStyle.Fill;
            tabAlvatecSettings.Location = new Point(2, 23);
            tabAlvatecSettings.Name = "tabAlvatecSettings";
            tabAlvatecSettings.Size = new Size(1013, 557);
            tabAlvatecSettings.TabIndex = 1;
            tabAlvatecSettings.Text = "ALVATEC Parameters";
            // 
            // advancedPanel1
            // 
            advancedPanel1.AutoSize = true;
            advancedPanel1.AutoSizeDirection = AutoSizeDirection.Vertical;
            advancedPanel1.Controls.Add(paramSectCheckResult);
            advancedPanel1.Controls.Add(parameterSection1);
            advancedPanel1.Controls.Add(paramSectSettings);
            advancedPanel1.Location = new Point(8, 8);
            advancedPanel1.Name = "advancedPanel1";
            advancedPanel1.Size = new Size(544, 330);
            advancedPanel1.TabIndex = 2;
            // 
            // paramSectCheckResult
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(paramSectCheckResult, true);
            paramSectCheckResult.AutoSize = true;
            paramSectCheckResult.AutoSizeDirection = AutoSizeDirection.Vertical;
            paramSectCheckResult.Controls.Add(universalLabel1);
            paramSectCheckResult.Controls.Add(btnCheckConnection);
            paramSectCheckResult.Dock = DockStyle.Top;
            paramSectCheckResult.HeaderCaption.FontStyle = FontStyle.Bold;
            paramSectCheckResult.HeaderCaption.Text = "ALVATEC communication status";
            paramSectCheckResult.Location = new Point(0, 246);
            paramSectCheckResult.Name = "paramSectCheckResult";
            paramSectCheckResult.PaddingInner = new Padding(16, 8, 16, 8);
            paramSectCheckResult.Size = new Size(544, 84);
            paramSectCheckResult.TabIndex = 2;
            // 
            // universalLabel1
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(universalLabel1, true);
            universalLabel1.AutoSize = true;
            universalLabel1.DataPath = new DataPath("CheckAlvatecCommand.CheckResult");
            universalLabel1.DataPathValid = true;
            universalLabel1.DataType = UniversalLabel.DataObjectType.LocalizedString;
            universalLabel1.Dock = DockStyle.Top;
            universalLabel1.LabelOptions.Size = new Size(280, 13);
            universalLabel1.LabelSettings.Width = 200;
            universalLabel1.Location = new Point(16, 52);
            guiManager.SetManagedByGuiFramework(universalLabel1, true);
            universalLabel1.Margin = new Padding(0, 0, 0, 8);
            universalLabel1.Name = "universalLabel1";
            universalLabel1.Size = new Size(512, 16);
            universalLabel1.TabIndex = 1;
            // 
            // btnCheckConnection
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(btnCheckConnection, true);
            btnCheckConnection.AutoSize = true;
            btnCheckConnection.ButtonOptions.Size = new Size(280, 23);
            btnCheckConnection.DataPath = new DataPath("CheckAlvatecCommand.CheckCommand");
            btnCheckConnection.DataPathValid = true;
            btnCheckConnection.Dock = DockStyle.Top;
            btnCheckConnection.LabelSettings.Width = 200;
            btnCheckConnection.Location = new Point(16, 21);
            guiManager.SetManagedByGuiFramework(btnCheckConnection, true);
            btnCheckConnection.Margin = new Padding(0, 0, 0, 8);
            btnCheckConnection.Name = "btnCheckConnection";
            btnCheckConnection.Size = new Size(512, 23);
            btnCheckConnection.TabIndex = 0;
            // 
            // parameterSection1
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(parameterSection1, true);
            parameterSection1.AutoSize = true;
            parameterSection1.AutoSizeDirection = AutoSizeDirection.Vertical;
            parameterSection1.Controls.Add(numericTextbox1);
            parameterSection1.Controls.Add(textboxProxyAddress);
            parameterSection1.Controls.Add(enumsProxyType);
            parameterSection1.Dock = DockStyle.Top;
            parameterSection1.HeaderCaption.FontStyle = FontStyle.Bold;
            parameterSection1.HeaderCaption.Text = "Proxy settings";
            parameterSection1.Location = new Point(0, 137);
            parameterSection1.Name = "parameterSection1";
            parameterSection1.PaddingInner = new Padding(16, 8, 16, 8);
            parameterSection1.Size = new Size(544, 109);
            parameterSection1.TabIndex = 1;
            // 
            // numericTextbox1
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(numericTextbox1, true);
            numericTextbox1.AutoSize = true;
            numericTextbox1.DataPath = new DataPath("CommSettings.ProxyPort");
            numericTextbox1.DataPathValid = true;
            numericTextbox1.Dock = DockStyle.Top;
            numericTextbox1.LabelSettings.Width = 200;
            numericTextbox1.Location = new Point(16, 73);
            guiManager.SetManagedByGuiFramework(numericTextbox1, true);
            numericTextbox1.Margin = new Padding(0, 0, 0, 8);
            numericTextbox1.Name = "numericTextbox1";
            numericTextbox1.Size = new Size(512, 20);
            numericTextbox1.TabIndex = 2;
            numericTextbox1.TextboxOptions.Size = new Size(280, 20);
            // 
            // textboxProxyAddress
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(textboxProxyAddress, true);
            textboxProxyAddress.AutoSize = true;
            textboxProxyAddress.DataPath = new DataPath("CommSettings.ProxyAddress");
            textboxProxyAddress.DataPathValid = true;
            textboxProxyAddress.Dock = DockStyle.Top;
            textboxProxyAddress.LabelSettings.Width = 200;
            textboxProxyAddress.Location = new Point(16, 45);
            guiManager.SetManagedByGuiFramework(textboxProxyAddress, true);
            textboxProxyAddress.Margin = new Padding(0, 0, 0, 8);
            textboxProxyAddress.Name = "textboxProxyAddress";
            textboxProxyAddress.Size = new Size(512, 20);
            textboxProxyAddress.TabIndex = 1;
            textboxProxyAddress.TextboxOptions.Size = new Size(280, 20);
            // 
            // enumsProxyType
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(enumsProxyType, true);
            enumsProxyType.AutoSize = true;
            enumsProxyType.DataPath = new DataPath("CommSettings.ProxyType");
            enumsProxyType.DataPathValid = true;
            enumsProxyType.Dock = DockStyle.Top;
            enumsProxyType.GroupOptions.Size = new Size(280, 0);
            enumsProxyType.LabelSettings.Width = 200;
            enumsProxyType.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            enumsProxyType.Location = new Point(16, 21);
            guiManager.SetManagedByGuiFramework(enumsProxyType, true);
            enumsProxyType.Margin = new Padding(0, 0, 0, 8);
            enumsProxyType.Name = "enumsProxyType";
            enumsProxyType.Size = new Size(512, 16);
            enumsProxyType.TabIndex = 0;
            // 
            // paramSectSettings
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(paramSectSettings, true);
            paramSectSettings.AutoSize = true;
            paramSectSettings.AutoSizeDirection = AutoSizeDirection.Vertical;
            paramSectSettings.Controls.Add(numTextboxIpPort);
            paramSectSettings.Controls.Add(textboxIpAddress);
            paramSectSettings.Controls.Add(enumRadioGroup1);
            paramSectSettings.Controls.Add(textboxAlvatecTag);
            paramSectSettings.Dock = DockStyle.Top;
            paramSectSettings.HeaderCaption.FontStyle = FontStyle.Bold;
            paramSectSettings.HeaderCaption.Text = "ALVATEC communication settings";
            paramSectSettings.Location = new Point(0, 0);
            paramSectSettings.Name = "paramSectSettings";
            paramSectSettings.PaddingInner = new Padding(16, 8, 16, 8);
            paramSectSettings.Size = new Size(544, 137);
            paramSectSettings.TabIndex = 0;
            // 
            // numTextboxIpPort
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(numTextboxIpPort, true);
            numTextboxIpPort.AutoSize = true;
            numTextboxIpPort.DataPath = new DataPath("CommSettings.IpPort");
            numTextboxIpPort.DataPathValid = true;
            numTextboxIpPort.Dock = DockStyle.Top;
            numTextboxIpPort.LabelSettings.Width = 200;
            numTextboxIpPort.Location = new Point(16, 101);
            guiManager.SetManagedByGuiFramework(numTextboxIpPort, true);
            numTextboxIpPort.Margin = new Padding(0, 0, 0, 8);
            numTextboxIpPort.Name = "numTextboxIpPort";
            numTextboxIpPort.Size = new Size(512, 20);
            numTextboxIpPort.TabIndex = 3;
            numTextboxIpPort.TextboxOptions.Size = new Size(280, 20);
            // 
            // textboxIpAddress
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(textboxIpAddress, true);
            textboxIpAddress.AutoSize = true;
            textboxIpAddress.DataPath = new DataPath("CommSettings.IpAddress");
            textboxIpAddress.DataPathValid = true;
            textboxIpAddress.Dock = DockStyle.Top;
            textboxIpAddress.LabelSettings.Width = 200;
            textboxIpAddress.Location = new Point(16, 73);
            guiManager.SetManagedByGuiFramework(textboxIpAddress, true);
            textboxIpAddress.Margin = new Padding(0, 0, 0, 8);
            textboxIpAddress.Name = "textboxIpAddress";
            textboxIpAddress.Size = new Size(512, 20);
            textboxIpAddress.TabIndex = 2;
            textboxIpAddress.TextboxOptions.Size = new Size(280, 20);
            // 
            // enumRadioGroup1
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(enumRadioGroup1, true);
            enumRadioGroup1.AutoSize = true;
            enumRadioGroup1.DataPath = new DataPath("CommSettings.AlvatecLocation");
            enumRadioGroup1.DataPathValid = true;
            enumRadioGroup1.Dock = DockStyle.Top;
            enumRadioGroup1.GroupOptions.Size = new Size(280, 0);
            enumRadioGroup1.LabelSettings.Width = 200;
            enumRadioGroup1.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            enumRadioGroup1.Location = new Point(16, 49);
            guiManager.SetManagedByGuiFramework(enumRadioGroup1, true);
            enumRadioGroup1.Margin = new Padding(0, 0, 0, 8);
            enumRadioGroup1.Name = "enumRadioGroup1";
            enumRadioGroup1.Size = new Size(512, 16);
            enumRadioGroup1.TabIndex = 1;
            // 
            // textboxAlvatecTag
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(textboxAlvatecTag, true);
            textboxAlvatecTag.AutoSize = true;
            textboxAlvatecTag.DataPath = new DataPath("AlvatecDeviceInformation.TAG");
            textboxAlvatecTag.DataPathValid = true;
            textboxAlvatecTag.Dock = DockStyle.Top;
            textboxAlvatecTag.LabelSettings.Width = 200;
            textboxAlvatecTag.Location = new Point(16, 21);
            guiManager.SetManagedByGuiFramework(textboxAlvatecTag, true);
            textboxAlvatecTag.Margin = new Padding(0, 0, 0, 8);
            textboxAlvatecTag.Name = "textboxAlvatecTag";
            textboxAlvatecTag.Size = new Size(512, 20);
            textboxAlvatecTag.TabIndex = 0;
            textboxAlvatecTag.TextboxOptions.Size = new Size(280, 20);
            // 
            // tabProjectBuilder
            // 
            tabProjectBuilder.AutoScroll = true;
            tabProjectBuilder.Controls.Add(prmProjectBuilderControl);
            tabProjectBuilder.Dock = DockStyle.Fill;
            tabProjectBuilder.Location = new Point(0, 0);
            tabProjectBuilder.Name = "tabProjectBuilder";
            tabProjectBuilder.Padding = new Padding(5);
            tabProjectBuilder.Size = new Size(0, 0);
            tabProjectBuilder.TabIndex = 2;
            tabProjectBuilder.Text = "ALVATEC Topology Settings";
            // 
            // prmProjectBuilderControl
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(prmProjectBuilderControl, true);
            prmProjectBuilderControl.Dock = DockStyle.Fill;
            prmProjectBuilderControl.Location = new Point(5, 5);
            guiManager.SetManagedByGuiFramework(prmProjectBuilderControl, true);
            prmProjectBuilderControl.Name = "prmProjectBuilderControl";
            prmProjectBuilderControl.Size = new Size(1003, 404);
            prmProjectBuilderControl.StateSummarizer = null;
            prmProjectBuilderControl.TabIndex = 0;
            prmProjectBuilderControl.UpdateToolbar += new PRMControl.UpdateToolbarDelegate(prmProjectBuilderControl_UpdateToolbar);
            // 
            // identificationArea1
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(identificationArea1, true);
            identificationArea1.AutoSize = true;
            identificationArea1.BackColor = Color.White;
            identificationArea1.Dock = DockStyle.Top;
            identificationArea1.Location = new Point(0, 0);
            guiManager.SetManagedByGuiFramework(identificationArea1, true);
            identificationArea1.Name = "identificationArea1";
            identificationArea1.Size = new Size(1024, 79);
            identificationArea1.TabIndex = 0;
            // 
            // actionArea
            // 
            actionArea.ButtonSet = ButtonSet.OkCancelApply;
            actionArea.DefaultButton = SessionAction.Ok;
            actionArea.Dock = DockStyle.Top;
            actionArea.Location = new Point(0, 0);
            guiManager.SetManagedByGuiFramework(actionArea, true);
            actionArea.Name = "actionArea";
            actionArea.Size = new Size(1024, 45);
            actionArea.TabIndex = 0;
            // 
            // toolstripApplication
            // 
            toolstripApplication.Items.AddRange(new ToolStripItem[]
            {
                toolbuttonSetTopology,
                toolStripSeparator1,
                toolbuttonUpdateDevicePathFile,
                toolbuttonSelectSegment,
                toolbuttonImportDeviceTags,
                toolStripSeparator2,
                toolbuttonExport,
                toolbuttonReportDesigner,
                toolbuttonReportPreview
            });
            toolstripApplication.Location = new Point(0, 0);
            toolstripApplication.Name = "toolstripApplication";
            toolstripApplication.Size = new Size(935, 25);
            toolstripApplication.TabIndex = 1;
            // 
            // toolbuttonSetTopology
            // 
            toolbuttonSetTopology.Image = (Image)resources.GetObject("toolbuttonSetTopology.Image");
            toolbuttonSetTopology.Name = "toolbuttonSetTopology";
            toolbuttonSetTopology.Size = new Size(23, 22);
            toolbuttonSetTopology.Click += new EventHandler(toolSetTopology_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            // 
            // toolbuttonUpdateDevicePathFile
            // 
            toolbuttonUpdateDevicePathFile.Image = (Image)resources.GetObject("toolbuttonUpdateDevicePathFile.Image");
            toolbuttonUpdateDevicePathFile.Name = "toolbuttonUpdateDevicePathFile";
            toolbuttonUpdateDevicePathFile.Size = new Size(23, 22);
            toolbuttonUpdateDevicePathFile.Click += new EventHandler(toolUpdateDevicePath_Click);
            // 
            // toolbuttonSelectSegment
            // 
            toolbuttonSelectSegment.Image = (Image)resources.GetObject("toolbuttonSelectSegment.Image");
            toolbuttonSelectSegment.Name = "toolbuttonSelectSegment";
            toolbuttonSelectSegment.Size = new Size(23, 22);
            toolbuttonSelectSegment.Click += new EventHandler(toolSelectSegment_Click);
            // 
            // toolbuttonImportDeviceTags
            // 
            toolbuttonImportDeviceTags.Image = (Image)resources.GetObject("toolbuttonImportDeviceTags.Image");
            toolbuttonImportDeviceTags.Name = "toolbuttonImportDeviceTags";
            toolbuttonImportDeviceTags.Size = new Size(23, 22);
            toolbuttonImportDeviceTags.Click += new EventHandler(toolbuttonImportDeviceTags_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 25);
            // 
            // toolbuttonExport
            // 
            toolbuttonExport.Image = (Image)resources.GetObject("toolbuttonExport.Image");
            toolbuttonExport.Name = "toolbuttonExport";
            toolbuttonExport.Size = new Size(23, 22);
            toolbuttonExport.Click += new EventHandler(toolExport_Click);
            // 
            // toolbuttonReportDesigner
            // 
            toolbuttonReportDesigner.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolbuttonReportDesigner.Name = "toolbuttonReportDesigner";
            toolbuttonReportDesigner.Size = new Size(145, 22);
            toolbuttonReportDesigner.Text = "Report Designer *DEBUG*";
            toolbuttonReportDesigner.Visible = false;
            toolbuttonReportDesigner.Click += new EventHandler(toolReportDesigner_Click);
            // 
            // toolbuttonReportPreview
            // 
            toolbuttonReportPreview.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolbuttonReportPreview.Name = "toolbuttonReportPreview";
            toolbuttonReportPreview.Size = new Size(140, 22);
            toolbuttonReportPreview.Text = "Report Preview *DEBUG*";
            toolbuttonReportPreview.Visible = false;
            toolbuttonReportPreview.Click += new EventHandler(toolReportPreview_Click);
            // 
            // OfflineGui
            // 
            Name = "OfflineGui";
            panelIdentificationArea.ResumeLayout(false);
            panelIdentificationArea.PerformLayout();
            panelUserToolbar.ResumeLayout(false);
            panelUserToolbar.PerformLayout();
            panelContent.ResumeLayout(false);
            panelActionArea.ResumeLayout(false);
            panelActionArea.PerformLayout();
            ((ISupportInitialize)tabControl).EndInit();
            tabControl.ResumeLayout(false);
            tabAlvatecSettings.ResumeLayout(false);
            tabAlvatecSettings.PerformLayout();
            advancedPanel1.ResumeLayout(false);
            advancedPanel1.PerformLayout();
            ((ISupportInitialize)paramSectCheckResult).EndInit();
            paramSectCheckResult.ResumeLayout(false);
            paramSectCheckResult.PerformLayout();
            ((ISupportInitialize)universalLabel1).EndInit();
            ((ISupportInitialize)btnCheckConnection).EndInit();
            ((ISupportInitialize)parameterSection1).EndInit();
            parameterSection1.ResumeLayout(false);
            parameterSection1.PerformLayout();
            ((ISupportInitialize)numericTextbox1).EndInit();
            ((ISupportInitialize)textboxProxyAddress).EndInit();
            ((ISupportInitialize)enumsProxyType).EndInit();
            ((ISupportInitialize)paramSectSettings).EndInit();
            paramSectSettings.ResumeLayout(false);
            paramSectSettings.PerformLayout();
            ((ISupportInitialize)numTextboxIpPort).EndInit();
            ((ISupportInitialize)textboxIpAddress).EndInit();
            ((ISupportInitialize)enumRadioGroup1).EndInit();
            ((ISupportInitialize)textboxAlvatecTag).EndInit();
            tabProjectBuilder.ResumeLayout(false);
            ((ISupportInitialize)prmProjectBuilderControl).EndInit();
            toolstripApplication.ResumeLayout(false);
            toolstripApplication.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Called on each builder event and each tab change. It sets only Enabled, never Visible.
        /// </summary>
        private void UpdateToolbar()
        {
            toolbuttonExport.Enabled = _toolExportEnabled;

            // Export follows the project builder's flag on every tab. The segment, device path and
            // tag buttons work only while the topology tab is selected.
            if (tabControl.SelectedTabPage == tabProjectBuilder)
            {
                toolbuttonSelectSegment.Enabled = _toolSelectSegmentEnabled;
                toolbuttonUpdateDevicePathFile.Enabled = true; // always enabled
                // Importing tags uses the same flag as segment selection, so both buttons turn on
                // and off together.
                toolbuttonImportDeviceTags.Enabled = _toolSelectSegmentEnabled;
            }
            else
            {
                // On the settings tab these three buttons are always off, whatever the cached
                // flags say.
                toolbuttonSelectSegment.Enabled = false;
                toolbuttonUpdateDevicePathFile.Enabled = false;
                toolbuttonImportDeviceTags.Enabled = false;
            }
        }

        private void prmProjectBuilderControl_UpdateToolbar(object sender, PRMControl.UpdateToolbarEventArgs e)
        {
            // The flags are cached so that a tab change can reapply them without a new event from
            // the project builder.
            _toolExportEnabled = e.ExportEnabled;
            _toolSelectSegmentEnabled = e.SelectSegmentEnabled;
            UpdateToolbar();
        }

        private void toolExport_Click(object sender, EventArgs e)
        {
            // Export works from either tab, because its Enabled state does not depend on the
            // selected tab.
            prmProjectBuilderControl.Export();
        }

        private void toolReportDesigner_Click(object sender, EventArgs e)
        {
            // This button is hidden in the constructor, so this handler runs only if the button is
            // made visible again.
            prmProjectBuilderControl.ShowReportDesigner();
        }

        private void toolUpdateDevicePath_Click(object sender, EventArgs e)
        {
            // This button opens the builder's project comparison dialog.
            prmProjectBuilderControl.CompareProjectDialog();
        }

        private void toolSelectSegment_Click(object sender, EventArgs e)
        {
            // Reachable only on the topology tab while the cached segment flag is true.
            prmProjectBuilderControl.SelectSegment();
        }

        private void toolReportPreview_Click(object sender, EventArgs e)
        {
            // Like the report designer button, this one is hidden in the constructor.
            prmProjectBuilderControl.PreviewDocumentation();
        }

        private void tabControl_SelectedTabPageChanged(object sender, TabPageEventArgs e)
        {
            // This reapplies the cached button states for the newly selected tab.
            UpdateToolbar();
        }


        private void toolSetTopology_Click(object sender, EventArgs e)
        {
            // With no connection the user only sees an error box, and no command is started.
            if (guiManager.ConnectionState == ConnectionState.Offline)
            {
                // No callback is passed, so closing this box ends the flow.
                guiManager.InteractionManager.ShowFdtMessageBox(
                    new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.SetTopology.NoConnection.Title", "2100982a-3ff8-4a2d-9979-80e9bec0a3d9",
                        "Set Topology",
                        "Message Box title when set topology button is pressed, but DTM has no connection set"),
                    new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.SetTopology.NoConnection.Text", "15110787-447c-449d-9752-3b1f1fe5dd04",
                        "Set Topology to ALVATEC requires communication allowed on the DTM.\r\nPlease connect the DTM.",
                        "Message Box text when set topology button is pressed, but DTM has no connection set"),
                    MessageBoxIcon.Hand, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, null);
            }
            else
            {
                // The default button is Cancel (Button2). The answer is handled in
                // SetTopologyMessageBoxClosed, which is passed as the callback, so nothing after
                // this call waits for it.
                guiManager.InteractionManager.ShowFdtMessageBox(
                    new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.SetTopologyTitle", "ecde16a4-bac2-48de-a899-efe654a6e71a",
                        "Set Topology",
                        "Messagebox title set topology"),
                    new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.SetTopologyText", "f271b39b-b0a7-45dc-b86a-724f4d70d90b",
                        "You are going to write the configured topology to the QuameRen Diagnostic Server.\r\nThe QuameRen Diagnostic Server will provide Alarm Data for all ADMs configured at the topology.",
                        "Messagebox text set topology"),
                    MessageBoxIcon.Question, MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button2,
                    SetTopologyMessageBoxClosed);
            }
        }

        private void SetTopology()
        {
            // Runs the command bound to this button in the constructor.
            commandExecuter.ExecuteControlCommand(toolbuttonSetTopology);
        }

        private void SetTopologyMessageBoxClosed(object sender, DialogClosedEventArgs e)
        {
            // Cancel or any other result ends the flow without writing. Any nonzero bit of the
            // three-flag mask counts as pending. For example, if only IsAnyItemDirty is set, the
            // AND is nonzero, so the apply prompt appears instead of the write.
            if (e.DialogResult == DialogResult.OK)
            {
                // Q: dirty data?
                if ((guiManager.SessionState & (ConnectionStateBits.IsAnyItemDirty | ConnectionStateBits.IsAnyItemCheckedWithWarnings | ConnectionStateBits.IsAnyItemCheckedWithErrors)) != 0)
                {
                    // This prompt's default is OK (Button1), unlike the first confirmation.
                    guiManager.InteractionManager.ShowFdtMessageBox(
                        new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.SetTopologyApplyTitle", "94fa645b-2587-4f42-8614-58743821a0a6",
                            "Set Topology",
                            "Messagebox title apply topology"),
                        new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.SetTopologyApplyText", "4e309f00-3ba3-4d68-84d7-f54a113ebb2d",
                            "Modified data will be applied before new topology will be set. Do you want to continue?",
                            "Messagebox text apply topology"),
                        MessageBoxIcon.Question, MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button1,
                        SetTopologyApplyMessageBoxClosed);
                    // The write then continues from SetTopologyApplyMessageBoxClosed, so it must
                    // not also run here.
                    return;
                }

                // Reached only when none of the three bits is set, so the topology is written
                // without applying first.
                SetTopology();
            }
        }

        private void SetTopologyApplyMessageBoxClosed(object sender, DialogClosedEventArgs e)
        {
            // Apply runs only after OK, because of the short-circuit. If Apply returns false, the
            // topology is not written.
            if (e.DialogResult == DialogResult.OK && Apply())
            {
                SetTopology();
            }
        }

        #region CommandControl eventhandling

        /// <summary>
        /// This is registered only for toolbuttonSetTopology, so commandControl is that
        /// ToolStripItem.
        /// </summary>
        private void toolSetTopology_StateChanged(object commandControl, bool visible, bool enabled)
        {
            (commandControl as ToolStripItem).Visible = visible;
            (commandControl as ToolStripItem).Enabled = enabled;
        }

        private void toolSetTopology_PropertiesChanged(object commandControl, BaseSubscriptionID id, BrinoLin.BasicDataTypes.LocalizedStringValue val)
        {
            // The resource manager is fetched on every call, so the texts follow the provider's
            // current manager.
            IResourceManager resourceManager = resourceManagerProvider.ResourceManager;

            switch (id)
            {
                // Other subscription ids are ignored. The value is a resource key that is looked
                // up in the current resource manager.
                case BaseSubscriptionID.Text_Text:
                    (commandControl as ToolStripItem).Text = resourceManager.GetString(val.Value);
                    break;
                case BaseSubscriptionID.Text_Description:
                    (commandControl as ToolStripItem).ToolTipText = resourceManager.GetString(val.Value);
                    break;
            }
        }

        #endregion CommandControl eventhandling

        #region Importer handling

        private bool Apply()
        {
            // Runs the same default action as the action area's OK button. Its result tells
            // whether the changes were applied.
            return guiManager.InteractionManager.ExecuteDefaultAction();
        }
        #endregion Importer handling

        #region localizable ResourceManager stuff

        protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
        {
            // The base initialization runs first, so the resource manager provider is ready before
            // the toolbar texts are read from it.
            base.OnResourceManagerProviderInitialization(sender, e);

            // Only these four texts are set here. The Set Topology text and tooltip come from the
            // command callback, and the two hidden buttons keep their designer text.
            toolbuttonUpdateDevicePathFile.Text = resourceManagerProvider.ResourceManager.GetString("AlvatecForPrm.OfflineGui.Strings", "Toolbar.ReadDevicePathFile", "9a316f51-7916-4856-b991-052039bbb919", "Read Device Path File...", "Toolbar ReadDevicePathFile");
            toolbuttonSelectSegment.Text = resourceManagerProvider.ResourceManager.GetString("AlvatecForPrm.OfflineGui.Strings", "Toolbar.SelectSegment", "7af8183d-db7f-43e8-8fbe-b9b72770f990", "Select FF-H1 Segments for ADM...", "Toolbar SelectSegment");
            toolbuttonExport.Text = resourceManagerProvider.ResourceManager.GetString("AlvatecForPrm.OfflineGui.Strings", "Toolbar.Export", "0aade149-06db-46d1-a120-2523dc2c360f", "Export for PRM...", "Toolbar Export");
            toolbuttonImportDeviceTags.Text = resourceManagerProvider.ResourceManager.GetString("AlvatecForPrm.OfflineGui.Strings", "Toolbar.ReadDeviceTags", "089c839e-870b-42c6-a02d-35957ee9ee93", "Import Device Tags...", "Toolbar ReadDeviceTags");
        }

        #endregion localizable ResourceManager stuff

        private void toolbuttonImportDeviceTags_Click(object sender, EventArgs e)
        {
            // Like segment selection, this is enabled only on the topology tab while the cached
            // segment flag is true.
            prmProjectBuilderControl.ImportDeviceTags();
        }

    }
}
