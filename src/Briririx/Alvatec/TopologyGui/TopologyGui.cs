using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Briririx.DataTypes.ALVATECTopology;
using Briririx.Alvatec.Controls.AlvatecTopology;
using Briririx.DataTypes;
using Briririx.DataTypes.TopologyImportType;
using Briririx.Alvatec.Controls;

using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Exceptions;

using BrinoLin.BasicDataTypes;

using PrireLin;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;

namespace Briririx.Alvatec.TopologyGui
{
    /// <summary>
    /// The TopologyGui user control allows to import, update and verify the ALVATEC topology.
    /// </summary>
    public partial class TopologyGui : BaseForm
    {
        # region Member variables
        /// <summary>
        /// Index of the none checkbox in the image collection.
        /// </summary>
        private const int CHECKBOX_NONE_INDEX = 0;
        /// <summary>
        /// Index of the unchecked checkbox in the image collection.
        /// </summary>
        private const int CHECKBOX_UNCHECKED_INDEX = 1;
        /// <summary>
        /// Index of the checked checkbox in the image collection.
        /// </summary>
        private const int CHECKBOX_CHECKED_INDEX = 2;
        /// <summary>
        /// Index of the intermediate checkbox in the image collection.
        /// </summary>
        private const int CHECKBOX_INTERMEDIATE_INDEX = 3;
        /// <summary>
        /// Index of the unchanged icon in the image collection.
        /// </summary>
        private const int UNCHANGED_ICON_INDEX = 0;
        /// <summary>
        /// Index of the changed icon in the image collection.
        /// </summary>
        private const int CHANGED_ICON_INDEX = 1;
        /// <summary>
        /// Index of the added icon in the image collection.
        /// </summary>
        private const int ADDED_ICON_INDEX = 2;
        /// <summary>
        /// Index of the removed icon in the image collection.
        /// </summary>
        private const int REMOVED_ICON_INDEX = 3;
        /// <summary>
        /// Flag that indicates if the context relevant command is running
        /// </summary>
        private bool _checkedCommandRunning = false;
        /// <summary>
        /// Observes the ALVATEC ConnectionState in order to change the availability of the 'TopologyFromFile' import option
        /// </summary>
        private Observer _connectionObserver = null;
        /// <summary>
        /// message display for offline (not connected) hint
        /// </summary>
        private IMessageTemplate _message = null;
        /// <summary>
        /// Flag that indicates if the ALVATEC is connected. Needed because the _connectionObserver.Value is obsolete.
        /// </summary>
        private bool _connected = false;
        # endregion


        /// <summary>
        /// Constructor
        /// </summary>
        public TopologyGui()
        {
            // The handlers are attached after InitializeComponent, because the GUI manager they
            // use is created there.
            InitializeComponent();

            // Register event handlers
            this.guiManager.Initialized += new EventHandler(this.GuiManager_Initialized);
            // Release is the counterpart of Initialized: the connection observer that
            // GuiManager_Initialized creates is released in GuiManager_Release, so the two
            // subscriptions belong together.
            this.guiManager.Release += new EventHandler(this.GuiManager_Release);
        }

        /// <summary>
        /// The filter comes from the resources with a fallback for XML files. The chosen path is
        /// written back only when the dialog closes with OK.
        /// </summary>
        private void commandButton1_ButtonClick(object sender, EventArgs e)
        {
            // GetString takes a resource group, a key, an identifier, a default text and a
            // description, the same order used for every string lookup in this class.
            IResourceManager irm = resourceManagerProvider.ResourceManager;

            // Get the file filter from the resources
            string fileFilter = irm.GetString("TopologyGui.Strings",
                                "ImportConfigFile.Filter",
                                "eeb66617-56b2-4803-af8a-99c3da30e995",
                                "ALVATEC config file (*.xml)|*.xml|All files (*.*)|*.*",
                                "Filter definition for the import config file dialog");
            // A filter string alternates display text and pattern, separated by '|', so the
            // default text gives the dialog two choices: XML config files and all files.
            openFileDialog1.Filter = fileFilter;
            // The dialog is a single field reused on every browse click, so its filter and
            // preselected entry are set again each time before it is shown.
            openFileDialog1.FilterIndex = 0;

            // Open the dialog
            this.interactionManager.ShowCommonDialog(this.openFileDialog1, 
											new CommonDialogClosedEventHandler(this.openFileDialog_Closed));
        }

        /// <summary>
        /// Called by the interaction manager when the common dialog opened in
        /// commandButton1_ButtonClick closes. The filename textbox is read-only for typing
        /// (ReadOnlyPreset is True), so this handler is the only code in this class that sets its
        /// value.
        /// </summary>
        private void openFileDialog_Closed(object sender, CommonDialogClosedEventArgs e)
        {
            // Cancelling the dialog keeps the previously chosen file name.
            if (e.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // Assign the path name to the corresponding control
                this.stringTextboxTopologyFilename.Value = (e.Dialog as OpenFileDialog).FileName;
            }
        }

        /// <summary>
        /// Rewires the page flow to match the chosen import source. Back targets are set explicitly
        /// because the page order in the wizard does not match the flow of any single source. The
        /// connection hint is re-evaluated at the end, because the source affects whether Next is
        /// allowed.
        /// </summary>
        private void enumRadioGroup1_ValueUpdated(object sender, EventArgs e)
        {
            // Each case sets all six parts of the start page's NextAction (session action,
            // enablement, command path, switch mode, target page, execution mode), so settings
            // left by a previously chosen source do not carry over. A value outside the four cases
            // changes no navigation, but the connection hint is still re-evaluated below.
            switch ((TopologyImportEnumList.TopologyImportEnum)this.enumImportSource.Value)
            {
                // The start page lists no command for this source; it goes straight to the file
                // import progress page, whose own Next handler decides between verification and
                // the summary.
                case TopologyImportEnumList.TopologyImportEnum.TopologyFromFile:
                    // A file import runs no command from the start page and only freezes the
                    // session. The import itself is driven by the import progress page.
                    this.wizardStartPage.NextAction.SessionAction = SessionAction.Freeze;
                    // Default leaves enablement to the wizard's own setting, while the other three
                    // sources start with False and wait for CheckAlvatecConnectionRequiredMessage.
                    this.wizardStartPage.NextAction.Enabled = BooleanSetting.Default;
                    // Clears any command path that a previously chosen source left on the start
                    // page.
                    this.wizardStartPage.NextAction.CommandDataPath = null;
                    this.wizardStartPage.NextAction.SwitchTo = PageSelection.SpecifiedPage;
                    // Pages are listed as start, gateways, scan settings, scan progress, import
                    // file, verify, set topology and result, so the file flow jumps from the first
                    // page to the fifth and passes over the three scan pages.
                    this.wizardStartPage.NextAction.SpecifiedPage = this.wizardProgressImportFile.Index;
                    this.wizardStartPage.NextAction.CommandExecution = CommandBehavior.Default;

                    // The import progress page has Back disabled, so Back from verification must
                    // jump over it to the start page.
                    this.wizardVerifyTopologyPage.BackAction.SwitchTo = PageSelection.SpecifiedPage;
                    this.wizardVerifyTopologyPage.BackAction.SpecifiedPage = this.wizardStartPage.Index;
                    break;

                // The topology is fetched by running GetTopologyContainer.GetTopologyCommand when
                // Next is pressed, and the wizard then goes straight to verification without a
                // progress page.
                case TopologyImportEnumList.TopologyImportEnum.TopologyFromDtmDescription:
                    // The Next button starts disabled for this source.
                    // CheckAlvatecConnectionRequiredMessage enables it again only when the server is
                    // connected.
                    this.wizardStartPage.NextAction.SessionAction = SessionAction.Execute;
                    this.wizardStartPage.NextAction.Enabled = BooleanSetting.False;
                    // This path is the command that wizardStartPage_CommandExecutionFinished
                    // watches; a Cancel result there sends the wizard to the summary instead of
                    // verification.
                    this.wizardStartPage.NextAction.CommandDataPath = new DataPath("GetTopologyContainer.GetTopologyCommand");
                    this.wizardStartPage.NextAction.SwitchTo = PageSelection.SpecifiedPage;
                    this.wizardStartPage.NextAction.SpecifiedPage = this.wizardVerifyTopologyPage.Index;
                    // Execute makes the Next button run the command from CommandDataPath before
                    // switching pages.
                    this.wizardStartPage.NextAction.CommandExecution = CommandBehavior.Execute;

                    // Back from verification returns to the start page, because no settings page
                    // lies between them in this flow.
                    this.wizardVerifyTopologyPage.BackAction.SwitchTo = PageSelection.SpecifiedPage;
                    this.wizardVerifyTopologyPage.BackAction.SpecifiedPage = this.wizardStartPage.Index;
                    break;

                // A scan first runs the port query, then shows the scan settings page. The shared
                // progress page is pointed at the serial port container, and Back from
                // verification returns to the settings page.
                case TopologyImportEnumList.TopologyImportEnum.TopologyFromScan:
                    // Like the DTM source, Next starts disabled here and depends on the connection
                    // check run at the end of this handler.
                    this.wizardStartPage.NextAction.SessionAction = SessionAction.Execute;
                    this.wizardStartPage.NextAction.Enabled = BooleanSetting.False;
                    this.wizardStartPage.NextAction.SwitchTo = PageSelection.SpecifiedPage;
                    this.wizardStartPage.NextAction.SpecifiedPage = this.wizardScanSettingsPage.Index;
                    // The port query lives under the same ScanPortProgressContainer whose
                    // ScanPorts list and address limits the scan settings page shows.
                    this.wizardStartPage.NextAction.CommandDataPath = new DataPath("ScanPortProgressContainer.GetScanPortsCommand");
                    this.wizardStartPage.NextAction.CommandExecution = CommandBehavior.Execute;

                    // Back from scan settings is set explicitly to the start page, because the
                    // gateway page lies between them in the page list.
                    this.wizardScanSettingsPage.BackAction.SwitchTo = PageSelection.SpecifiedPage;
                    this.wizardScanSettingsPage.BackAction.SpecifiedPage = this.wizardStartPage.Index;

                    // Modify the scan progress page behavior: it shall use a new data path
                    this.wizardScanProgress.DataPath = new DataPath("ScanPortProgressContainer");
                    // The scan and gateway flows share one progress page, so its data path is set
                    // again each time a source is chosen. Example: choosing the gateway source and
                    // then the scan source points it back at ScanPortProgressContainer.
                    this.wizardScanProgress.DataPathValid = true;

                    // From the scan progress page the flow skips the file import page, which comes
                    // next in the page list, and goes on to verification.
                    this.wizardScanProgress.NextAction.SwitchTo = PageSelection.SpecifiedPage;
                    this.wizardScanProgress.NextAction.SpecifiedPage = this.wizardVerifyTopologyPage.Index;

                    // Back from verification returns to the scan settings page, so the ports or
                    // range can be changed and the scan run again.
                    this.wizardVerifyTopologyPage.BackAction.SwitchTo = PageSelection.SpecifiedPage;
                    this.wizardVerifyTopologyPage.BackAction.SpecifiedPage = this.wizardScanSettingsPage.Index;                    
                    break;

                // The gateway list update is attached to the start page, but CommandExecution is
                // None, so Next does not run it. Next on the gateway page runs a check that
                // cancels when no gateway is selected.
                case TopologyImportEnumList.TopologyImportEnum.GatewayTopology:
                    // Next stays disabled here until the connection check enables it.
                    this.wizardStartPage.NextAction.SessionAction = SessionAction.Execute;
                    this.wizardStartPage.NextAction.Enabled = BooleanSetting.False;
                    this.wizardStartPage.NextAction.SwitchTo = PageSelection.SpecifiedPage;
                    this.wizardStartPage.NextAction.SpecifiedPage = this.wizardScanDiagGatewaysPage.Index;
                    // With None the command path below is attached to the action but is not
                    // executed by the Next button.
                    this.wizardStartPage.NextAction.CommandExecution = CommandBehavior.None;
                    // This is the same command the gateway page's update button is bound to.
                    this.wizardStartPage.NextAction.CommandDataPath = new DataPath("DiagnosticGatewayProperties.UpdateGatewayListCommand");

                    // Next on the gateway page leads to the shared scan progress page, after the
                    // selection check below has run.
                    this.wizardScanDiagGatewaysPage.NextAction.SwitchTo = PageSelection.SpecifiedPage;
                    this.wizardScanDiagGatewaysPage.NextAction.SpecifiedPage = this.wizardScanProgress.Index;
                    this.wizardScanDiagGatewaysPage.NextAction.CommandExecution = CommandBehavior.Execute;
                    // NextAction_CommandExecutionFinished reads the result of this check and keeps
                    // the wizard on the gateway page when it is not Success.
                    this.wizardScanDiagGatewaysPage.NextAction.CommandDataPath = new DataPath("DiagnosticGatewayProperties.ShowErrorWhenNoGatewaySelectedCommand");
                    // This handler is attached each time the gateway source is selected.
                    this.wizardScanDiagGatewaysPage.NextAction.CommandExecutionFinished += new SwitchCommandExecutionFinishedEventHandler(NextAction_CommandExecutionFinished);
                    this.wizardScanDiagGatewaysPage.NextAction.SpecifiedPage = this.wizardScanProgress.Index;

                    // Back from verification returns to the gateway page, where the gateway
                    // selection and address range can be changed.
                    this.wizardVerifyTopologyPage.BackAction.SwitchTo = PageSelection.SpecifiedPage;
                    this.wizardVerifyTopologyPage.BackAction.SpecifiedPage = this.wizardScanDiagGatewaysPage.Index;

                    // Modify the scan progress page behavior: it shall use a new data path
                    this.wizardScanProgress.DataPath = new DataPath("ScanDiagGatewayPortProgressContainer");
                    this.wizardScanProgress.DataPathValid = true;

                    // As in the scan flow, the progress page then goes on to verification,
                    // skipping the file import page.
                    this.wizardScanProgress.NextAction.SwitchTo = PageSelection.SpecifiedPage;
                    this.wizardScanProgress.NextAction.SpecifiedPage = this.wizardVerifyTopologyPage.Index;

                    break;
            }

            // The check must run after the switch: the switch sets Next to False for three
            // sources, and the check may turn it back on. Example: with the DTM source chosen
            // while connected on the start page, the switch sets False and the check then sets
            // True.
            CheckAlvatecConnectionRequiredMessage();

        }

