/*
 * Shows the transducer block IO panel and its block-mode controls only while a device is connected
 * whose port type and board type match the expected raw values, and a "not supported" message
 * otherwise. Four device values (board type, port type, write lock, ADM mode) are subscribed
 * through one Observer once the gui manager reports Initialized; Observer_Update in the other half
 * of this partial class stores them in fields and calls UpdateVisibility.
 * OnResourceManagerProviderInitialization builds the localized caption, the "not supported"
 * message and two header banners with their commands. UpdateVisibility reads the shared fields to
 * choose the content area, the banner states and the user-interface lock, and is also run on
 * connection and capability changes. guiManager_Release detaches the handlers and releases the
 * observer.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using PrireLin;
using PrireLin.Frameworks;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using Briririx.ZenraFen.Controls;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls.XPExplorerBar;
using System.Drawing;
#endregion


namespace Briririx.AlvatecPort.Gui.Online
{
    public partial class OnlineGui : BaseForm
    {
        #region Declare GUI Elements

        /// <summary>
        /// Bound to MODE_BLK.TARGET relative to the TransducerBlockIO root supplied by
        /// dataPathProviderBlockMode.
        /// </summary>
        private Briririx.ZenraFen.Controls.FFTargetModeSelector modeBlockSelector;
        private Briririx.ZenraFen.Controls.AlvatecPort.IdentificationAreaOnline identificationAreaOnline;
        private Briririx.ZenraFen.Controls.AlvatecPort.AlvatecPortIO tbio;
        private PrireLin.Frameworks.GUIBase.StandardControls.ActionArea actionArea;
        private PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController dtmFunctionController;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane taskPane;
        private PrireLin.Components.GUI.NativeControls.CollapsibleSplitter splitter;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando expandoBlockMode;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel modeBlockActual;
        /// <summary>
        /// messageAreaContent and panelZenraFen fill the same content panel, and UpdateVisibility
        /// always sets one visible and the other hidden.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea messageAreaContent;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelZenraFen;
        private PrireLin.Components.GUI.NativeControls.MessageArea.HeaderMessageArea headerMessageArea;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shared root path for modeBlockActual and modeBlockSelector, so their relative paths
        /// resolve under TransducerBlockIO.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Components.DataPathProviderComponent dataPathProviderBlockMode;
        #endregion

        /// <summary>
        /// These numbers are the subscription ids passed to observer.AddSubscription. Each one must
        /// be unique within the observer.
        /// </summary>
        private enum Subscriptions
        {
            /// <summary>
            /// Observer_Update casts each update's ClientReference back to this enum, so an id
            /// outside these four matches no case and its value is ignored.
            /// </summary>
            BoardType = 1000,
            PortType = 1001,
            WriteLock = 1002,
            AdmMode = 1003 
        }

        /// <summary>
        /// These are raw values compared against the subscribed device parameters: port type, board
        /// type, WRITE_LOCK_DM and ADM_MODE_DM.
        /// </summary>
        private const int PortTypeFieldbus = 3;
        private const int BoardTypeFF420 = 2;
        /// <summary>
        /// Example: if WRITE_LOCK_DM reports 2, the write-lock banner can be shown and the
        /// interface is locked; any other value, such as 1, counts as unlocked.
        /// </summary>
        private const int WriteLockOn = 2;
        private const int AdmModeFF = 2;

        /// <summary>
        /// Made enabled and handed to dataAccessManager in guiManager_Initialized, then cleared and
        /// released in guiManager_Release.
        /// </summary>
        private Observer observer = new Observer();
        /// <summary>
        /// These four fields start at 0 and are written only by Observer_Update, and only for
        /// I32Value updates; any other value type is skipped and the field keeps its previous
        /// value.
        /// </summary>
        private int boardType;
        private int portType;
        private int admMode;
        private int writeLock;

        #region Construction and Destruction
        /// <summary>
        /// The Initialized handler registers the subscriptions and the Release handler undoes them.
        /// </summary>
        public OnlineGui()
        {
            InitializeComponent();
            guiManager.Initialized += new EventHandler(guiManager_Initialized);
            guiManager.Release += new EventHandler(guiManager_Release);
            // This runs before the observer and the banners exist, so it can only set panel
            // visibility from the default field values.
            UpdateVisibility();
        }

        /// <summary>
        /// components holds dtmFunctionController and dataPathProviderBlockMode, which
        /// InitializeComponent creates with it as their container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tbio = new Briririx.ZenraFen.Controls.AlvatecPort.AlvatecPortIO();
            this.identificationAreaOnline = new Briririx.ZenraFen.Controls.AlvatecPort.IdentificationAreaOnline();
            this.actionArea = new PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
            this.dtmFunctionController = new PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController(this.components);
            this.taskPane = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane();
            this.expandoBlockMode = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando();
            this.modeBlockActual = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.dataPathProviderBlockMode = new PrireLin.Frameworks.GUIBase.StandardControls.Components.DataPathProviderComponent(this.components);
            this.modeBlockSelector = new Briririx.ZenraFen.Controls.FFTargetModeSelector();
            this.splitter = new PrireLin.Components.GUI.NativeControls.CollapsibleSplitter();
            this.messageAreaContent = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea();
            this.panelZenraFen = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.headerMessageArea = new PrireLin.Components.GUI.NativeControls.MessageArea.HeaderMessageArea();
            this.panelIdentificationArea.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.panelActionArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskPane)).BeginInit();
            this.taskPane.SuspendLayout();
            this.expandoBlockMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modeBlockActual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataPathProviderBlockMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeBlockSelector)).BeginInit();
            this.panelZenraFen.SuspendLayout();
            this.SuspendLayout();
            // 
            // guiManager
            // 
            this.guiManager.ApplicationType_ = PrireLin.Frameworks.GUIBase.ApplicationType.DeviceParameterization;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.InitialDelay = 2000;
            // 
            // messageArea
            // 
            this.messageArea.Size = new System.Drawing.Size(928, 9);
            // 
            // panelIdentificationArea
            // 
            this.panelIdentificationArea.AutoSize = true;
            this.panelIdentificationArea.Controls.Add(this.identificationAreaOnline);
            this.panelIdentificationArea.Size = new System.Drawing.Size(928, 50);
            // 
            // panelUserToolbar
            // 
            this.panelUserToolbar.Size = new System.Drawing.Size(839, 25);
            // 
            // panelContent
            // 
            this.panelContent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelContent.Controls.Add(this.panelZenraFen);
            this.panelContent.Controls.Add(this.messageAreaContent);
            this.panelContent.Location = new System.Drawing.Point(0, 85);
            this.panelContent.Size = new System.Drawing.Size(928, 503);
            // 
            // panelActionArea
            // 
            this.panelActionArea.AutoSize = true;
            this.panelActionArea.Controls.Add(this.actionArea);
            this.panelActionArea.Location = new System.Drawing.Point(0, 588);
            this.panelActionArea.Size = new System.Drawing.Size(928, 45);
            // 
            // tbio
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.tbio, true);
            this.tbio.AutoScroll = true;
            this.tbio.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("TransducerBlockIO");
            this.tbio.DataPathValid = true;
            this.tbio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbio.Location = new System.Drawing.Point(215, 9);
            this.guiManager.SetManagedByGuiFramework(this.tbio, true);
            this.tbio.Name = "tbio";
            this.tbio.Size = new System.Drawing.Size(711, 492);
            this.tbio.TabIndex = 0;
            // 
            // identificationAreaOnline
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationAreaOnline, true);
            this.identificationAreaOnline.AutoSize = true;
            this.identificationAreaOnline.BackColor = System.Drawing.Color.White;
            this.identificationAreaOnline.Dock = System.Windows.Forms.DockStyle.Top;
            this.identificationAreaOnline.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.identificationAreaOnline, true);
            this.identificationAreaOnline.Name = "identificationAreaOnline";
            this.identificationAreaOnline.Size = new System.Drawing.Size(928, 50);
            this.identificationAreaOnline.TabIndex = 0;
            // 
            // actionArea
            // 
            this.actionArea.ButtonSet = PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.UpdateCancel;
            this.actionArea.ButtonSize = new System.Drawing.Size(100, 23);
            this.actionArea.CancelButton = PrireLin.Frameworks.GUIBase.SessionAction.Cancel;
            this.actionArea.DefaultButton = PrireLin.Frameworks.GUIBase.SessionAction.Update;
            this.actionArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.actionArea.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.actionArea, true);
            this.actionArea.Name = "actionArea";
            this.actionArea.Size = new System.Drawing.Size(928, 45);
            this.actionArea.TabIndex = 0;
            // 
            // dtmFunctionController
            // 
            this.guiManager.SetManagedByGuiFramework(this.dtmFunctionController, true);
            // 
            // taskPane
            // 
            this.taskPane.AutoScrollMargin = new System.Drawing.Size(12, 12);
            this.taskPane.Dock = System.Windows.Forms.DockStyle.Left;
            this.taskPane.Expandos.AddRange(new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando[] {
            this.expandoBlockMode});
            this.taskPane.Location = new System.Drawing.Point(0, 0);
            this.taskPane.Name = "taskPane";
            this.taskPane.Size = new System.Drawing.Size(210, 501);
            this.taskPane.TabIndex = 2;
            this.taskPane.Text = "taskPane";
            // 
            // expandoBlockMode
            // 
            this.expandoBlockMode.Animated = false;
            this.expandoBlockMode.AutoLayout = true;
            this.expandoBlockMode.Items.AddRange(new System.Windows.Forms.Control[] {
            this.modeBlockActual,
            this.modeBlockSelector});
            this.expandoBlockMode.Location = new System.Drawing.Point(12, 12);
            this.expandoBlockMode.Name = "expandoBlockMode";
            this.expandoBlockMode.Size = new System.Drawing.Size(186, 92);
            this.expandoBlockMode.SizeMode = PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.FixedContentHeight;
            this.expandoBlockMode.TabIndex = 0;
            this.expandoBlockMode.Text = "Block Mode";
            // 
            // modeBlockActual
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.modeBlockActual, true);
            this.modeBlockActual.AutoSize = true;
            this.modeBlockActual.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MODE_BLK.ACTUAL");
            this.modeBlockActual.DataPathValid = true;
            this.modeBlockActual.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.U8;
            this.modeBlockActual.LabelOptions.Size = new System.Drawing.Size(78, 13);
            this.modeBlockActual.LabelSettings.Width = 50;
            this.modeBlockActual.Location = new System.Drawing.Point(13, 33);
            this.guiManager.SetManagedByGuiFramework(this.modeBlockActual, true);
            this.modeBlockActual.Name = "modeBlockActual";
            this.modeBlockActual.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 4);
            this.modeBlockActual.RootPathProvider = this.dataPathProviderBlockMode;
            this.modeBlockActual.Size = new System.Drawing.Size(160, 20);
            this.modeBlockActual.TabIndex = 0;
            // 
            // dataPathProviderBlockMode
            // 
            this.dataPathProviderBlockMode.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("TransducerBlockIO");
            this.dataPathProviderBlockMode.DataPathValid = true;
            // 
            // modeBlockSelector
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.modeBlockSelector, true);
            this.modeBlockSelector.AutoSize = true;
            this.modeBlockSelector.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MODE_BLK.TARGET");
            this.modeBlockSelector.DataPathValid = true;
            this.modeBlockSelector.GroupOptions.Size = new System.Drawing.Size(78, 0);
            this.modeBlockSelector.KeepSizeWhenNotSubscribed = true;
            this.modeBlockSelector.LabelSettings.Width = 50;
            this.modeBlockSelector.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.modeBlockSelector.Location = new System.Drawing.Point(13, 57);
            this.guiManager.SetManagedByGuiFramework(this.modeBlockSelector, true);
            this.modeBlockSelector.Name = "modeBlockSelector";
            this.modeBlockSelector.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.modeBlockSelector.RootPathProvider = this.dataPathProviderBlockMode;
            this.modeBlockSelector.Size = new System.Drawing.Size(160, 24);
            this.modeBlockSelector.TabIndex = 1;
            // 
            // splitter
            // 
            this.splitter.BackgroundStyle = PrireLin.Components.GUI.NativeControls.CollapsibleSplitterBackground.ToolBar;
            this.splitter.Location = new System.Drawing.Point(210, 0);
            this.splitter.Name = "splitter";
            this.splitter.ShowArrows = true;
            this.splitter.Size = new System.Drawing.Size(5, 501);
            this.splitter.TabIndex = 3;
            this.splitter.TabStop = false;
            // 
            // messageAreaContent
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.messageAreaContent, true);
            this.messageAreaContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageAreaContent.Location = new System.Drawing.Point(0, 0);
            this.messageAreaContent.Name = "messageAreaContent";
            this.messageAreaContent.Padding = new System.Windows.Forms.Padding(8, 16, 8, 16);
            this.messageAreaContent.Size = new System.Drawing.Size(926, 501);
            this.messageAreaContent.TabIndex = 0;
            // 
            // panelZenraFen
            // 
            this.panelZenraFen.Controls.Add(this.tbio);
            this.panelZenraFen.Controls.Add(this.headerMessageArea);
            this.panelZenraFen.Controls.Add(this.splitter);
            this.panelZenraFen.Controls.Add(this.taskPane);
            this.panelZenraFen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelZenraFen.Location = new System.Drawing.Point(0, 0);
            this.panelZenraFen.Name = "panelZenraFen";
            this.panelZenraFen.Size = new System.Drawing.Size(926, 501);
            this.panelZenraFen.TabIndex = 0;
            // 
            // headerMessageArea
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.headerMessageArea, true);
            this.headerMessageArea.AutoSize = true;
            this.headerMessageArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerMessageArea.Location = new System.Drawing.Point(215, 0);
            this.headerMessageArea.Name = "headerMessageArea";
            this.headerMessageArea.Size = new System.Drawing.Size(711, 9);
            this.headerMessageArea.TabIndex = 1;
            // 
            // OnlineGui
            // 
            this.Name = "OnlineGui";
            this.Size = new System.Drawing.Size(928, 656);
            this.panelIdentificationArea.ResumeLayout(false);
            this.panelIdentificationArea.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.panelActionArea.ResumeLayout(false);
            this.panelActionArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskPane)).EndInit();
            this.taskPane.ResumeLayout(false);
            this.expandoBlockMode.ResumeLayout(false);
            this.expandoBlockMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modeBlockActual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataPathProviderBlockMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeBlockSelector)).EndInit();
            this.panelZenraFen.ResumeLayout(false);
            this.panelZenraFen.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Resources and Visibility

        /// <summary>
        /// Builds the localized texts for this form and registers the two banner commands with
        /// commandExecuter, which guiManager_Release later unregisters.
        /// </summary>
        protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
        {
            base.OnResourceManagerProviderInitialization(sender, e);
            IResourceManager rm = this.resourceManagerProvider.ResourceManager;

            // If the localized string cannot be found, "IO Transducer" is used as the caption.
            this.expandoBlockMode.Text = rm.GetString("Adm2Controls.Strings", "AlvatecPort.Caption.BlockMode.IOTransducer",
                "60cad7cf-9a50-4d4d-95b9-97f60ac3430f",
                "IO Transducer",
                "AlvatecPort OnlineGui: Caption used for the IO Transducer Block Mode Expando");

            // This message is always present in messageAreaContent, and UpdateVisibility shows
            // that area in place of panelZenraFen when the port is not supported.
            this.messageAreaContent.Messages.Add(new MessageTemplate(
                rm.GetString("Adm2Controls.Strings", "AlvatecPort.Message.NotSupportedOnline.Title",
                "8310877d-0dc7-4b26-be01-77bc9c3b5c5b",
                "Not supported",
                "Message title when OnlineGui is not supported. ALVATEC Port is not ZENRAFEN or not connected to IO board"),

                    rm.GetString("Adm2Controls.Strings", "AlvatecPort.Message.NotSupportedOnline.Text",
                "9168505b-9020-45a5-ab55-c03d2d5548bc",
                "The Online Parameterization is not supported.",
                "Message text when OnlineGui is not supported. ALVATEC Port is not ZENRAFEN or not connected to IO board"),
                MessageLayout.Information));

            //Message template for write lock info
            cmdRemoveWriteLock = new MessageCommand(
                resourceManagerProvider.ResourceManager.GetString(
                    "Briririx.ZenraFen.Controls.Strings", "WriteLocked.RemoveWriteLockCommand",
                    "72f0cd79-1ef8-46d0-9a41-909d7eaab069", "Remove Writelock", 
                    "ALVATEC Port: Remove Writelock command text in Header Message Area. Shown when writelock is set"), 
                    commandExecuter.ExecuteControlCommand);
           
            // Binds the command to the RemoveWriteLock data path. The executer reports the
            // command's state through cmdRemoveWriteLock_StateChanged, and the registration has to
            // come before the commandExecuter indexer lookup below.
            commandExecuter.AddCommandExecutionControl(cmdRemoveWriteLock,
                new DataPath("RemoveWriteLock"), 
                cmdRemoveWriteLock_StateChanged);
             // The remove-write-lock command has to stay usable while LockUserInterface is in
             // effect, because the write lock is exactly what triggers that lock.
             commandExecuter[cmdRemoveWriteLock].ParameterState.IgnoreUserLock = true;
            // The template takes a caption, a text and an icon.
            messageTemplateWritelock = new MessageTemplate(
                resourceManagerProvider.ResourceManager.GetString(
                    "Briririx.ZenraFen.Controls.Strings", "WriteLocked.MessageAreaCaption",
                    "bad126ed-37c0-4ef0-9a3c-a3e05a5abc87", "Writelock!", "ALVATEC Port: Used when WRITE_LOCK is enabled in device."),
                resourceManagerProvider.ResourceManager.GetString(
                    "Briririx.ZenraFen.Controls.Strings", "WriteLocked.MessageAreaText",
                    "ef19dab4-e6a3-4f4a-b6d4-d5e399571d19",
                    "The Writelock in the device is set. All parameters are read only.", "ALVATEC Port: Used when WRITE_LOCK is enabled in device."),
                resourceManagerProvider.ResourceManager.GetImage(
                    "Resources.PrireLin.CommonImages", "IconStyle.Information", "e896043d-c755-43e3-acc6-17f0fa14fb86"));
            // Banners start hidden, and UpdateVisibility shows them from the observed device
            // values.
            this.messageTemplateWritelock.Visible = false;
            // Adding the command puts its action on the banner.
            this.messageTemplateWritelock.Commands.Add(cmdRemoveWriteLock);
            // InitializeComponent adds no header messages, so the write-lock banner is the first
            // entry and the mode banner added below is the second.
            this.headerMessageArea.Messages.Add(this.messageTemplateWritelock);
            
            //Message template for wrong mode info
            this.cmdChangeMode = new MessageCommand(
                resourceManagerProvider.ResourceManager.GetString(
                    "Briririx.ZenraFen.Controls.Strings", "WrongMode.SwitchToAlvatecMode",
                    "b735986c-5dd8-44a0-8111-84ca38a2c63a", "Set ALVATEC mode", "ALVATEC Port: Switch Mode to ALVATEC command text in Header Message Area. Shown when FF mode set"), 
                commandExecuter.ExecuteControlCommand);
            
            // Binds the mode command to the SwitchToAlvatecMode data path; its state arrives
            // through cmdChangeMode_StateChanged.
            commandExecuter.AddCommandExecutionControl(this.cmdChangeMode,
                new DataPath("SwitchToAlvatecMode"), 
                cmdChangeMode_StateChanged);
            // The switch-mode command ignores the user lock for the same reason: FF mode is one of
            // the conditions that locks the interface.
            commandExecuter[this.cmdChangeMode].ParameterState.IgnoreUserLock = true;

            messageTemplateMode = new MessageTemplate(
                resourceManagerProvider.ResourceManager.GetString(
                    "Briririx.ZenraFen.Controls.Strings", "WrongMode.MessageAreaCaption",
                    "7cc2ba78-bbbb-4234-b575-c6a890a48e81", "Wrong mode!", "ALVATEC Port: Header message title which is shown when DGW is set to FF mode"),
                resourceManagerProvider.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "WrongMode.MessageAreaText",
                    "08f01392-246f-4fe8-b0bb-c041257b61ab",
                    "The DGW is set to FF mode. All parameters are read only.", "ALVATEC Port: Header message text which is shown when DGW is set to FF mode."),
                    resourceManagerProvider.ResourceManager.GetImage(
                    "Resources.PrireLin.CommonImages", "IconStyle.Information", "7d9ef70e-5412-4f47-a3c8-99745f6a9409"));
            // This banner also starts hidden until FF mode is reported.
            this.messageTemplateMode.Visible = false;
            this.messageTemplateMode.Commands.Add(cmdChangeMode);
            // headerMessageArea now holds two messages, which lets UpdateVisibility get past its
            // Count >= 2 check and update the banners.
            this.headerMessageArea.Messages.Add(this.messageTemplateMode);
            // The banners exist only from this point on, so visibility is recomputed here so they
            // can reflect the current state.
            UpdateVisibility();
        }

        /// <summary>
        /// Registers the four subscriptions and attaches the remaining gui manager handlers.
        /// </summary>
        private void guiManager_Initialized(object sender, EventArgs e)
        {
            // The handler detaches itself, so the subscriptions are registered only once even if
            // Initialized is raised again.
            guiManager.Initialized -= new EventHandler(guiManager_Initialized);


            // These subscriptions feed the fields that UpdateVisibility checks.
            observer.AddSubscription((int)Subscriptions.BoardType,
                new DataPath("TransducerBlockIO.IOParameters.IO_BOARD_INFO.BOARD_TYPE"));
            observer.AddSubscription((int)Subscriptions.PortType,
                new DataPath("AddressInformation.PortType"));
            observer.AddSubscription((int)Subscriptions.WriteLock,
                 new DataPath("ResourceBlock.WRITE_LOCK_DM"));
            observer.AddSubscription(
                ((int)Subscriptions.AdmMode), 
                new DataPath("ResourceBlock.DgwResourceBlockParameters.ADM_MODE_DM"));
            // The Update handler is attached after Enabled is set but before the observer is
            // handed to dataAccessManager. This way no value delivered through the data access
            // manager is missed.
            observer.Enabled = true;

            // The capability and connection handlers are attached only here, so before Initialized
            // those changes do not trigger UpdateVisibility.
            observer.Update += new ObserverUpdateEventHandler(Observer_Update);
            guiManager.UserCapabilitiesChanged += new UserCapabilitiesChangedEventHandler(GuiManager_UserCapabilitiesChanged);
            guiManager.ConnectionStateChanged += new ConnectionStateChangedEventHandler(GuiManager_ConnectionStateChanged);
            // From here on, values arriving for the observer reach Observer_Update, which stores
            // them and calls UpdateVisibility.
            dataAccessManager.AddObserver(observer);
        }

        /// <summary>
        /// Capability changes affect banner visibility, so everything is recomputed.
        /// </summary>
        void GuiManager_UserCapabilitiesChanged(object sender, UserCapabilitiesChangedEventArgs e)
        {
            UpdateVisibility();
        }

        /// <summary>
        /// Connection changes decide whether the panel or the "not supported" message is shown.
        /// </summary>
        void GuiManager_ConnectionStateChanged(object sender, ConnectionStateChangedEventArgs e)
        {
            UpdateVisibility();
        }

        /// <summary>
        /// Recomputes three things from the shared fields and the gui manager state: which content
        /// area is shown, which header banners are shown and whether the interface is locked. It is
        /// called from the constructor, resource initialization, Observer_Update and both gui
        /// manager change handlers, and it can run repeatedly with the same result.
        /// </summary>
        private void UpdateVisibility()
        {
            if (null != this.guiManager)
            {
                // A connection state other than Connected or Disconnected leaves both content
                // areas as they were.
                if (guiManager.ConnectionState == ConnectionState.Connected)
                {
                    // The content panel is shown only when the port is of the fieldbus type (3)
                    // and the board is the FF420 (2). Both fields start at 0, so the "not
                    // supported" message is shown until both subscriptions deliver matching
                    // values.
                    bool visible = (this.portType == PortTypeFieldbus)
                        && (this.boardType == BoardTypeFF420);

                    // Example: portType 3 and boardType 2 show the panel; portType 3 with
                    // boardType still at 0 shows the "not supported" message.
                    this.panelZenraFen.Visible = visible;
                    this.messageAreaContent.Visible = !visible;
                }
                else if (guiManager.ConnectionState == ConnectionState.Disconnected)
                {
                    bool visible = false;
                    this.panelZenraFen.Visible = visible;
                    this.messageAreaContent.Visible = !visible;
                }
                
                // make sure task message isn't null
                if (((System.Collections.CollectionBase)(headerMessageArea.Messages)).Count >= 2)
                {
                    // Banner visibility is only recomputed for Operator and MaintenanceSupervisor
                    // users. For any other capability the banners keep their last state, which is
                    // false from creation.
                    if((guiManager.UserCapabilities == PrireLin.DataTypes.EUserCapabilities.Operator)
                        || (guiManager.UserCapabilities == PrireLin.DataTypes.EUserCapabilities.MaintenanceSupervisor))
                    {
                        // Example for an Operator: writeLock 2 and admMode 0 show only the
                        // write-lock banner; writeLock 2 and admMode 2 show both banners.
                        this.messageTemplateWritelock.Visible = (this.writeLock == WriteLockOn);
                        this.messageTemplateMode.Visible = (this.admMode == AdmModeFF);
                        //header no update when we are in read only state                    
                    }
                }
                // Editing is locked whenever either the write lock or FF mode is set, for every
                // user capability, even when the banners themselves are not refreshed for that
                // capability. Both flags start at 0, so the interface is unlocked until the
                // observer reports otherwise.
                if (this.writeLock == WriteLockOn || this.admMode == AdmModeFF)
                {
                    // Lock or unlock is called on every pass, even when neither flag has changed
                    // since the last call.
                    this.guiManager.LockUserInterface();
                }
                else
                {
                    this.guiManager.UnlockUserInterface();
                }
            }
            else
            {
                // Without a guiManager only the "not supported" message is shown, and the lock
                // state is left as it is.
                bool visible = false;
                this.panelZenraFen.Visible = visible;
                this.messageAreaContent.Visible = !visible;
            }
        }

        #endregion

        #region Event Handlers, Methods

        /// <summary>
        /// Undoes the registrations made in OnResourceManagerProviderInitialization and
        /// guiManager_Initialized.
        /// </summary>
        void guiManager_Release(object sender, EventArgs e)
        {
            // The handler detaches itself, so the teardown runs only once.
            guiManager.Release -= new EventHandler(guiManager_Release);

            // These remove the command registrations made in
            // OnResourceManagerProviderInitialization.
            commandExecuter.RemoveCommandExecutionControl(cmdChangeMode);
            commandExecuter.RemoveCommandExecutionControl(cmdRemoveWriteLock);

            guiManager.UserCapabilitiesChanged -= new UserCapabilitiesChangedEventHandler(GuiManager_UserCapabilitiesChanged);
            guiManager.ConnectionStateChanged -= new ConnectionStateChangedEventHandler(GuiManager_ConnectionStateChanged);

            // Detaching before Clear and Release keeps late updates from reaching a form that is
            // being torn down.
            this.observer.Update -= new ObserverUpdateEventHandler(Observer_Update);
            // The subscriptions are cleared before the observer is released.
            this.observer.Clear();
            this.observer.Release();
        }

        #endregion

        #region Write Lock Observer 
        /// <summary>
        /// These commands and templates are assigned in OnResourceManagerProviderInitialization,
        /// and the banner templates are then toggled by UpdateVisibility.
        /// </summary>
        private MessageCommand cmdRemoveWriteLock;
        private MessageCommand cmdChangeMode;
        private MessageTemplate messageTemplateWritelock;
        private MessageTemplate messageTemplateMode;

        /// <summary>
        /// The command is enabled only when the executer reports it as both visible and enabled.
        /// </summary>
        private void cmdRemoveWriteLock_StateChanged(Object commandObject, bool visible, bool enabled)
        {
            // Example: visible true and enabled false leaves the banner command disabled.
            this.cmdRemoveWriteLock.Enabled = visible && enabled;
        }

        /// <summary>
        /// The same visible-and-enabled rule applies to the switch-to-ALVATEC-mode command.
        /// </summary>
        private void cmdChangeMode_StateChanged(Object commandObject, bool visible, bool enabled)
        {
            this.cmdChangeMode.Enabled = visible && enabled;
        }
        #endregion

    }
}
