/*
 * Builds a form with a device navigation tree on the left, a header message area above a content
 * panel, and a reconnect command that shows messages about how reachable the directly
 * communicating Adm is. Once guiManager raises Initialized, the form creates the reconnect command
 * and an observer on two data paths. Observer updates either record a new status or rebuild the
 * message list from an enumeration. UpdateMessageArea then decides which message is visible from
 * the current status, the previous status and the address selected in the tree. On Release the
 * observer is released and the session may be reverted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using CoDIA;
using BrinoLin.BasicDataTypes;
using PrireLin.DataTypes;
using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application;
using BrinoLin.Services.Application.DataAccess;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Components;
using Briririx.DataTypes;
using Briririx.DataTypes.ZenraFen;
using Briririx.ZenraFen.Controls.DeviceNavigation;



namespace Briririx.ZenraFen.Controls
{
    public class DirectAdmCommBaseForm : BaseForm
    {
        // DataContainer Client References for observing directCommAdmReachable Data
        private const int ID_ADM_REACHABLE = 5000;
        /// <summary>
        /// Both IDs come back as data.ClientReference in directAdmObserver_Update, where they
        /// decide whether an update is a status value or the list of possible messages.
        /// </summary>
        private const int ID_ADM_REACHABLE_ENUM = 5001;

        private System.ComponentModel.IContainer components;
        private IdentificationAreaOnline identificationAreaOnline1;
        /// <summary>
        /// Latest status read from the ID_ADM_REACHABLE subscription; it holds its default value
        /// until the first changed update arrives.
        /// </summary>
        private DirectCommAdmStatusEnum directCommAdmStatus;
        private PrireLin.Frameworks.GUIBase.Observer directAdmObserver;
        /// <summary>
        /// Status that was current before the last changed status update. UpdateMessageArea uses it
        /// to tell a reconnect after a disconnect from other reconnects.
        /// </summary>
        private DirectCommAdmStatusEnum oldCommStatus;

        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane taskPane1;
        /// <summary>
        /// Protected, so derived forms can reach the function controller, the Adm tree and the
        /// segment panel directly.
        /// </summary>
        protected PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController dtmFunctionController;
        protected ZenraFenNavigationTreeviewDirectComm treeViewAdmSelector;
        protected AdvancedPanel advancedPanelSegment;
        private PrireLin.Components.GUI.NativeControls.CollapsibleSplitter collapsibleSplitter1;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando expandoDeviceNavigation;
        private HeaderMessageArea headerMessageArea;
        private MessageCommand cmdReconnect;

        public DirectAdmCommBaseForm()
        {
            // Child controls and guiManager settings must exist before the handlers below are
            // attached.
            InitializeComponent();

            // Nothing observer-based is set up here; that waits for Initialized, which builds the
            // command and the observer that need the resource manager and data access.
            guiManager.Initialized += new EventHandler(GuiManager_Initialized);
            guiManager.Release += new EventHandler(GuiManager_Release);
        }

        /// <summary>
        /// Disposes the designer container, which owns dtmFunctionController and
        /// treeViewAdmSelector, before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: panelContent docks the task pane left, then the splitter, the header
        /// message area on top and the segment panel filling the rest. The tree starts disabled and
        /// raises AdmSelectionChanged into UpdateMessageArea.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dtmFunctionController = new DtmFunctionController(this.components);
            this.identificationAreaOnline1 = new IdentificationAreaOnline();
            this.taskPane1 = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane();
            this.expandoDeviceNavigation = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando();
            this.treeViewAdmSelector = new Briririx.ZenraFen.Controls.DeviceNavigation.ZenraFenNavigationTreeviewDirectComm(this.components);
            this.collapsibleSplitter1 = new PrireLin.Components.GUI.NativeControls.CollapsibleSplitter();
            this.advancedPanelSegment = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.headerMessageArea = new PrireLin.Components.GUI.NativeControls.MessageArea.HeaderMessageArea();
            this.panelIdentificationArea.SuspendLayout();
            this.panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskPane1)).BeginInit();
            this.taskPane1.SuspendLayout();
            this.expandoDeviceNavigation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewAdmSelector)).BeginInit();
            this.SuspendLayout();
            // 
            // guiManager
            // 
            this.guiManager.ApplicationType_ = PrireLin.Frameworks.GUIBase.ApplicationType.StandardForm;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.InitialDelay = 2000;
            // 
            // messageArea
            // 
            this.messageArea.Size = new System.Drawing.Size(1048, 9);
            // 
            // panelIdentificationArea
            // 
            this.panelIdentificationArea.AutoSize = true;
            this.panelIdentificationArea.Controls.Add(this.identificationAreaOnline1);
            this.panelIdentificationArea.Size = new System.Drawing.Size(1048, 71);
            // 
            // panelUserToolbar
            // 
            this.panelUserToolbar.Size = new System.Drawing.Size(959, 25);
            // 
            // panelContent
            // 
            this.panelContent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelContent.Controls.Add(this.advancedPanelSegment);
            this.panelContent.Controls.Add(this.headerMessageArea);
            this.panelContent.Controls.Add(this.collapsibleSplitter1);
            this.panelContent.Controls.Add(this.taskPane1);
            this.panelContent.Location = new System.Drawing.Point(0, 106);
            this.panelContent.Size = new System.Drawing.Size(1048, 695);
            // 
            // panelActionArea
            // 
            this.panelActionArea.Location = new System.Drawing.Point(0, 801);
            this.panelActionArea.Size = new System.Drawing.Size(1048, 48);
            // 
            // dtmFunctionController
            // 
            this.guiManager.SetManagedByGuiFramework(this.dtmFunctionController, true);

            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationAreaOnline1, true);

            // 
            // identificationAreaOnline1
            // 
            this.identificationAreaOnline1.AutoSize = true;
            this.identificationAreaOnline1.BackColor = System.Drawing.Color.White;
            this.identificationAreaOnline1.Dock = System.Windows.Forms.DockStyle.Top;
            this.identificationAreaOnline1.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.identificationAreaOnline1, true);
            this.identificationAreaOnline1.Name = "identificationAreaOnline1";
            this.identificationAreaOnline1.Size = new System.Drawing.Size(1048, 71);
            this.identificationAreaOnline1.TabIndex = 0;
            // 
            // taskPane1
            // 
            this.taskPane1.AutoScrollMargin = new System.Drawing.Size(12, 12);
            this.taskPane1.Dock = System.Windows.Forms.DockStyle.Left;
            this.taskPane1.Expandos.AddRange(new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando[] {
            this.expandoDeviceNavigation});
            this.taskPane1.Location = new System.Drawing.Point(0, 0);
            this.taskPane1.Name = "taskPane1";
            this.taskPane1.Size = new System.Drawing.Size(208, 693);
            this.taskPane1.TabIndex = 10;
            this.taskPane1.Text = "taskPane1";
            // 
            // expandoDeviceNavigation
            // 
            this.expandoDeviceNavigation.AutoLayout = true;
            this.expandoDeviceNavigation.CanCollapse = false;
            this.expandoDeviceNavigation.CustomSettings.SpecialPadding = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Padding(1, 1, 1, 1);
            this.expandoDeviceNavigation.Items.AddRange(new System.Windows.Forms.Control[] {
            this.treeViewAdmSelector});
            this.expandoDeviceNavigation.Location = new System.Drawing.Point(12, 12);
            this.expandoDeviceNavigation.Name = "expandoDeviceNavigation";
            this.expandoDeviceNavigation.Size = new System.Drawing.Size(184, 669);
            this.expandoDeviceNavigation.SizeMode = PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.Elastic;
            this.expandoDeviceNavigation.SpecialGroup = true;
            this.expandoDeviceNavigation.TabIndex = 0;
            this.expandoDeviceNavigation.Text = "Device Navigation";
            // 
            // treeViewAdmSelector
            // 
            this.treeViewAdmSelector.DisabledSegmentSelectable = false;
            this.treeViewAdmSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewAdmSelector.Enabled = false;
            this.treeViewAdmSelector.Location = new System.Drawing.Point(2, 24);
            this.guiManager.SetManagedByGuiFramework(this.treeViewAdmSelector, true);
            this.treeViewAdmSelector.Name = "treeViewAdmSelector";
            this.treeViewAdmSelector.RequireUIMode = false;
            this.treeViewAdmSelector.Size = new System.Drawing.Size(180, 643);
            this.treeViewAdmSelector.TabIndex = 0;
            this.treeViewAdmSelector.VT.InheritNodeDisabledState = true;

            this.treeViewAdmSelector.AdmSelectionChanged += new EventHandler(treeViewAdmSelector_AdmSelectionChanged);
            // 
            // collapsibleSplitter1
            // 
            this.collapsibleSplitter1.BackgroundStyle = PrireLin.Components.GUI.NativeControls.CollapsibleSplitterBackground.Metro;
            this.collapsibleSplitter1.Location = new System.Drawing.Point(208, 0);
            this.collapsibleSplitter1.Name = "collapsibleSplitter1";
            this.collapsibleSplitter1.ShowArrows = true;
            this.collapsibleSplitter1.Size = new System.Drawing.Size(5, 693);
            this.collapsibleSplitter1.TabIndex = 12;
            this.collapsibleSplitter1.TabStop = false;
            // 
            // advancedPanelSegment
            // 
            this.advancedPanelSegment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedPanelSegment.Location = new System.Drawing.Point(213, 9);
            this.advancedPanelSegment.Name = "advancedPanelSegment";
            this.advancedPanelSegment.Size = new System.Drawing.Size(833, 684);
            this.advancedPanelSegment.TabIndex = 15;
            // 
            // headerMessageArea
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.headerMessageArea, true);
            this.headerMessageArea.AutoSize = true;
            this.headerMessageArea.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.headerMessageArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerMessageArea.Location = new System.Drawing.Point(213, 0);
            this.headerMessageArea.MessageSeperators = false;
            this.headerMessageArea.Name = "headerMessageArea";
            this.headerMessageArea.Size = new System.Drawing.Size(833, 9);
            this.headerMessageArea.TabIndex = 4;
            // 
            // DirectAdmCommBaseForm
            // 
            this.Name = "DirectAdmCommBaseForm";
            this.Size = new System.Drawing.Size(1048, 872);
            this.panelIdentificationArea.ResumeLayout(false);
            this.panelIdentificationArea.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskPane1)).EndInit();
            this.taskPane1.ResumeLayout(false);
            this.expandoDeviceNavigation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeViewAdmSelector)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Events

        private void GuiManager_Initialized(object sender, EventArgs e)
        {
            // Unhooked at once so the setup below runs only one time even if Initialized fires
            // again.
            guiManager.Initialized -= new EventHandler(GuiManager_Initialized);

            // cmdReconnect must exist before the observer starts, because rebuilding the message
            // list attaches it to the Disconnected message.
            cmdReconnect = new MessageCommand(
                resourceManagerProvider.ResourceManager.GetString(

                "Briririx.ZenraFen.Controls.Strings",
                "Dgw.HeaderErrorMessage.ReconnectCommand",
                "dd27b716-8140-4827-a3cd-98e3651434a0",
                "Reconnect",
                "Reconnect Command text in Header Message Area. Shown when no 'direct' ethernet connection can be established"),
                new EventHandler(CommandReconnect));

            // register CommandExecutionControl for the message area reconnect command
            commandExecuter.AddCommandExecutionControl(this.cmdReconnect, new DataPath("TestDirectCommAdmReachableCommand"), new CommandStateChangedDelegate(TestDirectCommAdmReachable_CommandStateChanged));

            //register observer for 'direct' ethernet reachability
            //
            this.directAdmObserver = new PrireLin.Frameworks.GUIBase.Observer();

            // The value at this path is read as an I32Value and cast to DirectCommAdmStatusEnum.
            this.directAdmObserver.AddSubscription(new Subscription(ID_ADM_REACHABLE, new DataPath("DirectCommAdmReachable")));
            // The enumeration list supplies one label and image per status, from which the header
            // messages are rebuilt.
            this.directAdmObserver.AddSubscription(new Subscription(ID_ADM_REACHABLE_ENUM, new DataPath("DirectCommAdmReachable.EnumerationList")));
            

            this.directAdmObserver.Update += new ObserverUpdateEventHandler(directAdmObserver_Update);
            this.directAdmObserver.Enabled = true;
            // Enabled is set before the observer is handed to dataAccessManager, so updates are
            // processed from the first delivery.
            this.dataAccessManager.AddObserver(this.directAdmObserver);

            // Called directly to set message visibility for the current tree selection before any
            // selection change happens.
            treeViewAdmSelector_AdmSelectionChanged(this, EventArgs.Empty);
        }

        private void GuiManager_Release(object sender, EventArgs e)
        {
            guiManager.Release -= new EventHandler(GuiManager_Release);

            // The session is reverted only when the Reverted flag bit is set in SessionState.
            if ((guiManager.SessionState & SessionState.Reverted) != 0)
				guiManager.RevertSession();

            // Stops the subscriptions that GuiManager_Initialized registered.
            directAdmObserver.Release();

		}

        #endregion



        #region Language Management

        protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
        {
            base.OnResourceManagerProviderInitialization(sender, e);
            BrinoLin.Infrastructure.Localization.IResourceManager rm = this.resourceManagerProvider.ResourceManager;

            this.expandoDeviceNavigation.Text = rm.GetString("Briririx.ZenraFen.Controls.Strings",
                                                            "TreeNavigation",
                                                            "f844c801-5ea9-44df-82b7-9503564db646",
                                                            "Device Navigation",
                                                            "Headline for Tree Navigation in the Dgw Guis which used Direct Adm communication");
        }
        #endregion


        private void UpdateMessageArea()
        {
            // An address of 0 or less means no usable Adm is selected, so every message is hidden.
            if (this.treeViewAdmSelector.AdmAddress > 0)
            {

                // && binds tighter than ||, so messages show for Disconnected, or for Reconnecting
                // only when the previous status was Disconnected. Example: Disconnected then
                // Reconnecting shows the Reconnecting message, while Reconnecting after any other
                // status hides all messages.
                if (directCommAdmStatus == DirectCommAdmStatusEnum.Disconnected ||
                    directCommAdmStatus == DirectCommAdmStatusEnum.Reconnecting &&
                    oldCommStatus == DirectCommAdmStatusEnum.Disconnected)
                {
                    // show only the message of the current status
                    foreach (IMessageTemplate mt in this.headerMessageArea.Messages)
                    {
                        // Each Tag holds the status integer set when the list was rebuilt, so at
                        // most the messages tagged with the current status stay visible.
                        mt.Visible = (int)mt.Tag == (int)directCommAdmStatus;
                    }
                }
                else
                {
                    foreach (IMessageTemplate mt in this.headerMessageArea.Messages)
                    {
                        mt.Visible = false;
                    }
                }
            }
            else
            {
                // hide messages, if the selected Adm ORDADRESS is 0
                foreach (IMessageTemplate mt in this.headerMessageArea.Messages)
                {
                    mt.Visible = false;
                }
            }
        }

        void treeViewAdmSelector_AdmSelectionChanged(object sender, EventArgs e)
        {
            UpdateMessageArea();
        }



        #region Message Handling

        void directAdmObserver_Update(object sender, ObserverUpdateEventArgs e)
        {
            foreach (BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.SubscriptionData data in e.Updates)
            {
                // Updates whose value did not change are skipped, so oldCommStatus shifts only on
                // a real status change.
                if (!data.ValueChanged)
                {
                    continue;
                }

                switch (data.ClientReference)
                {
                    case ID_ADM_REACHABLE:
                        // The previous status is saved before it is overwritten, so
                        // UpdateMessageArea can compare the two.
                        oldCommStatus = directCommAdmStatus;
                        directCommAdmStatus = (DirectCommAdmStatusEnum)((BrinoLin.BasicDataTypes.I32Value)data.Value).Value;
                        break;
                    case ID_ADM_REACHABLE_ENUM:
                        // Update possible entries in HeaderMessageArea
                        headerMessageArea.SuspendLayout();

                        //clear Headermessage area
                        if (headerMessageArea.Messages.Count > 0)
                        {
                            // Each enumeration update replaces the whole message list, so entries
                            // are never added twice.
                            headerMessageArea.Messages.Clear();
                        }

                        PrireLin.DataTypes.EnumerationListValue ev = (PrireLin.DataTypes.EnumerationListValue)data.Value;
                        foreach (PrireLin.DataTypes.EnumerationListEntry entry in ev.Value)
                        {
                            // create headermessage from resource
                            PrireLin.Components.GUI.NativeControls.MessageArea.MessageTemplate message =
                                new PrireLin.Components.GUI.NativeControls.MessageArea.MessageTemplate(string.Empty, this.resourceManagerProvider.ResourceManager.GetString(entry.Label.Value),
                                                               this.resourceManagerProvider.ResourceManager.GetImage(entry.Image.Value));
                            // This tag value links the message to the status that
                            // UpdateMessageArea compares against.
                            message.Tag = entry.Value.Value;
                            // New messages start hidden, and the UpdateMessageArea call after the
                            // loop picks the visible one.
                            message.Visible = false;

                            // Only the message for the Disconnected status gets the reconnect
                            // command.
                            if (entry.Value.Value == (int)DirectCommAdmStatusEnum.Disconnected)
                            {
                                // if no 'direct' Communication is allowed (Update Service running), show 'Reconnect' Command in headermessage
                                message.Commands.Add(cmdReconnect);
                            }

                            this.headerMessageArea.Messages.Add(message);
                        }

                        headerMessageArea.ResumeLayout();
                        break;

                    default:
                        break;
                }
            }

            // Runs after every batch, even one with no changed values, so visibility always
            // matches the latest status and list.
            UpdateMessageArea();
        }

        private void CommandReconnect(object sender, EventArgs e)
        {
            // Passes the clicked command control to commandExecuter, which registered cmdReconnect
            // against the TestDirectCommAdmReachableCommand path in GuiManager_Initialized.
            commandExecuter.ExecuteControlCommand(sender);
        }

        /// <summary>
        /// Update Reconnect Command enablement
        /// </summary>
        private void TestDirectCommAdmReachable_CommandStateChanged(object commandControl, bool visible, bool enabled)
        {
            (commandControl as PrireLin.Components.GUI.NativeControls.MessageArea.MessageCommand).Enabled = enabled;
        }
        #endregion
    }
}