        /// <summary>
        /// Only the scan and DTM description sources run a command from the start page. When that
        /// command is cancelled, the wizard jumps straight to the result page instead of the
        /// configured next page.
        /// </summary>
        private void wizardStartPage_CommandExecutionFinished(object sender, 
            SwitchCommandExecutionFinishedEventArgs e)
        {
            // The source is read when the command finishes, not when it was started.
            if ((TopologyImportEnumList.TopologyImportEnum)this.enumImportSource.Value == 
                     TopologyImportEnumList.TopologyImportEnum.TopologyFromScan ||
                (TopologyImportEnumList.TopologyImportEnum)this.enumImportSource.Value == 
                     TopologyImportEnumList.TopologyImportEnum.TopologyFromDtmDescription)
            {
                // Any result other than Cancel leaves NewIndex as the wizard proposed it, so the
                // page set in NextAction.SpecifiedPage is used.
                if (e.CommandExecutionResult == ECommandState.Cancel)
                {
                    // The result page is the last page in the list; its listbox and image are
                    // bound to WizardResultDescription and WizardResultImage.
                    e.NewIndex = this.wizardResultPage.Index;
                }
            }
        }


        /// <summary>
        /// A cancelled scan skips verification and goes straight to the summary. Scan and gateway
        /// imports share this progress page, so both take this path.
        /// </summary>
        private void wizardScanProgress_Next(object sender, ExtActionPageSwitchEventArgs e)
        {
            // Only Cancel is redirected here; unlike the file import page, other results from the
            // scan carry on to the page set in NextAction.
            if (this.wizardScanProgress.CommandResult == ECommandState.Cancel)
            {
                e.NewIndex = this.wizardResultPage.Index;
            }
        }

        /// <summary>
        /// A file import that does not succeed (a file that cannot be read or is no topology file:
        /// the import ends with an error) skips verification and goes straight to the summary,
        /// which shows why; Restart there leads back to picking a file.
        /// </summary>
        private void wizardProgressImportFile_Next(object sender, ExtActionPageSwitchEventArgs e)
        {
            // Example: a result of Error or Cancel leads to the summary, and only Success leads on
            // to verification.
            if (this.wizardProgressImportFile.CommandResult != ECommandState.Success)
            {
                e.NewIndex = this.wizardResultPage.Index;
            }
        }


        #region Event handlers
        /// <summary>
        /// Entering verification freezes the session so that the topology shown in the tree stays
        /// fixed while the user ticks changes.
        /// </summary>
        private void wizardTopologySettingsPage_PageEnter(object sender, PageSwitchEventArgs e)
        {
            // This runs on every entry into the page, whichever of the four flows leads here.
            this.guiManager.FreezeSession();
        }

        /// <summary>
        /// Overriden method to initialize the image lists used for the tree and summary.
        /// </summary>
        /// <param name="sender">The object which causes the event</param>
        /// <param name="e">An empty arg object</param>
        protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
        {
            //call base class first
            base.OnResourceManagerProviderInitialization(sender, e);

            // One resource manager serves every image and string lookup below.
            IResourceManager irm = resourceManagerProvider.ResourceManager;

            //
            // The image list for the treeview checkboxes
            //
            System.Windows.Forms.ImageList checkboxImageList = new System.Windows.Forms.ImageList();
            // The image list is order depenedent, exactly in this order... CHECKBOX_NONE_INDEX
            checkboxImageList.Images.Add(irm.GetImage("TopologyGui.Icons",
                                "TopologyTree.Checkbox.None",
                                "ef4eaae8-33a6-4c26-a41b-07c144f4c21b"));
            // ... CHECKBOX_UNCHECKED_INDEX
            checkboxImageList.Images.Add(irm.GetImage("TopologyGui.Icons",
                                "TopologyTree.Checkbox.Unchecked",
                                "e08152eb-3986-4018-ab69-fd4e0475251c"));
            // ... CHECKBOX_CHECKED_INDEX
            checkboxImageList.Images.Add(irm.GetImage("TopologyGui.Icons",
                                "TopologyTree.Checkbox.Checked",
                                "96437233-dc03-4ab4-9560-3b6bad96f3d2"));
            // ... CHECKBOX_INTERMEDIATE_INDEX
            checkboxImageList.Images.Add(irm.GetImage("TopologyGui.Icons",
                                "TopologyTree.Checkbox.Intermediate",
                                "a7e18ddf-3b33-43dc-b3dc-474ac8e8a629"));
            // Set the image list to the component
            this.alvatecTopologyTreeview.SetStateImageIndexHandler(CalcStateImageIndex,
                                                               checkboxImageList);

            // The picture boxes representing the different list symbols
            this.pictureBoxStatusUnchanged.Image = irm.GetImage("TopologyGui.Icons",
                                                                "TopologyTree.Unchanged",
                                                                "82d55e8e-2cd4-410f-bfdb-1bf35c909624");
            // These picture boxes show the legend icons on the verification page and are also the
            // image source of the tree's icon list built below, so they must be filled before that
            // list is built.
            this.pictureBoxStatusChanged.Image = irm.GetImage("TopologyGui.Icons",
                                                              "TopologyTree.Modified",
                                                              "7b552322-2078-4d03-931d-ddae71a30313");
            this.pictureBoxStatusAdded.Image = irm.GetImage("TopologyGui.Icons",
                                                            "TopologyTree.Added",
                                                            "a5642e11-a722-4ec4-a452-a9190117511e");
            this.pictureBoxStatusRemoved.Image = irm.GetImage("TopologyGui.Icons",
                                                              "TopologyTree.Removed",
                                                              "4abfa3f0-db4a-4034-afc9-ff21343bc46c");

            // The add order below must match the *_ICON_INDEX constants. Unchanged is 0, changed
            // is 1, added is 2 and removed is 3, which is not the order of the ModificationFlags
            // cases in CalcImageIndex.
            System.Windows.Forms.ImageList imageList = new System.Windows.Forms.ImageList();
            // 32-bit colour depth keeps the icons' transparency; the 16 by 16 size matches the
            // legend picture boxes, and the image list scales any image of another size to fit.
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.ImageSize = new Size(16, 16);
            // Set the order of the image list
            imageList.Images.Add(this.pictureBoxStatusUnchanged.Image);
            // Each Add appends, so the order of the calls sets the index: this second image is
            // index 1, which is CHANGED_ICON_INDEX.
            imageList.Images.Add(this.pictureBoxStatusChanged.Image);
            imageList.Images.Add(this.pictureBoxStatusAdded.Image);
            // Example: for a Removed element CalcImageIndex returns 3, the fourth image added
            // here.
            imageList.Images.Add(this.pictureBoxStatusRemoved.Image);
            // Set the image list to the component
            this.alvatecTopologyTreeview.SetImageIndexHandler(this.CalcImageIndex, imageList);

            // Strings for the legend
            this.labelSummaryUnchanged.Text = irm.GetString("TopologyGui.Strings",
                                                                "TopologyGui.TopologyTree.Legend.UnchangedDtm",
                                                                "7ccbef06-7208-4978-a4b1-af793980390f",
                                                                "Unchanged",
                                                                "Legend text 'unchanged DTM'");
            // Each legend label sits beside the picture box that holds the same icon the tree
            // uses, so the legend and the tree show matching symbols.
            this.labelSummaryChanged.Text = irm.GetString("TopologyGui.Strings",
                                                                "TopologyGui.TopologyTree.Legend.ChangedDtm",
                                                                "eac077fd-cd40-4a2e-a548-ba431e543ffd",
                                                                "Changed",
                                                                "Legend text 'changed DTM'");
            this.labelSummaryAdded.Text = irm.GetString("TopologyGui.Strings",
                                                                "TopologyGui.TopologyTree.Legend.AddedDtm",
                                                                "2dab46a5-2ef8-41af-bb46-15a525abd920",
                                                                "Added",
                                                                "Legend text 'Added DTM'");
            this.labelSummaryRemoved.Text = irm.GetString("TopologyGui.Strings",
                                                                "TopologyGui.TopologyTree.Legend.RemovedDtm",
                                                                "313ca325-8ad3-4e4a-b862-ad3609d553ef",
                                                                "Removed",
                                                                "Legend text 'Removed DTM'");

            // template for action area warning message 
            Bitmap image = resourceManagerProvider.ResourceManager.GetImage(
                        "PrireLin.CommonImages",
                        "IconStyle.Information",
                        "7ba118b2-afae-4873-b792-26d7a366d0ef",
                        "Information icon for message area");

            // Unlike the other texts, the connection hint text is not taken from the resources.
            _message = new MessageTemplate("ALVATEC connection required",
                                 "Ensure that the DTM is connection set and ALVATEC server can be connected",
                                 image);

            //
            // Labels of the different pages which will be located on the actionarea
            //
            wizardStartPage.StepTitle = irm.GetString("TopologyGui.Strings",
                                                        "Wizard.StartPage.Title",
                                                        "b8f4056a-fc05-487f-b62f-f70cfd8fbc68",
                                                        "Get Topology wizard - Import source",
                                                        "Wizard page title");
            // The description default is built from two literals joined by '+', which form one
            // string.
            wizardStartPage.StepDescription = irm.GetString("TopologyGui.Strings",
                                                        "Wizard.StartPage.Description",
                                                        "9a1750db-facd-46ec-8c8e-e8ec498452fa",
                                                        "Please select import source for the ALVATEC topology import. " +
                                                        "Press 'Next' to continue.",
                                                        "Wizard page description");

            // Each of the eight wizard pages gets a title and a description in this block, all
            // through the same lookup pattern.
            wizardScanSettingsPage.StepTitle = irm.GetString("TopologyGui.Strings",
                                                            "Wizard.ScanSettings.Title",
                                                            "07434712-f671-47f2-9e49-9b69cd459d03",
                                                            "Get Topology wizard - Scan settings",
                                                            "Title wizard page");
            wizardScanSettingsPage.StepDescription = irm.GetString("TopologyGui.Strings",
                                                        "Wizard.ScanSettings.Description",
                                                        "7dd3e85e-f667-4968-9863-06273e6edbb2",
                                                        "Please select port and address range which shall be scanned. " +
                                                        "Press 'Next' to start scan progress.",
                                                        "Wizard page description");

            // The three progress pages get short in-progress texts as defaults.
            wizardProgressImportFile.StepTitle = irm.GetString("TopologyGui.Strings",
                                                            "Wizard.ImportProgress.Title",
                                                            "75c51734-7185-470e-b9d0-2269c7dd8fe7",
                                                            "Get Topology wizard - Importing file",
                                                            "Title wizard page");
            wizardProgressImportFile.StepDescription = irm.GetString("TopologyGui.Strings",
                                                        "Wizard.ImportProgress.Description",
                                                        "6bb41081-e23a-411b-b84e-209294d64ef4",
                                                        "Importing file...",
                                                        "Wizard page description");

            wizardProgressSetTopologyPage.StepTitle = irm.GetString("TopologyGui.Strings",
                                                        "Wizard.SetTopologyProgress.Title",
                                                        "3b483313-ed5c-451c-a582-65a9eb0066a6",
                                                        "Get Topology wizard - Setting topology",
                                                        "Title wizard page");
            wizardProgressSetTopologyPage.StepDescription = irm.GetString("TopologyGui.Strings",
                                                        "Wizard.SetTopologyProgress.Description",
                                                        "3c519269-8f9b-4be8-9f3f-51548a89b74b",
                                                        "Setting topology...",
                                                        "Wizard page description");

            wizardScanProgress.StepTitle = irm.GetString("TopologyGui.Strings",
                                                        "Wizard.ScanProgress.Title",
                                                        "2da6cb4a-0fa6-419f-991d-f040e1e3fc39",
                                                        "Get Topology wizard - Scanning ALVATEC ports",
                                                        "Title wizard page");
            wizardScanProgress.StepDescription = irm.GetString("TopologyGui.Strings",
                                                        "Wizard.ScanProgress.Description",
                                                        "49a47ddf-dea4-463e-807b-487ddf6f3f6d",
                                                        "Scanning ALVATEC...",
                                                        "Wizard page description");

            wizardVerifyTopologyPage.StepTitle = irm.GetString("TopologyGui.Strings",
                                                            "Wizard.VerifyTopology.Title",
                                                            "d23a5ce9-c819-4b01-9a3b-d44b5ab35d40",
                                                            "Get Topology wizard - Verify target topology",
                                                            "Title wizard page");
            wizardVerifyTopologyPage.StepDescription = irm.GetString("TopologyGui.Strings",
                                                        "Wizard.VerifyTopology.Description",
                                                        "2e8dab23-f116-4a2e-9f0e-7f792d031f49",
                                                        "Please verify target topology. " +
                                                        "Press 'Next' to set new topology.",
                                                        "Wizard page description");

            // The summary page is reached both after setting the topology and from every cancel or
            // failure jump in this class, while its default description speaks only of the
            // finished setting.
            wizardResultPage.StepTitle = irm.GetString("TopologyGui.Strings",
                                                        "Wizard.ResultPage.Title",
                                                        "cdf50037-4daf-472b-8bdd-8062470ba802",
                                                        "Get Topology wizard - Summary",
                                                        "Title wizard page");
            wizardResultPage.StepDescription = irm.GetString("TopologyGui.Strings",
                                                            "Wizard.ResultPage.Description",
                                                            "419c5bbc-a8bc-4fc7-9f2f-b5d673fec3bf",
                                                            "Setting new topology finished.",
                                                        "Wizard page description");

            // The gateway page uses the same default title as the scan settings page, under its
            // own key, so the two can be translated separately.
            wizardScanDiagGatewaysPage.StepTitle = irm.GetString("TopologyGui.Strings",
                                                            "Wizard.ScanDiagGateways.Title",
                                                            "b04cf8c8-e021-43c0-8f46-36d4d598913d",
                                                            "Get Topology wizard - Scan settings",
                                                            "Title wizard page");
            wizardScanDiagGatewaysPage.StepDescription = irm.GetString("TopologyGui.Strings",
                                                        "Wizard.ScanDiagGateways.Description",
                                                        "8334bbc2-e792-4ff0-9b5d-e9d0763dbaf0",
                                                        "Please select Diagnostic Gateways and address range which shall be scanned. " +
                                                        "Press 'Next' to start scan progress.",
                                                        "Wizard page description");


            // Captions
            this.groupingSectionAddressRange.HeaderCaption.Text = irm.GetString("TopologyGui.Strings",
                                                        "ScanSerialPorts.SectionGroup.AddressRange",
                                                        "a7ecf9a7-3326-49ae-80de-b02390a1f6d1",
                                                        "ADM Address Range",
                                                        "Header caption for the address range section in the scan serial port wizard page");

            // Both address range sections share the default caption text, but each has its own
            // key.
            this.groupingSectionAddressRangeDG.HeaderCaption.Text = irm.GetString("TopologyGui.Strings",
                                                        "ScanDiagnosticGateway.SectionGroup.AddressRange",
                                                        "af218454-e6d2-4909-a932-570e3f83a6ae",
                                                        "ADM Address Range",
                                                        "Header caption for the address range section in the scan diagnostic gateway wizard page");

            // InitializeComponent gives these sections placeholder captions starting with "I18N";
            // the assignments here replace them at run time.
            this.groupingSectionScannedDiagnosticGateways.HeaderCaption.Text = irm.GetString("TopologyGui.Strings",
                                                        "ScanDiagnosticGateway.SectionGroup.DiagnosticGateways",
                                                        "90a7d516-d923-4176-8a51-4932beb4882b",
                                                        "Scanned Diagnostic Gateways",
                                                        "Header caption for the selected diagnostic gateways section in the scan diagnostic gateway wizard page");

            this.groupingSectionScannedSerialPorts.HeaderCaption.Text = irm.GetString("TopologyGui.Strings",
                                                        "ScanSerialPorts.SectionGroup.SerialPorts",
                                                        "d9839abd-3119-41a5-8699-02768b2252d9",
                                                        "Scanned Serial Ports",
                                                        "Header caption for the selected serial ports section in the scan serial port wizard page");


        }

