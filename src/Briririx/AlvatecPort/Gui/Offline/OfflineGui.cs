/*
 * Shows the offline view of the port: the transducer-block panel with its block-mode task pane
 * when the com-port address parses to a Dgw port type, and a localized not-supported message
 * otherwise. The constructor builds the controls, hooks the GUI manager's Initialized and Release
 * events and sets the first layout from an empty port type. Once initialized, an observer
 * subscribed to AddressInformation.ComPort feeds each changed value into portType and re-runs
 * UpdateVisibility. On release the observer is unhooked, cleared and released. The caption and the
 * message text are filled in when the resource manager becomes available.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;

using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.MessageArea;

namespace Briririx.AlvatecPort.Gui.Offline
{
    public partial class OfflineGui : BaseForm
    {
        #region Data members
        /// <summary>
        /// Lives as long as the form: it is given its subscription and registered with the data
        /// access manager in guiManager_Initialized, and cleared and released in
        /// guiManager_Release.
        /// </summary>
        Observer observer = new Observer();
        #endregion

        #region Controls
        private Briririx.ZenraFen.Controls.FFTargetModeSelector modeBlockSelector;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelControls;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane taskPane;
        private PrireLin.Components.GUI.NativeControls.CollapsibleSplitter splitter;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando expandoBlockMode;
        private Briririx.ZenraFen.Controls.IdentificationAreaOffline identificationAreaOffline;
        private PrireLin.Frameworks.GUIBase.StandardControls.ActionArea actionArea;
        private Briririx.ZenraFen.Controls.Offline.TBIO tbio;
        private PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController dtmFunctionController;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelModeBlock;
        private PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea messageAreaContent;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelZenraFen;
        private System.ComponentModel.IContainer components;
        #endregion
        #region Private members
        /// <summary>
        /// Holds the last com-port string received. Only Observer_Update writes it and only
        /// UpdateVisibility reads it.
        /// </summary>
        private string portType = string.Empty;
        #endregion

        #region Subscriptions
        /// <summary>
        /// Ids passed to the observer; each data path subscription needs its own value.
        /// </summary>
        private enum Subscriptions
        {
            /// <summary>
            /// Observer_Update compares each update's ClientReference with this value, so it must
            /// match the id passed to AddSubscription.
            /// </summary>
            PortType = 1001
        }
        #endregion

        public OfflineGui()
        {
            // Runs first because UpdateVisibility below toggles panelZenraFen and
            // messageAreaContent, which are created here.
            InitializeComponent();
            guiManager.Initialized += new EventHandler(guiManager_Initialized);
            // Pairs with Initialized: the observer set up on initialization is torn down in this
            // handler.
            guiManager.Release += new EventHandler(guiManager_Release);

            // Runs before any observer data arrives, so the first layout comes from the initial
            // empty port type.
            UpdateVisibility();
            PrireLin.Frameworks.GUIBaseModule.GuiBaseControlPort.ForceRealReference();
        }

        protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
        {
            base.OnResourceManagerProviderInitialization(sender, e);

            // Each lookup below passes a resource name, a key, an id, a fallback text and a
            // description, with no format arguments.
            BrinoLin.Infrastructure.Localization.IResourceManager rm = this.resourceManagerProvider.ResourceManager;
            // Replaces the designer caption "Block Mode" with the localized text, which falls back
            // to "IO Transducer".
            expandoBlockMode.Text = rm.GetString("Adm2Controls.Strings", "AlvatecPort.Caption.BlockMode.IOTransducer", "91212afd-b153-463e-a26c-cb0926564dab", "IO Transducer", "AlvatecPort OfflineGui: Caption used for the IO Transducer Block Mode Expando", new object[0]);

            // The message is added once the resources are ready, but it is only visible when the
            // port is not a gateway port.
            this.messageAreaContent.Messages.Add(new MessageTemplate(
                rm.GetString("Adm2Controls.Strings", "AlvatecPort.Message.NotSupportedOffline.Title", "272a938f-a2f5-4e05-804a-2eaeb8afe051", "Not supported", "Message title when OfflineGui is not supported: ALVATEC Port not configured as DGW", new object[0]),
                rm.GetString("Adm2Controls.Strings", "AlvatecPort.Message.NotSupportedOffline.Text", "3c8b1431-e49d-4900-90f3-51c76218da0d", "The Offline Parameterization is not supported.", "Message text when OfflineGui is not supported: ALVATEC Port not configured as DGW", new object[0]),
                PrireLin.Components.GUI.NativeControls.MessageArea.MessageLayout.TextOnly
                ));
        }

        #region Events
        private void guiManager_Initialized(object sender, EventArgs e)
        {
            // Detaches itself so the subscription is set up only once, even if Initialized is
            // raised again.
            guiManager.Initialized -= new EventHandler(guiManager_Initialized);
            // The subscription id ties updates from AddressInformation.ComPort back to the port
            // type.
            observer.AddSubscription((int)Subscriptions.PortType, new DataPath("AddressInformation.ComPort"));
            // The observer is enabled and its handler attached before it is handed to the data
            // access manager.
            observer.Enabled = true;
            observer.Update += new ObserverUpdateEventHandler(Observer_Update);
            dataAccessManager.AddObserver(observer);
        }

        private void guiManager_Release(object sender, EventArgs e)
        {
            // Detaches itself so a repeated Release does not clear and release the observer twice.
            guiManager.Release -= new EventHandler(guiManager_Release);
            // Detaches the handler before clearing and releasing, so no update reaches the form
            // during teardown.
            observer.Update -= new ObserverUpdateEventHandler(Observer_Update);
            // The com-port subscription is dropped before the observer itself is released.
            observer.Clear();
            observer.Release();
        }
        #endregion

        /// <summary>
        /// The port address (AddressInformation.ComPort) decides which view is shown.
        /// </summary>
        private void Observer_Update(object sender, ObserverUpdateEventArgs e)
        {
            // One update batch may hold several entries. Only changed values of the port-type
            // subscription are applied, and UpdateVisibility runs once for each such entry.
            foreach (BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.SubscriptionData update in e.Updates)
            {
                if (update.ClientReference == (int)Subscriptions.PortType && update.ValueChanged)
                {
                    // The cast requires the update to carry a StringValue.
                    portType = ((BrinoLin.BasicDataTypes.StringValue)update.Value).Value;
                    UpdateVisibility();
                }
            }
        }

        private void UpdateVisibility()
        {
            bool visible = true;

            // A null port type leaves the gateway panel visible; the initial empty string is not
            // null, so it still goes through PortAddress.
            if (portType != null)
            {
                Briririx.DataTypes.ALVATECTopology.PortAddress addr = new Briririx.DataTypes.ALVATECTopology.PortAddress(this.portType);
                // Any port type other than Dgw, as parsed by PortAddress, hides the gateway panel
                // and shows the not-supported message.
                visible = (addr.PortType == Briririx.DataTypes.ALVATECTopology.PortAddress.EnumPortType.Dgw);
            }

            // Exactly one of the two views is shown: the gateway panel or the not-supported
            // message.
            panelZenraFen.Visible = visible;
            this.messageAreaContent.Visible = !visible;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes designer components only when called from Dispose, not from the finalizer.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panelZenraFen and messageAreaContent both dock Fill inside panelContent, so
        /// UpdateVisibility, which shows only one of them, decides what fills the content area.
        /// Inside panelZenraFen the left task pane holds the block-mode selector bound to
        /// MODE_BLK.TARGET, with panelModeBlock as its root path provider. It sits beside tbio on
        /// TransducerBlockIO, with the collapsible splitter between the two.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tbio = new Briririx.ZenraFen.Controls.Offline.TBIO();
            this.identificationAreaOffline = new Briririx.ZenraFen.Controls.IdentificationAreaOffline();
            this.actionArea = new PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
            this.dtmFunctionController = new PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController(this.components);
            this.panelControls = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.taskPane = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane();
            this.expandoBlockMode = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando();
            this.panelModeBlock = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.modeBlockSelector = new Briririx.ZenraFen.Controls.FFTargetModeSelector();
            this.splitter = new PrireLin.Components.GUI.NativeControls.CollapsibleSplitter();
            this.messageAreaContent = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea();
            this.panelZenraFen = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.panelIdentificationArea.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.panelActionArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbio)).BeginInit();
            this.panelControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskPane)).BeginInit();
            this.taskPane.SuspendLayout();
            this.expandoBlockMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelModeBlock)).BeginInit();
            this.panelModeBlock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modeBlockSelector)).BeginInit();
            this.panelZenraFen.SuspendLayout();
            this.SuspendLayout();
            // 
            // interactionManager
            // 
            this.interactionManager.DefaultControl = this.actionArea;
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
            this.panelIdentificationArea.Controls.Add(this.identificationAreaOffline);
            this.panelIdentificationArea.Size = new System.Drawing.Size(928, 79);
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
            this.panelContent.Location = new System.Drawing.Point(0, 114);
            this.panelContent.Size = new System.Drawing.Size(928, 474);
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
            this.tbio.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.tbio, true);
            this.tbio.Name = "tbio";
            this.tbio.Size = new System.Drawing.Size(711, 472);
            this.tbio.TabIndex = 0;
            // 
            // identificationAreaOffline
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationAreaOffline, true);
            this.identificationAreaOffline.AutoSize = true;
            this.identificationAreaOffline.BackColor = System.Drawing.Color.White;
            this.identificationAreaOffline.Dock = System.Windows.Forms.DockStyle.Top;
            this.identificationAreaOffline.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.identificationAreaOffline, true);
            this.identificationAreaOffline.Name = "identificationAreaOffline";
            this.identificationAreaOffline.Size = new System.Drawing.Size(928, 79);
            this.identificationAreaOffline.TabIndex = 0;
            // 
            // actionArea
            // 
            this.actionArea.ButtonSet = PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.YesNo;
            this.actionArea.ButtonSize = new System.Drawing.Size(100, 23);
            this.actionArea.CancelButton = PrireLin.Frameworks.GUIBase.SessionAction.No;
            this.actionArea.DefaultButton = PrireLin.Frameworks.GUIBase.SessionAction.Yes;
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
            // panelControls
            // 
            this.panelControls.AutoScroll = true;
            this.panelControls.Controls.Add(this.tbio);
            this.panelControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControls.Location = new System.Drawing.Point(215, 0);
            this.panelControls.Name = "panelControls";
            this.panelControls.Size = new System.Drawing.Size(711, 472);
            this.panelControls.TabIndex = 1;
            // 
            // taskPane
            // 
            this.taskPane.AutoScrollMargin = new System.Drawing.Size(12, 12);
            this.taskPane.Dock = System.Windows.Forms.DockStyle.Left;
            this.taskPane.Expandos.AddRange(new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando[] {
            this.expandoBlockMode});
            this.taskPane.Location = new System.Drawing.Point(0, 0);
            this.taskPane.Name = "taskPane";
            this.taskPane.Size = new System.Drawing.Size(210, 472);
            this.taskPane.TabIndex = 2;
            this.taskPane.Text = "taskPane";
            // 
            // expandoBlockMode
            // 
            this.expandoBlockMode.Animated = false;
            this.expandoBlockMode.AutoLayout = true;
            this.expandoBlockMode.Items.AddRange(new System.Windows.Forms.Control[] {
            this.panelModeBlock});
            this.expandoBlockMode.Location = new System.Drawing.Point(12, 12);
            this.expandoBlockMode.Name = "expandoBlockMode";
            this.expandoBlockMode.Size = new System.Drawing.Size(186, 68);
            this.expandoBlockMode.SizeMode = PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.FixedHeight;
            this.expandoBlockMode.TabIndex = 0;
            this.expandoBlockMode.Text = "Block Mode";
            // 
            // panelModeBlock
            // 
            this.panelModeBlock.AutoSize = true;
            this.panelModeBlock.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelModeBlock.Controls.Add(this.modeBlockSelector);
            this.panelModeBlock.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("TransducerBlockIO");
            this.panelModeBlock.DataPathValid = true;
            this.panelModeBlock.Location = new System.Drawing.Point(13, 33);
            this.panelModeBlock.Name = "panelModeBlock";
            this.panelModeBlock.Size = new System.Drawing.Size(160, 24);
            this.panelModeBlock.TabIndex = 0;
            // 
            // modeBlockSelector
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.modeBlockSelector, true);
            this.modeBlockSelector.AutoSize = true;
            this.modeBlockSelector.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MODE_BLK.TARGET");
            this.modeBlockSelector.DataPathValid = true;
            this.modeBlockSelector.Dock = System.Windows.Forms.DockStyle.Top;
            this.modeBlockSelector.GroupOptions.Size = new System.Drawing.Size(78, 0);
            this.modeBlockSelector.KeepSizeWhenNotSubscribed = true;
            this.modeBlockSelector.LabelSettings.Width = 50;
            this.modeBlockSelector.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.modeBlockSelector.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.modeBlockSelector, true);
            this.modeBlockSelector.Name = "modeBlockSelector";
            this.modeBlockSelector.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.modeBlockSelector.RootPathProvider = this.panelModeBlock;
            this.modeBlockSelector.Size = new System.Drawing.Size(160, 24);
            this.modeBlockSelector.TabIndex = 1;
            // 
            // splitter
            // 
            this.splitter.BackgroundStyle = PrireLin.Components.GUI.NativeControls.CollapsibleSplitterBackground.Blended;
            this.splitter.Location = new System.Drawing.Point(210, 0);
            this.splitter.Name = "splitter";
            this.splitter.ShowArrows = true;
            this.splitter.Size = new System.Drawing.Size(5, 472);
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
            this.messageAreaContent.Size = new System.Drawing.Size(926, 472);
            this.messageAreaContent.TabIndex = 0;
            // 
            // panelZenraFen
            // 
            this.panelZenraFen.Controls.Add(this.panelControls);
            this.panelZenraFen.Controls.Add(this.splitter);
            this.panelZenraFen.Controls.Add(this.taskPane);
            this.panelZenraFen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelZenraFen.Location = new System.Drawing.Point(0, 0);
            this.panelZenraFen.Name = "panelZenraFen";
            this.panelZenraFen.Size = new System.Drawing.Size(926, 472);
            this.panelZenraFen.TabIndex = 0;
            // 
            // OfflineGui
            // 
            this.Name = "OfflineGui";
            this.Size = new System.Drawing.Size(928, 656);
            this.panelIdentificationArea.ResumeLayout(false);
            this.panelIdentificationArea.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.panelActionArea.ResumeLayout(false);
            this.panelActionArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbio)).EndInit();
            this.panelControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.taskPane)).EndInit();
            this.taskPane.ResumeLayout(false);
            this.expandoBlockMode.ResumeLayout(false);
            this.expandoBlockMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelModeBlock)).EndInit();
            this.panelModeBlock.ResumeLayout(false);
            this.panelModeBlock.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modeBlockSelector)).EndInit();
            this.panelZenraFen.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
