/*
 * Provides the editing form for an ALVATEC configuration, with a parameters tab and a topology tab
 * whose designer controls are bound through DataPath strings to the GUI framework's data. The
 * constructor wires runtime events, and OnResourceManagerProviderInitialization then builds the
 * icon lists and registers the two toolbar commands. The tree view calls CalcImageIndex and
 * CalcStateImageIndex for each node, so the icon index fields are only meaningful after that
 * initialization has run. Tree selection and drops onto port nodes are written to
 * dataAccessManager, and a drop finishes by requesting the drag-drop command. Set Topology and
 * Import Device Tags go through commandExecuter, behind a session check or a session freeze, and
 * the whole form is disabled while the progress counter reports a running transfer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Briririx.Alvatec.Controls;
using Briririx.Alvatec.Controls.AlvatecTopology;
using System.Collections.Generic;
using Briririx.DataTypes;
using Briririx.DataTypes.ALVATECTopology;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;
using DataAccessService = BrinoLin.Services.Application.DataAccess.DataAccessService;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Components;
using PrireLin.Frameworks.GUIBaseModule;

using BooleanValue = BrinoLin.BasicDataTypes.BooleanValue;
using CommandValue = PrireLin.DataTypes.CommandValue;
using DateTimeValue = BrinoLin.BasicDataTypes.DateTimeValue;
using DoubleValue = BrinoLin.BasicDataTypes.DoubleValue;
using LocalizedStringValue = BrinoLin.BasicDataTypes.LocalizedStringValue;
using StringValue = BrinoLin.BasicDataTypes.StringValue;

namespace Briririx.Alvatec.OfflineGui
{
    /// <summary>
    /// Editor GUI for modifying a ALVATEC configuration
    /// </summary>
    public class AlvatecOfflineGui : BaseForm
    {
        #region public static readonly fields
        #endregion

        #region private member variables

        //IP Address validation RegEx
        private static readonly Regex _ipAddressRegex = new Regex(@"(\b(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b)|()");

        //DataPath objects for user interactions
        private readonly DataPath
            _selectTopologyElementDataPath = new DataPath("SelectTopologyElement"),
            _dragDropContextDataPath = new DataPath("DragDropContextElement"),
            _dragDropGatewayDataPath = new DataPath("DragDropGatewayElement"),
            _dragDropCommandDataPath = new DataPath("DragDropCommand");

        /// <summary>
        /// Completion callback passed to the batched Write in alvatecTopologyTreeview_DragDrop;
        /// when that write finishes it runs WriteDragDropCompleteNotification, which then requests
        /// the drag-drop command.
        /// </summary>
        private readonly WriteCompleteNotificationDelegate _writeDragDropCompleteDelegate;

        /// <summary>
        /// Image list indices are assigned in OnResourceManagerProviderInitialization; until then
        /// they stay -1.
        /// </summary>
        private int UNMODIFIED_ICON_INDEX = -1;
        /// <summary>
        /// Index of the valid-modified state icon in the 18x16 state list, returned by
        /// CalcStateImageIndex when the InSync flag is set.
        /// </summary>
        private int VALIDMODIFIED_ICON_INDEX = -1;
        /// <summary>
        /// Index of the invalid-modified state icon, returned when the ModVerNotEqual flag is set;
        /// that flag wins over InSync.
        /// </summary>
        private int INVALIDMODIFIED_ICON_INDEX = -1;

        /// <summary>
        /// These six fields index the 16x16 TopologyImages list, and CalcImageIndex picks one of
        /// them from the node's context type.
        /// </summary>
        private int ALVATEC_ICON_INDEX = -1;
        private int PORT_ICON_INDEX = -1;
        private int ADM_ICON_INDEX = -1;
        private int SEGMENT_ICON_INDEX = -1;
        private int DIAGNOSTIC_PORTS_ICON_INDEX = -1;
        /// <summary>
        /// Used instead of PORT_ICON_INDEX for a port whose address type is PortAdress and whose
        /// address text is empty.
        /// </summary>
        private int UNASSIGNED_PORT_ICON_INDEX = -1;
        #endregion

        #region public properties
        #endregion

        #region private properties

        #endregion

        #region public methods
        /// <summary>
        /// Constructor
        /// </summary>
        public AlvatecOfflineGui()
        {
            // Must come first, because every line below touches controls that InitializeComponent
            // creates; any earlier access would find the fields still null.
            InitializeComponent();

            // These controls are added to the panels' auto-hide static lists, so their visibility
            // is left out of the panels' auto-hide handling.
            panelSegment.AutoHideStaticControls.Add(parameterSectionFieldDevices);
            // This text box has no DataPath, so the framework never writes it; its text is only
            // read by commandButtonAddAccessPoint_QueryCommandArgs when the button asks for its
            // argument.
            panelAddAccessPoint.AutoHideStaticControls.Add(stringTextboxAddAccessPointIPAddress);

            // The read-only presets depend on guiManager.ExecutionEnvironment, so the check is
            // deferred until guiManager raises Initialized.
            guiManager.Initialized += (guiManager_Initialized);

            // The Browse button's click is wired here, not in the designer, because the handler
            // hangs off ButtonOptions.
            buttonSnapshotBrowse.ButtonOptions.Click += buttonSnapshotBrowse_Click;

            // The delegate is stored once, so every drag-drop write is given the same completion
            // instance.
            _writeDragDropCompleteDelegate = WriteDragDropCompleteNotification;

            // This is needed to make the compiler to add the reference of PrireLin.Frameworks.GuiBaseModule and to avoid
            // problems with startup.
            GuiBaseControlPort.ForceRealReference();

        }
        /// <summary>
        /// In any other environment the designer presets stay in force, where only the segment
        /// number box is preset to read-only.
        /// </summary>
        void guiManager_Initialized(object sender, EventArgs e)
        {
            // Unsubscribes itself, so the environment check runs only once.
            guiManager.Initialized -= (guiManager_Initialized);

            // In this execution environment the segment, ADM, port and ALVATEC tag boxes are preset to
            // read-only.
            if (guiManager.ExecutionEnvironment == "DRAVEVIO800xA")
            {
                //Make some DD values of the ALVATEC-Topology ReadOnly for use in 800xA-Environment
                stringTextboxSegmentTag.ReadOnlyPreset = BooleanSetting.True;
                // The ADM tag box is the one named stringTextboxTETag; it is bound to
                // AdmProperties.Tag.
                stringTextboxTETag.ReadOnlyPreset = BooleanSetting.True;
                stringTextboxPortTag.ReadOnlyPreset = BooleanSetting.True;
                stringTextboxAlvatecTag.ReadOnlyPreset = BooleanSetting.True;
            }


        }

        /// <summary>
        /// The base call comes first, and everything after it looks up strings and images through
        /// resourceManagerProvider.ResourceManager. Only here do the icon index fields get their
        /// real values and the tree view get its image handlers.
        /// </summary>
        protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
        {
            // Nothing in this override reads the resource manager before this call.
            base.OnResourceManagerProviderInitialization(sender, e);


            // The filter lists the XML configuration format first and the backup format second.
            dialogOpenAlvatecConfig.Filter = FileDialogFilterGenerator.Generate(resourceManagerProvider.ResourceManager, new FilterItem(FileFormat.Xml, "ALVATEC Configuration"), new FilterItem(FileFormat.Backup));

            // Initialize the CommandExecuter//
            commandExecuter.AddCommandExecutionControl(toolbuttonSetTopology, new DataPath("OnlineCommands.SetTopologyCommand"), Toolbar_StateChanged, Toolbar_PropertiesChanged);
            // Once they are registered, the executer reports visibility and enabled state through
            // Toolbar_StateChanged, and text and tooltip through Toolbar_PropertiesChanged. It
            // also resolves each button to its data path, which the later ExecuteControlCommand
            // calls for these buttons rely on.
            commandExecuter.AddCommandExecutionControl(toolbuttonImportDeviceTags, new DataPath("ImportDeviceTags"), Toolbar_StateChanged, Toolbar_PropertiesChanged);

            //Change the modified sign images
            ImageList TopologyStateImages = new ImageList();
            // 32-bit depth keeps the alpha channel, so the transparent canvas from ResizeImage
            // stays transparent in the tree.
            TopologyStateImages.ColorDepth = ColorDepth.Depth32Bit;
            // Every image added to this list is shown at this size, which is why ResizeImage is
            // given the same size.
            TopologyStateImages.ImageSize = new Size(18, 16);

            // The state icons are drawn at their own size onto an 18x16 canvas instead of being
            // scaled, so they keep their pixels and any unused area stays transparent.
            Bitmap bitmapValidModified = ResizeImage(resourceManagerProvider.ResourceManager.GetImage("GUIBase.FdtIcons", "DataState.ValidModified", "e97df35a-45d4-4a3f-bd20-d2d4c3c9d887"), TopologyStateImages.ImageSize);
            // Both state icons go through the same fixed-size canvas, so they stay aligned with
            // the blank unmodified image.
            Bitmap bitmapInvalidModified = ResizeImage(resourceManagerProvider.ResourceManager.GetImage("GUIBase.FdtIcons", "DataState.InvalidModified", "36b614c3-1e9c-4825-81a4-963592dfd3f4"), TopologyStateImages.ImageSize);

            // The unmodified state gets a blank bitmap rather than no image, so every node keeps
            // the same state-image width and the tree text stays aligned.
            UNMODIFIED_ICON_INDEX = TopologyStateImages.Images.Add(new Bitmap(TopologyStateImages.ImageSize.Width, TopologyStateImages.ImageSize.Height), Color.Transparent);
            // The list is new, so the three Add calls return 0, 1 and 2 in order: unmodified 0,
            // valid-modified 1, invalid-modified 2. Reordering these calls changes the indices
            // without any other change.
            VALIDMODIFIED_ICON_INDEX = TopologyStateImages.Images.Add(bitmapValidModified, Color.Transparent);
            // The same Transparent mask colour is passed to all three Add calls.
            INVALIDMODIFIED_ICON_INDEX = TopologyStateImages.Images.Add(bitmapInvalidModified, Color.Transparent);


            // CalcStateImageIndex returns indices into this list, so the handler must be set after
            // the three Add calls have assigned them.
            alvatecTopologyTreeview.SetStateImageIndexHandler(CalcStateImageIndex, TopologyStateImages);

            //Now change the normal icon for segments, ALVATEC, Ports and Communication Elements
            ImageList TopologyImages = new ImageList();
            // This list also uses 32-bit depth. Unlike the state list, its images are added
            // directly, without the ResizeImage canvas.
            TopologyImages.ColorDepth = ColorDepth.Depth32Bit;
            // Images added here are shown at 16x16, whatever their source size.
            TopologyImages.ImageSize = new Size(16, 16);

            // Added to an empty list in this order, the six images get indices 0 to 5: ALVATEC 0,
            // port 1, ADM 2, segment 3, diagnostic ports 4, unassigned port 5.
            ALVATEC_ICON_INDEX = TopologyImages.Images.Add(
                resourceManagerProvider.ResourceManager.GetImage("AdmIcons",
                    "ALVATEC", "157da631-1e14-48bf-9c27-e3911748c530",
                    "Used for ALVATEC nodes within the Topology Treeview control."),
                Color.Transparent);

            PORT_ICON_INDEX = TopologyImages.Images.Add(
                resourceManagerProvider.ResourceManager.GetImage("AdmIcons",
                    "Port", "9df63e6a-6d31-43c3-9945-3a80382cf8b2",
                    "Used for Port nodes within the Topology Treeview control."),
                Color.Transparent);

            ADM_ICON_INDEX = TopologyImages.Images.Add(
                resourceManagerProvider.ResourceManager.GetImage("AdmIcons",
                    "ADM", "e337b6cd-d9f8-45ec-8d86-72b72c0af3f1",
                    "Used for ADM nodes within the Topology Treeview control."),
                Color.Transparent);

            SEGMENT_ICON_INDEX = TopologyImages.Images.Add(
                resourceManagerProvider.ResourceManager.GetImage("AdmIcons",
                    "Segment", "140bfc68-b88d-4a75-a118-303536029686",
                    "Used for Segment nodes within the Topology Treeview control."),
                Color.Transparent);

            // The diagnostic gateway ports node takes its image from the "UnassignedPorts" key,
            // and the single unassigned port below takes "UnassignedPort".
            DIAGNOSTIC_PORTS_ICON_INDEX = TopologyImages.Images.Add(
                resourceManagerProvider.ResourceManager.GetImage("AdmIcons",
                    "UnassignedPorts", "d71caec8-aa9e-46b9-af63-24b6123ad49b",
                    "Used for the Diagnostic Gateway Ports node within the Topology Treeview control."),
                Color.Transparent);

            UNASSIGNED_PORT_ICON_INDEX = TopologyImages.Images.Add(
                resourceManagerProvider.ResourceManager.GetImage("AdmIcons",
                    "UnassignedPort", "e1aca212-c689-4344-a18e-f55d4377ba80",
                    "Used if a port is unsassigned within the Topology Treeview control."),
                Color.Transparent);

            // CalcImageIndex returns indices into this list; the index fields are still -1 until
            // the Add calls above have run.
            alvatecTopologyTreeview.SetImageIndexHandler(this.CalcImageIndex, TopologyImages);
        }



        /// <summary>
        /// Only te.SumPropertyFlags is read; ctx is not used. Each flag is tested with a mask, so
        /// other bits in the sum are ignored. For example, flags holding only InSync give 1, flags
        /// holding ModVerNotEqual give 2, and flags holding neither give 0, the blank image.
        /// </summary>
        private Int32 CalcStateImageIndex(TopologyElement te, TopologyContext ctx)
        {
            // ModVerNotEqual is checked before InSync, so a node with both flags shows the
            // invalid-modified icon.
            if ((te.SumPropertyFlags & TopologyElement.PropertyFlags.ModVerNotEqual) == TopologyElement.PropertyFlags.ModVerNotEqual)
                return INVALIDMODIFIED_ICON_INDEX;
            else
                if ((te.SumPropertyFlags & TopologyElement.PropertyFlags.InSync) == TopologyElement.PropertyFlags.InSync)
                    return VALIDMODIFIED_ICON_INDEX;
                else
                    return UNMODIFIED_ICON_INDEX;
        }
        /// <summary>
        /// The context type alone decides the icon. Only the Port case looks at te, and an unknown
        /// type goes to the default branch.
        /// </summary>
        private Int32 CalcImageIndex(TopologyElement te, TopologyContext ctx)
        {


            switch (ctx.Type)
            {
                case TopologyContext.ContextType.Alvatec:
                    return ALVATEC_ICON_INDEX;
                // This branch casts te with "as" and dereferences it straight away, so it relies
                // on the element of a Port context being a TEPort.
                case TopologyContext.ContextType.Port:
                    // A port whose type is PortAdress and whose address is an empty string gets
                    // the unassigned-port icon; any other port gets the normal port icon.
                    if (((te as TEPort).Address.PortType == Briririx.DataTypes.ALVATECTopology.PortAddress.EnumPortType.PortAdress) &&
                        ((te as TEPort).Address.Address.Length == 0))
                        return UNASSIGNED_PORT_ICON_INDEX;
                    else
                        return PORT_ICON_INDEX;
                case TopologyContext.ContextType.Adm:
                    return ADM_ICON_INDEX;
                case TopologyContext.ContextType.Segment:
                    return SEGMENT_ICON_INDEX;
                case TopologyContext.ContextType.DiagnosticPort:
                    return DIAGNOSTIC_PORTS_ICON_INDEX;
                default:
                    // An unknown context type is reported through DbC and -1 is returned as the
                    // image index.
                    DbC.Fail(this, "Unexpected ContextType.", null);
                    return -1;
            }
        }
        /// <summary>
        /// Called when the selection changed in the alvatecTopologyTreeview
        /// </summary>
        void alvatecTopologyTreeview_SelectedNodeChanged(object sender, AlvatecTopologyTreeViewEventArgs e)
        {

            // Inform GUI core about the change in selection
            dataAccessManager.Write(SubscriptionId.Parameter, _selectTopologyElementDataPath,
                                    new CommandValue(ECommandState.ExecuteRequest, e.Context.ToString()),
                                    null);
        }
        /// <summary>
        /// Triggers the Gui to block user interaction
        /// </summary>
        void statusBarProgress1_ProgressStarted(object sender, EventArgs e)
        {
            // The whole form is disabled while the progress counter is running, so the user cannot
            // edit during a topology transfer.
            this.Enabled = false;
        }
        /// <summary>
        /// Triggers the Gui to unblock user interaction
        /// </summary>
        void statusBarProgress1_ProgressFinished(object sender, EventArgs e)
        {
            // Enables the form again when the progress finishes.
            this.Enabled = true;
        }

        /// <summary>
        /// Start the Set Topology command once the session is ensured to be unmodified.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void toolbuttonSetTopology_Click(object sender, EventArgs e)
        {
            // The callback runs with canContinue set only after the session has been resolved, so
            // Set Topology never runs on unapplied or invalid changes.
            interactionManager.EnsureUnmodifiedSession(SequenceResultDelegate_ExecuteSetTopology,
                                                       new LocalizedString("AlvatecOfflineGui.Strings",
                                                                           "SetTopology.EnsureUnmodifiedSession.Title",
                                                                           "0f9c8474-5fe6-4dfa-a872-a6a830dee012",
                                                                           @"Set Topology...",
                                                                           @"Title of the messagebox which is shown when the session is modified before setting the topology"),
                                                       new LocalizedString("AlvatecOfflineGui.Strings",
                                                                           "SetTopology.EnsureUnmodifiedSession.ValidModified",
                                                                           "501b323c-f070-4c99-ac7c-39d6f52ef77c",
                                                                           "The current view contains changed values. Do you want to apply the changes?",
                                                                           @"Text of the messagebox which is shown when the session is modified before setting the topology"),
                                                       new LocalizedString("AlvatecOfflineGui.Strings",
                                                                           "SetTopology.EnsureUnmodifiedSession.InvalidOrInsecure",
                                                                           "1f65fd51-55c3-4e8b-9b71-df9685b9e12a",
                                                                           "Set Topology is currently not possible, because at least one parameter is invalid modified!",
                                                                           @"Text of the messagebox which is shown when the session is invalid modified before setting the topology"),
                                                       new LocalizedString("AlvatecOfflineGui.Strings",
                                                                           "SetTopology.EnsureUnmodifiedSession.InvalidOrInsecure",
                                                                           "9b8bdec9-0ca6-4161-b08e-3d1bef91872c",
                                                                           "Set Topology is currently not possible, because at least one parameter is invalid modified!",
                                                                           @"Text of the messagebox which is shown when the session is insecure before setting the topology")

                                                    );

        }

        /// <summary>
        /// When the user declines or the session cannot be made unmodified, nothing is executed.
        /// </summary>
        void SequenceResultDelegate_ExecuteSetTopology(bool canContinue)
        {
            // ExecuteControlCommand finds the command through the data path that
            // OnResourceManagerProviderInitialization registered for toolbuttonSetTopology.
            if (canContinue)
                commandExecuter.ExecuteControlCommand(toolbuttonSetTopology);
        }

        /// <summary>
        /// The cast assumes the registered control is a ToolStripItem; only the two toolbar buttons
        /// are registered with this handler.
        /// </summary>
        void Toolbar_StateChanged(object commandControl, bool visible, bool enabled)
        {
            ((ToolStripItem)commandControl).Visible = visible;
            ((ToolStripItem)commandControl).Enabled = enabled;
        }

        /// <summary>
        /// A value arrives for each subscription the executer reports. Every value is resolved
        /// through the resource manager, even when its id matches neither branch below.
        /// </summary>
        void Toolbar_PropertiesChanged(object commandControl,
            BaseSubscriptionID id, LocalizedStringValue value)
        {
            // The value holds a resource key, which is resolved to text here before it is
            // assigned.
            string localizedString = resourceManagerProvider.ResourceManager.GetString(value.Value);
            // Dynamic1 sets the button text and Dynamic3 sets the tooltip; other subscription ids
            // are ignored.
            if (id == SubscriptionId.Dynamic1)
                ((ToolStripItem)commandControl).Text = localizedString;
            else if (id == SubscriptionId.Dynamic3)
                ((ToolStripItem)commandControl).ToolTipText = localizedString;
        }

        /// <summary>
        /// The dialog result is not read here. ShowCommonDialog calls
        /// FolderBrowserDialog1ClosedEventHandler once the dialog closes.
        /// </summary>
        void buttonSnapshotBrowse_Click(object sender, EventArgs e)
        {
            interactionManager.ShowCommonDialog(folderBrowserDialog, FolderBrowserDialog1ClosedEventHandler);
        }

        /// <summary>
        /// Only DialogResult.OK leads to the write below.
        /// </summary>
        void FolderBrowserDialog1ClosedEventHandler(object sender, CommonDialogClosedEventArgs e)
        {
            // If the dialog is cancelled, the existing snapshot path is kept.
            if (e.DialogResult == DialogResult.OK)
            {
                // Writing through the bound control's value routes the path into the session as a
                // normal edit.
                snapshotPath.Value = folderBrowserDialog.SelectedPath;
            }

        }
        /// <summary>
        /// A drop runs in order: find the node under the cursor, parse the dropped text as XML,
        /// deserialize the gateway item, freeze the session, and send one batched write. Any
        /// failure before the freeze returns without touching the session.
        /// </summary>
        void alvatecTopologyTreeview_DragDrop(object sender, DragEventArgs e)
        {
            // The same point is looked up again further down as a TopologyNode, to read its
            // context.
            TreeNode selectedNode = alvatecTopologyTreeview.GetTreeNodeAt(new Point(e.X, e.Y));

            // Only text data dropped on a port node is handled; drops anywhere else are ignored,
            // matching the Link effect set in DragOver.
            if ((selectedNode != null) && (selectedNode.Tag is TEPort) && (e.Data.GetDataPresent(DataFormats.Text)))
            {
                // XmlDocument is created only after the node and text-format checks pass.
                XmlDocument doc = new XmlDocument();
                // With no resolver set, the dropped XML cannot pull in external entities or DTDs
                // while it is loaded.
                doc.XmlResolver = null;
                try
                {
                    // The data is cast to string; the check above only confirms the Text format is
                    // present.
                    doc.LoadXml((string)e.Data.GetData(DataFormats.Text));
                }
                catch (XmlException)
                {
                    // Text that is not well-formed XML ends the drop quietly; nothing is written
                    // and the session stays as it was.
                    return;
                }


                // The root element name must match this string exactly, because that is the only
                // node looked up here.
                XmlElement gatewayElement = doc.SelectSingleNode("DiagnosticGatewayDeciceValue") as XmlElement;
                // A well-formed document with a different root is ignored in the same way, still
                // before the session is frozen.
                if (gatewayElement == null)
                    return;

                // The element is read back through the default instance's Deserialize, and the
                // result is cast to the generic type. This method does not catch exceptions from
                // that step.
                PersistentGenericValue<DiagnosticGatewayDeviceItem> diagnosticGatewayItemValue =
                    (PersistentGenericValue<DiagnosticGatewayDeviceItem>)PersistentGenericValue<DiagnosticGatewayDeviceItem>.DefaultInstance.Deserialize(gatewayElement);


                // The Tag check above matched a TEPort, and this line reads the context from the
                // same node as a TopologyNode.
                AlvatecTopologyTreeview.TopologyNode node = alvatecTopologyTreeview.GetTreeNodeAt(new Point(e.X, e.Y)) as AlvatecTopologyTreeview.TopologyNode;
                // context.ToString() is the port's identity that the second write request carries,
                // matching the form used for selection writes.
                TopologyContext context = node.Context;

                // Both writes go out in one request, so the gateway item and the target port
                // context reach the data layer together.
                DataAccessService.WriteRequestData[] requestData = new DataAccessService.WriteRequestData[] { 
                    new DataAccessService.WriteRequestData(_dragDropGatewayDataPath.GetDataObjectReferenceValue(), (int)DiagnosticGatewayProperiesFields.DiagnosticGateway,diagnosticGatewayItemValue ), 
                    new DataAccessService.WriteRequestData(_dragDropContextDataPath.GetDataObjectReferenceValue(), (int)DiagnosticGatewayProperiesFields.AddDiagnosticGateway, new StringValue(context.ToString())) };


                // The session is frozen before the asynchronous write;
                // WriteDragDropCompleteNotification then triggers the drag-drop command.
                guiManager.FreezeSession();

                // Both requests go out in one call. The stored delegate receives the result and
                // then requests the drag-drop command.
                dataAccessManager.Write(requestData, _writeDragDropCompleteDelegate);
            }

        }


        /// <summary>
        /// DragOver and DragDrop use the same node lookup and TEPort test, so the cursor feedback
        /// matches what a drop will accept. DragOver does not check the data format.
        /// </summary>
        void alvatecTopologyTreeview_DragOver(object sender, DragEventArgs e)
        {
            // Only port nodes accept a drop, which gives the user Link feedback before releasing.
            TreeNode selectedNode = alvatecTopologyTreeview.GetTreeNodeAt(new Point(e.X, e.Y));
            if ((selectedNode != null) && (selectedNode.Tag is TEPort))
                e.Effect = DragDropEffects.Link;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Runs when the batched drag-drop write completes; it sends the command request whatever
        /// exception is passed in.
        /// </summary>
        void WriteDragDropCompleteNotification(CoDIAException exception, int[] clientRefs)
        {
            // This runs after the batched write completes. It sends an ExecuteRequest with no
            // argument to the drag-drop command path, and the clientRefs argument is not read.
            dataAccessManager.Write(SubscriptionId.Parameter, _dragDropCommandDataPath, new CommandValue(ECommandState.ExecuteRequest), null);
        }

        /// <summary>
        /// Places the image on a new canvas of newSize without scaling it. For example, a 16x16
        /// image drawn onto an 18x16 canvas fills columns 0 to 15 and leaves columns 16 and 17
        /// transparent; a larger image loses whatever lies past the right or bottom edge.
        /// </summary>
        private Bitmap ResizeImage(Image image, Size newSize)
        {
            // The bitmap is 32bpp ARGB so the transparent background survives when it is added to
            // the image list.
            Bitmap bitmap = new Bitmap(newSize.Width, newSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            bitmap.MakeTransparent();

            // The Graphics object draws into the new bitmap; the source image is only read.
            Graphics g = Graphics.FromImage(bitmap);
            // The image is drawn unscaled at the top left; anything larger than newSize is
            // cropped.
            g.DrawImageUnscaled(image, 0, 0);
            // The Graphics object is released here; the returned bitmap is owned by the caller.
            g.Dispose();

            // Both callers pass the returned bitmap straight to ImageList.Images.Add.
            return bitmap;
        }

        private void commandButtonAddAccessPoint_QueryCommandArgs(object sender, QueryCommandArgsEventArgs e)
        {
            // Validate access point ipAddress. Cancel if the string is empty or invalid
            if (stringTextboxAddAccessPointIPAddress.Text.Length > 0)
            {
                // Match searches from the start of the text, and the length comparison below only
                // accepts a match that covers the whole text.
                Match match = _ipAddressRegex.Match(stringTextboxAddAccessPointIPAddress.Text);

                // An empty match, or one that covers only part of the text, fails here and falls
                // through to the cancel.
                if (match.Success && match.Length == stringTextboxAddAccessPointIPAddress.Text.Length)
                {
                    // The raw text becomes the command argument unchanged; no trimming or
                    // normalising is done here.
                    e.CommandArgs = stringTextboxAddAccessPointIPAddress.Text;

                    // Returning here leaves e.Cancel unset, so the command runs with the address
                    // as its argument.
                    return;
                }
            }

            // Only reached when validation failed, so the command does not run and the user is
            // told why.
            e.Cancel = true;

            // The message box is shown after Cancel is set, and the null last argument means no
            // callback follows it.
            interactionManager.ShowFdtMessageBoxSure(new LocalizedString("AlvatecOfflineGui.Strings",
                                                                         "AddAccessPoint.InvalidOrEmptyIpAddress.Title",
                                                                         "8b91ed2b-f9f2-4943-a005-ece2d3df3c94",
                                                                         @"IP address invalid/empty",
                                                                         @"Title of the messagebox which is shown when the add access point button is clicked while the IP address input is empty/invalid"),
                                                     new LocalizedString("AlvatecOfflineGui.Strings",
                                                                         "AddAccessPoint.InvalidOrEmptyIpAddress.Msg",
                                                                         "d8a33ba7-88e0-4e2c-ae3f-97d732df66c6",
                                                                         @"The IP Address for the Diagnostic Gateway is invalid. Please enter an IP address in the format: 255.255.255.255!",
                                                                         @"Content of the messagebox which is shown when the add access point button is clicked while the IP address input is empty/invalid"),
                                                     null);        
        }

        /// <summary>
        /// Start the Import Device Tags, takes ALVATEC backup or configuration file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolbuttonImportDeviceTags_Click(object sender, EventArgs e)
        {
            // The chosen file is handled in ImportDeviceTags once the dialog closes.
            interactionManager.ShowCommonDialog(dialogOpenAlvatecConfig, ImportDeviceTags);
        }

        void ImportDeviceTags(object sender, CommonDialogClosedEventArgs e)
        {
            // A cancelled dialog neither freezes the session nor runs the command.
            if (e.DialogResult == DialogResult.OK)
            {
                // The main session will be refreezed during the write command, so freeze the session here
                guiManager.FreezeSession();

                // The selected file path is passed as the command argument; the filter allows
                // either an XML configuration or a backup.
                commandExecuter.ExecuteControlCommand(toolbuttonImportDeviceTags, ImportDeviceTagsCompleted, ((OpenFileDialog) e.Dialog).FileName);
            }
        }

        /// <summary>
        /// This is the completion callback passed to ExecuteControlCommand in ImportDeviceTags.
        /// </summary>
        void ImportDeviceTagsCompleted(ECommandState executionResult, string[] executionResultMessages)
        {
            // Only the first message is shown. When no messages come back, nothing is displayed.
            if (executionResultMessages != null && executionResultMessages.Length > 0)
            {
                // Any result other than Success is shown with the error icon.
                MessageBoxIcon icon = executionResult == ECommandState.Success ? MessageBoxIcon.Information : MessageBoxIcon.Error;

                // The title is the button's current Text, which Toolbar_PropertiesChanged sets
                // from the Dynamic1 subscription.
                interactionManager.ShowFdtMessageBoxSure(new UnlocalizedString(toolbuttonImportDeviceTags.Text),
                                                         new UnlocalizedString(executionResultMessages[0]),
                                                         icon,
                                                         MessageBoxButtons.OK,
                                                         MessageBoxDefaultButton.Button1,
                                                         null);
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Releases the designer components before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    // statusBarProgress1 is created with this container, so it is disposed here
                    // along with any other component added to the container.
                    components.Dispose();
                }
            }
            // The base class disposes the rest of the form after the container.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlvatecOfflineGui));
            this.actionArea = new PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
            this.identificationAreaOffline1 = new Briririx.Alvatec.Controls.IdentificationArea.IdentificationAreaOffline();
            this.extendedTabControlALVATEC = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
            this.extendedTabPageALVATECParameters = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelAlvatecParameters = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.parameterSectionSnapshotLocation = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.buttonCompactDatabaseFile = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.buttonSnapshotBrowse = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.snapshotPath = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.enumRadioGroupSnapshotLocation = new PrireLin.Frameworks.GUIBase.StandardControls.EnumRadioGroup();
            this.parameterSectionComStatus = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.buttonCheckAlvatec = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.universalLabel1 = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.parameterSectionProxy = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.textboxProxyPort = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.textboxProxyAddress = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.enumGroupProxyType = new PrireLin.Frameworks.GUIBase.StandardControls.EnumRadioGroup();
            this.parameterSectionComParam = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.textboxIpPort = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.textboxIpAddress = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.enumGroupAlvatecLocation = new PrireLin.Frameworks.GUIBase.StandardControls.EnumRadioGroup();
            this.extendedTabPageALVATECTopology = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelProperties = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.panelPropertiesSub = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.parameterSectionAdmProperties = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.enumComboboxAdmAddress = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.stringTextboxTETag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.parameterSectionPortProperties = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.stringTextboxDiagnosticGatewayIpAddress = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.textboxPortUrl = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.enumComboboxPortAddress = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.enumRadioGroupPortAddressType = new PrireLin.Frameworks.GUIBase.StandardControls.EnumRadioGroup();
            this.stringTextboxPortTag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.parameterSectionAlvatecProperties = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.stringTextboxAlvatecTag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.parameterSectionUnassignedPorts = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.diagnosticGatewaysListControl1 = new Briririx.Alvatec.Controls.DiagnosticGatewaysListControl();
            this.commandButton1 = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.commandButtonUpdateDiagnosticGateways = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.templateAddAccessPoint = new PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplateManaged();
            this.panelAddAccessPoint = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.commandButtonAddAccessPoint = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.stringTextboxAddAccessPointIPAddress = new PrireLin.Components.GUI.NativeControls.AdvancedTextBox();
            this.panelSegment = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.parameterSectionFieldDevices = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.alvatecTopologyDeviceListView1 = new Briririx.Alvatec.Controls.AlvatecTopology.AlvatecTopologyDeviceListView();
            this.parameterSectionSegmentProperties = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.integerTextboxSegmentNumber = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.stringTextboxSegmentTag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.splitterTopologyTreeview = new PrireLin.Components.GUI.NativeControls.CollapsibleSplitter();
            this.alvatecTopologyTreeview = new Briririx.Alvatec.Controls.AlvatecTopology.AlvatecTopologyTreeview();
            this.statusBarProgress1 = new PrireLin.Frameworks.GUIBase.StandardControls.Components.StatusBarProgress(this.components);
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.dialogOpenAlvatecConfig = new System.Windows.Forms.OpenFileDialog();
            this.toolstripApplication = new System.Windows.Forms.ToolStrip();
            this.toolbuttonSetTopology = new System.Windows.Forms.ToolStripButton();
            this.toolbuttonImportDeviceTags = new System.Windows.Forms.ToolStripButton();
            this.panelIdentificationArea.SuspendLayout();
            this.panelUserToolbar.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.panelActionArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.extendedTabControlALVATEC)).BeginInit();
            this.extendedTabControlALVATEC.SuspendLayout();
            this.extendedTabPageALVATECParameters.SuspendLayout();
            this.panelAlvatecParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionSnapshotLocation)).BeginInit();
            this.parameterSectionSnapshotLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonCompactDatabaseFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonSnapshotBrowse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.snapshotPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumRadioGroupSnapshotLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionComStatus)).BeginInit();
            this.parameterSectionComStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonCheckAlvatec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionProxy)).BeginInit();
            this.parameterSectionProxy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textboxProxyPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxProxyAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumGroupProxyType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionComParam)).BeginInit();
            this.parameterSectionComParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textboxIpPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxIpAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumGroupAlvatecLocation)).BeginInit();
            this.extendedTabPageALVATECTopology.SuspendLayout();
            this.panelProperties.SuspendLayout();
            this.panelPropertiesSub.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionAdmProperties)).BeginInit();
            this.parameterSectionAdmProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enumComboboxAdmAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextboxTETag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionPortProperties)).BeginInit();
            this.parameterSectionPortProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextboxDiagnosticGatewayIpAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxPortUrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumComboboxPortAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumRadioGroupPortAddressType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextboxPortTag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionAlvatecProperties)).BeginInit();
            this.parameterSectionAlvatecProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextboxAlvatecTag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionUnassignedPorts)).BeginInit();
            this.parameterSectionUnassignedPorts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diagnosticGatewaysListControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commandButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonUpdateDiagnosticGateways)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.templateAddAccessPoint)).BeginInit();
            this.templateAddAccessPoint.SuspendLayout();
            this.panelAddAccessPoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonAddAccessPoint)).BeginInit();
            this.panelSegment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionFieldDevices)).BeginInit();
            this.parameterSectionFieldDevices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alvatecTopologyDeviceListView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionSegmentProperties)).BeginInit();
            this.parameterSectionSegmentProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerTextboxSegmentNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextboxSegmentTag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarProgress1)).BeginInit();
            this.toolstripApplication.SuspendLayout();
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
            this.messageArea.Size = new System.Drawing.Size(952, 9);
            // 
            // panelIdentificationArea
            // 
            this.panelIdentificationArea.AutoSize = true;
            this.panelIdentificationArea.Controls.Add(this.identificationAreaOffline1);
            this.panelIdentificationArea.Size = new System.Drawing.Size(952, 58);
            // 
            // panelUserToolbar
            // 
            this.panelUserToolbar.Controls.Add(this.toolstripApplication);
            this.panelUserToolbar.Size = new System.Drawing.Size(863, 25);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.extendedTabControlALVATEC);
            this.panelContent.Location = new System.Drawing.Point(0, 93);
            this.panelContent.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.panelContent.Size = new System.Drawing.Size(952, 509);
            // 
            // panelActionArea
            // 
            this.panelActionArea.AutoSize = true;
            this.panelActionArea.Controls.Add(this.actionArea);
            this.panelActionArea.Location = new System.Drawing.Point(0, 602);
            this.panelActionArea.Size = new System.Drawing.Size(952, 45);
            // 
            // actionArea
            // 
            this.actionArea.ButtonSet = PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.Ok_Cancel;
            this.actionArea.ButtonSize = new System.Drawing.Size(100, 23);
            this.actionArea.CancelButton = PrireLin.Frameworks.GUIBase.SessionAction.DoNothing;
            this.actionArea.DefaultButton = PrireLin.Frameworks.GUIBase.SessionAction.Apply;
            this.actionArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.actionArea.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.actionArea, true);
            this.actionArea.Name = "actionArea";
            this.actionArea.Size = new System.Drawing.Size(952, 45);
            this.actionArea.TabIndex = 0;
            // 
            // identificationAreaOffline1
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationAreaOffline1, true);
            this.identificationAreaOffline1.AutoSize = true;
            this.identificationAreaOffline1.Dock = System.Windows.Forms.DockStyle.Top;
            this.identificationAreaOffline1.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.identificationAreaOffline1, true);
            this.identificationAreaOffline1.Name = "identificationAreaOffline1";
            this.identificationAreaOffline1.Size = new System.Drawing.Size(952, 58);
            this.identificationAreaOffline1.TabIndex = 0;
            // 
            // extendedTabControlALVATEC
            // 
            this.codiaTooltip.SetAdvancedTooltipClientDetected(this.extendedTabControlALVATEC, true);
            this.extendedTabControlALVATEC.Controls.Add(this.extendedTabPageALVATECParameters);
            this.extendedTabControlALVATEC.Controls.Add(this.extendedTabPageALVATECTopology);
            this.extendedTabControlALVATEC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedTabControlALVATEC.Location = new System.Drawing.Point(4, 0);
            this.extendedTabControlALVATEC.Name = "extendedTabControlALVATEC";
            this.extendedTabControlALVATEC.Size = new System.Drawing.Size(944, 509);
            this.extendedTabControlALVATEC.TabIndex = 0;
            this.extendedTabControlALVATEC.TabPageBorder = true;
            // 
            // extendedTabPageALVATECParameters
            // 
            this.extendedTabPageALVATECParameters.AutoScroll = true;
            this.extendedTabPageALVATECParameters.Controls.Add(this.panelAlvatecParameters);
            this.extendedTabPageALVATECParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedTabPageALVATECParameters.Location = new System.Drawing.Point(2, 23);
            this.extendedTabPageALVATECParameters.Name = "extendedTabPageALVATECParameters";
            this.extendedTabPageALVATECParameters.Size = new System.Drawing.Size(939, 483);
            this.extendedTabPageALVATECParameters.TabIndex = 0;
            this.extendedTabPageALVATECParameters.Text = "ALVATEC Parameters";
            // 
            // panelAlvatecParameters
            // 
            this.panelAlvatecParameters.AutoSize = true;
            this.panelAlvatecParameters.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelAlvatecParameters.Controls.Add(this.parameterSectionSnapshotLocation);
            this.panelAlvatecParameters.Controls.Add(this.parameterSectionComStatus);
            this.panelAlvatecParameters.Controls.Add(this.parameterSectionProxy);
            this.panelAlvatecParameters.Controls.Add(this.parameterSectionComParam);
            this.panelAlvatecParameters.Location = new System.Drawing.Point(0, 0);
            this.panelAlvatecParameters.Name = "panelAlvatecParameters";
            this.panelAlvatecParameters.Padding = new System.Windows.Forms.Padding(8);
            this.panelAlvatecParameters.Size = new System.Drawing.Size(600, 521);
            this.panelAlvatecParameters.TabIndex = 0;
            // 
            // parameterSectionSnapshotLocation
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionSnapshotLocation, true);
            this.parameterSectionSnapshotLocation.AutoSize = true;
            this.parameterSectionSnapshotLocation.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionSnapshotLocation.Controls.Add(this.buttonCompactDatabaseFile);
            this.parameterSectionSnapshotLocation.Controls.Add(this.buttonSnapshotBrowse);
            this.parameterSectionSnapshotLocation.Controls.Add(this.snapshotPath);
            this.parameterSectionSnapshotLocation.Controls.Add(this.enumRadioGroupSnapshotLocation);
            this.parameterSectionSnapshotLocation.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionSnapshotLocation.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionSnapshotLocation.HeaderCaption.Text = "Snapshot Location";
            this.parameterSectionSnapshotLocation.Location = new System.Drawing.Point(8, 358);
            this.parameterSectionSnapshotLocation.Name = "parameterSectionSnapshotLocation";
            this.parameterSectionSnapshotLocation.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 24);
            this.parameterSectionSnapshotLocation.Size = new System.Drawing.Size(584, 155);
            this.parameterSectionSnapshotLocation.TabIndex = 3;
            // 
            // buttonCompactDatabaseFile
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.buttonCompactDatabaseFile, true);
            this.buttonCompactDatabaseFile.AutoSize = true;
            this.buttonCompactDatabaseFile.ButtonOptions.Size = new System.Drawing.Size(320, 23);
            this.buttonCompactDatabaseFile.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CommSettings.SnapshotCompact");
            this.buttonCompactDatabaseFile.DataPathValid = true;
            this.buttonCompactDatabaseFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonCompactDatabaseFile.LabelSettings.Width = 200;
            this.buttonCompactDatabaseFile.Location = new System.Drawing.Point(16, 100);
            this.guiManager.SetManagedByGuiFramework(this.buttonCompactDatabaseFile, true);
            this.buttonCompactDatabaseFile.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.buttonCompactDatabaseFile.Name = "buttonCompactDatabaseFile";
            this.buttonCompactDatabaseFile.Size = new System.Drawing.Size(552, 23);
            this.buttonCompactDatabaseFile.TabIndex = 4;
            // 
            // buttonSnapshotBrowse
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.buttonSnapshotBrowse, true);
            this.buttonSnapshotBrowse.AutoSize = true;
            this.buttonSnapshotBrowse.ButtonOptions.Size = new System.Drawing.Size(170, 23);
            this.buttonSnapshotBrowse.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CommSettings.SnapshotBrowse");
            this.buttonSnapshotBrowse.DataPathValid = true;
            this.buttonSnapshotBrowse.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonSnapshotBrowse.LabelSettings.ShowColon = false;
            this.buttonSnapshotBrowse.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.MainText;
            this.buttonSnapshotBrowse.LabelSettings.Width = 350;
            this.buttonSnapshotBrowse.Location = new System.Drawing.Point(16, 69);
            this.guiManager.SetManagedByGuiFramework(this.buttonSnapshotBrowse, true);
            this.buttonSnapshotBrowse.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.buttonSnapshotBrowse.Name = "buttonSnapshotBrowse";
            this.buttonSnapshotBrowse.Size = new System.Drawing.Size(552, 23);
            this.buttonSnapshotBrowse.TabIndex = 3;
            // 
            // snapshotPath
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.snapshotPath, true);
            this.snapshotPath.AutoSize = true;
            this.snapshotPath.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CommSettings.SnapshotLocationFile");
            this.snapshotPath.DataPathValid = true;
            this.snapshotPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.snapshotPath.LabelSettings.Width = 200;
            this.snapshotPath.Location = new System.Drawing.Point(16, 45);
            this.guiManager.SetManagedByGuiFramework(this.snapshotPath, true);
            this.snapshotPath.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.snapshotPath.Name = "snapshotPath";
            this.snapshotPath.Size = new System.Drawing.Size(552, 20);
            this.snapshotPath.TabIndex = 2;
            this.snapshotPath.TextboxOptions.Size = new System.Drawing.Size(320, 20);
            this.snapshotPath.TreatReadonlyAsDisabled = true;
            this.snapshotPath.ValidationEnabled = false;
            // 
            // enumRadioGroupSnapshotLocation
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.enumRadioGroupSnapshotLocation, true);
            this.enumRadioGroupSnapshotLocation.AutoSize = true;
            this.enumRadioGroupSnapshotLocation.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CommSettings.SnapshotLocation");
            this.enumRadioGroupSnapshotLocation.DataPathValid = true;
            this.enumRadioGroupSnapshotLocation.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumRadioGroupSnapshotLocation.GroupOptions.Size = new System.Drawing.Size(320, 0);
            this.enumRadioGroupSnapshotLocation.LabelSettings.Width = 200;
            this.enumRadioGroupSnapshotLocation.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Center;
            this.enumRadioGroupSnapshotLocation.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.enumRadioGroupSnapshotLocation, true);
            this.enumRadioGroupSnapshotLocation.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumRadioGroupSnapshotLocation.Name = "enumRadioGroupSnapshotLocation";
            this.enumRadioGroupSnapshotLocation.Size = new System.Drawing.Size(552, 16);
            this.enumRadioGroupSnapshotLocation.TabIndex = 1;
            // 
            // parameterSectionComStatus
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionComStatus, true);
            this.parameterSectionComStatus.AutoSize = true;
            this.parameterSectionComStatus.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionComStatus.Controls.Add(this.buttonCheckAlvatec);
            this.parameterSectionComStatus.Controls.Add(this.universalLabel1);
            this.parameterSectionComStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionComStatus.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionComStatus.HeaderCaption.Text = "ALVATEC communication status";
            this.parameterSectionComStatus.Location = new System.Drawing.Point(8, 258);
            this.parameterSectionComStatus.Name = "parameterSectionComStatus";
            this.parameterSectionComStatus.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 24);
            this.parameterSectionComStatus.Size = new System.Drawing.Size(584, 100);
            this.parameterSectionComStatus.TabIndex = 2;
            // 
            // buttonCheckAlvatec
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.buttonCheckAlvatec, true);
            this.buttonCheckAlvatec.AutoSize = true;
            this.buttonCheckAlvatec.ButtonOptions.Size = new System.Drawing.Size(170, 23);
            this.buttonCheckAlvatec.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CheckAlvatecCommand.CheckCommand");
            this.buttonCheckAlvatec.DataPathValid = true;
            this.buttonCheckAlvatec.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonCheckAlvatec.LabelSettings.ShowColon = false;
            this.buttonCheckAlvatec.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.MainText;
            this.buttonCheckAlvatec.LabelSettings.Width = 350;
            this.buttonCheckAlvatec.Location = new System.Drawing.Point(16, 45);
            this.guiManager.SetManagedByGuiFramework(this.buttonCheckAlvatec, true);
            this.buttonCheckAlvatec.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.buttonCheckAlvatec.Name = "buttonCheckAlvatec";
            this.buttonCheckAlvatec.Size = new System.Drawing.Size(552, 23);
            this.buttonCheckAlvatec.TabIndex = 2;
            // 
            // universalLabel1
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabel1, true);
            this.universalLabel1.AutoSize = true;
            this.universalLabel1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CheckAlvatecCommand.CheckResult");
            this.universalLabel1.DataPathValid = true;
            this.universalLabel1.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.String;
            this.universalLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.universalLabel1.LabelOptions.Size = new System.Drawing.Size(320, 13);
            this.universalLabel1.LabelSettings.Width = 200;
            this.universalLabel1.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.universalLabel1, true);
            this.universalLabel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.universalLabel1.Name = "universalLabel1";
            this.universalLabel1.Size = new System.Drawing.Size(552, 16);
            this.universalLabel1.TabIndex = 1;
            // 
            // parameterSectionProxy
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionProxy, true);
            this.parameterSectionProxy.AutoSize = true;
            this.parameterSectionProxy.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionProxy.Controls.Add(this.textboxProxyPort);
            this.parameterSectionProxy.Controls.Add(this.textboxProxyAddress);
            this.parameterSectionProxy.Controls.Add(this.enumGroupProxyType);
            this.parameterSectionProxy.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionProxy.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionProxy.HeaderCaption.Text = "Proxy settings";
            this.parameterSectionProxy.Location = new System.Drawing.Point(8, 133);
            this.parameterSectionProxy.Name = "parameterSectionProxy";
            this.parameterSectionProxy.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 24);
            this.parameterSectionProxy.Size = new System.Drawing.Size(584, 125);
            this.parameterSectionProxy.TabIndex = 1;
            // 
            // textboxProxyPort
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.textboxProxyPort, true);
            this.textboxProxyPort.AutoSize = true;
            this.textboxProxyPort.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CommSettings.ProxyPort");
            this.textboxProxyPort.DataPathValid = true;
            this.textboxProxyPort.Dock = System.Windows.Forms.DockStyle.Top;
            this.textboxProxyPort.LabelSettings.Width = 200;
            this.textboxProxyPort.Location = new System.Drawing.Point(16, 73);
            this.guiManager.SetManagedByGuiFramework(this.textboxProxyPort, true);
            this.textboxProxyPort.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.textboxProxyPort.Name = "textboxProxyPort";
            this.textboxProxyPort.Size = new System.Drawing.Size(552, 20);
            this.textboxProxyPort.TabIndex = 3;
            this.textboxProxyPort.TextboxOptions.Size = new System.Drawing.Size(320, 20);
            this.textboxProxyPort.TreatReadonlyAsDisabled = true;
            // 
            // textboxProxyAddress
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.textboxProxyAddress, true);
            this.textboxProxyAddress.AutoSize = true;
            this.textboxProxyAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CommSettings.ProxyAddress");
            this.textboxProxyAddress.DataPathValid = true;
            this.textboxProxyAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.textboxProxyAddress.LabelSettings.Width = 200;
            this.textboxProxyAddress.Location = new System.Drawing.Point(16, 45);
            this.guiManager.SetManagedByGuiFramework(this.textboxProxyAddress, true);
            this.textboxProxyAddress.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.textboxProxyAddress.Name = "textboxProxyAddress";
            this.textboxProxyAddress.Size = new System.Drawing.Size(552, 20);
            this.textboxProxyAddress.TabIndex = 2;
            this.textboxProxyAddress.TextboxOptions.Size = new System.Drawing.Size(320, 20);
            this.textboxProxyAddress.TreatReadonlyAsDisabled = true;
            // 
            // enumGroupProxyType
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.enumGroupProxyType, true);
            this.enumGroupProxyType.AutoSize = true;
            this.enumGroupProxyType.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CommSettings.ProxyType");
            this.enumGroupProxyType.DataPathValid = true;
            this.enumGroupProxyType.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumGroupProxyType.GroupOptions.Size = new System.Drawing.Size(320, 0);
            this.enumGroupProxyType.LabelSettings.Width = 200;
            this.enumGroupProxyType.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Center;
            this.enumGroupProxyType.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.enumGroupProxyType, true);
            this.enumGroupProxyType.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumGroupProxyType.Name = "enumGroupProxyType";
            this.enumGroupProxyType.Size = new System.Drawing.Size(552, 16);
            this.enumGroupProxyType.TabIndex = 1;
            // 
            // parameterSectionComParam
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionComParam, true);
            this.parameterSectionComParam.AutoSize = true;
            this.parameterSectionComParam.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionComParam.Controls.Add(this.textboxIpPort);
            this.parameterSectionComParam.Controls.Add(this.textboxIpAddress);
            this.parameterSectionComParam.Controls.Add(this.enumGroupAlvatecLocation);
            this.parameterSectionComParam.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionComParam.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionComParam.HeaderCaption.Text = "ALVATEC communication settings";
            this.parameterSectionComParam.Location = new System.Drawing.Point(8, 8);
            this.parameterSectionComParam.Name = "parameterSectionComParam";
            this.parameterSectionComParam.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 24);
            this.parameterSectionComParam.Size = new System.Drawing.Size(584, 125);
            this.parameterSectionComParam.TabIndex = 0;
            // 
            // textboxIpPort
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.textboxIpPort, true);
            this.textboxIpPort.AutoSize = true;
            this.textboxIpPort.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CommSettings.IpPort");
            this.textboxIpPort.DataPathValid = true;
            this.textboxIpPort.Dock = System.Windows.Forms.DockStyle.Top;
            this.textboxIpPort.LabelSettings.Width = 200;
            this.textboxIpPort.Location = new System.Drawing.Point(16, 73);
            this.guiManager.SetManagedByGuiFramework(this.textboxIpPort, true);
            this.textboxIpPort.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.textboxIpPort.Name = "textboxIpPort";
            this.textboxIpPort.Size = new System.Drawing.Size(552, 20);
            this.textboxIpPort.TabIndex = 3;
            this.textboxIpPort.TextboxOptions.Size = new System.Drawing.Size(320, 20);
            // 
            // textboxIpAddress
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.textboxIpAddress, true);
            this.textboxIpAddress.AutoSize = true;
            this.textboxIpAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CommSettings.IpAddress");
            this.textboxIpAddress.DataPathValid = true;
            this.textboxIpAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.textboxIpAddress.LabelSettings.Width = 200;
            this.textboxIpAddress.Location = new System.Drawing.Point(16, 45);
            this.guiManager.SetManagedByGuiFramework(this.textboxIpAddress, true);
            this.textboxIpAddress.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.textboxIpAddress.Name = "textboxIpAddress";
            this.textboxIpAddress.Size = new System.Drawing.Size(552, 20);
            this.textboxIpAddress.TabIndex = 2;
            this.textboxIpAddress.TextboxOptions.Size = new System.Drawing.Size(320, 20);
            this.textboxIpAddress.TreatReadonlyAsDisabled = true;
            // 
            // enumGroupAlvatecLocation
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.enumGroupAlvatecLocation, true);
            this.enumGroupAlvatecLocation.AutoSize = true;
            this.enumGroupAlvatecLocation.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CommSettings.AlvatecLocation");
            this.enumGroupAlvatecLocation.DataPathValid = true;
            this.enumGroupAlvatecLocation.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumGroupAlvatecLocation.GroupOptions.Size = new System.Drawing.Size(320, 0);
            this.enumGroupAlvatecLocation.LabelSettings.Width = 200;
            this.enumGroupAlvatecLocation.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Center;
            this.enumGroupAlvatecLocation.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.enumGroupAlvatecLocation, true);
            this.enumGroupAlvatecLocation.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumGroupAlvatecLocation.Name = "enumGroupAlvatecLocation";
            this.enumGroupAlvatecLocation.Size = new System.Drawing.Size(552, 16);
            this.enumGroupAlvatecLocation.TabIndex = 1;
            // 
            // extendedTabPageALVATECTopology
            // 
            this.extendedTabPageALVATECTopology.Controls.Add(this.panelProperties);
            this.extendedTabPageALVATECTopology.Controls.Add(this.splitterTopologyTreeview);
            this.extendedTabPageALVATECTopology.Controls.Add(this.alvatecTopologyTreeview);
            this.extendedTabPageALVATECTopology.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedTabPageALVATECTopology.Location = new System.Drawing.Point(2, 23);
            this.extendedTabPageALVATECTopology.Name = "extendedTabPageALVATECTopology";
            this.extendedTabPageALVATECTopology.Size = new System.Drawing.Size(939, 483);
            this.extendedTabPageALVATECTopology.TabIndex = 1;
            this.extendedTabPageALVATECTopology.Text = "ALVATEC Topology";
            // 
            // panelProperties
            // 
            this.panelProperties.AutoScroll = true;
            this.panelProperties.Controls.Add(this.panelPropertiesSub);
            this.panelProperties.Controls.Add(this.parameterSectionUnassignedPorts);
            this.panelProperties.Controls.Add(this.panelSegment);
            this.panelProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelProperties.Location = new System.Drawing.Point(309, 0);
            this.panelProperties.Name = "panelProperties";
            this.panelProperties.Padding = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.panelProperties.Size = new System.Drawing.Size(630, 483);
            this.panelProperties.TabIndex = 2;
            // 
            // panelPropertiesSub
            // 
            this.panelPropertiesSub.AutoSize = true;
            this.panelPropertiesSub.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelPropertiesSub.Controls.Add(this.parameterSectionAdmProperties);
            this.panelPropertiesSub.Controls.Add(this.parameterSectionPortProperties);
            this.panelPropertiesSub.Controls.Add(this.parameterSectionAlvatecProperties);
            this.panelPropertiesSub.Location = new System.Drawing.Point(8, 8);
            this.panelPropertiesSub.Name = "panelPropertiesSub";
            this.panelPropertiesSub.Size = new System.Drawing.Size(592, 325);
            this.panelPropertiesSub.TabIndex = 0;
            // 
            // parameterSectionAdmProperties
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionAdmProperties, true);
            this.parameterSectionAdmProperties.AutoHide = true;
            this.parameterSectionAdmProperties.AutoSize = true;
            this.parameterSectionAdmProperties.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionAdmProperties.Controls.Add(this.enumComboboxAdmAddress);
            this.parameterSectionAdmProperties.Controls.Add(this.stringTextboxTETag);
            this.parameterSectionAdmProperties.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionAdmProperties.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionAdmProperties.HeaderCaption.Text = "ADM Properties";
            this.parameterSectionAdmProperties.Location = new System.Drawing.Point(0, 231);
            this.parameterSectionAdmProperties.Name = "parameterSectionAdmProperties";
            this.parameterSectionAdmProperties.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.parameterSectionAdmProperties.Size = new System.Drawing.Size(592, 94);
            this.parameterSectionAdmProperties.TabIndex = 3;
            // 
            // enumComboboxAdmAddress
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.enumComboboxAdmAddress, true);
            this.enumComboboxAdmAddress.AutoSize = true;
            this.enumComboboxAdmAddress.ComboboxOptions.Size = new System.Drawing.Size(328, 21);
            this.enumComboboxAdmAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("AdmProperties.Address");
            this.enumComboboxAdmAddress.DataPathValid = true;
            this.enumComboboxAdmAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumComboboxAdmAddress.LabelSettings.Width = 200;
            this.enumComboboxAdmAddress.Location = new System.Drawing.Point(16, 49);
            this.guiManager.SetManagedByGuiFramework(this.enumComboboxAdmAddress, true);
            this.enumComboboxAdmAddress.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumComboboxAdmAddress.Name = "enumComboboxAdmAddress";
            this.enumComboboxAdmAddress.Size = new System.Drawing.Size(560, 21);
            this.enumComboboxAdmAddress.TabIndex = 2;
            // 
            // stringTextboxTETag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.stringTextboxTETag, true);
            this.stringTextboxTETag.AutoSize = true;
            this.stringTextboxTETag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("AdmProperties.Tag");
            this.stringTextboxTETag.DataPathValid = true;
            this.stringTextboxTETag.Dock = System.Windows.Forms.DockStyle.Top;
            this.stringTextboxTETag.LabelSettings.Width = 200;
            this.stringTextboxTETag.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.stringTextboxTETag, true);
            this.stringTextboxTETag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.stringTextboxTETag.Name = "stringTextboxTETag";
            this.stringTextboxTETag.Size = new System.Drawing.Size(560, 20);
            this.stringTextboxTETag.TabIndex = 1;
            this.stringTextboxTETag.TextboxOptions.Size = new System.Drawing.Size(328, 20);
            this.stringTextboxTETag.ValidationEnabled = false;
            // 
            // parameterSectionPortProperties
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionPortProperties, true);
            this.parameterSectionPortProperties.AutoHide = true;
            this.parameterSectionPortProperties.AutoSize = true;
            this.parameterSectionPortProperties.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionPortProperties.Controls.Add(this.stringTextboxDiagnosticGatewayIpAddress);
            this.parameterSectionPortProperties.Controls.Add(this.textboxPortUrl);
            this.parameterSectionPortProperties.Controls.Add(this.enumComboboxPortAddress);
            this.parameterSectionPortProperties.Controls.Add(this.enumRadioGroupPortAddressType);
            this.parameterSectionPortProperties.Controls.Add(this.stringTextboxPortTag);
            this.parameterSectionPortProperties.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionPortProperties.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionPortProperties.HeaderCaption.Text = "Port Properties";
            this.parameterSectionPortProperties.Location = new System.Drawing.Point(0, 57);
            this.parameterSectionPortProperties.Name = "parameterSectionPortProperties";
            this.parameterSectionPortProperties.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.parameterSectionPortProperties.Size = new System.Drawing.Size(592, 174);
            this.parameterSectionPortProperties.TabIndex = 2;
            // 
            // stringTextboxDiagnosticGatewayIpAddress
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.stringTextboxDiagnosticGatewayIpAddress, true);
            this.stringTextboxDiagnosticGatewayIpAddress.AutoSize = true;
            this.stringTextboxDiagnosticGatewayIpAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("PortProperties.DiagnosticGatewayIpAddress");
            this.stringTextboxDiagnosticGatewayIpAddress.DataPathValid = true;
            this.stringTextboxDiagnosticGatewayIpAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.stringTextboxDiagnosticGatewayIpAddress.LabelSettings.Width = 200;
            this.stringTextboxDiagnosticGatewayIpAddress.Location = new System.Drawing.Point(16, 130);
            this.guiManager.SetManagedByGuiFramework(this.stringTextboxDiagnosticGatewayIpAddress, true);
            this.stringTextboxDiagnosticGatewayIpAddress.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.stringTextboxDiagnosticGatewayIpAddress.Name = "stringTextboxDiagnosticGatewayIpAddress";
            this.stringTextboxDiagnosticGatewayIpAddress.Size = new System.Drawing.Size(560, 20);
            this.stringTextboxDiagnosticGatewayIpAddress.TabIndex = 4;
            this.stringTextboxDiagnosticGatewayIpAddress.TextboxOptions.Size = new System.Drawing.Size(328, 20);
            this.stringTextboxDiagnosticGatewayIpAddress.ValidationEnabled = false;
            // 
            // textboxPortUrl
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.textboxPortUrl, true);
            this.textboxPortUrl.AutoSize = true;
            this.textboxPortUrl.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("PortProperties.AlvatecCommUrl");
            this.textboxPortUrl.DataPathValid = true;
            this.textboxPortUrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.textboxPortUrl.LabelSettings.Width = 200;
            this.textboxPortUrl.Location = new System.Drawing.Point(16, 102);
            this.guiManager.SetManagedByGuiFramework(this.textboxPortUrl, true);
            this.textboxPortUrl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.textboxPortUrl.Name = "textboxPortUrl";
            this.textboxPortUrl.Size = new System.Drawing.Size(560, 20);
            this.textboxPortUrl.TabIndex = 5;
            this.textboxPortUrl.TextboxOptions.Size = new System.Drawing.Size(328, 20);
            this.textboxPortUrl.ValidationEnabled = false;
            // 
            // enumComboboxPortAddress
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.enumComboboxPortAddress, true);
            this.enumComboboxPortAddress.AutoSize = true;
            this.enumComboboxPortAddress.ComboboxOptions.Size = new System.Drawing.Size(328, 21);
            this.enumComboboxPortAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("PortProperties.ComPortAddress");
            this.enumComboboxPortAddress.DataPathValid = true;
            this.enumComboboxPortAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumComboboxPortAddress.LabelSettings.Width = 200;
            this.enumComboboxPortAddress.Location = new System.Drawing.Point(16, 73);
            this.guiManager.SetManagedByGuiFramework(this.enumComboboxPortAddress, true);
            this.enumComboboxPortAddress.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumComboboxPortAddress.Name = "enumComboboxPortAddress";
            this.enumComboboxPortAddress.Size = new System.Drawing.Size(560, 21);
            this.enumComboboxPortAddress.TabIndex = 3;
            // 
            // enumRadioGroupPortAddressType
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.enumRadioGroupPortAddressType, true);
            this.enumRadioGroupPortAddressType.AutoSize = true;
            this.enumRadioGroupPortAddressType.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("PortProperties.AddressType");
            this.enumRadioGroupPortAddressType.DataPathValid = true;
            this.enumRadioGroupPortAddressType.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumRadioGroupPortAddressType.GroupOptions.Size = new System.Drawing.Size(328, 0);
            this.enumRadioGroupPortAddressType.LabelSettings.Width = 200;
            this.enumRadioGroupPortAddressType.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Center;
            this.enumRadioGroupPortAddressType.Location = new System.Drawing.Point(16, 49);
            this.guiManager.SetManagedByGuiFramework(this.enumRadioGroupPortAddressType, true);
            this.enumRadioGroupPortAddressType.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumRadioGroupPortAddressType.Name = "enumRadioGroupPortAddressType";
            this.enumRadioGroupPortAddressType.Size = new System.Drawing.Size(560, 16);
            this.enumRadioGroupPortAddressType.TabIndex = 2;
            // 
            // stringTextboxPortTag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.stringTextboxPortTag, true);
            this.stringTextboxPortTag.AutoSize = true;
            this.stringTextboxPortTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("PortProperties.Tag");
            this.stringTextboxPortTag.DataPathValid = true;
            this.stringTextboxPortTag.Dock = System.Windows.Forms.DockStyle.Top;
            this.stringTextboxPortTag.LabelSettings.Width = 200;
            this.stringTextboxPortTag.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.stringTextboxPortTag, true);
            this.stringTextboxPortTag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.stringTextboxPortTag.Name = "stringTextboxPortTag";
            this.stringTextboxPortTag.Size = new System.Drawing.Size(560, 20);
            this.stringTextboxPortTag.TabIndex = 1;
            this.stringTextboxPortTag.TextboxOptions.Size = new System.Drawing.Size(328, 20);
            this.stringTextboxPortTag.ValidationEnabled = false;
            // 
            // parameterSectionAlvatecProperties
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionAlvatecProperties, true);
            this.parameterSectionAlvatecProperties.AutoHide = true;
            this.parameterSectionAlvatecProperties.AutoSize = true;
            this.parameterSectionAlvatecProperties.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionAlvatecProperties.Controls.Add(this.stringTextboxAlvatecTag);
            this.parameterSectionAlvatecProperties.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionAlvatecProperties.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionAlvatecProperties.HeaderCaption.Text = "ALVATEC Properties";
            this.parameterSectionAlvatecProperties.Location = new System.Drawing.Point(0, 0);
            this.parameterSectionAlvatecProperties.Name = "parameterSectionAlvatecProperties";
            this.parameterSectionAlvatecProperties.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.parameterSectionAlvatecProperties.Size = new System.Drawing.Size(592, 57);
            this.parameterSectionAlvatecProperties.TabIndex = 0;
            // 
            // stringTextboxAlvatecTag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.stringTextboxAlvatecTag, true);
            this.stringTextboxAlvatecTag.AutoSize = true;
            this.stringTextboxAlvatecTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("AlvatecProperties.Tag");
            this.stringTextboxAlvatecTag.DataPathValid = true;
            this.stringTextboxAlvatecTag.Dock = System.Windows.Forms.DockStyle.Top;
            this.stringTextboxAlvatecTag.LabelSettings.Width = 200;
            this.stringTextboxAlvatecTag.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.stringTextboxAlvatecTag, true);
            this.stringTextboxAlvatecTag.Name = "stringTextboxAlvatecTag";
            this.stringTextboxAlvatecTag.Size = new System.Drawing.Size(560, 20);
            this.stringTextboxAlvatecTag.TabIndex = 1;
            this.stringTextboxAlvatecTag.TextboxOptions.Size = new System.Drawing.Size(328, 20);
            this.stringTextboxAlvatecTag.ValidationEnabled = false;
            // 
            // parameterSectionUnassignedPorts
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionUnassignedPorts, true);
            this.parameterSectionUnassignedPorts.AutoHide = true;
            this.parameterSectionUnassignedPorts.Controls.Add(this.diagnosticGatewaysListControl1);
            this.parameterSectionUnassignedPorts.Controls.Add(this.commandButton1);
            this.parameterSectionUnassignedPorts.Controls.Add(this.commandButtonUpdateDiagnosticGateways);
            this.parameterSectionUnassignedPorts.Controls.Add(this.templateAddAccessPoint);
            this.parameterSectionUnassignedPorts.Dock = System.Windows.Forms.DockStyle.Left;
            this.parameterSectionUnassignedPorts.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionUnassignedPorts.HeaderCaption.Text = "Unassigned Diagnostic Gateways";
            this.parameterSectionUnassignedPorts.Location = new System.Drawing.Point(600, 8);
            this.parameterSectionUnassignedPorts.Name = "parameterSectionUnassignedPorts";
            this.parameterSectionUnassignedPorts.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.parameterSectionUnassignedPorts.Size = new System.Drawing.Size(592, 458);
            this.parameterSectionUnassignedPorts.TabIndex = 1;
            // 
            // diagnosticGatewaysListControl1
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.diagnosticGatewaysListControl1, true);
            this.diagnosticGatewaysListControl1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DiagnosticGatewayProperties.DiagnosticGatewayList");
            this.diagnosticGatewaysListControl1.DataPathRemoveAccessPoint = new PrireLin.Frameworks.GUIBase.DataPath("DiagnosticGatewayProperties.RemoveAccessPointCommand");
            this.diagnosticGatewaysListControl1.DataPathValid = true;
            this.diagnosticGatewaysListControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagnosticGatewaysListControl1.LabelSettings.Visible = false;
            this.diagnosticGatewaysListControl1.LabelSettings.Width = 100;
            this.diagnosticGatewaysListControl1.LocateGatewayList = new PrireLin.Frameworks.GUIBase.DataPath("DiagnosticGatewayProperties.LocateGatewayList");
            this.diagnosticGatewaysListControl1.Location = new System.Drawing.Point(16, 114);
            this.guiManager.SetManagedByGuiFramework(this.diagnosticGatewaysListControl1, true);
            this.diagnosticGatewaysListControl1.Name = "diagnosticGatewaysListControl1";
            this.diagnosticGatewaysListControl1.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Collapsed;
            this.diagnosticGatewaysListControl1.ShowPortIconForUsedDevices = true;
            this.diagnosticGatewaysListControl1.ShowSelection = false;
            this.diagnosticGatewaysListControl1.Size = new System.Drawing.Size(560, 336);
            this.diagnosticGatewaysListControl1.TabIndex = 4;
            // 
            // commandButton1
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.commandButton1, true);
            this.commandButton1.AutoSize = true;
            this.commandButton1.ButtonOptions.Size = new System.Drawing.Size(328, 23);
            this.commandButton1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DiagnosticGatewayProperties.LocateGatewayCommand");
            this.commandButton1.DataPathValid = true;
            this.commandButton1.Dock = System.Windows.Forms.DockStyle.Top;
            this.commandButton1.LabelSettings.Width = 200;
            this.commandButton1.Location = new System.Drawing.Point(16, 83);
            this.guiManager.SetManagedByGuiFramework(this.commandButton1, true);
            this.commandButton1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.commandButton1.Name = "commandButton1";
            this.commandButton1.Size = new System.Drawing.Size(560, 23);
            this.commandButton1.TabIndex = 3;
            // 
            // commandButtonUpdateDiagnosticGateways
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.commandButtonUpdateDiagnosticGateways, true);
            this.commandButtonUpdateDiagnosticGateways.AutoSize = true;
            this.commandButtonUpdateDiagnosticGateways.ButtonOptions.Size = new System.Drawing.Size(328, 23);
            this.commandButtonUpdateDiagnosticGateways.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DiagnosticGatewayProperties.UpdateGatewayListCommand");
            this.commandButtonUpdateDiagnosticGateways.DataPathValid = true;
            this.commandButtonUpdateDiagnosticGateways.Dock = System.Windows.Forms.DockStyle.Top;
            this.commandButtonUpdateDiagnosticGateways.LabelSettings.Width = 200;
            this.commandButtonUpdateDiagnosticGateways.Location = new System.Drawing.Point(16, 52);
            this.guiManager.SetManagedByGuiFramework(this.commandButtonUpdateDiagnosticGateways, true);
            this.commandButtonUpdateDiagnosticGateways.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.commandButtonUpdateDiagnosticGateways.Name = "commandButtonUpdateDiagnosticGateways";
            this.commandButtonUpdateDiagnosticGateways.Size = new System.Drawing.Size(560, 23);
            this.commandButtonUpdateDiagnosticGateways.TabIndex = 2;
            // 
            // templateAddAccessPoint
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.templateAddAccessPoint, true);
            this.templateAddAccessPoint.AutoHide = true;
            this.templateAddAccessPoint.AutoSize = true;
            this.templateAddAccessPoint.Controls.Add(this.panelAddAccessPoint);
            this.templateAddAccessPoint.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DiagnosticGatewayProperties");
            this.templateAddAccessPoint.DataPathValid = true;
            this.templateAddAccessPoint.Dock = System.Windows.Forms.DockStyle.Top;
            this.templateAddAccessPoint.LabelDataPath = new PrireLin.Frameworks.GUIBase.DataPath("AddAccessPoint.Label");
            this.templateAddAccessPoint.LabelSettings.Width = 200;
            this.templateAddAccessPoint.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.templateAddAccessPoint, true);
            this.templateAddAccessPoint.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.templateAddAccessPoint.Name = "templateAddAccessPoint";
            this.templateAddAccessPoint.Size = new System.Drawing.Size(560, 23);
            this.templateAddAccessPoint.TabIndex = 5;
            // 
            // panelAddAccessPoint
            // 
            this.panelAddAccessPoint.AutoHide = true;
            this.panelAddAccessPoint.AutoSize = true;
            this.panelAddAccessPoint.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelAddAccessPoint.Controls.Add(this.commandButtonAddAccessPoint);
            this.panelAddAccessPoint.Controls.Add(this.stringTextboxAddAccessPointIPAddress);
            this.panelAddAccessPoint.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAddAccessPoint.Location = new System.Drawing.Point(232, 0);
            this.panelAddAccessPoint.Name = "panelAddAccessPoint";
            this.panelAddAccessPoint.Size = new System.Drawing.Size(328, 23);
            this.panelAddAccessPoint.TabIndex = 4;
            // 
            // commandButtonAddAccessPoint
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.commandButtonAddAccessPoint, true);
            this.commandButtonAddAccessPoint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.commandButtonAddAccessPoint.AutoSize = true;
            this.commandButtonAddAccessPoint.ButtonOptions.Size = new System.Drawing.Size(80, 23);
            this.commandButtonAddAccessPoint.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("AddAccessPointCommand");
            this.commandButtonAddAccessPoint.DataPathValid = true;
            this.commandButtonAddAccessPoint.LabelSettings.Visible = false;
            this.commandButtonAddAccessPoint.LabelSettings.Width = 200;
            this.commandButtonAddAccessPoint.Location = new System.Drawing.Point(248, 0);
            this.guiManager.SetManagedByGuiFramework(this.commandButtonAddAccessPoint, true);
            this.commandButtonAddAccessPoint.Name = "commandButtonAddAccessPoint";
            this.commandButtonAddAccessPoint.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Collapsed;
            this.commandButtonAddAccessPoint.RootPathProvider = this.templateAddAccessPoint;
            this.commandButtonAddAccessPoint.Size = new System.Drawing.Size(80, 23);
            this.commandButtonAddAccessPoint.TabIndex = 1;
            this.commandButtonAddAccessPoint.QueryCommandArgs += new PrireLin.Frameworks.GUIBase.StandardControls.QueryCommandArgsEventHandler(this.commandButtonAddAccessPoint_QueryCommandArgs);
            // 
            // stringTextboxAddAccessPointIPAddress
            // 
            this.stringTextboxAddAccessPointIPAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.stringTextboxAddAccessPointIPAddress.Location = new System.Drawing.Point(0, 0);
            this.stringTextboxAddAccessPointIPAddress.Name = "stringTextboxAddAccessPointIPAddress";
            this.stringTextboxAddAccessPointIPAddress.Size = new System.Drawing.Size(237, 20);
            this.stringTextboxAddAccessPointIPAddress.TabIndex = 3;
            // 
            // panelSegment
            // 
            this.panelSegment.AutoHide = true;
            this.panelSegment.AutoSize = true;
            this.panelSegment.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelSegment.Controls.Add(this.parameterSectionFieldDevices);
            this.panelSegment.Controls.Add(this.parameterSectionSegmentProperties);
            this.panelSegment.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSegment.Location = new System.Drawing.Point(8, 8);
            this.panelSegment.Name = "panelSegment";
            this.panelSegment.Size = new System.Drawing.Size(592, 458);
            this.panelSegment.TabIndex = 4;
            // 
            // parameterSectionFieldDevices
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionFieldDevices, true);
            this.parameterSectionFieldDevices.AutoSize = true;
            this.parameterSectionFieldDevices.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionFieldDevices.Controls.Add(this.alvatecTopologyDeviceListView1);
            this.parameterSectionFieldDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.parameterSectionFieldDevices.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionFieldDevices.HeaderCaption.Text = "Field Devices";
            this.parameterSectionFieldDevices.Location = new System.Drawing.Point(0, 93);
            this.parameterSectionFieldDevices.Name = "parameterSectionFieldDevices";
            this.parameterSectionFieldDevices.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.parameterSectionFieldDevices.Size = new System.Drawing.Size(592, 365);
            this.parameterSectionFieldDevices.TabIndex = 1;
            // 
            // alvatecTopologyDeviceListView1
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.alvatecTopologyDeviceListView1, true);
            this.alvatecTopologyDeviceListView1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Topology");
            this.alvatecTopologyDeviceListView1.DataPathValid = true;
            this.alvatecTopologyDeviceListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alvatecTopologyDeviceListView1.LabelSettings.Visible = false;
            this.alvatecTopologyDeviceListView1.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.alvatecTopologyDeviceListView1, true);
            this.alvatecTopologyDeviceListView1.Name = "alvatecTopologyDeviceListView1";
            this.alvatecTopologyDeviceListView1.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Collapsed;
            this.alvatecTopologyDeviceListView1.Size = new System.Drawing.Size(560, 336);
            this.alvatecTopologyDeviceListView1.TabIndex = 1;
            // 
            // parameterSectionSegmentProperties
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionSegmentProperties, true);
            this.parameterSectionSegmentProperties.AutoHide = true;
            this.parameterSectionSegmentProperties.AutoSize = true;
            this.parameterSectionSegmentProperties.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionSegmentProperties.Controls.Add(this.integerTextboxSegmentNumber);
            this.parameterSectionSegmentProperties.Controls.Add(this.stringTextboxSegmentTag);
            this.parameterSectionSegmentProperties.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionSegmentProperties.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionSegmentProperties.HeaderCaption.Text = "Segment Properties";
            this.parameterSectionSegmentProperties.Location = new System.Drawing.Point(0, 0);
            this.parameterSectionSegmentProperties.Name = "parameterSectionSegmentProperties";
            this.parameterSectionSegmentProperties.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.parameterSectionSegmentProperties.Size = new System.Drawing.Size(592, 93);
            this.parameterSectionSegmentProperties.TabIndex = 0;
            // 
            // integerTextboxSegmentNumber
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.integerTextboxSegmentNumber, true);
            this.integerTextboxSegmentNumber.AutoSize = true;
            this.integerTextboxSegmentNumber.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("SegmentProperties.Channel");
            this.integerTextboxSegmentNumber.DataPathValid = true;
            this.integerTextboxSegmentNumber.Dock = System.Windows.Forms.DockStyle.Top;
            this.integerTextboxSegmentNumber.LabelSettings.Width = 200;
            this.integerTextboxSegmentNumber.Location = new System.Drawing.Point(16, 49);
            this.guiManager.SetManagedByGuiFramework(this.integerTextboxSegmentNumber, true);
            this.integerTextboxSegmentNumber.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.integerTextboxSegmentNumber.Name = "integerTextboxSegmentNumber";
            this.integerTextboxSegmentNumber.ReadOnlyPreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.True;
            this.integerTextboxSegmentNumber.Size = new System.Drawing.Size(560, 20);
            this.integerTextboxSegmentNumber.TabIndex = 2;
            this.integerTextboxSegmentNumber.TextboxOptions.Size = new System.Drawing.Size(328, 20);
            this.integerTextboxSegmentNumber.TextboxOptions.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // stringTextboxSegmentTag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.stringTextboxSegmentTag, true);
            this.stringTextboxSegmentTag.AutoSize = true;
            this.stringTextboxSegmentTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("SegmentProperties.Tag");
            this.stringTextboxSegmentTag.DataPathValid = true;
            this.stringTextboxSegmentTag.Dock = System.Windows.Forms.DockStyle.Top;
            this.stringTextboxSegmentTag.LabelSettings.Width = 200;
            this.stringTextboxSegmentTag.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.stringTextboxSegmentTag, true);
            this.stringTextboxSegmentTag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.stringTextboxSegmentTag.Name = "stringTextboxSegmentTag";
            this.stringTextboxSegmentTag.Size = new System.Drawing.Size(560, 20);
            this.stringTextboxSegmentTag.TabIndex = 1;
            this.stringTextboxSegmentTag.TextboxOptions.Size = new System.Drawing.Size(328, 20);
            this.stringTextboxSegmentTag.ValidationEnabled = false;
            // 
            // splitterTopologyTreeview
            // 
            this.splitterTopologyTreeview.BackgroundStyle = PrireLin.Components.GUI.NativeControls.CollapsibleSplitterBackground.DarkGrey;
            this.splitterTopologyTreeview.Location = new System.Drawing.Point(304, 0);
            this.splitterTopologyTreeview.Name = "splitterTopologyTreeview";
            this.splitterTopologyTreeview.ShowArrows = true;
            this.splitterTopologyTreeview.Size = new System.Drawing.Size(5, 483);
            this.splitterTopologyTreeview.TabIndex = 1;
            this.splitterTopologyTreeview.TabStop = false;
            // 
            // alvatecTopologyTreeview
            // 
            this.alvatecTopologyTreeview.AllowDrop = true;
            this.alvatecTopologyTreeview.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Topology.Tree");
            this.alvatecTopologyTreeview.DataPathValid = true;
            this.alvatecTopologyTreeview.Dock = System.Windows.Forms.DockStyle.Left;
            this.alvatecTopologyTreeview.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.alvatecTopologyTreeview, true);
            this.alvatecTopologyTreeview.Name = "alvatecTopologyTreeview";
            this.alvatecTopologyTreeview.Padding = new System.Windows.Forms.Padding(4, 8, 8, 8);
            this.alvatecTopologyTreeview.ShowDiagnosticGatewayPort = true;
            this.alvatecTopologyTreeview.Size = new System.Drawing.Size(304, 483);
            this.alvatecTopologyTreeview.Sorted = true;
            this.alvatecTopologyTreeview.TabIndex = 0;
            this.alvatecTopologyTreeview.SelectedNodeChanged += new Briririx.Alvatec.Controls.AlvatecTopology.AlvatecTopologyTreeview.SelectedNodeChangedEventHandler(this.alvatecTopologyTreeview_SelectedNodeChanged);
            this.alvatecTopologyTreeview.DragDrop += new System.Windows.Forms.DragEventHandler(this.alvatecTopologyTreeview_DragDrop);
            this.alvatecTopologyTreeview.DragOver += new System.Windows.Forms.DragEventHandler(this.alvatecTopologyTreeview_DragOver);
            // 
            // statusBarProgress1
            // 
            this.statusBarProgress1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("SetTopologyProgressCounter");
            this.statusBarProgress1.DataPathValid = true;
            this.guiManager.SetManagedByGuiFramework(this.statusBarProgress1, true);
            this.statusBarProgress1.ProgressStarted += new System.EventHandler(this.statusBarProgress1_ProgressStarted);
            this.statusBarProgress1.ProgressFinished += new System.EventHandler(this.statusBarProgress1_ProgressFinished);
            // 
            // dialogOpenAlvatecConfig
            // 
            this.dialogOpenAlvatecConfig.DefaultExt = "xml";
            // 
            // toolstripApplication
            // 
            this.toolstripApplication.Dock = System.Windows.Forms.DockStyle.None;
            this.toolstripApplication.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbuttonSetTopology,
            this.toolbuttonImportDeviceTags});
            this.toolstripApplication.Location = new System.Drawing.Point(0, 0);
            this.toolstripApplication.Name = "toolstripApplication";
            this.toolstripApplication.Size = new System.Drawing.Size(58, 25);
            this.toolstripApplication.TabIndex = 1;
            this.toolstripApplication.Text = "toolStrip1";
			// 
			// toolbuttonSetTopology
			// 
			this.toolbuttonSetTopology.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonSetTopology.Image")));
			this.toolbuttonSetTopology.Name = "toolbuttonSetTopology";
			this.toolbuttonSetTopology.Size = new System.Drawing.Size(23, 22);
			this.toolbuttonSetTopology.Click += new System.EventHandler(this.toolbuttonSetTopology_Click);
			// 
			// toolbuttonImportDeviceTags
			// 
			this.toolbuttonImportDeviceTags.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonImportDeviceTags.Image")));
            this.toolbuttonImportDeviceTags.Name = "toolbuttonImportDeviceTags";
            this.toolbuttonImportDeviceTags.Size = new System.Drawing.Size(23, 22);
            this.toolbuttonImportDeviceTags.Click += new System.EventHandler(this.toolbuttonImportDeviceTags_Click);
            // 
            // AlvatecOfflineGui
            // 
            this.Name = "AlvatecOfflineGui";
            this.Size = new System.Drawing.Size(952, 670);
            this.panelIdentificationArea.ResumeLayout(false);
            this.panelIdentificationArea.PerformLayout();
            this.panelUserToolbar.ResumeLayout(false);
            this.panelUserToolbar.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.panelActionArea.ResumeLayout(false);
            this.panelActionArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.extendedTabControlALVATEC)).EndInit();
            this.extendedTabControlALVATEC.ResumeLayout(false);
            this.extendedTabPageALVATECParameters.ResumeLayout(false);
            this.extendedTabPageALVATECParameters.PerformLayout();
            this.panelAlvatecParameters.ResumeLayout(false);
            this.panelAlvatecParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionSnapshotLocation)).EndInit();
            this.parameterSectionSnapshotLocation.ResumeLayout(false);
            this.parameterSectionSnapshotLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonCompactDatabaseFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonSnapshotBrowse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.snapshotPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumRadioGroupSnapshotLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionComStatus)).EndInit();
            this.parameterSectionComStatus.ResumeLayout(false);
            this.parameterSectionComStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonCheckAlvatec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionProxy)).EndInit();
            this.parameterSectionProxy.ResumeLayout(false);
            this.parameterSectionProxy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textboxProxyPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxProxyAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumGroupProxyType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionComParam)).EndInit();
            this.parameterSectionComParam.ResumeLayout(false);
            this.parameterSectionComParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textboxIpPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxIpAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumGroupAlvatecLocation)).EndInit();
            this.extendedTabPageALVATECTopology.ResumeLayout(false);
            this.panelProperties.ResumeLayout(false);
            this.panelProperties.PerformLayout();
            this.panelPropertiesSub.ResumeLayout(false);
            this.panelPropertiesSub.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionAdmProperties)).EndInit();
            this.parameterSectionAdmProperties.ResumeLayout(false);
            this.parameterSectionAdmProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enumComboboxAdmAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextboxTETag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionPortProperties)).EndInit();
            this.parameterSectionPortProperties.ResumeLayout(false);
            this.parameterSectionPortProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextboxDiagnosticGatewayIpAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxPortUrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumComboboxPortAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumRadioGroupPortAddressType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextboxPortTag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionAlvatecProperties)).EndInit();
            this.parameterSectionAlvatecProperties.ResumeLayout(false);
            this.parameterSectionAlvatecProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextboxAlvatecTag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionUnassignedPorts)).EndInit();
            this.parameterSectionUnassignedPorts.ResumeLayout(false);
            this.parameterSectionUnassignedPorts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diagnosticGatewaysListControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commandButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonUpdateDiagnosticGateways)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.templateAddAccessPoint)).EndInit();
            this.templateAddAccessPoint.ResumeLayout(false);
            this.templateAddAccessPoint.PerformLayout();
            this.panelAddAccessPoint.ResumeLayout(false);
            this.panelAddAccessPoint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonAddAccessPoint)).EndInit();
            this.panelSegment.ResumeLayout(false);
            this.panelSegment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionFieldDevices)).EndInit();
            this.parameterSectionFieldDevices.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alvatecTopologyDeviceListView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionSegmentProperties)).EndInit();
            this.parameterSectionSegmentProperties.ResumeLayout(false);
            this.parameterSectionSegmentProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerTextboxSegmentNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextboxSegmentTag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarProgress1)).EndInit();
            this.toolstripApplication.ResumeLayout(false);
            this.toolstripApplication.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion

        #region Designer controls
        /// <summary>
        /// Created first in InitializeComponent and passed to the StatusBarProgress constructor;
        /// Dispose releases it when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl extendedTabControlALVATEC;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage extendedTabPageALVATECParameters;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage extendedTabPageALVATECTopology;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionComParam;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionComStatus;
        /// <summary>
        /// Bound to Topology.Tree, sorted, and set to accept drops. Its selection, DragOver and
        /// DragDrop events are wired in InitializeComponent, and its icon handlers are set in
        /// OnResourceManagerProviderInitialization.
        /// </summary>
        private Briririx.Alvatec.Controls.AlvatecTopology.AlvatecTopologyTreeview alvatecTopologyTreeview;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelProperties;
        private PrireLin.Components.GUI.NativeControls.CollapsibleSplitter splitterTopologyTreeview;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelPropertiesSub;
        private Briririx.Alvatec.Controls.IdentificationArea.IdentificationAreaOffline identificationAreaOffline1;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionAdmProperties;
        private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox stringTextboxTETag;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionAlvatecProperties;
        private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox stringTextboxAlvatecTag;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionPortProperties;
        private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox stringTextboxPortTag;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox enumComboboxPortAddress;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox enumComboboxAdmAddress;
        /// <summary>
        /// Bound to SetTopologyProgressCounter. Its ProgressStarted and ProgressFinished events
        /// disable the form and enable it again.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Components.StatusBarProgress statusBarProgress1;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelAlvatecParameters;
        private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton buttonCheckAlvatec;
        private PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox textboxIpPort;
        private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox textboxIpAddress;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumRadioGroup enumGroupAlvatecLocation;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionProxy;
        private PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox textboxProxyPort;
        private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox textboxProxyAddress;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumRadioGroup enumGroupProxyType;
        private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox textboxPortUrl;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumRadioGroup enumRadioGroupPortAddressType;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionSnapshotLocation;
        /// <summary>
        /// Bound to CommSettings.SnapshotBrowse. Its click is handled on ButtonOptions, wired in
        /// the constructor, and opens folderBrowserDialog.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton buttonSnapshotBrowse;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        /// <summary>
        /// Bound to CommSettings.SnapshotLocationFile with validation turned off. The folder dialog
        /// handler writes the chosen path through its Value.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox snapshotPath;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumRadioGroup enumRadioGroupSnapshotLocation;
        private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton buttonCompactDatabaseFile;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelSegment;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionFieldDevices;
        private Briririx.Alvatec.Controls.AlvatecTopology.AlvatecTopologyDeviceListView alvatecTopologyDeviceListView1;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionSegmentProperties;
        /// <summary>
        /// The designer presets this box to read-only in every environment.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox integerTextboxSegmentNumber;
        private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox stringTextboxSegmentTag;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionUnassignedPorts;
        /// <summary>
        /// Bound to the DiagnosticGatewayProperties gateway list, with separate data paths for the
        /// remove-access-point command and the located gateway list.
        /// </summary>
        private Briririx.Alvatec.Controls.DiagnosticGatewaysListControl diagnosticGatewaysListControl1;
        private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandButtonUpdateDiagnosticGateways;
        /// <summary>
        /// Bound to AddAccessPointCommand, with templateAddAccessPoint as its root path provider.
        /// Its QueryCommandArgs handler supplies the IP text or cancels the command.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandButtonAddAccessPoint;
        private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox stringTextboxDiagnosticGatewayIpAddress;
        /// <summary>
        /// Bound to DiagnosticGatewayProperties.LocateGatewayCommand.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandButton1;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabel1;
        /// <summary>
        /// Defaults to the xml extension. Its Filter is built at runtime in
        /// OnResourceManagerProviderInitialization, with XML first and backup second.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog dialogOpenAlvatecConfig;
        private PrireLin.Frameworks.GUIBase.StandardControls.ActionArea actionArea;
        private System.Windows.Forms.ToolStrip toolstripApplication;
        /// <summary>
        /// Its click first makes sure the session is unmodified and only then runs the registered
        /// command.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolbuttonSetTopology;
        /// <summary>
        /// Its click opens dialogOpenAlvatecConfig, and the chosen file name becomes the command
        /// argument.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolbuttonImportDeviceTags;
        private PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplateManaged templateAddAccessPoint;
        /// <summary>
        /// A plain text box with no data binding; its text is read only when the add-access-point
        /// command asks for its argument.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.AdvancedTextBox stringTextboxAddAccessPointIPAddress;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelAddAccessPoint;
        #endregion
    }
}