        /// <summary>
        /// Function computes a unique image index for the given TopologyElement.
        /// </summary>
        /// <param name="te">TopologyElement</param>
        /// <param name="ctx">context for the TopologyElement</param>
        /// <returns>unique image index for the visualization state</returns>
        private int CalcStateImageIndex(TopologyElement te, TopologyContext ctx)
        {
            // Maps the tick state of an element to the position of its image in the checkbox image
            // list.
            switch (te.ModificationCheckBoxState)
            {
                // Example: an element whose state is Unspecified gets image 0, the blank first
                // image of the checkbox list.
                case TopologyElement.CheckBoxState.Unspecified:
                    return TopologyGui.CHECKBOX_NONE_INDEX;
                // Checked maps to index 2, the third image added to the checkbox list.
                case TopologyElement.CheckBoxState.Checked:
                    return TopologyGui.CHECKBOX_CHECKED_INDEX;
                case TopologyElement.CheckBoxState.Unchecked:
                    return TopologyGui.CHECKBOX_UNCHECKED_INDEX;
                // Intermediate maps to index 3, the last of the four checkbox images.
                case TopologyElement.CheckBoxState.Intermediate:
                    return TopologyGui.CHECKBOX_INTERMEDIATE_INDEX;
                // An unknown state is reported through DbC. When that report returns, -1 is passed
                // on to the tree.
                default:
                    // The message names the property so that the report points at the tick state
                    // and not at the change kind.
                    DbC.Fail(this, "Unexpected ModificationCheckBoxState.", null);
                    // -1 lies outside the four-image list.
                    return -1;
            }
        }

        /// <summary>
        /// Function computes a unique image index for the given TopologyElement.
        /// </summary>
        /// <param name="te">TopologyElement</param>
        /// <param name="ctx">context for the TopologyElement</param>
        /// <returns>unique image index for the modification state</returns>
        private int CalcImageIndex(TopologyElement te, TopologyContext ctx)
        {
            // Maps the change kind of an element to the position of its icon in the status image
            // list.
            switch (te.ModificationState)
            {
                // The cases are in the order Unchanged, Added, Removed, Changed, while the
                // returned indices are 0, 2, 3 and 1.
                case TopologyElement.ModificationFlags.Unchanged:
                    return TopologyGui.UNCHANGED_ICON_INDEX;
                // Added is the third image added to the icon list, so it is index 2.
                case TopologyElement.ModificationFlags.Added:
                    return TopologyGui.ADDED_ICON_INDEX;
                case TopologyElement.ModificationFlags.Removed:
                    return TopologyGui.REMOVED_ICON_INDEX;
                // Changed is the second image added, so it is index 1.
                case TopologyElement.ModificationFlags.Changed:
                    return TopologyGui.CHANGED_ICON_INDEX;
                // An unknown change kind is reported through DbC. When that report returns, -1 is
                // passed on to the tree.
                default:
                    // The message names ModificationState, which tells this report apart from the
                    // one in CalcStateImageIndex.
                    DbC.Fail(this, "Unexpected ModificationState.", null);
                    return -1;
            }
        }

        /// <summary>
        /// Tick requests that arrive while a write is pending are dropped, not queued, so a fast
        /// second click is lost. The flag is cleared only in the write-complete callback, so a
        /// callback that never arrives blocks every later tick.
        /// </summary>
        private void alvatecTopologyTreeview_OnStatusChangeRequest(object sender, AlvatecTopologyTreeViewEventArgs e)
        {
            // Ignore further command if one command is still running (avoid performance problems)
            if (false == _checkedCommandRunning)
            {
                // Command is startet (will be reset in write complete callback)
                _checkedCommandRunning = true;

                //
                // Write the new status data
                //
                this.dataAccessManager.Write(
                     0, // 0 =  local SAPI manager != 0 : access via global SAPI manager
                    new DataPath("CheckedChangedTopologyElementCommand"),
                    // Pass the following values
                    new CommandValue(
                        ECommandState.Execute,
                        e.Context.ToString()),
                    // Write noitification callback
                    new WriteCompleteNotificationDelegate(this.CheckedChangedTopology_WriteCompleted));
            }
        }

        /// <summary>
        /// Called if the OnStatusChange command completed
        /// </summary>
        /// <param name="exception">status</param>
        /// <param name="clientRefs">not used, but may be used to evaluate which command finished</param>
        private void CheckedChangedTopology_WriteCompleted(CoDIAException exception, int[] clientRefs)
        {
            // Command is completed, ready to run next
            _checkedCommandRunning = false;
        }

        /// <summary>
        /// Each time the start page is left, the wizard cancel result is written before the import
        /// command runs. The write passes no completion callback, so its outcome is not observed
        /// here.
        /// </summary>
        private void wizardStartPage_Next(object sender, ExtActionPageSwitchEventArgs e)
        {
            // The session action is set on the event arguments for every source, including the
            // file source, whose NextAction is set to Freeze in enumRadioGroup1_ValueUpdated.
            e.SessionAction = SessionAction.Execute;
            // Set the wizard cancel result

            this.dataAccessManager.Write(0,
                new DataPath("SetWizardCancelResultCommand"),
                new PrireLin.DataTypes.CommandValue(ECommandState.Execute), null);
        }

        /// <summary>
        /// Leaving the scan settings page executes the session, so the chosen ports and limits are
        /// applied before the scan progress page starts.
        /// </summary>
        private void wizardScanSettingsPage_Next(object sender, ExtActionPageSwitchEventArgs e)
        {
            // The scan settings page's NextAction is set to Freeze in InitializeComponent; this
            // handler sets Execute on the event arguments when the page is left.
            e.SessionAction = SessionAction.Execute;
        }

        /// <summary>
        /// Leaving the gateway page executes the session, so the chosen gateways and limits are
        /// applied before the scan.
        /// </summary>
        private void wizardScanDiagGatewaysPage_Next(object sender, ExtActionPageSwitchEventArgs e)
        {
            // Unlike the scan settings page, this page's NextAction has no session action set in
            // InitializeComponent.
            e.SessionAction = SessionAction.Execute;
        }
        #endregion



        /// <summary>
        /// Ticking or unticking the set-topology box changes whether a file import needs a
        /// connection. Example: not connected, file source, box ticked: the hint appears and Next
        /// is disabled; untick it and the hint clears.
        /// </summary>
        private void checkboxSetTopology_ValueChanged(object sender, EventArgs e)
        {
            CheckAlvatecConnectionRequiredMessage();
        }

        /// <summary>
        /// Shows or clears the connection hint and sets whether Next on the start page is enabled.
        /// </summary>
        private void CheckAlvatecConnectionRequiredMessage()
        // warn user that ALVATEC is NOT connected and import all from file is NOT possible
        {
            // Both bound values can still be null before the framework delivers data, and the hint
            // belongs only to the start page. In those cases any message is cleared so it does not
            // linger on other pages.
            if (this.checkboxSetTopology.Value != null 
                && this.enumImportSource.Value != null
                && this.wizard.SelectedPage == wizardStartPage)
            {
                // The start page may go on when the server is connected, or when a file import is
                // chosen without writing the result to the server. Every other combination shows
                // the connection hint and blocks Next.
                if (_connected ||
                    (((TopologyImportEnumList.TopologyImportEnum)this.enumImportSource.Value ==
                            TopologyImportEnumList.TopologyImportEnum.TopologyFromFile)
                        && (!(bool)this.checkboxSetTopology.Value)))
                {
                    // Example: file source, box unticked and not connected: the condition holds,
                    // the hint is cleared and Next goes to Default.
                    this.wizard.ActionAreaMessage = null;

                    // Enable or disable the Next action of the start page
                    if ((TopologyImportEnumList.TopologyImportEnum)this.enumImportSource.Value ==
                            TopologyImportEnumList.TopologyImportEnum.TopologyFromFile)
                    {
                        // Use the default navigation setting when import from file option is selected and 
                        // ALVATEC not connected has no consequences
                        this.wizardStartPage.NextAction.Enabled = BooleanSetting.Default;

                    }
                    else
                    {
                        // Enable navigation when ALVATEC is connected and the other import options are chosen
                        this.wizardStartPage.NextAction.Enabled = BooleanSetting.True;
                    }
                }
                else
                {
                    // Disable Next action button
                    this.wizard.ActionAreaMessage = _message;
                    // Example: DTM, scan or gateway source while not connected, or file source
                    // with the box ticked while not connected, all lead here: the hint is shown
                    // and Next is disabled.
                    this.wizardStartPage.NextAction.Enabled = BooleanSetting.False;
                }

            }
            else
            {
                // This branch also runs while either bound value is still null, so no hint is
                // shown until both values are known.
                this.wizard.ActionAreaMessage = null;
            }
        }

