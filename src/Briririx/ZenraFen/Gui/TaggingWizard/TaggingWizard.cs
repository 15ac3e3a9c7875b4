/*
 * Runs a seven-page tag import wizard: file selection, segment selection, a read-and-merge
 * progress page, merge review, ADM address editing, a set-topology progress page and a finish
 * page. Each interactive page works on an XML tree. PageEnter reads the tree from data path
 * "Tagging.*" under id 815, and the read callback builds a tree control from it. Next copies the
 * user's check states or edited addresses back into the XML and writes it before the page's
 * NextAction command, set in the designer, runs. PageLeave clears the control. The "create new"
 * radio button routes around the read and merge pages in both directions, and connection events
 * enable or disable Next on the first page.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Xml;

using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.Components.GUI.NativeControls.VirtualTreeview;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
using PrireLin.Components.GUI.Xceed;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;
using DataAccessService = BrinoLin.Services.Application.DataAccess.DataAccessService;
using CoDIA.Components;
using System.Collections.Generic;

namespace Briririx.ZenraFen.Gui.TaggingWizard
{
    public partial class TaggingWizard : BaseForm
    {
        /// <summary>
        /// Maps the plain concatenation of iconResNamespace and iconResId to an index in the merge
        /// tree's image list. It is kept across visits to the merge page. PageLeave clears only the
        /// nodes and not the image list, so cached indexes stay valid and each icon is loaded once.
        /// </summary>
        private ListDictionary mergeTreeIconIndex = new ListDictionary();
        /// <summary>
        /// Built in OnResourceManagerProviderInitialization and shown in the wizard's action area
        /// while offline. guiManager_Initializing and wizardTagImport_ConnectionBreak both require
        /// it to be non-null, so resource initialization must run before either of them.
        /// </summary>
        private IMessageTemplate offlineActionAreaMessage;
        #region Construction & Initialization

        public TaggingWizard() :
            base()
        {
            // Must come first, because the handlers attached below refer to controls created by
            // InitializeComponent.
            InitializeComponent();
            
            wizardTagImport.ActionAreaMessageTooltipStyle = true;

            // Selecting a node in the address editing tree decides whether the ADM address box or
            // the "no ADM selected" label is shown.
            treeviewTagEditing.VT.SelectedNodeChanged += new VirtualTreeNodeChangedEventHandler(VT_SelectedNodeChanged);
            // This handler removes itself on its first call, so the connection check at start-up
            // runs once.
            guiManager.Initializing += new EventHandler(guiManager_Initializing);
        }

        /// <summary>
        /// Calls the base first so that resourceManagerProvider.ResourceManager is ready. Every
        /// localized text, the file filter and the legend messages are then set here, which
        /// replaces any text set in the designer.
        /// </summary>
        protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
        {
            base.OnResourceManagerProviderInitialization(sender, e);

            // Kept in a local because every string, image and filter below comes from the same
            // resource manager.
            IResourceManager resourceManager = resourceManagerProvider.ResourceManager;

            // The first filter entry joins all three extensions, so the dialog opens showing every
            // supported format at once. The entries after it narrow the list to one format each.
            this.dialogOpenTopologyFile.Filter = FileDialogFilterGenerator.Generate(resourceManager,
                new FilterItem("All supported frame formats", "*.fhx;*.sl;*.xml"),
                new FilterItem("DeltaV Export file", "*.fhx"),
                new FilterItem("Honeywell Export file", "*.sl"),
                new FilterItem("Welbetor PRM Maintenance Info", "*.xml"));

            // "memory objects" which are simply reread from memory
            // since initialized once here
            this.offlineActionAreaMessage = new MessageTemplate(
                null,
                resourceManager.GetString(
                    "TaggingWizard.Strings",
                    "WizardpageFileSelection.NoConnectionAtionAreaMessage.Text",
                    "3370a3c6-d350-4fc0-b937-3acb7d3dfa81",
                    "This wizard requires a connection to device. Please establish a connection to go on.",
                    "Hint shown in ActionArea of first wizard page when no connection to device is established. Shown because the next button here is disabled."),
                MessageLayout.IconLeftMessageCenter,
                resourceManager.GetImage("Resources.PrireLin.CommonImages", "IconStyle.Warning", "692d892d-ce2a-43fe-a7f5-a5b06aa72adf"));


            // titles of wizard pages
            this.wizardpageFileSelection.StepTitle = resourceManager.GetString(
                "TaggingWizard.Strings",
                "WizardpageFileSelection.Title",
                "6542702d-4384-425e-a902-601540a5891f",
                "Tag Import Wizard",
                "Title of 1st wizard page");
            // The segment selection page gets a title only here. Its description is set on every
            // PageEnter, because it depends on the chosen radio button.
            this.wizardpageSegmentSelection.StepTitle = resourceManager.GetString(
                "TaggingWizard.Strings",
                "WizardpageSegmentSelection.Title",
                "721d657b-030b-4bb5-b93c-50c2abe899ec",
                "Segment Selection",
                "Title of 2nd wizard page. Just progress for reading topology from device.");
            // The two progress pages and the finish page get titles only. Their content comes from
            // the data paths set in the designer.
            this.wizardpageReadTopology.StepTitle = resourceManager.GetString(
                "TaggingWizard.Strings",
                "WizardpageReadTopology.Title",
                "032380b1-1f38-49f1-9a71-266f66992c64",
                "Read Topology",
                "Title of 3rd wizard page, where frame topology is shown to select which parts should be imported");
            this.wizardpageMergeTopology.StepTitle = resourceManager.GetString(
                "TaggingWizard.Strings",
                "WizardpageMergeTopology.Title",
                "a37e5cb0-38bb-4189-b9a7-851d71354fb6",
                "Merge Topology",
                "Title of 4th wizard page, where a DGW topology tree is shown with all differences between imported data and current DGW data.");
            // The merge and address editing pages also carry a step description that tells the
            // user what to review.
            this.wizardpageMergeTopology.StepDescription = resourceManager.GetString(
                "TaggingWizard.Strings",
                "WizardpageMergeTopology.Description",
                "2aba85e1-53d1-4e3f-9819-869384686cd8",
                "Please review the added/deleted items and change them if necessary.",
                "Description of 4th wizard page, where a DGW topology tree is shown with all differences between imported data and current DGW data.");
            this.wizardpageTagEditing.StepTitle = resourceManager.GetString(
                "TaggingWizard.Strings",
                "WizardpageAddressEditing.Title",
                "33fadd52-9fcb-4f6a-812d-ad4b36d77009",
                "Address Editing",
                "Title of 5th wizard page, where the final DGW topology with all connected ADMs, segments and devices is visible. ADMs addresses can be changed.");
            this.wizardpageTagEditing.StepDescription = resourceManager.GetString(
                "TaggingWizard.Strings",
                "WizardpageAddressEditing.Description",
                "6a39ce94-9b2d-4b81-ad0c-ddcd4ca092cd",
                "Please review the topology and adjust the ADM addresses if necessary.",
                "Description of 5th wizard page, where the final DGW topology with all connected ADMs, segments and devices is visible. ADMs addresses can be changed.");
            this.wizardpageSetTopology.StepTitle = resourceManager.GetString(
                "TaggingWizard.Strings",
                "WizardpageSetTopology.Title",
                "4b93b959-e8ca-47f9-8586-f000efbcb9b7",
                "Completion of Tag Import",
                "Title of 6th wizard page which is just progress (writing tags and maybe reading tags)");
            this.wizardpageFinish.StepTitle = resourceManager.GetString(
                "TaggingWizard.Strings",
                "WizardpageFinish.Title",
                "98c388ac-d7ba-4ef8-b6cf-2c4d4a6e435d",
                "Tag Import completed",
                "Title of final wizard page showing the result.");

            // labels of wizardpage controls
            this.radiobuttonCreateNewTopology.Text = resourceManager.GetString(
                "TaggingWizard.Strings",
                "WizardpageFileSelection.RadiobuttonCreateNewTopology.Text",
                "fc9494c5-12a2-4fd2-bf58-68e25e7deaaf",
                "Create a new topology",
                "1st wizard page; converts the frame topology in a DGW topology regardless of curremnt config");
            this.radiobuttonUpdateTopology.Text = resourceManager.GetString(
                "TaggingWizard.Strings",
                "WizardpageFileSelection.RadiobuttonUpdateTopology.Text",
                "e1bb9f1a-c422-46a1-9e25-debb20bd6fb6",
                "Update existing project topology",
                "1st wizard page; takes the current topology set in dgw into consideration");
            // The label above the file path box. The path is checked only when Next is pressed on
            // the first page.
            this.labelFrameTopologyFile.Text = resourceManager.GetString(
                "TaggingWizard.Strings",
                "WizardpageFileSelection.LabelFrameTopologyFile.Text",
                "c0587ed9-a57b-47f8-acf8-84253b624d73",
                "Frame topology file:",
                "1st wizard page; label of textbox where the exported frame topology is selected");
            
            // Caption of the panel to the right of the merge tree. It holds the three legend
            // entries added below.
            this.sectionMergeTopologyLegend.HeaderCaption.Text = resourceManager.GetString(
                "TaggingWizard.Strings",
                "WizardpageMergeProjects.Legend.Caption",
                "b8f0ff5f-6383-4d8c-809a-5ccae19cf72a",
                "Legend",
                "Merge wizard page: title of the right panel which contains explanations for the single merge icon types");

            // One variable is reused for the three legend entries. Each is a caption, a
            // description, a layout and the overlay image used in the merge tree.
            MessageTemplate message;

            // Equal entry: parts present in both the current and the imported topology.
            message = new MessageTemplate(
                resourceManager.GetString(
                    "TaggingWizard.Strings",
                    "WizardpageMergeTopology.Legend.MergeEqual.Caption",
                    "536c2bac-82bb-4087-8911-6745f28197f7",
                    "Equal topology part",
                    "Description shown in the legend behind the 'equal' overlay to describe the meaning of the symbol for user.",
                new object[0]),
                resourceManager.GetString(
                    "TaggingWizard.Strings",
                    "WizardpageMergeTopology.Legend.MergeEqual.Description",
                    "9dbcc466-bb23-403f-dravevio7-90fd91c04e5e",
                    "These parts are present and equal in current topology as well as imported frame topology.",
                    "Description shown in the legend behind the 'equal' overlay to describe the meaning of the symbol for user.",
                new object[0]),
                MessageLayout.IconLeftMessageRight,
                resourceManager.GetImage(
                    "Resources.ZenraFen.TagImport.Images",
                    "TagImport.MergeEqualOverlay",
                    "03358d90-c690-44af-8dcf-d63997786d93"));
            // Entries are shown in the order they are added: equal, added, removed.
            messageAreaMergeTopologyLegend.Messages.Add(message);

            // Added entry: checked items are added to the current topology and unchecked ones are
            // left out.
            message = new MessageTemplate(
                resourceManager.GetString(
                    "TaggingWizard.Strings",
                    "WizardpageMergeTopology.Legend.MergeAdded.Caption",
                    "c727494e-2d1c-4c24-a11b-aca6fb3c281a",
                    "New topology part",
                    "Description shown in the legend behind the 'added' overlay to describe the meaning of the symbol for user.",
                    new object[0]),
                resourceManager.GetString(
                    "TaggingWizard.Strings",
                    "WizardpageMergeTopology.Legend.MergeAdded.Description",
                    "37cadae4-753d-4ea3-8fc1-a132e2857a11",
                    "These parts are only present in imported frame topology.\r\nChecked items are added to current topology; unchecked items are ignored and omitted.",
                    "Description shown in the legend behind the 'added' overlay to describe the meaning of the symbol for user.",
                    new object[0]),
                MessageLayout.IconLeftMessageRight,
                resourceManager.GetImage(
                    "Resources.ZenraFen.TagImport.Images",
                    "TagImport.MergeAddedOverlay",
                    "d460f012-331b-4c59-a3ae-074eccdcbd3f"));
            messageAreaMergeTopologyLegend.Messages.Add(message);

            // Removed entry: checked items are removed and unchecked ones are kept. The meaning of
            // a check mark is therefore the opposite of the added case.
            message = new MessageTemplate(
                resourceManager.GetString(
                    "TaggingWizard.Strings",
                    "WizardpageMergeTopology.Legend.MergeRemoved.Caption",
                    "083f5a6c-c002-4383-96de-810d4dfc7c6f",
                    "Missing topology part",
                    "Description shown in the legend behind the 'removed' overlay to describe the meaning of the symbol for user.",
                    new object[0]),
                resourceManager.GetString(
                    "TaggingWizard.Strings",
                    "WizardpageMergeTopology.Legend.MergeRemoved.Description",
                    "ef8ff62b-5dae-4616-9638-320d710f4305",
                    "These parts are present in current topology, but not contained in imported frame topology anymore.\r\nChecked items are removed from current topology; unchecked items are kept in current topology.",
                    "Description shown in the legend behind the 'removed' overlay to describe the meaning of the symbol for user.",
                    new object[0]),
                MessageLayout.IconLeftMessageRight,
                resourceManager.GetImage(
                    "Resources.ZenraFen.TagImport.Images",
                    "TagImport.MergeRemovedOverlay",
                    "5dc97c13-3f0d-4b13-8a17-cffdf5481017"));
            messageAreaMergeTopologyLegend.Messages.Add(message);

            // Caption of the panel to the right of the address editing tree.
            this.sectionTagEditing.HeaderCaption.Text = resourceManager.GetString(
                "TaggingWizard.Strings",
                "WizardpageTagEditing.AddressToolbox.Caption",
                "7f6d11cd-4420-4d80-a4c3-db76116e195c",
                "ADM Address Settings",
                "Address editing wizard page: title of the right panel which contains the input fields to adjust the ADM addresses");

            // Text of the button whose click handler collapses every node named "adm".
            this.buttonTagEditingCollapseAdmNodes.Text = resourceManager.GetString(
                "TaggingWizard.Strings",
                "WizardpageTagEditing.AddressToolbox.CollapseAdmNodes",
                "dbe1d8d5-7801-48ad-a843-050f5072f4c6",
                "Collapse all ADM nodes",
                "Address editing wizard page: text of the button which collapses all ADM nodes in the tree to have a better overview of all ADM's and its addresses");

            // This label is shown and hidden together with the address box by
            // VT_SelectedNodeChanged.
            this.labelAdmAddress.Text = resourceManager.GetString(
                "TaggingWizard.Strings",
                "WizardpageTagEditing.AddressToolbox.TextboxAdmAddress.Label",
                "96b053ac-937b-452f-8a13-81d76c5962c0",
                "ADM Address:",
                "Address editing wizard page: label of the real textbox which contains the editable ADM address");

            // label shown, when no ADM node is selected in tree (in this case the address textbox and label are hidden)
            this.labelNoAdmSelected.Text = resourceManager.GetString(
                "TaggingWizard.Strings",
                "WizardpageTagEditing.AddressToolbox.NoAdmSelected",
                "36301ecf-6020-48c1-9118-09901de2add5",
                "No ADM selected. Please select an ADM item inside the tree on the left side to adjust its address.",
                "Address editing wizard page: label which is shown, when no ADM is selected in tree (in this case the address textbox and label are hidden)");
        }
        
        #endregion Construction & Initialization

        #region tree view management

        /// <summary>
        /// Recursively turns one XML node and its subtree into checkbox tree nodes. It reads the
        /// node's attributes after template merging, picks the text, image and check state, and
        /// tags each tree node with its source XmlNode. If imageListTable is non-null, icons
        /// already added under the same key are reused.
        /// </summary>
        private void AddVTXmlNodeToCBTreeView(TreeViewCB treeView, XmlNode vtXmlTreeNode, TreeNode parentNode, IDictionary imageListTable)
        {
            // Later checks test these merged attributes, so an attribute supplied only by the
            // template still takes effect.
            PropertyDictionary attributes = GetMergedAttributes(vtXmlTreeNode);

            // Node text
            string nodeText = "";

            // text_SF (a format string) takes precedence over plain text. A node with neither
            // attribute gets an empty label.
            if (attributes.Contains("text_SF"))
            {
                nodeText = ResolveFormattedString("text_SF", attributes);
            }
            else if (attributes.Contains("text"))
            {
                nodeText = attributes["text"];
            }

            // Node image
            int imageIndex = -1;
            // -1 stays when the tree has no image list.
            if (treeView.ImageList != null)
            {
                // 0 is the blank placeholder image. It also serves as the "no cached icon found"
                // marker tested below.
                imageIndex = 0;

                // On first use, slot 0 is filled with a bitmap painted in the tree's background
                // color. Nodes without an icon then show an empty square rather than another
                // node's image.
                if (treeView.ImageList.Images.Count == 0)
                {
                    Size sizeImage = treeView.ImageList.ImageSize;
                    Bitmap imageTransparent = new Bitmap(sizeImage.Width, treeView.ImageList.ImageSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

                    // The Graphics object is disposed in finally, so it is released even if Clear
                    // throws.
                    Graphics imageGraphics = Graphics.FromImage(imageTransparent);

                    try
                    {
                        imageGraphics.Clear(treeView.BackColor);
                    }
                    finally
                    {
                        if (imageGraphics != null)
                        {
                            ((IDisposable)imageGraphics).Dispose();
                        }
                    }

                    treeView.ImageList.Images.Add(imageTransparent);
                }

                // An icon needs both the namespace and the id. The uuid is optional.
                if (attributes.Contains("iconResNamespace") && attributes.Contains("iconResId"))
                {
                    if (imageListTable != null)
                    {
                        // The key has no separator between its parts, so "ab"+"c" and "a"+"bc"
                        // give the same key.
                        object imageIndexTemporary =
                            imageListTable[attributes["iconResNamespace"] + attributes["iconResId"]];

                        if (imageIndexTemporary != null)
                        {
                            imageIndex = (int)imageIndexTemporary;
                        }
                    }
                    // Still 0 means nothing was cached. When imageListTable is null, as in the
                    // segment selection tree, every node with an icon loads and appends its image
                    // again.
                    if (imageIndex == 0) // not found yet
                    {
                        Bitmap nodeImage = resourceManagerProvider.ResourceManager.GetImage(
                            attributes["iconResNamespace"],
                            attributes["iconResId"],
                            attributes.Contains("iconResUuid") ? attributes["iconResUuid"] : null);

                        // The new index is the count before Add. For example, with the placeholder
                        // and two cached icons, the count is 3, so this image lands at index 3.
                        imageIndex = treeView.ImageList.Images.Count;

                        treeView.ImageList.Images.Add(nodeImage);

                        if (imageListTable != null)
                        {
                            imageListTable.Add(
                                attributes["iconResNamespace"] + attributes["iconResId"],
                                imageIndex);
                        }
                    }
                }
            }

            // Checked
            TreeViewCheckBoxState checkState = TreeViewCheckBoxState.None;
            // The comparison is case-sensitive against "True", so "true" gives no checkbox. A node
            // with state None is skipped later when check states are written back.
            if (attributes.Contains("canBeChecked") && attributes["canBeChecked"] == Boolean.TrueString)
            {
                if (attributes.Contains("checked") && attributes["checked"] == Boolean.TrueString)
                {
                    checkState = TreeViewCheckBoxState.Checked;
                }
                else
                {
                    checkState = TreeViewCheckBoxState.Unchecked;
                }
            }

            TreeNode currentNode = treeView.AddTreeNode(parentNode, nodeText, imageIndex, checkState);
            // The source XmlNode is kept so that AssignTreeNodeSelectedStatesToVTXmlTree can write
            // the user's choice back into the document.
            currentNode.Tag = vtXmlTreeNode;
            // Node disabled?
            if (attributes.Contains("enabled") && attributes["enabled"] == Boolean.FalseString)
            {
                // A disabled node is only shown grayed. Its checkbox state is still taken when
                // written back.
                currentNode.ForeColor = SystemColors.GrayText;
            }

            // Children are added depth first, before the parent is expanded below, so expanding
            // shows the finished subtree.
            foreach (XmlNode vtXmlTreeChildNode in vtXmlTreeNode.ChildNodes)
            {
                AddVTXmlNodeToCBTreeView(treeView, vtXmlTreeChildNode, currentNode, imageListTable);
            }

            // Node collapsed?
            if (!attributes.Contains("collapsed") || attributes["collapsed"] == Boolean.FalseString)
            {
                // A node expands unless collapsed is present with a value other than exactly
                // "False".
                currentNode.Expand();
            }
        }

        // a tree node (aka device item) can contain a reference/template node
        // in this case the final node contains all attributes of both
        // in this method we merge them together and provide a uniform dictionary of attributes
        private PropertyDictionary GetMergedAttributes(XmlNode vtNode)
        {
            // Template attributes are added first and the node's own attributes after them. The
            // result holds both, including the template attribute itself.
            PropertyDictionary mergedAttributes = new PropertyDictionary();

            // The template id is inserted into the XPath verbatim and looked up anywhere in the
            // owning document.
            if (vtNode.Attributes["template"] != null)
            {
                XmlNode templateNode =
                    vtNode.OwnerDocument.SelectSingleNode(
                        "//NodeTemplate[@id='" + vtNode.Attributes["template"].Value + "']");

                foreach (XmlAttribute templateAttribute in templateNode.Attributes)
                {
                    mergedAttributes.Add(templateAttribute.Name, templateAttribute.Value);
                }
            }

            foreach (XmlAttribute attribute in vtNode.Attributes)
            {
                mergedAttributes.Add(attribute.Name, attribute.Value);
            }

            return mergedAttributes;
        }

        /// <summary>
        /// Walks the tree recursively and stores each node's check state in the "checked" attribute
        /// of its tagged XmlNode as "True" or "False". Any state other than Unchecked is written as
        /// "True". It expects that attribute on the element itself, because Attributes does not see
        /// values from a template.
        /// </summary>
        private void AssignTreeNodeSelectedStatesToVTXmlTree(TreeViewCB treeView, TreeNodeCollection treeViewNodes)
        {
            foreach (TreeNode treeNode in treeViewNodes)
            {
                TreeViewCheckBoxState state = treeView.GetTreeNodeState(treeNode);

                // Node has no checkbox --> No data is remembered
                if (state != TreeViewCheckBoxState.None)
                {
                    XmlNode vtXml = treeNode.Tag as XmlNode;
                    DbC.Assert(this, vtXml != null, "Found tree node which is not tagged with an data object as expected!");

                    if (state == TreeViewCheckBoxState.Unchecked)
                    {
                        vtXml.Attributes["checked"].Value = Boolean.FalseString;
                    }
                    else
                    {
                        vtXml.Attributes["checked"].Value = Boolean.TrueString;
                    }
                }

                // Recursion also covers children of nodes without a checkbox, so a checkable node
                // under an uncheckable one is still saved.
                AssignTreeNodeSelectedStatesToVTXmlTree(treeView, treeNode.Nodes);
            }
        }

        #endregion

        #region eventhandlers wizardpageFileSelection

        /// <summary>
        /// Keeps the browse button exactly as tall as the text box next to it.
        /// </summary>
        private void textboxFrameTopologyFile_SizeChanged(object sender, EventArgs e)
        {
            // adjust button for file browse to equal height of text box (looks nicer)
            this.buttonSelectFrameTopologyFile.Height = this.textboxFrameTopologyFile.Height;
        }

        private void buttonSelectFrameTopologyFile_Click(object sender, EventArgs e)
        {
            // The dialog is shown through interactionManager, and its result arrives later in
            // dialogOpenTopologyFile_Closed, not as a return value.
            interactionManager.ShowCommonDialog(this.dialogOpenTopologyFile, new CommonDialogClosedEventHandler(dialogOpenTopologyFile_Closed));
        }

        private void dialogOpenTopologyFile_Closed(object sender, CommonDialogClosedEventArgs e)
        {
            // Only OK copies the path. Cancel leaves the text box as it was.
            if (e.DialogResult == DialogResult.OK)
            {
                textboxFrameTopologyFile.Text = ((FileDialog)e.Dialog).FileName;
            }
        }

        /// <summary>
        /// Checks the typed path before leaving the first page. An empty string, a missing file or
        /// any exception counts as invalid. In that case the switch is cancelled and an error box
        /// is shown. Otherwise the path is handed over as the command argument of the page's
        /// NextAction, which the designer sets to run "Tagging.CreateFrameDeviceTree".
        /// </summary>
        private void wizardpageFileSelection_Next(object sender, ExtActionPageSwitchEventArgs e)
        {
            bool invalidFile;

            try
            {
                invalidFile = textboxFrameTopologyFile.Text == null || textboxFrameTopologyFile.Text.Length == 0 ||
                              !File.Exists(textboxFrameTopologyFile.Text);
            }
            catch
            {
                invalidFile = true;
            }

            if (invalidFile)
            {
                // Cancelling keeps the wizard on this page, so the NextAction command does not run
                // with a bad path.
                e.Cancel = true;

                interactionManager.ShowFdtMessageBoxSure(
                    new UnlocalizedString("Error"),
                    new UnlocalizedString(
                        "Selected file is empty or not valid! Please enter a valid filename to continue."),
                    MessageBoxIcon.Error,
                    MessageBoxButtons.OK,
                    MessageBoxDefaultButton.Button1,
                    null);
            }
            else
            {
                e.CommandArgument = textboxFrameTopologyFile.Text;
            }
        }

        /// <summary>
        /// If the NextAction command fails with ProtocolExecuteError, NewIndex -1 keeps the current
        /// page and the error text is fetched from the data source.
        /// </summary>
        private void wizardpageFileSelection_NextAction_CommandExecutionFinished(object sender, SwitchCommandExecutionFinishedEventArgs e)
        {
            if (e.CommandExecutionResult == ECommandState.ProtocolExecuteError)
            {
                e.NewIndex = -1; // stay on same page

                ShowErrorMessage();
            }
        }
        #endregion
        #region eventhandlers wizardpageSegmentSelection

        // fill tree view with topology structure of frame
        private void wizardpageSegmentSelection_PageEnter(object sender, PageSwitchEventArgs e)
        {
            // The description depends on the first page's choice: choose connected ports for a new
            // topology, or ports to integrate into the current one.
            if (radiobuttonCreateNewTopology.Checked)
            {
                wizardpageSegmentSelection.StepDescription =
                    "Please select FF-H1 ports which are connected to ZENRAFEN.";
            }
            else
            {
                wizardpageSegmentSelection.StepDescription =
                    "Please select FF-H1 ports which shall be integrated in the current topology.";
            }

            // The read is asynchronous, so the tree is built in
            // wizardpageSegmentSelection_ReadCompleted and not here.
            dataAccessManager.Read(
                815, new DataPath("Tagging.FrameDeviceTree"),
                new ReadCompleteNotificationDelegate(wizardpageSegmentSelection_ReadCompleted));
        }

        /// <summary>
        /// Expects exactly one XmlDocumentValue. The document is kept in the tree's Tag so that the
        /// Next handler can write the same document back after updating its check states.
        /// </summary>
        private void wizardpageSegmentSelection_ReadCompleted(CoDIAException exception, DataAccessService.ReadResponseData[] dataObjects)
        {
            DbC.Assert(this, dataObjects.Length == 1);
            DbC.Assert(this, dataObjects[0].Value is XmlDocumentValue);

            XmlDocument doc = (dataObjects[0].Value as XmlDocumentValue).Value;
            treeviewDeviceSelection.Tag = doc;

            XmlNode nodeRoot = doc.SelectSingleNode("/VirtualTreeview");

            // Each direct child of the VirtualTreeview root becomes a top-level node. No icon
            // cache is passed for this tree.
            foreach (XmlNode nodeChild in nodeRoot.ChildNodes)
            {
                AddVTXmlNodeToCBTreeView(treeviewDeviceSelection, nodeChild, null, null);
            }
        }

        /// <summary>
        /// The order matters. Check states are first copied into the XML held in the tree's Tag,
        /// the session is frozen, and the document is then written back. The following NextAction
        /// command, "Tagging.CreateFrameDgwTopologyTree", reads that selection.
        /// </summary>
        private void wizardpageSegmentSelection_Next(object sender, ExtActionPageSwitchEventArgs e)
        {
            // Fill selection from UI into template XML which is used to generate data
            // and store it in the device data tree
            AssignTreeNodeSelectedStatesToVTXmlTree(this.treeviewDeviceSelection, this.treeviewDeviceSelection.Nodes);

            XmlDocument vtXml = treeviewDeviceSelection.Tag as XmlDocument;

            // The designer sets ThawSession on this page's BackAction, the matching step when the
            // user returns through Back.
            guiManager.FreezeSession();

            // store frame topology tree selection (required by 'CreateFrameDgwTopologyTree')
            dataAccessManager.Write(
                815, new DataPath("Tagging.FrameDeviceTree"),
                new XmlDocumentValue(vtXml));
        }

        /// <summary>
        /// Decides where the wizard goes after the segment command. On error it stays. With "create
        /// new" it jumps from index 1 straight to the address editing page at index 4, skipping the
        /// read progress and merge pages. Otherwise the default next page, the read progress page,
        /// runs "^.ReadAndMergeTopology".
        /// </summary>
        private void wizardpageSegmentSelection_NextAction_CommandExecutionFinished(object sender, SwitchCommandExecutionFinishedEventArgs e)
        {
            if (e.CommandExecutionResult == ECommandState.ProtocolExecuteError)
            {
                e.NewIndex = -1;

                ShowErrorMessage();
            }
            else
            {
                if (radiobuttonCreateNewTopology.Checked)
                {
                    // skip merge topology page, when create new
                    e.NewIndex = wizardpageTagEditing.Index;
                }
                // else just follow next index
            }
        }

        private void wizardpageSegmentSelection_PageLeave(object sender, PageSwitchEventArgs e)
        {
            // The document reference is dropped, and PageEnter reads a fresh tree on every visit.
            treeviewDeviceSelection.Tag = null;

            // Bulk clear tree
            treeviewDeviceSelection.BeginUpdate();
            // BeginUpdate and EndUpdate around Clear avoid a repaint for each removed node.
            treeviewDeviceSelection.Nodes.Clear();
            treeviewDeviceSelection.EndUpdate();
        }

        #endregion

        #region eventhandlers wizardpageMergeTopology

        private void wizardpageMergeTopology_PageEnter(object sender, PageSwitchEventArgs e)
        {
            // The merged tree written by the read-and-merge step is read asynchronously. The
            // control is filled in the callback.
            dataAccessManager.Read(
                815,
                new DataPath("Tagging.MergedDgwTopologyTree"),
                new ReadCompleteNotificationDelegate(wizardpageMergeTopology_ReadCompleted));
        }

        /// <summary>
        /// The root is the first Node element with name='dgw' anywhere in the document. It is added
        /// as the single top-level node, using mergeTreeIconIndex to reuse icons across visits.
        /// </summary>
        private void wizardpageMergeTopology_ReadCompleted(CoDIAException exception, DataAccessService.ReadResponseData[] dataObjects)
        {
            DbC.Require(this, dataObjects.Length == 1);
            DbC.Require(this, dataObjects[0].Value is XmlDocumentValue);

            XmlDocument doc = (dataObjects[0].Value as XmlDocumentValue).Value;
            this.treeviewMergeTopology.Tag = doc;

            XmlNode nodeRoot = doc.SelectSingleNode("//Node[@name='dgw']");

            AddVTXmlNodeToCBTreeView(this.treeviewMergeTopology, nodeRoot, null, this.mergeTreeIconIndex);
        }

        /// <summary>
        /// Going back skips the read progress page at index 2 and returns to segment selection.
        /// Otherwise stepping back would run the read-and-merge command again.
        /// </summary>
        private void wizardpageMergeTopology_Back(object sender, ExtActionPageSwitchEventArgs e)
        {
            e.NewIndex = this.wizardpageSegmentSelection.Index;
        }

        /// <summary>
        /// Same pattern as the segment page. Check states go into the XML, the session is frozen,
        /// and the document is written back before "Tagging.CreateDgwTopologyTree" runs.
        /// </summary>
        private void wizardpageMergeTopology_Next(object sender, ExtActionPageSwitchEventArgs e)
        {
            AssignTreeNodeSelectedStatesToVTXmlTree(this.treeviewMergeTopology, this.treeviewMergeTopology.Nodes);

            XmlDocument vtXml = this.treeviewMergeTopology.Tag as XmlDocument;

            guiManager.FreezeSession();

            // store merged topology tree selection (required by 'CreateDgwTopologyTree')
            dataAccessManager.Write(815, new DataPath("Tagging.MergedDgwTopologyTree"), new XmlDocumentValue(vtXml));
        }

        /// <summary>
        /// If the command fails, the merge page stays open and the error message is shown.
        /// </summary>
        private void wizardpageMergeTopology_NextAction_CommandExecutionFinished(object sender, SwitchCommandExecutionFinishedEventArgs e)
        {
            if (e.CommandExecutionResult == ECommandState.ProtocolExecuteError)
            {
                e.NewIndex = -1; // stay on same page

                this.ShowErrorMessage();
            }
        }

        private void wizardpageMergeTopology_PageLeave(object sender, PageSwitchEventArgs e)
        {
            // Only the nodes are cleared. The image list keeps its icons so the cached indexes in
            // mergeTreeIconIndex stay valid.
            this.treeviewMergeTopology.Tag = null;

            // Bulk clear tree
            this.treeviewMergeTopology.BeginUpdate();
            this.treeviewMergeTopology.Nodes.Clear();
            this.treeviewMergeTopology.EndUpdate();
        }
        #endregion

        #region eventhandlers wizardpageTagEditing

        private void wizardpageTagEditing_PageEnter(object sender, PageSwitchEventArgs e)
        {
            // Reads the final topology asynchronously. The virtual tree is loaded in the callback.
            dataAccessManager.Read(
                815,
                new DataPath("Tagging.DgwTopologyTree"),
                new ReadCompleteNotificationDelegate(wizardpageTagEditing_ReadCompleted));
        }

        /// <summary>
        /// Clears the virtual tree and loads the document as a template. VT_NodeCreated is attached
        /// only while LoadTemplate runs, so images, texts and address tags are set for nodes
        /// created during this load and not for nodes created later.
        /// </summary>
        private void wizardpageTagEditing_ReadCompleted(CoDIAException exception, DataAccessService.ReadResponseData[] dataObjects)
        {
            DbC.Assert(this, dataObjects.Length == 1);
            DbC.Assert(this, dataObjects[0].Value is XmlDocumentValue);

            XmlDocument doc = (dataObjects[0].Value as XmlDocumentValue).Value;

            this.treeviewTagEditing.VT.ClearAll();

            this.treeviewTagEditing.VT.NodeCreated += new VirtualTreeNodeEventHandler(VT_NodeCreated);
            this.treeviewTagEditing.VT.LoadTemplate(doc);
            this.treeviewTagEditing.VT.NodeCreated -= new VirtualTreeNodeEventHandler(VT_NodeCreated);
        }

        /// <summary>
        /// Sets up each node created from the template. It sets the image from resource attributes
        /// (with or without uuid), resolves text_SF into the display text, and parses "address"
        /// into an int Tag. Later code casts that Tag to int, including the address box, the
        /// renumbering and AdmNodeSorter. A non-numeric address makes int.Parse throw.
        /// </summary>
        private void VT_NodeCreated(object sender, VirtualTreeNodeEventArgs e)
        {
            string resNamespace = e.Node.Properties["iconResNamespace"];
            string resId = e.Node.Properties["iconResId"];
            string resUuid = e.Node.Properties["iconResUuid"];

            // set node image
            if (resNamespace != null && resId != null)
            {
                if (resUuid != null)
                {
                    e.Node.Image = resourceManagerProvider.ResourceManager.GetImage(
                        resNamespace, resId, resUuid);
                }
                else
                {
                    e.Node.Image = resourceManagerProvider.ResourceManager.GetImage(
                        resNamespace, resId);
                }
            }

            // set node text
            if (e.Node.Properties.Contains("text_SF"))
            {
                e.Node.Text = ResolveFormattedString("text_SF", e.Node.Properties);
            }

            if (e.Node.Properties.Contains("address"))
            {
                e.Node.Tag = int.Parse(e.Node.Properties["address"]);
            }
        }

        /// <summary>
        /// Builds a display string from a key ending in "_SF". If a matching "...P" key exists, it
        /// lists comma-separated property names used as format arguments. Names ending in "_SF" are
        /// resolved recursively. Without a P key, the single argument is the integer stored under
        /// the key minus "_SF". For example, text_SF="{0} {1}", text_SFP="name,addr_SF",
        /// addr_SF="ADM {0}", addr="3", name="X" gives "X ADM 3".
        /// </summary>
        private string ResolveFormattedString(string formatKey, PropertyDictionary stringItems)
        {
            DbC.Require(this, formatKey.EndsWith("_SF"));

            if (stringItems.Contains(formatKey + "P"))
            {
                // Names are not trimmed, so "name, addr" would look up " addr".
                string[] resolvedStringItems = stringItems[formatKey + "P"].Split(',');

                for (int i = 0; i < resolvedStringItems.Length; i++)
                {
                    if (resolvedStringItems[i].EndsWith("_SF"))
                    {
                        resolvedStringItems[i] = ResolveFormattedString(resolvedStringItems[i], stringItems);
                    }
                    else
                    {
                        resolvedStringItems[i] = stringItems[resolvedStringItems[i]];
                    }
                }

                // The string array binds directly as the params object array, so {0}, {1} and so
                // on map to its elements in order.
                return String.Format(stringItems[formatKey], resolvedStringItems);
            }
            else
            {
                string formatString = stringItems[formatKey];
                // "text_SF" minus its last three characters gives "text", so that property must
                // hold an integer or int.Parse throws.
                return String.Format(formatString, int.Parse(stringItems[formatKey.Substring(0, formatKey.Length - 3)]));
            }
        }

        /// <summary>
        /// Collapses every node named "adm" inside one update batch, so the tree repaints once.
        /// </summary>
        private void buttonTagEditingCollapseAdmNodes_Click(object sender, EventArgs e)
        {
            treeviewTagEditing.VT.BeginUpdate();

            VirtualTreeNodeCollection adms = treeviewTagEditing.VT.GetNodesByName("adm");

            foreach (VirtualTreeNode node in adms)
            {
                node.Collapsed = true;
            }

            treeviewTagEditing.VT.EndUpdate();
        }

        private void VT_SelectedNodeChanged(object sender, VirtualTreeNodeChangedEventArgs e)
        {
            // note that this requires visible=false property as default as otherwise
            // initial text value would be changed and thus ValueChanged triggered
            if (e.NewNode != null && e.NewNode.Name == "adm")
            {
                // The cast requires an int Tag, set in VT_NodeCreated. NumericUpDown throws if the
                // address lies outside its designer range of 1 to 16.
                this.textboxAdmAddress.Value = (int)e.NewNode.Tag;
                this.textboxAdmAddress.Visible = true;
            }
            else
            {
                this.textboxAdmAddress.Visible = false;
            }

            // The address label follows the box, and the "no ADM selected" label is shown exactly
            // when the box is hidden.
            this.labelAdmAddress.Visible = this.textboxAdmAddress.Visible;
            this.labelNoAdmSelected.Visible = !this.textboxAdmAddress.Visible;
        }

        /// <summary>
        /// Changes the selected ADM's address and moves the sibling that held the target address
        /// toward the old one, chaining on until no sibling holds the next address. Example with
        /// siblings A=1, B=2, C=3 and A set to 3: A becomes 3, C becomes 2, B becomes 1. Setting
        /// C=3 down to 1 instead gives C=1, A=2, B=3.
        /// </summary>
        private void textboxAdmAddress_ValueChanged(object sender, EventArgs e)
        {
            int newAddress = (int)textboxAdmAddress.Value;
            int oldAddress = (int)treeviewTagEditing.VT.SelectedNode.Tag;

            if (newAddress != oldAddress)
            {
                VirtualTreeNode node = treeviewTagEditing.VT.SelectedNode;

                // Moving up shifts the displaced siblings down by one. Moving down shifts them up.
                bool incrementOthers = newAddress > oldAddress;

                treeviewTagEditing.VT.BeginUpdate();

                do
                {
                    // The holder of newAddress is looked up before this node's own Tag changes.
                    // Otherwise this node could be found as the holder of its new address.
                    VirtualTreeNode nextNode = node.Parent.GetNodeByTag(newAddress, false);

                    DbC.Assert(this, node.Properties.Contains("text_SF"), "Topology Node does not contains format string property for address formatting!");

                    node.Properties["address"] = newAddress.ToString();
                    node.Tag = newAddress;

                    // The display text is rebuilt from text_SF, which reads the updated "address"
                    // property.
                    node.Text = ResolveFormattedString("text_SF", node.Properties);

                    node = nextNode;

                    if (incrementOthers)
                    {
                        newAddress--;
                    }
                    else
                    {
                        newAddress++;
                    }

                } while (node != null);

                // Re-sorts all siblings by their int Tag, so every sibling under the ADM's parent
                // must carry an int Tag.
                treeviewTagEditing.VT.SelectedNode.Parent.Nodes.Sort(new AdmNodeSorter());

                treeviewTagEditing.VT.EndUpdate();
            }
        }

        /// <summary>
        /// Orders nodes ascending by their int Tag. A Tag that is not an int fails the cast.
        /// </summary>
        class AdmNodeSorter : IComparer
        {
            #region IComparer Member

            public int Compare(object x, object y)
            {
                VirtualTreeNode node1 = x as VirtualTreeNode;
                VirtualTreeNode node2 = y as VirtualTreeNode;

                int address1 = (int)node1.Tag;
                int address2 = (int)node2.Tag;

                if (address1 == address2)
                {
                    return 0;
                }
                else if (address1 < address2)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }

            #endregion
        }

        private void wizardpageTagEditing_Back(object sender, ExtActionPageSwitchEventArgs e)
        {
            // With "create new" the read and merge pages were skipped, so Back returns straight to
            // segment selection. Otherwise the default previous page, the merge page, is used.
            if (radiobuttonCreateNewTopology.Checked)
            {
                e.NewIndex = this.wizardpageSegmentSelection.Index;
            }
        }

        /// <summary>
        /// Serializes the tree definition, including edited address properties, and writes it back
        /// before the set-topology progress page runs "^.SetTopology". The tree is then cleared,
        /// and a later visit reloads it from the data source.
        /// </summary>
        private void wizardpageTagEditing_Next(object sender, ExtActionPageSwitchEventArgs e)
        {
            // store address settings
            dataAccessManager.Write(815, new DataPath("Tagging.DgwTopologyTree"),
                new XmlDocumentValue(treeviewTagEditing.VT.Serialize(VirtualTreeViewComponents.TreeDefinition)));

            // free memory
            treeviewTagEditing.VT.ClearAll();
        }

        #endregion

        #region eventhandlers wizardpageSetTopology

        /// <summary>
        /// Shared by the pages' NextAction error branches. The error text is read asynchronously
        /// and handed to ShowErrorMessage_Execute.
        /// </summary>
        private void ShowErrorMessage()
        {
            dataAccessManager.Read(
                815, new DataPath("Tagging.ErrorMessage"),
                new ReadCompleteNotificationDelegate(ShowErrorMessage_Execute));
        }

        #endregion

        #region handling no connection page

        // "no connection at application start"-related stuff

        private void guiManager_Initializing(object sender, EventArgs e)
        {
            // Unsubscribes first, so this check runs only on the first Initializing event.
            guiManager.Initializing -= new EventHandler(guiManager_Initializing);

            DbC.RequireMemberNotNull(this, this.offlineActionAreaMessage);

            // Offline at start: the designer leaves Next disabled on the first page, and the
            // action area explains why.
            if (guiManager.ConnectionState != ConnectionState.Online)
            {
                wizardTagImport.ActionAreaMessage = this.offlineActionAreaMessage;
                // next button stays disabled
            }
            else
            {
                // Default hands the enabled state back to the wizard's normal handling.
                this.wizardpageFileSelection.NextAction.Enabled = BooleanSetting.Default;
            }
        }

        // "connection cut while wizard processing"-related stuff

        private void wizardTagImport_ConnectionBreak(object sender, ExtActionPageSwitchEventArgs e)
        {
            // The designer's ConnectionBreakAction runs "Tagging.Cancel" with argument "CBreak"
            // and switches to the first page. Disabling Next here keeps the user on that page
            // until ConnectionEstablished.
            this.wizardpageFileSelection.NextAction.Enabled = BooleanSetting.False; // first page
            
            DbC.RequireMemberNotNull(this, this.offlineActionAreaMessage);
            wizardTagImport.ActionAreaMessage = this.offlineActionAreaMessage;
        }

        private void wizardTagImport_ConnectionEstablished(object sender, ExtActionPageSwitchEventArgs e)
        {
            // Only re-enables Next. The offline message set on break is not replaced here.
            this.wizardpageFileSelection.NextAction.Enabled = BooleanSetting.Default;
        }

        /// <summary>
        /// Attached in the designer to the file selection and finish pages. On those pages a break
        /// keeps the current page (NewIndex = OldIndex) and leaves user input enabled.
        /// </summary>
        private void wizardpageX_ConnectionBreakDoNothing(object sender, ExtActionPageSwitchEventArgs e)
        {
            e.CommandExecution = CommandBehavior.DoNotDisableUserInput;
            e.NewIndex = e.OldIndex;
        }
        #endregion
    }
}