        /// <summary>
        /// Raised by the add access point button, whose command is bound to
        /// DiagnosticGatewayProperties.AddAccessPointCommand; the textbox read here is bound to
        /// DiagnosticGatewayProperties.AddAccessPoint.
        /// </summary>
        private void commandButtonAddAccessPoint_QueryCommandArgs(object sender, QueryCommandArgsEventArgs e)
        {
            // The typed address is passed as text to the add access point command.
            e.CommandArgs = this.stringTextboxAddAccessPointIPAddress.Value.ToString();
        }


        # region DTM Deactivation / Activation
        /// <summary>
        /// Runs only once, because the handler unsubscribes itself. The connection observer is
        /// created here and not in the constructor, because it needs the data access manager, which
        /// is ready only after the GUI manager is initialized.
        /// </summary>
        private void GuiManager_Initialized(object sender, System.EventArgs e)
        {
            // Removing with a new delegate works because delegates compare equal when they have
            // the same target and method.
            this.guiManager.Initialized -= new System.EventHandler(this.GuiManager_Initialized);

            // Observe the connection state
            this._connectionObserver = new Observer(this);
            // The update handler is attached before the subscription is added and the observer is
            // enabled.
            this._connectionObserver.Update += new ObserverUpdateEventHandler(ConnectionObserver_Update);
            // Address 0 uses the local manager. Updates of this value drive the _connected flag
            // behind the start page hint.
            this._connectionObserver.AddSubscription(0,
                new DataPath("CommunicationInformation.CommunicationEnabled"));
            // The observer is enabled only after its subscription is in place.
            this._connectionObserver.Enabled = true;
            // Registration with the data access manager comes last, after the observer is fully
            // set up.
            this.dataAccessManager.AddObserver(this._connectionObserver);
        }

        /// <summary>
        /// The observer is released with the GUI manager. This assumes Initialized ran first,
        /// because otherwise the observer is still null here.
        /// </summary>
        private void GuiManager_Release(object sender, System.EventArgs e)
        {
            this._connectionObserver.Release();
        }

        #endregion

        /// <summary>
        /// A cancelled gateway check (No to going on without a gateway: the check ends with the
        /// error "Cancel") keeps the wizard on the page it came from, so the user can select a
        /// gateway and retry.
        /// </summary>
        private void NextAction_CommandExecutionFinished(object sender, SwitchCommandExecutionFinishedEventArgs e)
        {
            // Any result other than Success, not only Cancel, keeps the wizard on the gateway
            // page.
            if (e.CommandExecutionResult != ECommandState.Success)
            {
                // OldIndex is the page Next was pressed on, the gateway page, so the page switch
                // is undone.
                e.NewIndex = e.OldIndex;
            }
        }



        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only when disposing is true, that is from Dispose()
            // and not from a finalizer; base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.identificationAreaOffline1 = new Briririx.Alvatec.Controls.IdentificationArea.IdentificationAreaOffline();
            this.wizard = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard();
            this.wizardStartPage = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
            this.panelStartPage = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.panelButtonBrowse = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.commandButtonBrowse = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.stringTextboxTopologyFilename = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.checkboxSetTopology = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.enumImportSource = new PrireLin.Frameworks.GUIBase.StandardControls.EnumRadioGroup();
            this.wizardScanDiagGatewaysPage = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
            this.panelWizardPageScanDiagGateways = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.groupingSectionScannedDiagnosticGateways = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.diagnosticGatewaysListControl1 = new Briririx.Alvatec.Controls.DiagnosticGatewaysListControl();
            this.panelActionsDiagGateway = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.commandButtonLocateDiagnosticGateway = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.commandButtonUpdateDiagnosticGateways = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.panelAccessPoint = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.commandButtonAddAccessPoint = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.stringTextboxAddAccessPointIPAddress = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.groupingSectionAddressRangeDG = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.textboxScanUpperLimitDG = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.textboxScanLowerLimitDG = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.wizardScanSettingsPage = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
            this.panelScanSettingsPage = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.groupingSectionScannedSerialPorts = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.selectableStringArrayListControl1 = new Briririx.Alvatec.Controls.SelectableStringArrayListControl();
            this.groupingSectionAddressRange = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.textboxScanUpperLimit = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.textboxScanLowerLimit = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.wizardScanProgress = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
            this.wizardProgressImportFile = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
            this.wizardVerifyTopologyPage = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
            this.panelVerifyTopologyPage = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.sectionVerifyTopologyPageSummary = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.panelStatusRemoved = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.labelSummaryRemoved = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.pictureBoxStatusRemoved = new System.Windows.Forms.PictureBox();
            this.panelStatusAdded = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.labelSummaryAdded = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.pictureBoxStatusAdded = new System.Windows.Forms.PictureBox();
            this.panelStatusChanged = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.labelSummaryChanged = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.pictureBoxStatusChanged = new System.Windows.Forms.PictureBox();
            this.panelStatusUnchanged = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.labelSummaryUnchanged = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.pictureBoxStatusUnchanged = new System.Windows.Forms.PictureBox();
            this.labelStatusTopologyActions = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.panelVerifyTopologyPageActions = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.commandButtonDeselectAll = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.commandButtonSelectAll = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.alvatecTopologyTreeview = new Briririx.Alvatec.Controls.AlvatecTopology.AlvatecTopologyTreeview();
            this.wizardProgressSetTopologyPage = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
            this.wizardResultPage = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
            this.listboxWizardResult = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalListbox();
            this.imageWizardResult = new PrireLin.Frameworks.GUIBase.StandardControls.ImagePicturebox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.panelIdentificationArea.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.wizard.SuspendLayout();
            this.wizardStartPage.PanelContent.SuspendLayout();
            this.wizardStartPage.SuspendLayout();
            this.panelStartPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtonBrowse)).BeginInit();
            this.panelButtonBrowse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonBrowse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextboxTopologyFilename)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxSetTopology)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumImportSource)).BeginInit();
            this.wizardScanDiagGatewaysPage.PanelContent.SuspendLayout();
            this.wizardScanDiagGatewaysPage.SuspendLayout();
            this.panelWizardPageScanDiagGateways.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupingSectionScannedDiagnosticGateways)).BeginInit();
            this.groupingSectionScannedDiagnosticGateways.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diagnosticGatewaysListControl1)).BeginInit();
            this.panelActionsDiagGateway.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonLocateDiagnosticGateway)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonUpdateDiagnosticGateways)).BeginInit();
            this.panelAccessPoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonAddAccessPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextboxAddAccessPointIPAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupingSectionAddressRangeDG)).BeginInit();
            this.groupingSectionAddressRangeDG.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textboxScanUpperLimitDG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxScanLowerLimitDG)).BeginInit();
            this.wizardScanSettingsPage.PanelContent.SuspendLayout();
            this.wizardScanSettingsPage.SuspendLayout();
            this.panelScanSettingsPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupingSectionScannedSerialPorts)).BeginInit();
            this.groupingSectionScannedSerialPorts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectableStringArrayListControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupingSectionAddressRange)).BeginInit();
            this.groupingSectionAddressRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textboxScanUpperLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxScanLowerLimit)).BeginInit();
            this.wizardScanProgress.SuspendLayout();
            this.wizardProgressImportFile.SuspendLayout();
            this.wizardVerifyTopologyPage.PanelContent.SuspendLayout();
            this.wizardVerifyTopologyPage.SuspendLayout();
            this.panelVerifyTopologyPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionVerifyTopologyPageSummary)).BeginInit();
            this.sectionVerifyTopologyPageSummary.SuspendLayout();
            this.panelStatusRemoved.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusRemoved)).BeginInit();
            this.panelStatusAdded.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusAdded)).BeginInit();
            this.panelStatusChanged.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusChanged)).BeginInit();
            this.panelStatusUnchanged.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusUnchanged)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelStatusTopologyActions)).BeginInit();
            this.panelVerifyTopologyPageActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonDeselectAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonSelectAll)).BeginInit();
            this.wizardProgressSetTopologyPage.SuspendLayout();
            this.wizardResultPage.PanelContent.SuspendLayout();
            this.wizardResultPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listboxWizardResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageWizardResult)).BeginInit();
            this.SuspendLayout();
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.InitialDelay = 2000;
            // 
            // messageArea
            // 
            this.messageArea.Size = new System.Drawing.Size(840, 9);
            // 
            // panelIdentificationArea
            // 
            this.panelIdentificationArea.AutoSize = true;
            this.panelIdentificationArea.Controls.Add(this.identificationAreaOffline1);
            this.panelIdentificationArea.Size = new System.Drawing.Size(840, 79);
            // 
            // panelUserToolbar
            // 
            this.panelUserToolbar.Size = new System.Drawing.Size(751, 25);
            // 
            // panelContent
            // 
            this.panelContent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelContent.Controls.Add(this.wizard);
            this.panelContent.Location = new System.Drawing.Point(0, 114);
            this.panelContent.Size = new System.Drawing.Size(840, 439);
            // 
            // panelActionArea
            // 
            this.panelActionArea.Location = new System.Drawing.Point(0, 553);
            this.panelActionArea.Size = new System.Drawing.Size(840, 48);
            this.panelActionArea.Visible = false;
            // 
            // identificationAreaOffline1
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationAreaOffline1, true);
            this.identificationAreaOffline1.AutoSize = true;
            this.identificationAreaOffline1.BackColor = System.Drawing.Color.White;
            this.identificationAreaOffline1.Dock = System.Windows.Forms.DockStyle.Top;
            this.identificationAreaOffline1.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.identificationAreaOffline1, true);
            this.identificationAreaOffline1.Name = "identificationAreaOffline1";
            this.identificationAreaOffline1.Size = new System.Drawing.Size(840, 79);
            this.identificationAreaOffline1.TabIndex = 0;
            // 
            // wizard
            // 
            this.wizard.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.wizard, true);
            this.wizard.Name = "wizard";
            this.wizard.Pages.AddRange(new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.WizardPage[] {
            this.wizardStartPage,
            this.wizardScanDiagGatewaysPage,
            this.wizardScanSettingsPage,
            this.wizardScanProgress,
            this.wizardProgressImportFile,
            this.wizardVerifyTopologyPage,
            this.wizardProgressSetTopologyPage,
            this.wizardResultPage});
            this.wizard.Size = new System.Drawing.Size(838, 437);
            this.wizard.TabIndex = 0;
            // 
            // wizardStartPage
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.wizardStartPage, true);
            this.wizardStartPage.CloseVisible = true;
            this.wizardStartPage.Location = new System.Drawing.Point(0, 0);
            this.wizardStartPage.Name = "wizardStartPage";
            this.wizardStartPage.NextAction.SwitchTo = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.SpecifiedPage;
            this.wizardStartPage.NextAction.CommandExecutionFinished += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.SwitchCommandExecutionFinishedEventHandler(this.wizardStartPage_CommandExecutionFinished);
            this.wizardStartPage.PanelContent.AutoScroll = true;
            this.wizardStartPage.PanelContent.Controls.Add(this.panelStartPage);
            this.wizardStartPage.Size = new System.Drawing.Size(838, 389);
            this.wizardStartPage.TabIndex = 0;
            this.wizardStartPage.Next += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(this.wizardStartPage_Next);
            // 
            // panelStartPage
            // 
            this.panelStartPage.AutoSize = true;
            this.panelStartPage.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelStartPage.Controls.Add(this.panelButtonBrowse);
            this.panelStartPage.Controls.Add(this.stringTextboxTopologyFilename);
            this.panelStartPage.Controls.Add(this.checkboxSetTopology);
            this.panelStartPage.Controls.Add(this.enumImportSource);
            this.panelStartPage.Location = new System.Drawing.Point(0, 0);
            this.panelStartPage.Name = "panelStartPage";
            this.panelStartPage.Padding = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.panelStartPage.Size = new System.Drawing.Size(608, 115);
            this.panelStartPage.TabIndex = 1;
            // 
            // panelButtonBrowse
            // 
            this.panelButtonBrowse.AutoSize = true;
            this.panelButtonBrowse.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelButtonBrowse.Controls.Add(this.commandButtonBrowse);
            this.panelButtonBrowse.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonBrowse.Location = new System.Drawing.Point(8, 84);
            this.panelButtonBrowse.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.panelButtonBrowse.Name = "panelButtonBrowse";
            this.panelButtonBrowse.Size = new System.Drawing.Size(600, 23);
            this.panelButtonBrowse.TabIndex = 3;
            // 
            // commandButtonBrowse
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.commandButtonBrowse, true);
            this.commandButtonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.commandButtonBrowse.AutoSize = true;
            this.commandButtonBrowse.ButtonOptions.Size = new System.Drawing.Size(160, 23);
            this.commandButtonBrowse.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BrowseTopologyFilename");
            this.commandButtonBrowse.DataPathValid = true;
            this.commandButtonBrowse.LabelSettings.ShowColon = false;
            this.commandButtonBrowse.LabelSettings.Visible = false;
            this.commandButtonBrowse.Location = new System.Drawing.Point(440, 0);
            this.guiManager.SetManagedByGuiFramework(this.commandButtonBrowse, true);
            this.commandButtonBrowse.Name = "commandButtonBrowse";
            this.commandButtonBrowse.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.ParameterDependent;
            this.commandButtonBrowse.Size = new System.Drawing.Size(160, 23);
            this.commandButtonBrowse.TabIndex = 0;
            this.commandButtonBrowse.ButtonClick += new System.EventHandler(this.commandButton1_ButtonClick);
            // 
            // stringTextboxTopologyFilename
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.stringTextboxTopologyFilename, true);
            this.stringTextboxTopologyFilename.AutoSize = true;
            this.stringTextboxTopologyFilename.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("TopologyFilename");
            this.stringTextboxTopologyFilename.DataPathValid = true;
            this.stringTextboxTopologyFilename.Dock = System.Windows.Forms.DockStyle.Top;
            this.stringTextboxTopologyFilename.LabelSettings.Width = 200;
            this.stringTextboxTopologyFilename.Location = new System.Drawing.Point(8, 56);
            this.guiManager.SetManagedByGuiFramework(this.stringTextboxTopologyFilename, true);
            this.stringTextboxTopologyFilename.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.stringTextboxTopologyFilename.Name = "stringTextboxTopologyFilename";
            this.stringTextboxTopologyFilename.ReadOnlyPreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.True;
            this.stringTextboxTopologyFilename.Size = new System.Drawing.Size(600, 20);
            this.stringTextboxTopologyFilename.TabIndex = 2;
            this.stringTextboxTopologyFilename.TextboxOptions.Size = new System.Drawing.Size(368, 20);
            // 
            // checkboxSetTopology
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.checkboxSetTopology, true);
            this.checkboxSetTopology.AutoSize = true;
            this.checkboxSetTopology.CheckboxOptions.FixedText = "(Alvatec Conenction required)";
            this.checkboxSetTopology.CheckboxOptions.Size = new System.Drawing.Size(368, 14);
            this.checkboxSetTopology.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("SetTopologyToALVATEC");
            this.checkboxSetTopology.DataPathValid = true;
            this.checkboxSetTopology.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxSetTopology.LabelSettings.Width = 200;
            this.checkboxSetTopology.Location = new System.Drawing.Point(8, 32);
            this.guiManager.SetManagedByGuiFramework(this.checkboxSetTopology, true);
            this.checkboxSetTopology.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.checkboxSetTopology.Name = "checkboxSetTopology";
            this.checkboxSetTopology.Size = new System.Drawing.Size(600, 16);
            this.checkboxSetTopology.TabIndex = 1;
            this.checkboxSetTopology.ValueChanged += new System.EventHandler(this.checkboxSetTopology_ValueChanged);
            // 
            // enumImportSource
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.enumImportSource, true);
            this.enumImportSource.AutoSize = true;
            this.enumImportSource.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ImportSource");
            this.enumImportSource.DataPathValid = true;
            this.enumImportSource.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumImportSource.GroupOptions.Size = new System.Drawing.Size(368, 0);
            this.enumImportSource.LabelSettings.Width = 200;
            this.enumImportSource.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.enumImportSource.Location = new System.Drawing.Point(8, 8);
            this.guiManager.SetManagedByGuiFramework(this.enumImportSource, true);
            this.enumImportSource.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumImportSource.Name = "enumImportSource";
            this.enumImportSource.Size = new System.Drawing.Size(600, 16);
            this.enumImportSource.TabIndex = 0;
            this.enumImportSource.ValueUpdated += new System.EventHandler(this.enumRadioGroup1_ValueUpdated);
            // 
            // wizardScanDiagGatewaysPage
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.wizardScanDiagGatewaysPage, true);
            this.wizardScanDiagGatewaysPage.Location = new System.Drawing.Point(0, 0);
            this.wizardScanDiagGatewaysPage.Name = "wizardScanDiagGatewaysPage";
            this.wizardScanDiagGatewaysPage.PanelContent.AutoScroll = true;
            this.wizardScanDiagGatewaysPage.PanelContent.Controls.Add(this.panelWizardPageScanDiagGateways);
            this.wizardScanDiagGatewaysPage.Size = new System.Drawing.Size(838, 389);
            this.wizardScanDiagGatewaysPage.TabIndex = 1;
            this.wizardScanDiagGatewaysPage.Next += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(this.wizardScanDiagGatewaysPage_Next);
            // 
            // panelWizardPageScanDiagGateways
            // 
            this.panelWizardPageScanDiagGateways.AutoSize = true;
            this.panelWizardPageScanDiagGateways.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelWizardPageScanDiagGateways.Controls.Add(this.groupingSectionScannedDiagnosticGateways);
            this.panelWizardPageScanDiagGateways.Controls.Add(this.groupingSectionAddressRangeDG);
            this.panelWizardPageScanDiagGateways.Location = new System.Drawing.Point(0, 0);
            this.panelWizardPageScanDiagGateways.Name = "panelWizardPageScanDiagGateways";
            this.panelWizardPageScanDiagGateways.Padding = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.panelWizardPageScanDiagGateways.Size = new System.Drawing.Size(608, 531);
            this.panelWizardPageScanDiagGateways.TabIndex = 0;
            // 
            // groupingSectionScannedDiagnosticGateways
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.groupingSectionScannedDiagnosticGateways, true);
            this.groupingSectionScannedDiagnosticGateways.AutoSize = true;
            this.groupingSectionScannedDiagnosticGateways.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.groupingSectionScannedDiagnosticGateways.Controls.Add(this.diagnosticGatewaysListControl1);
            this.groupingSectionScannedDiagnosticGateways.Controls.Add(this.panelActionsDiagGateway);
            this.groupingSectionScannedDiagnosticGateways.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupingSectionScannedDiagnosticGateways.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.groupingSectionScannedDiagnosticGateways.HeaderCaption.Text = "I18N Scanned Diagnostic Gateways";
            this.groupingSectionScannedDiagnosticGateways.Location = new System.Drawing.Point(8, 109);
            this.groupingSectionScannedDiagnosticGateways.Name = "groupingSectionScannedDiagnosticGateways";
            this.groupingSectionScannedDiagnosticGateways.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.groupingSectionScannedDiagnosticGateways.Size = new System.Drawing.Size(600, 422);
            this.groupingSectionScannedDiagnosticGateways.TabIndex = 1;
            // 
            // diagnosticGatewaysListControl1
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.diagnosticGatewaysListControl1, true);
            this.diagnosticGatewaysListControl1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DiagnosticGatewayProperties.DiagnosticGatewayList");
            this.diagnosticGatewaysListControl1.DataPathRemoveAccessPoint = new PrireLin.Frameworks.GUIBase.DataPath("DiagnosticGatewayProperties.RemoveAccessPointCommand");
            this.diagnosticGatewaysListControl1.DataPathValid = true;
            this.diagnosticGatewaysListControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.diagnosticGatewaysListControl1.LabelSettings.Visible = false;
            this.diagnosticGatewaysListControl1.LabelSettings.Width = 100;
            this.diagnosticGatewaysListControl1.LocateGatewayList = new PrireLin.Frameworks.GUIBase.DataPath("DiagnosticGatewayProperties.LocateGatewayList");
            this.diagnosticGatewaysListControl1.Location = new System.Drawing.Point(16, 114);
            this.guiManager.SetManagedByGuiFramework(this.diagnosticGatewaysListControl1, true);
            this.diagnosticGatewaysListControl1.Name = "diagnosticGatewaysListControl1";
            this.diagnosticGatewaysListControl1.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.ParameterDependent;
            this.diagnosticGatewaysListControl1.Size = new System.Drawing.Size(568, 300);
            this.diagnosticGatewaysListControl1.TabIndex = 2;
            // 
            // panelActionsDiagGateway
            // 
            this.panelActionsDiagGateway.AutoSize = true;
            this.panelActionsDiagGateway.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelActionsDiagGateway.Controls.Add(this.commandButtonLocateDiagnosticGateway);
            this.panelActionsDiagGateway.Controls.Add(this.commandButtonUpdateDiagnosticGateways);
            this.panelActionsDiagGateway.Controls.Add(this.panelAccessPoint);
            this.panelActionsDiagGateway.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelActionsDiagGateway.Location = new System.Drawing.Point(16, 21);
            this.panelActionsDiagGateway.Name = "panelActionsDiagGateway";
            this.panelActionsDiagGateway.Size = new System.Drawing.Size(568, 93);
            this.panelActionsDiagGateway.TabIndex = 1;
            // 
            // commandButtonLocateDiagnosticGateway
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.commandButtonLocateDiagnosticGateway, true);
            this.commandButtonLocateDiagnosticGateway.AutoSize = true;
            this.commandButtonLocateDiagnosticGateway.ButtonOptions.Size = new System.Drawing.Size(336, 23);
            this.commandButtonLocateDiagnosticGateway.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DiagnosticGatewayProperties.LocateGatewayCommand");
            this.commandButtonLocateDiagnosticGateway.DataPathValid = true;
            this.commandButtonLocateDiagnosticGateway.Dock = System.Windows.Forms.DockStyle.Top;
            this.commandButtonLocateDiagnosticGateway.LabelSettings.Width = 200;
            this.commandButtonLocateDiagnosticGateway.Location = new System.Drawing.Point(0, 62);
            this.guiManager.SetManagedByGuiFramework(this.commandButtonLocateDiagnosticGateway, true);
            this.commandButtonLocateDiagnosticGateway.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.commandButtonLocateDiagnosticGateway.Name = "commandButtonLocateDiagnosticGateway";
            this.commandButtonLocateDiagnosticGateway.Size = new System.Drawing.Size(568, 23);
            this.commandButtonLocateDiagnosticGateway.TabIndex = 2;
            // 
            // commandButtonUpdateDiagnosticGateways
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.commandButtonUpdateDiagnosticGateways, true);
            this.commandButtonUpdateDiagnosticGateways.AutoSize = true;
            this.commandButtonUpdateDiagnosticGateways.ButtonOptions.Size = new System.Drawing.Size(336, 23);
            this.commandButtonUpdateDiagnosticGateways.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DiagnosticGatewayProperties.UpdateGatewayListCommand");
            this.commandButtonUpdateDiagnosticGateways.DataPathValid = true;
            this.commandButtonUpdateDiagnosticGateways.Dock = System.Windows.Forms.DockStyle.Top;
            this.commandButtonUpdateDiagnosticGateways.LabelSettings.Width = 200;
            this.commandButtonUpdateDiagnosticGateways.Location = new System.Drawing.Point(0, 31);
            this.guiManager.SetManagedByGuiFramework(this.commandButtonUpdateDiagnosticGateways, true);
            this.commandButtonUpdateDiagnosticGateways.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.commandButtonUpdateDiagnosticGateways.Name = "commandButtonUpdateDiagnosticGateways";
            this.commandButtonUpdateDiagnosticGateways.Size = new System.Drawing.Size(568, 23);
            this.commandButtonUpdateDiagnosticGateways.TabIndex = 1;
            // 
            // panelAccessPoint
            // 
            this.panelAccessPoint.AutoHide = true;
            this.panelAccessPoint.AutoSize = true;
            this.panelAccessPoint.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelAccessPoint.Controls.Add(this.commandButtonAddAccessPoint);
            this.panelAccessPoint.Controls.Add(this.stringTextboxAddAccessPointIPAddress);
            this.panelAccessPoint.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAccessPoint.Location = new System.Drawing.Point(0, 0);
            this.panelAccessPoint.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.panelAccessPoint.Name = "panelAccessPoint";
            this.panelAccessPoint.Size = new System.Drawing.Size(568, 23);
            this.panelAccessPoint.TabIndex = 0;
            // 
            // commandButtonAddAccessPoint
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.commandButtonAddAccessPoint, true);
            this.commandButtonAddAccessPoint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.commandButtonAddAccessPoint.AutoSize = true;
            this.commandButtonAddAccessPoint.ButtonOptions.Size = new System.Drawing.Size(72, 23);
            this.commandButtonAddAccessPoint.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DiagnosticGatewayProperties.AddAccessPointCommand");
            this.commandButtonAddAccessPoint.DataPathValid = true;
            this.commandButtonAddAccessPoint.LabelSettings.Visible = false;
            this.commandButtonAddAccessPoint.LabelSettings.Width = 200;
            this.commandButtonAddAccessPoint.Location = new System.Drawing.Point(496, 0);
            this.guiManager.SetManagedByGuiFramework(this.commandButtonAddAccessPoint, true);
            this.commandButtonAddAccessPoint.Name = "commandButtonAddAccessPoint";
            this.commandButtonAddAccessPoint.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.ParameterDependent;
            this.commandButtonAddAccessPoint.Size = new System.Drawing.Size(72, 23);
            this.commandButtonAddAccessPoint.TabIndex = 1;
            this.commandButtonAddAccessPoint.QueryCommandArgs += new PrireLin.Frameworks.GUIBase.StandardControls.QueryCommandArgsEventHandler(this.commandButtonAddAccessPoint_QueryCommandArgs);
            // 
            // stringTextboxAddAccessPointIPAddress
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.stringTextboxAddAccessPointIPAddress, true);
            this.stringTextboxAddAccessPointIPAddress.AutoSize = true;
            this.stringTextboxAddAccessPointIPAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DiagnosticGatewayProperties.AddAccessPoint");
            this.stringTextboxAddAccessPointIPAddress.DataPathValid = true;
            this.stringTextboxAddAccessPointIPAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.stringTextboxAddAccessPointIPAddress.LabelSettings.Width = 200;
            this.stringTextboxAddAccessPointIPAddress.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.stringTextboxAddAccessPointIPAddress, true);
            this.stringTextboxAddAccessPointIPAddress.Margin = new System.Windows.Forms.Padding(0, 0, 80, 0);
            this.stringTextboxAddAccessPointIPAddress.Name = "stringTextboxAddAccessPointIPAddress";
            this.stringTextboxAddAccessPointIPAddress.Size = new System.Drawing.Size(488, 20);
            this.stringTextboxAddAccessPointIPAddress.TabIndex = 0;
            this.stringTextboxAddAccessPointIPAddress.TextboxOptions.Size = new System.Drawing.Size(256, 20);
            // 
            // groupingSectionAddressRangeDG
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.groupingSectionAddressRangeDG, true);
            this.groupingSectionAddressRangeDG.AutoSize = true;
            this.groupingSectionAddressRangeDG.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.groupingSectionAddressRangeDG.Controls.Add(this.textboxScanUpperLimitDG);
            this.groupingSectionAddressRangeDG.Controls.Add(this.textboxScanLowerLimitDG);
            this.groupingSectionAddressRangeDG.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupingSectionAddressRangeDG.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.groupingSectionAddressRangeDG.HeaderCaption.Text = "I18N ADM Address Range";
            this.groupingSectionAddressRangeDG.Location = new System.Drawing.Point(8, 8);
            this.groupingSectionAddressRangeDG.Name = "groupingSectionAddressRangeDG";
            this.groupingSectionAddressRangeDG.PaddingInner = new System.Windows.Forms.Padding(16);
            this.groupingSectionAddressRangeDG.Size = new System.Drawing.Size(600, 101);
            this.groupingSectionAddressRangeDG.TabIndex = 0;
            // 
            // textboxScanUpperLimitDG
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.textboxScanUpperLimitDG, true);
            this.textboxScanUpperLimitDG.AutoSize = true;
            this.textboxScanUpperLimitDG.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ScanDiagGatewayPortProgressContainer.ScanUpperLimit");
            this.textboxScanUpperLimitDG.DataPathValid = true;
            this.textboxScanUpperLimitDG.Dock = System.Windows.Forms.DockStyle.Top;
            this.textboxScanUpperLimitDG.LabelSettings.Width = 200;
            this.textboxScanUpperLimitDG.Location = new System.Drawing.Point(16, 57);
            this.guiManager.SetManagedByGuiFramework(this.textboxScanUpperLimitDG, true);
            this.textboxScanUpperLimitDG.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.textboxScanUpperLimitDG.Name = "textboxScanUpperLimitDG";
            this.textboxScanUpperLimitDG.Size = new System.Drawing.Size(568, 20);
            this.textboxScanUpperLimitDG.TabIndex = 2;
            this.textboxScanUpperLimitDG.TextboxOptions.Size = new System.Drawing.Size(336, 20);
            // 
            // textboxScanLowerLimitDG
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.textboxScanLowerLimitDG, true);
            this.textboxScanLowerLimitDG.AutoSize = true;
            this.textboxScanLowerLimitDG.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ScanDiagGatewayPortProgressContainer.ScanLowerLimit");
            this.textboxScanLowerLimitDG.DataPathValid = true;
            this.textboxScanLowerLimitDG.Dock = System.Windows.Forms.DockStyle.Top;
            this.textboxScanLowerLimitDG.LabelSettings.Width = 200;
            this.textboxScanLowerLimitDG.Location = new System.Drawing.Point(16, 29);
            this.guiManager.SetManagedByGuiFramework(this.textboxScanLowerLimitDG, true);
            this.textboxScanLowerLimitDG.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.textboxScanLowerLimitDG.Name = "textboxScanLowerLimitDG";
            this.textboxScanLowerLimitDG.Size = new System.Drawing.Size(568, 20);
            this.textboxScanLowerLimitDG.TabIndex = 1;
            this.textboxScanLowerLimitDG.TextboxOptions.Size = new System.Drawing.Size(336, 20);
            // 
            // wizardScanSettingsPage
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.wizardScanSettingsPage, true);
            this.wizardScanSettingsPage.Location = new System.Drawing.Point(0, 0);
            this.wizardScanSettingsPage.Name = "wizardScanSettingsPage";
            this.wizardScanSettingsPage.NextAction.SessionAction = PrireLin.Frameworks.GUIBase.SessionAction.Freeze;
            this.wizardScanSettingsPage.PanelContent.AutoScroll = true;
            this.wizardScanSettingsPage.PanelContent.Controls.Add(this.panelScanSettingsPage);
            this.wizardScanSettingsPage.Size = new System.Drawing.Size(838, 389);
            this.wizardScanSettingsPage.TabIndex = 2;
            this.wizardScanSettingsPage.Next += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(this.wizardScanSettingsPage_Next);
            // 
            // panelScanSettingsPage
            // 
            this.panelScanSettingsPage.AutoSize = true;
            this.panelScanSettingsPage.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelScanSettingsPage.Controls.Add(this.groupingSectionScannedSerialPorts);
            this.panelScanSettingsPage.Controls.Add(this.groupingSectionAddressRange);
            this.panelScanSettingsPage.Location = new System.Drawing.Point(0, 0);
            this.panelScanSettingsPage.Name = "panelScanSettingsPage";
            this.panelScanSettingsPage.Padding = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.panelScanSettingsPage.Size = new System.Drawing.Size(608, 290);
            this.panelScanSettingsPage.TabIndex = 1;
            // 
            // groupingSectionScannedSerialPorts
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.groupingSectionScannedSerialPorts, true);
            this.groupingSectionScannedSerialPorts.AutoSize = true;
            this.groupingSectionScannedSerialPorts.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.groupingSectionScannedSerialPorts.Controls.Add(this.selectableStringArrayListControl1);
            this.groupingSectionScannedSerialPorts.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupingSectionScannedSerialPorts.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.groupingSectionScannedSerialPorts.HeaderCaption.Text = "I18N Scanned Serial Ports";
            this.groupingSectionScannedSerialPorts.Location = new System.Drawing.Point(8, 109);
            this.groupingSectionScannedSerialPorts.Name = "groupingSectionScannedSerialPorts";
            this.groupingSectionScannedSerialPorts.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.groupingSectionScannedSerialPorts.Size = new System.Drawing.Size(600, 181);
            this.groupingSectionScannedSerialPorts.TabIndex = 1;
            // 
            // selectableStringArrayListControl1
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.selectableStringArrayListControl1, true);
            this.selectableStringArrayListControl1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ScanPortProgressContainer.ScanPorts");
            this.selectableStringArrayListControl1.DataPathValid = true;
            this.selectableStringArrayListControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.selectableStringArrayListControl1.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.selectableStringArrayListControl1.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.selectableStringArrayListControl1, true);
            this.selectableStringArrayListControl1.Name = "selectableStringArrayListControl1";
            this.selectableStringArrayListControl1.Size = new System.Drawing.Size(568, 152);
            this.selectableStringArrayListControl1.TabIndex = 1;
            // 
            // groupingSectionAddressRange
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.groupingSectionAddressRange, true);
            this.groupingSectionAddressRange.AutoSize = true;
            this.groupingSectionAddressRange.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.groupingSectionAddressRange.Controls.Add(this.textboxScanUpperLimit);
            this.groupingSectionAddressRange.Controls.Add(this.textboxScanLowerLimit);
            this.groupingSectionAddressRange.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupingSectionAddressRange.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.groupingSectionAddressRange.HeaderCaption.Text = "I18N ADM Address Range";
            this.groupingSectionAddressRange.Location = new System.Drawing.Point(8, 8);
            this.groupingSectionAddressRange.Name = "groupingSectionAddressRange";
            this.groupingSectionAddressRange.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 24);
            this.groupingSectionAddressRange.Size = new System.Drawing.Size(600, 101);
            this.groupingSectionAddressRange.TabIndex = 0;
            // 
            // textboxScanUpperLimit
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.textboxScanUpperLimit, true);
            this.textboxScanUpperLimit.AutoSize = true;
            this.textboxScanUpperLimit.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ScanPortProgressContainer.ScanUpperLimit");
            this.textboxScanUpperLimit.DataPathValid = true;
            this.textboxScanUpperLimit.Dock = System.Windows.Forms.DockStyle.Top;
            this.textboxScanUpperLimit.Location = new System.Drawing.Point(16, 49);
            this.guiManager.SetManagedByGuiFramework(this.textboxScanUpperLimit, true);
            this.textboxScanUpperLimit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.textboxScanUpperLimit.Name = "textboxScanUpperLimit";
            this.textboxScanUpperLimit.Size = new System.Drawing.Size(568, 20);
            this.textboxScanUpperLimit.TabIndex = 2;
            this.textboxScanUpperLimit.TextboxOptions.Size = new System.Drawing.Size(386, 20);
            // 
            // textboxScanLowerLimit
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.textboxScanLowerLimit, true);
            this.textboxScanLowerLimit.AutoSize = true;
            this.textboxScanLowerLimit.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ScanPortProgressContainer.ScanLowerLimit");
            this.textboxScanLowerLimit.DataPathValid = true;
            this.textboxScanLowerLimit.Dock = System.Windows.Forms.DockStyle.Top;
            this.textboxScanLowerLimit.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.textboxScanLowerLimit, true);
            this.textboxScanLowerLimit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.textboxScanLowerLimit.Name = "textboxScanLowerLimit";
            this.textboxScanLowerLimit.Size = new System.Drawing.Size(568, 20);
            this.textboxScanLowerLimit.TabIndex = 1;
            this.textboxScanLowerLimit.TextboxOptions.Size = new System.Drawing.Size(386, 20);
            // 
            // wizardScanProgress
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.wizardScanProgress, true);
            this.wizardScanProgress.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardScanProgress.CancelAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardScanProgress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ScanPortProgressContainer");
            this.wizardScanProgress.DataPathValid = true;
            this.wizardScanProgress.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.wizardScanProgress, true);
            this.wizardScanProgress.Name = "wizardScanProgress";
            this.wizardScanProgress.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardScanProgress.Size = new System.Drawing.Size(838, 389);
            this.wizardScanProgress.TabIndex = 3;
            this.wizardScanProgress.Next += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(this.wizardScanProgress_Next);
            // 
            // wizardProgressImportFile
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.wizardProgressImportFile, true);
            this.wizardProgressImportFile.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardProgressImportFile.CancelAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardProgressImportFile.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ImportTopologyFromFileContainer");
            this.wizardProgressImportFile.DataPathValid = true;
            this.wizardProgressImportFile.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.wizardProgressImportFile, true);
            this.wizardProgressImportFile.Name = "wizardProgressImportFile";
            this.wizardProgressImportFile.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardProgressImportFile.Size = new System.Drawing.Size(838, 389);
            this.wizardProgressImportFile.TabIndex = 4;
            this.wizardProgressImportFile.Next += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(this.wizardProgressImportFile_Next);
            // 
            // wizardVerifyTopologyPage
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.wizardVerifyTopologyPage, true);
            this.wizardVerifyTopologyPage.BackAction.SwitchTo = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.SpecifiedPage;
            this.wizardVerifyTopologyPage.CancelAction.SessionAction = PrireLin.Frameworks.GUIBase.SessionAction.Cancel;
            this.wizardVerifyTopologyPage.Location = new System.Drawing.Point(0, 0);
            this.wizardVerifyTopologyPage.Name = "wizardVerifyTopologyPage";
            this.wizardVerifyTopologyPage.PanelContent.AutoScroll = true;
            this.wizardVerifyTopologyPage.PanelContent.Controls.Add(this.panelVerifyTopologyPage);
            this.wizardVerifyTopologyPage.PanelContent.Controls.Add(this.alvatecTopologyTreeview);
            this.wizardVerifyTopologyPage.PanelContent.Padding = new System.Windows.Forms.Padding(8);
            this.wizardVerifyTopologyPage.Size = new System.Drawing.Size(838, 389);
            this.wizardVerifyTopologyPage.TabIndex = 5;
            this.wizardVerifyTopologyPage.PageEnter += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSwitchEventHandler(this.wizardTopologySettingsPage_PageEnter);
            // 
            // panelVerifyTopologyPage
            // 
            this.panelVerifyTopologyPage.AutoSize = true;
            this.panelVerifyTopologyPage.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelVerifyTopologyPage.Controls.Add(this.sectionVerifyTopologyPageSummary);
            this.panelVerifyTopologyPage.Controls.Add(this.labelStatusTopologyActions);
            this.panelVerifyTopologyPage.Controls.Add(this.panelVerifyTopologyPageActions);
            this.panelVerifyTopologyPage.Location = new System.Drawing.Point(508, 8);
            this.panelVerifyTopologyPage.Name = "panelVerifyTopologyPage";
            this.panelVerifyTopologyPage.Size = new System.Drawing.Size(312, 193);
            this.panelVerifyTopologyPage.TabIndex = 2;
            // 
            // sectionVerifyTopologyPageSummary
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionVerifyTopologyPageSummary, true);
            this.sectionVerifyTopologyPageSummary.AutoSize = true;
            this.sectionVerifyTopologyPageSummary.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionVerifyTopologyPageSummary.Controls.Add(this.panelStatusRemoved);
            this.sectionVerifyTopologyPageSummary.Controls.Add(this.panelStatusAdded);
            this.sectionVerifyTopologyPageSummary.Controls.Add(this.panelStatusChanged);
            this.sectionVerifyTopologyPageSummary.Controls.Add(this.panelStatusUnchanged);
            this.sectionVerifyTopologyPageSummary.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionVerifyTopologyPageSummary.HeaderCaption.Text = "Summary";
            this.sectionVerifyTopologyPageSummary.Location = new System.Drawing.Point(0, 68);
            this.sectionVerifyTopologyPageSummary.Name = "sectionVerifyTopologyPageSummary";
            this.sectionVerifyTopologyPageSummary.PaddingInner = new System.Windows.Forms.Padding(8);
            this.sectionVerifyTopologyPageSummary.Size = new System.Drawing.Size(312, 125);
            this.sectionVerifyTopologyPageSummary.TabIndex = 1;
            // 
            // panelStatusRemoved
            // 
            this.panelStatusRemoved.AutoSize = true;
            this.panelStatusRemoved.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelStatusRemoved.Controls.Add(this.labelSummaryRemoved);
            this.panelStatusRemoved.Controls.Add(this.pictureBoxStatusRemoved);
            this.panelStatusRemoved.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelStatusRemoved.Location = new System.Drawing.Point(8, 93);
            this.panelStatusRemoved.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.panelStatusRemoved.Name = "panelStatusRemoved";
            this.panelStatusRemoved.Size = new System.Drawing.Size(296, 16);
            this.panelStatusRemoved.TabIndex = 4;
            // 
            // labelSummaryRemoved
            // 
            this.codiaTooltip.SetAdvancedTooltipClientDetected(this.labelSummaryRemoved, true);
            this.labelSummaryRemoved.AutoSize = true;
            this.labelSummaryRemoved.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSummaryRemoved.Location = new System.Drawing.Point(32, 0);
            this.labelSummaryRemoved.Margin = new System.Windows.Forms.Padding(32, 0, 0, 0);
            this.labelSummaryRemoved.Name = "labelSummaryRemoved";
            this.labelSummaryRemoved.Size = new System.Drawing.Size(264, 3);
            this.labelSummaryRemoved.TabIndex = 1;
            // 
            // pictureBoxStatusRemoved
            // 
            this.pictureBoxStatusRemoved.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxStatusRemoved.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxStatusRemoved.Name = "pictureBoxStatusRemoved";
            this.pictureBoxStatusRemoved.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxStatusRemoved.TabIndex = 0;
            this.pictureBoxStatusRemoved.TabStop = false;
            // 
            // panelStatusAdded
            // 
            this.panelStatusAdded.AutoSize = true;
            this.panelStatusAdded.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelStatusAdded.Controls.Add(this.labelSummaryAdded);
            this.panelStatusAdded.Controls.Add(this.pictureBoxStatusAdded);
            this.panelStatusAdded.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelStatusAdded.Location = new System.Drawing.Point(8, 69);
            this.panelStatusAdded.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.panelStatusAdded.Name = "panelStatusAdded";
            this.panelStatusAdded.Size = new System.Drawing.Size(296, 16);
            this.panelStatusAdded.TabIndex = 3;
            // 
            // labelSummaryAdded
            // 
            this.codiaTooltip.SetAdvancedTooltipClientDetected(this.labelSummaryAdded, true);
            this.labelSummaryAdded.AutoSize = true;
            this.labelSummaryAdded.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSummaryAdded.Location = new System.Drawing.Point(32, 0);
            this.labelSummaryAdded.Margin = new System.Windows.Forms.Padding(32, 0, 0, 0);
            this.labelSummaryAdded.Name = "labelSummaryAdded";
            this.labelSummaryAdded.Size = new System.Drawing.Size(264, 3);
            this.labelSummaryAdded.TabIndex = 1;
            // 
            // pictureBoxStatusAdded
            // 
            this.pictureBoxStatusAdded.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxStatusAdded.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxStatusAdded.Name = "pictureBoxStatusAdded";
            this.pictureBoxStatusAdded.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxStatusAdded.TabIndex = 0;
            this.pictureBoxStatusAdded.TabStop = false;
            // 
            // panelStatusChanged
            // 
            this.panelStatusChanged.AutoSize = true;
            this.panelStatusChanged.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelStatusChanged.Controls.Add(this.labelSummaryChanged);
            this.panelStatusChanged.Controls.Add(this.pictureBoxStatusChanged);
            this.panelStatusChanged.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelStatusChanged.Location = new System.Drawing.Point(8, 45);
            this.panelStatusChanged.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.panelStatusChanged.Name = "panelStatusChanged";
            this.panelStatusChanged.Size = new System.Drawing.Size(296, 16);
            this.panelStatusChanged.TabIndex = 2;
            // 
            // labelSummaryChanged
            // 
            this.codiaTooltip.SetAdvancedTooltipClientDetected(this.labelSummaryChanged, true);
            this.labelSummaryChanged.AutoSize = true;
            this.labelSummaryChanged.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSummaryChanged.Location = new System.Drawing.Point(32, 0);
            this.labelSummaryChanged.Margin = new System.Windows.Forms.Padding(32, 0, 0, 0);
            this.labelSummaryChanged.Name = "labelSummaryChanged";
            this.labelSummaryChanged.Size = new System.Drawing.Size(264, 3);
            this.labelSummaryChanged.TabIndex = 1;
            // 
            // pictureBoxStatusChanged
            // 
            this.pictureBoxStatusChanged.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxStatusChanged.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxStatusChanged.Name = "pictureBoxStatusChanged";
            this.pictureBoxStatusChanged.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxStatusChanged.TabIndex = 0;
            this.pictureBoxStatusChanged.TabStop = false;
            // 
            // panelStatusUnchanged
            // 
            this.panelStatusUnchanged.AutoSize = true;
            this.panelStatusUnchanged.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelStatusUnchanged.Controls.Add(this.labelSummaryUnchanged);
            this.panelStatusUnchanged.Controls.Add(this.pictureBoxStatusUnchanged);
            this.panelStatusUnchanged.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelStatusUnchanged.Location = new System.Drawing.Point(8, 21);
            this.panelStatusUnchanged.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.panelStatusUnchanged.Name = "panelStatusUnchanged";
            this.panelStatusUnchanged.Size = new System.Drawing.Size(296, 16);
            this.panelStatusUnchanged.TabIndex = 1;
            // 
            // labelSummaryUnchanged
            // 
            this.codiaTooltip.SetAdvancedTooltipClientDetected(this.labelSummaryUnchanged, true);
            this.labelSummaryUnchanged.AutoSize = true;
            this.labelSummaryUnchanged.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSummaryUnchanged.Location = new System.Drawing.Point(32, 0);
            this.labelSummaryUnchanged.Margin = new System.Windows.Forms.Padding(32, 0, 0, 0);
            this.labelSummaryUnchanged.Name = "labelSummaryUnchanged";
            this.labelSummaryUnchanged.Size = new System.Drawing.Size(264, 3);
            this.labelSummaryUnchanged.TabIndex = 1;
            // 
            // pictureBoxStatusUnchanged
            // 
            this.pictureBoxStatusUnchanged.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxStatusUnchanged.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxStatusUnchanged.Name = "pictureBoxStatusUnchanged";
            this.pictureBoxStatusUnchanged.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxStatusUnchanged.TabIndex = 0;
            this.pictureBoxStatusUnchanged.TabStop = false;
            // 
            // labelStatusTopologyActions
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelStatusTopologyActions, true);
            this.labelStatusTopologyActions.AutoSize = true;
            this.labelStatusTopologyActions.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("StatusTopologyActionsDescription");
            this.labelStatusTopologyActions.DataPathValid = true;
            this.labelStatusTopologyActions.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelStatusTopologyActions.LabelOptions.MultiLine = true;
            this.labelStatusTopologyActions.LabelOptions.Size = new System.Drawing.Size(312, 13);
            this.labelStatusTopologyActions.LabelSettings.ShowColon = false;
            this.labelStatusTopologyActions.LabelSettings.Visible = false;
            this.labelStatusTopologyActions.Location = new System.Drawing.Point(0, 39);
            this.guiManager.SetManagedByGuiFramework(this.labelStatusTopologyActions, true);
            this.labelStatusTopologyActions.Margin = new System.Windows.Forms.Padding(0, 0, 0, 16);
            this.labelStatusTopologyActions.Name = "labelStatusTopologyActions";
            this.labelStatusTopologyActions.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.ParameterDependent;
            this.labelStatusTopologyActions.Size = new System.Drawing.Size(312, 13);
            this.labelStatusTopologyActions.TabIndex = 2;
            // 
            // panelVerifyTopologyPageActions
            // 
            this.panelVerifyTopologyPageActions.AutoSize = true;
            this.panelVerifyTopologyPageActions.Controls.Add(this.commandButtonDeselectAll);
            this.panelVerifyTopologyPageActions.Controls.Add(this.commandButtonSelectAll);
            this.panelVerifyTopologyPageActions.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelVerifyTopologyPageActions.Location = new System.Drawing.Point(0, 0);
            this.panelVerifyTopologyPageActions.Margin = new System.Windows.Forms.Padding(0, 0, 0, 16);
            this.panelVerifyTopologyPageActions.Name = "panelVerifyTopologyPageActions";
            this.panelVerifyTopologyPageActions.Size = new System.Drawing.Size(312, 23);
            this.panelVerifyTopologyPageActions.TabIndex = 0;
            // 
            // commandButtonDeselectAll
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.commandButtonDeselectAll, true);
            this.commandButtonDeselectAll.AutoSize = true;
            this.commandButtonDeselectAll.ButtonOptions.Size = new System.Drawing.Size(150, 23);
            this.commandButtonDeselectAll.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeselectAllTopologyElementsCommand");
            this.commandButtonDeselectAll.DataPathValid = true;
            this.commandButtonDeselectAll.LabelSettings.ShowColon = false;
            this.commandButtonDeselectAll.LabelSettings.Visible = false;
            this.commandButtonDeselectAll.Location = new System.Drawing.Point(162, 0);
            this.guiManager.SetManagedByGuiFramework(this.commandButtonDeselectAll, true);
            this.commandButtonDeselectAll.Name = "commandButtonDeselectAll";
            this.commandButtonDeselectAll.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.ParameterDependent;
            this.commandButtonDeselectAll.Size = new System.Drawing.Size(150, 23);
            this.commandButtonDeselectAll.TabIndex = 1;
            // 
            // commandButtonSelectAll
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.commandButtonSelectAll, true);
            this.commandButtonSelectAll.AutoSize = true;
            this.commandButtonSelectAll.ButtonOptions.Size = new System.Drawing.Size(150, 23);
            this.commandButtonSelectAll.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("SelectAllTopologyElementsCommand");
            this.commandButtonSelectAll.DataPathValid = true;
            this.commandButtonSelectAll.LabelSettings.ShowColon = false;
            this.commandButtonSelectAll.LabelSettings.Visible = false;
            this.commandButtonSelectAll.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.commandButtonSelectAll, true);
            this.commandButtonSelectAll.Name = "commandButtonSelectAll";
            this.commandButtonSelectAll.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.ParameterDependent;
            this.commandButtonSelectAll.Size = new System.Drawing.Size(150, 23);
            this.commandButtonSelectAll.TabIndex = 0;
            // 
            // alvatecTopologyTreeview
            // 
            this.alvatecTopologyTreeview.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Topology.Tree");
            this.alvatecTopologyTreeview.DataPathValid = true;
            this.alvatecTopologyTreeview.Dock = System.Windows.Forms.DockStyle.Left;
            this.alvatecTopologyTreeview.Location = new System.Drawing.Point(8, 8);
            this.guiManager.SetManagedByGuiFramework(this.alvatecTopologyTreeview, true);
            this.alvatecTopologyTreeview.Name = "alvatecTopologyTreeview";
            this.alvatecTopologyTreeview.ShowDiagnosticGatewayPort = false;
            this.alvatecTopologyTreeview.Size = new System.Drawing.Size(488, 317);
            this.alvatecTopologyTreeview.Sorted = true;
            this.alvatecTopologyTreeview.TabIndex = 1;
            this.alvatecTopologyTreeview.OnStatusChangeRequest += new Briririx.Alvatec.Controls.AlvatecTopology.AlvatecTopologyTreeview.OnStatusChangeRequestEventHandler(this.alvatecTopologyTreeview_OnStatusChangeRequest);
            // 
            // wizardProgressSetTopologyPage
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.wizardProgressSetTopologyPage, true);
            this.wizardProgressSetTopologyPage.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardProgressSetTopologyPage.CancelAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardProgressSetTopologyPage.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("SetTopologyContainer");
            this.wizardProgressSetTopologyPage.DataPathValid = true;
            this.wizardProgressSetTopologyPage.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.wizardProgressSetTopologyPage, true);
            this.wizardProgressSetTopologyPage.Name = "wizardProgressSetTopologyPage";
            this.wizardProgressSetTopologyPage.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardProgressSetTopologyPage.Size = new System.Drawing.Size(838, 389);
            this.wizardProgressSetTopologyPage.TabIndex = 6;
            // 
            // wizardResultPage
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.wizardResultPage, true);
            this.wizardResultPage.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardResultPage.CloseVisible = true;
            this.wizardResultPage.Location = new System.Drawing.Point(0, 0);
            this.wizardResultPage.Name = "wizardResultPage";
            this.wizardResultPage.PanelContent.AutoScroll = true;
            this.wizardResultPage.PanelContent.Controls.Add(this.listboxWizardResult);
            this.wizardResultPage.PanelContent.Controls.Add(this.imageWizardResult);
            this.wizardResultPage.PanelContent.Padding = new System.Windows.Forms.Padding(16, 16, 8, 8);
            this.wizardResultPage.RestartVisible = true;
            this.wizardResultPage.Size = new System.Drawing.Size(838, 389);
            this.wizardResultPage.TabIndex = 7;
            // 
            // listboxWizardResult
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.listboxWizardResult, true);
            this.listboxWizardResult.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("WizardResultDescription");
            this.listboxWizardResult.DataPathValid = true;
            this.listboxWizardResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listboxWizardResult.LabelSettings.Visible = false;
            this.listboxWizardResult.Location = new System.Drawing.Point(116, 16);
            this.guiManager.SetManagedByGuiFramework(this.listboxWizardResult, true);
            this.listboxWizardResult.Margin = new System.Windows.Forms.Padding(100, 0, 0, 0);
            this.listboxWizardResult.Name = "labelWizardResult";
            this.listboxWizardResult.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.ParameterDependent;
            this.listboxWizardResult.Size = new System.Drawing.Size(200, 13);
            this.listboxWizardResult.TabIndex = 0;
            // 
            // imageWizardResult
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.imageWizardResult, true);
            this.imageWizardResult.AutoSize = true;
            this.imageWizardResult.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("WizardResultImage");
            this.imageWizardResult.DataPathValid = true;
            this.imageWizardResult.LabelSettings.Visible = false;
            this.imageWizardResult.Location = new System.Drawing.Point(16, 16);
            this.guiManager.SetManagedByGuiFramework(this.imageWizardResult, true);
            this.imageWizardResult.Name = "imageWizardResult";
            this.imageWizardResult.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.ParameterDependent;
            this.imageWizardResult.Size = new System.Drawing.Size(80, 16);
            this.imageWizardResult.TabIndex = 1;
            // 
            // TopologyGui
            // 
            this.Name = "TopologyGui";
            this.Size = new System.Drawing.Size(840, 624);
            this.panelIdentificationArea.ResumeLayout(false);
            this.panelIdentificationArea.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.wizard.ResumeLayout(false);
            this.wizardStartPage.PanelContent.ResumeLayout(false);
            this.wizardStartPage.PanelContent.PerformLayout();
            this.wizardStartPage.ResumeLayout(false);
            this.panelStartPage.ResumeLayout(false);
            this.panelStartPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtonBrowse)).EndInit();
            this.panelButtonBrowse.ResumeLayout(false);
            this.panelButtonBrowse.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonBrowse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextboxTopologyFilename)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxSetTopology)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumImportSource)).EndInit();
            this.wizardScanDiagGatewaysPage.PanelContent.ResumeLayout(false);
            this.wizardScanDiagGatewaysPage.PanelContent.PerformLayout();
            this.wizardScanDiagGatewaysPage.ResumeLayout(false);
            this.panelWizardPageScanDiagGateways.ResumeLayout(false);
            this.panelWizardPageScanDiagGateways.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupingSectionScannedDiagnosticGateways)).EndInit();
            this.groupingSectionScannedDiagnosticGateways.ResumeLayout(false);
            this.groupingSectionScannedDiagnosticGateways.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diagnosticGatewaysListControl1)).EndInit();
            this.panelActionsDiagGateway.ResumeLayout(false);
            this.panelActionsDiagGateway.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonLocateDiagnosticGateway)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonUpdateDiagnosticGateways)).EndInit();
            this.panelAccessPoint.ResumeLayout(false);
            this.panelAccessPoint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonAddAccessPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextboxAddAccessPointIPAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupingSectionAddressRangeDG)).EndInit();
            this.groupingSectionAddressRangeDG.ResumeLayout(false);
            this.groupingSectionAddressRangeDG.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textboxScanUpperLimitDG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxScanLowerLimitDG)).EndInit();
            this.wizardScanSettingsPage.PanelContent.ResumeLayout(false);
            this.wizardScanSettingsPage.PanelContent.PerformLayout();
            this.wizardScanSettingsPage.ResumeLayout(false);
            this.panelScanSettingsPage.ResumeLayout(false);
            this.panelScanSettingsPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupingSectionScannedSerialPorts)).EndInit();
            this.groupingSectionScannedSerialPorts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.selectableStringArrayListControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupingSectionAddressRange)).EndInit();
            this.groupingSectionAddressRange.ResumeLayout(false);
            this.groupingSectionAddressRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textboxScanUpperLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxScanLowerLimit)).EndInit();
            this.wizardScanProgress.ResumeLayout(false);
            this.wizardProgressImportFile.ResumeLayout(false);
            this.wizardVerifyTopologyPage.PanelContent.ResumeLayout(false);
            this.wizardVerifyTopologyPage.PanelContent.PerformLayout();
            this.wizardVerifyTopologyPage.ResumeLayout(false);
            this.panelVerifyTopologyPage.ResumeLayout(false);
            this.panelVerifyTopologyPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionVerifyTopologyPageSummary)).EndInit();
            this.sectionVerifyTopologyPageSummary.ResumeLayout(false);
            this.sectionVerifyTopologyPageSummary.PerformLayout();
            this.panelStatusRemoved.ResumeLayout(false);
            this.panelStatusRemoved.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusRemoved)).EndInit();
            this.panelStatusAdded.ResumeLayout(false);
            this.panelStatusAdded.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusAdded)).EndInit();
            this.panelStatusChanged.ResumeLayout(false);
            this.panelStatusChanged.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusChanged)).EndInit();
            this.panelStatusUnchanged.ResumeLayout(false);
            this.panelStatusUnchanged.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusUnchanged)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelStatusTopologyActions)).EndInit();
            this.panelVerifyTopologyPageActions.ResumeLayout(false);
            this.panelVerifyTopologyPageActions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonDeselectAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonSelectAll)).EndInit();
            this.wizardProgressSetTopologyPage.ResumeLayout(false);
            this.wizardResultPage.PanelContent.ResumeLayout(false);
            this.wizardResultPage.PanelContent.PerformLayout();
            this.wizardResultPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listboxWizardResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageWizardResult)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Container of components owned by the form; Dispose checks it for null before disposing
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandButtonLocateDiagnosticGateway;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalListbox listboxWizardResult;
        /// <summary>
        /// Bound to Topology.Tree; it gets its tick images and change icons through the two index
        /// handlers set in OnResourceManagerProviderInitialization.
        /// </summary>
        private Briririx.Alvatec.Controls.AlvatecTopology.AlvatecTopologyTreeview alvatecTopologyTreeview;
        private Briririx.Alvatec.Controls.IdentificationArea.IdentificationAreaOffline identificationAreaOffline1;
        /// <summary>
        /// Hosts the eight pages; their order in Pages sets their positions, which the Next and
        /// Back targets rely on.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard wizard;
        /// <summary>
        /// A single dialog reused for every browse click; its filter is set again on each click.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage wizardStartPage;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage wizardScanSettingsPage;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage wizardProgressSetTopologyPage;
        /// <summary>
        /// The target of every cancel or failure jump in this class, and a restart point because
        /// RestartVisible is set.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage wizardResultPage;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage wizardVerifyTopologyPage;
        /// <summary>
        /// Shared by the scan and gateway flows; its data path is switched in
        /// enumRadioGroup1_ValueUpdated.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage wizardScanProgress;
        private Briririx.Alvatec.Controls.SelectableStringArrayListControl selectableStringArrayListControl1;
        /// <summary>
        /// Bound to ScanPortProgressContainer, the container the serial port scan runs on.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox textboxScanUpperLimit;
        private PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox textboxScanLowerLimit;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelButtonBrowse;
        private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandButtonBrowse;
        private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox stringTextboxTopologyFilename;
        /// <summary>
        /// Bound to ImportSource; its ValueUpdated event drives all page rewiring.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumRadioGroup enumImportSource;
        private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandButtonSelectAll;
        private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandButtonDeselectAll;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionVerifyTopologyPageSummary;
        private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelSummaryUnchanged;
        private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelSummaryChanged;
        private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelSummaryAdded;
        private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelSummaryRemoved;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelScanSettingsPage;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelStartPage;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelStatusUnchanged;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelStatusChanged;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelStatusAdded;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelStatusRemoved;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelVerifyTopologyPage;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelVerifyTopologyPageActions;
        /// <summary>
        /// These picture boxes supply the images for the tree's icon list as well as the legend.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxStatusUnchanged;
        private System.Windows.Forms.PictureBox pictureBoxStatusChanged;
        private System.Windows.Forms.PictureBox pictureBoxStatusAdded;
        private System.Windows.Forms.PictureBox pictureBoxStatusRemoved;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelStatusTopologyActions;
        /// <summary>
        /// Bound to ImportTopologyFromFileContainer; its CommandResult decides in
        /// wizardProgressImportFile_Next whether verification follows.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage wizardProgressImportFile;
        private PrireLin.Frameworks.GUIBase.StandardControls.ImagePicturebox imageWizardResult;
        /// <summary>
        /// Bound to SetTopologyToALVATEC; together with the source it decides whether a file import
        /// needs a connection.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxSetTopology;
        private Briririx.Alvatec.Controls.DiagnosticGatewaysListControl diagnosticGatewaysListControl1;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelActionsDiagGateway;
        private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandButtonUpdateDiagnosticGateways;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelAccessPoint;
        private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandButtonAddAccessPoint;
        /// <summary>
        /// Its value is passed as text to the add access point command in
        /// commandButtonAddAccessPoint_QueryCommandArgs.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox stringTextboxAddAccessPointIPAddress;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelWizardPageScanDiagGateways;
        /// <summary>
        /// Reached only in the gateway flow; its Next runs the gateway selection check.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage wizardScanDiagGatewaysPage;
        /// <summary>
        /// Bound to ScanDiagGatewayPortProgressContainer, the same container the progress page uses
        /// in the gateway flow.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox textboxScanUpperLimitDG;
        private PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox textboxScanLowerLimitDG;
        private PrireLin.Components.GUI.NativeControls.GroupingSection groupingSectionAddressRangeDG;
        private PrireLin.Components.GUI.NativeControls.GroupingSection groupingSectionScannedDiagnosticGateways;
        private PrireLin.Components.GUI.NativeControls.GroupingSection groupingSectionAddressRange;
        private PrireLin.Components.GUI.NativeControls.GroupingSection groupingSectionScannedSerialPorts;
        #endregion

    }
}
