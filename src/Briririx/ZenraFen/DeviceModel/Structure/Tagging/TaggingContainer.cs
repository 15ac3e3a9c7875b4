/*
 * Drives a tag import wizard that takes a topology from a configuration file and writes it as
 * block, segment and device tags to 16 ADM transducer blocks, each with 4 segments. The commands
 * are meant to run in this order: choose and parse a file, build a DGW tree from the selection,
 * read the device's current topology and merge it with that tree, apply the user's review, then
 * write the result. The steps share the chosen importer, the XmlDocument data objects that hold
 * each tree, and a flag that records whether the device topology was already read. Device reads
 * and writes run as resumable sequences that save their locals on the context while they wait.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Xml;
using System.Globalization;

using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.BasicDataTypes;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.DefaultTrees;

using Briririx.DataTypes;
using Briririx.DataTypes.ZenraFen;

using Briririx.ZenraFen.DeviceModel.Structure.Container;

namespace Briririx.ZenraFen.DeviceModel.Structure.Tagging
{
    /// <summary>
    /// Exposes the wizard's commands, trees and result values as data objects. Initialize, Decorate
    /// and SetData must all have run before any command fires, because the handlers use the members
    /// each of them sets.
    /// </summary>
    public class TaggingContainer : DataObjectContainerBase
    {
        #region public members

        /// <summary>
        /// The argument is the path of the chosen file. Its extension selects the importer, and on
        /// success FrameDeviceTree is filled.
        /// </summary>
        [DAWritable]
        [NoConstraints]
        public SessionFreezingCommandDataObject CreateFrameDeviceTree;

        /// <summary>
        /// Tree of the file's devices offered for selection, with devices already linked to a
        /// segment preselected. CreateFrameDgwTopologyTree reads it back as the user's selection.
        /// </summary>
        [DAWritable]
        [NoConstraints]
        public XmlDocumentDataObject FrameDeviceTree;

        /// <summary>
        /// Turns the selection in FrameDeviceTree into a DGW tree in DgwTopologyTree. It needs the
        /// importer set by CreateFrameDeviceTree.
        /// </summary>
        [NoConstraints]
        [DAWritable]
        public CommandDataObject CreateFrameDgwTopologyTree;

        /// <summary>
        /// Reads the device's current topology unless it was already read, then merges it with
        /// DgwTopologyTree into MergedDgwTopologyTree.
        /// </summary>
        [NoConstraints]
        [DAWritable]
        public CommandDataObject ReadAndMergeTopology;

        public ReadAndMergeTopologyProgressStatusContainer ReadAndMergeTopologyProgress;

        /// <summary>
        /// Merged tree whose nodes carry merge, check and icon attributes for the user's review.
        /// CreateDgwTopologyTree works on a clone, so this tree keeps its content while the user
        /// goes back and forth.
        /// </summary>
        [NoConstraints]
        [DAWritable]
        public XmlDocumentDataObject MergedDgwTopologyTree;

        /// <summary>
        /// Applies the user's review choices from MergedDgwTopologyTree and stores the checked,
        /// renumbered tree in DgwTopologyTree with the review attributes stripped.
        /// </summary>
        [DAWritable]
        [NoConstraints]
        public SessionFreezingCommandDataObject CreateDgwTopologyTree;

        /// <summary>
        /// Holds the tree built from the frame selection first, and later the confirmed result that
        /// SetTopology writes.
        /// </summary>
        [DAWritable]
        [NoConstraints]
        public XmlDocumentDataObject DgwTopologyTree;

        /// <summary>
        /// Writes DgwTopologyTree into the session's ADM, segment and device data objects and then
        /// to the device.
        /// </summary>
        [DAWritable]
        [NoConstraints]
        public CommandDataObject SetTopology;

        /// <summary>
        /// Progress shown while SetTopology runs. Its status text is set in code at each stage.
        /// </summary>
        public SetTopologyProgressStatusContainer SetTopologyProgress;
        
        /// <summary>
        /// Filled either when SetTopology succeeds or by Cancel, for the wizard's last page.
        /// </summary>
        [NoConstraints]
        public LocalizedStringDataObject ResultText;

        [NoConstraints]
        public LocalizedImageDataObject ResultImage;

        /// <summary>
        /// Resets and unfreezes the session if it is frozen, then fills the cancel result. An
        /// argument of CBreak selects the connection-lost text.
        /// </summary>
        [DAWritable]
        [NoConstraints]
        public SessionFreezingCommandDataObject Cancel;
        
        /// <summary>
        /// Message for the step that failed. Each handler sets it before it reports an error.
        /// </summary>
        [NoConstraints]
        public LocalizedStringDataObject ErrorMessage;
        #endregion

        /// <summary>
        /// Attribute on segment nodes that carries a segment's frame identifier from the model into
        /// the trees, and back into the model when the topology is written.
        /// </summary>
        public const string FrameTopologySegmentIdAttribute = "confSegId";
        /// <summary>
        /// Tag format for an ADM that the written topology leaves unused. The first slot takes the
        /// ADM index 1..16 and the second the resource block's serial number, so index 5 gives "-
        /// not used 5 " followed by the serial and " -".
        /// </summary>
        private const string UnusedBlockTag = "- not used {0} {1} -";
        /// <summary>
        /// Tag written to each segment of a processed ADM that the topology leaves without a
        /// segment.
        /// </summary>
        private const string UnusedSegmentTag = "- not used -";

        /// <summary>
        /// Mode value treated as out of service. ADMs whose NORMAL mode equals it are skipped when
        /// reading and when building the project tree, and every TARGET mode is set to it during a
        /// write.
        /// </summary>
        private const uint BlockModeOutOfService = 128;
        /// <summary>
        /// NORMAL mode written to each ADM that appears in the topology being written.
        /// </summary>
        private const uint BlockModeAuto = 8;

        #region private members

        /// <summary>
        /// Owns the dataset session. Reset and Unfreeze are called on it before direct device
        /// communication, which refuses a frozen session.
        /// </summary>
        private IDatasetSessionManager _sessionManager;
        /// <summary>
        /// Carries out the multi-object read and write requests as child sequences.
        /// </summary>
        private IExplicitDataObjectCommunicationServer _explicitCommServer;
        /// <summary>
        /// Domain passed to each new SequenceContext created by the two sequence commands.
        /// </summary>
        private string _sequenceDomain;

        /// <summary>
        /// Session view of the 16 ADM transducer blocks. Its values are read from the device and
        /// written back to it.
        /// </summary>
        private TaggingWizardSession _taggingSession;
        /// <summary>
        /// Model holding a frame identifier for each segment, used to preselect devices and to link
        /// segments to the frame. Only SetData sets it.
        /// </summary>
        private SystemOnlineDeviceModel _taggingDeviceModel;

        /// <summary>
        /// Importer chosen by file extension. It is null until a known file type is chosen and is
        /// reset to null on every new choice.
        /// </summary>
        private IFrameDataImporter _frameDataImporter;
        /// <summary>
        /// True once Sequence_ReadDeviceTopologyImpl has finished successfully. Choosing a new file
        /// clears it; while it is set, the merge and write steps skip a second read.
        /// </summary>
        private bool _deviceTopologyRead;

        /// <summary>
        /// Default icons of the three node templates placed in the tree template.
        /// </summary>
        static readonly LocalizedImage AdmTreeIcon = new LocalizedImage("ZenraFen.TagImport.Images", "TagImport.TopologyTree.AdmIcon", "0d9121da-25ef-42f7-84f6-3b779bb41e0e");
        static readonly LocalizedImage SegmentTreeIcon = new LocalizedImage("ZenraFen.TagImport.Images", "TagImport.TopologyTree.SegmentIcon", "580d63f9-b523-4e47-ab3b-78002e3d94a4");
        static readonly LocalizedImage FieldDeviceTreeIcon = new LocalizedImage("ZenraFen.TagImport.Images", "TagImport.TopologyTree.FieldDeviceIcon", "1c007581-414e-4d5c-9e3a-5345cc673d4e");

        /// <summary>
        /// Icons set by SetNodeState for each node kind and merge state: added, equal or deleted.
        /// </summary>
        static readonly LocalizedImage AdmMergeAddedIcon = new LocalizedImage("ZenraFen.TagImport.Images", "TagImport.TopologyTree.AdmMergeAdd", "289b0109-4dc2-49ed-8bba-5ff3fac7cbc7");
        static readonly LocalizedImage AdmMergeEqualIcon = new LocalizedImage("ZenraFen.TagImport.Images", "TagImport.TopologyTree.AdmMergeEqual", "4fd574dd-cf15-4b7e-a7da-3e252a2e2d6d");
        static readonly LocalizedImage AdmMergeDeletedIcon = new LocalizedImage("ZenraFen.TagImport.Images", "TagImport.TopologyTree.AdmMergeDelete", "3624894c-2e92-46ca-88c2-c798d1884f8c");

        static readonly LocalizedImage SegmentMergeAddedIcon = new LocalizedImage("ZenraFen.TagImport.Images", "TagImport.TopologyTree.SegmentMergeAdd", "e889c3c9-41bb-408d-a7ac-1c4752e5c52b");
        static readonly LocalizedImage SegmentMergeEqualIcon = new LocalizedImage("ZenraFen.TagImport.Images", "TagImport.TopologyTree.SegmentMergeEqual", "b2a2d8a9-061a-4169-8a04-b3d943f9863f");
        static readonly LocalizedImage SegmentMergeDeletedIcon = new LocalizedImage("ZenraFen.TagImport.Images", "TagImport.TopologyTree.SegmentMergeDelete", "d51f6274-78c4-4064-8969-8c2232e1832e");

        static readonly LocalizedImage DeviceMergeAddedIcon = new LocalizedImage("ZenraFen.TagImport.Images", "TagImport.TopologyTree.FieldDeviceMergeAdd", "1b9f660f-5ef1-41cf-b13d-2e77e42f2e89");
        static readonly LocalizedImage DeviceMergeEqualIcon = new LocalizedImage("ZenraFen.TagImport.Images", "TagImport.TopologyTree.FieldDeviceMergeEqual", "4503c7f2-ed8f-4d0d-9295-87adc71a3fd0");
        static readonly LocalizedImage DeviceMergeDeletedIcon = new LocalizedImage("ZenraFen.TagImport.Images", "TagImport.TopologyTree.FieldDeviceMergeDelete", "73566519-11d8-451b-847d-dc75598e5e2f");

        #endregion

        /// <summary>
        /// Takes its collaborators from initData by key. A missing key or a value of the wrong type
        /// leaves the member null, and the contract checks below then reject it.
        /// </summary>
        public override void Initialize(IDictionary initData)
        {
            base.Initialize(initData);
            _taggingSession = initData["SessionBase"] as TaggingWizardSession;
            _explicitCommServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
            _sequenceDomain = initData["SequenceDomain"] as string;
            _sessionManager = initData["SessionManager"] as IDatasetSessionManager;

            DbC.RequireMemberNotNull(this, _explicitCommServer);
            DbC.RequireMemberNotNull(this, _taggingSession);
            DbC.RequireMemberNotNull(this, _sequenceDomain);
            DbC.RequireMemberNotNull(this, _sessionManager);
        }

        /// <summary>
        /// Subscribes the command handlers once the base decoration has run. Each command field
        /// must be non-null at this point, or the subscription throws.
        /// </summary>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);
            CreateFrameDeviceTree.ExecuteCommandEvent += CreateFrameDeviceTree_ExecuteCommandEvent;
            CreateFrameDgwTopologyTree.ExecuteCommandEvent += CreateFrameDgwTopologyTree_ExecuteCommandEvent;
            ReadAndMergeTopology.ExecuteCommandEvent += ReadAndMergeTopology_ExecuteCommandEvent;
            CreateDgwTopologyTree.ExecuteCommandEvent += CreateDgwTopologyTree_ExecuteCommandEvent;
            SetTopology.ExecuteCommandEvent += SetTopology_ExecuteCommandEvent;
            Cancel.ExecuteCommandEvent += Cancel_ExecuteCommandEvent;
        }

        /// <summary>
        /// Must run before CreateFrameDeviceTree, which reads segment identifiers from this model.
        /// </summary>
        public void SetData(SystemOnlineDeviceModel taggingDeviceModel)
        {
            DbC.RequireParameterNotNull(this, taggingDeviceModel);
            _taggingDeviceModel = taggingDeviceModel;
        }

        /// <summary>
        /// Picks an importer by the extension of the path in e.Argument, parses the file, and
        /// publishes a selection tree in which devices already linked to segments are preselected.
        /// </summary>
        private void CreateFrameDeviceTree_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            DbC.Require(this, !String.IsNullOrEmpty(e.Argument));
            // A new file invalidates any earlier device read, so the next merge or write reads the
            // device again.
            _deviceTopologyRead = false;
            
            // The extension is lowercased with the invariant culture, so ".FHX" and ".fhx" choose
            // the same importer.
            string fileExtension = Path.GetExtension(e.Argument).ToLower(CultureInfo.InvariantCulture);

            _frameDataImporter = null;
            if (fileExtension == ".fhx")
                _frameDataImporter = new Briririx.ZenraFen.DeviceModel.Structure.Tagging.Velledex.VelledexImporter();
            else if (fileExtension == ".sl")
                _frameDataImporter = new Briririx.ZenraFen.DeviceModel.Structure.Tagging.Honeywell.HoneywellImporter();
            else if (fileExtension == ".xml")
                _frameDataImporter = new Briririx.ZenraFen.DeviceModel.Structure.Tagging.Welbetor.WelbetorImporter();

            // Any other extension ends the command with an error and leaves the importer null,
            // which CreateFrameDgwTopologyTree then rejects through its contract.
            if (_frameDataImporter == null)
            {
                ErrorMessage.Value = new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings",
                    "TagImport.UnknownFrameFileFormat.Text",
                    "00000000-0003-0000-0022-000000000003",
                    "Unknown file format. Please select another file.",
                    @"Text shown in error message when no parser for the selected file could be determined.User stays on selection page."
                    );
                e.Command.ExecutionFinishedWithError();
                return;
            }
            
            // ReadFrameFile reports failure by returning the exception rather than throwing it.
            // Its message is inserted into the error text.
            Exception ex = _frameDataImporter.ReadFrameFile(e.Argument);

            if (ex != null)
            {
                ErrorMessage.Value = new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings", 
                    "TagImport.FrameFileParseError.Text",
                    "00000000-0003-0000-0022-000000000004",
                    "An error occured while parsing the selected file!\r\nError: {0}",
                    @"Text shown to the user when an errors occurs while the frame file is parsed. The placeholder contains line,column and message of the parse error.",
                    ex.Message
                    );
                e.Command.ExecutionFinishedWithError();
                return;
            }

            // Collects the non-empty frame identifiers of all 64 segments (16 ADMs by 4 segments)
            // in ADM and then segment order. Duplicates are added as they come.
            StringCollection preselectedDevices = new StringCollection();
            for (int admIndex = 1; admIndex <= 16; ++admIndex)
            {
                for (int segInBlock = 1; segInBlock <= 4; ++segInBlock)
                {
                    TBAdmSegmentOnlineContainerBase s = _taggingDeviceModel.TransducerBlockAdm[admIndex - 1].Segment[segInBlock - 1];
                    if (!s.FrameTopologyIdentifier.IsEmpty)
                        preselectedDevices.Add(s.FrameTopologyIdentifier.Value);
                }
            }
            FrameDeviceTree.Value = _frameDataImporter.CreateDeviceSelectionVTXml(preselectedDevices);

            e.Command.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// Builds a DGW tree from the user's selection in FrameDeviceTree, using the importer from
        /// CreateFrameDeviceTree to fill a fresh template.
        /// </summary>
        private void CreateFrameDgwTopologyTree_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            DbC.RequireMemberNotNull(this, _frameDataImporter);
            XmlDocument projDoc = CreateDgwVTXmlTemplate();
            _frameDataImporter.CreateDgwTopologyVTXml(FrameDeviceTree.Value, projDoc);

            // One DGW takes 1 to 16 ADMs, so 0 or 17 and more fail. The message receives 17 as its
            // "less than" bound.
            XmlNodeList admNodes = projDoc.SelectNodes("//Node[@template='adm']");

            if (admNodes.Count == 0 || admNodes.Count > 16)
            {
                ErrorMessage.Value = new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings",
                    "TagImport.FrameDeviceSelectionError.Text", 
                    "00000000-0003-0000-0022-000000000005",
                    "Your selection results in {0} ADM's. Please make sure that your selection results in 1 or more, but less than {1} ADM's.",
                    @"Text shown when user selection in frame topology results in more than 16 (which is the maximum for one DGW) or 0 ADMs.",
                    admNodes.Count, 17);
                e.Command.ExecutionFinishedWithError();
                return;
            }

            // Only a valid tree replaces DgwTopologyTree. On error the previous value stays.
            DgwTopologyTree.Value = projDoc;

            e.Command.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// Each run starts a fresh sequence context in the configured domain.
        /// </summary>
        private void ReadAndMergeTopology_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            SequenceContext context = new SequenceContext(_sequenceDomain);
            Sequence_ReadAndMergeTopology(context);
        }

        private void Sequence_ReadAndMergeTopology(SequenceContext context)
        {
            StartSequence(context, new SequenceFunction(Sequence_ReadAndMergeTopologyImpl));
        }

        /// <summary>
        /// Resumable merge. Position 0 captures the trees, resets the session and, if needed,
        /// starts a device read. Position 1 resumes after that read with the frame tree popped from
        /// the context. Any higher position throws. The merge runs only after a successful read, or
        /// when the device was read earlier.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_ReadAndMergeTopologyImpl(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            // On resume the frame tree comes back from the context, where it was pushed before the
            // wait.
            XmlDocument frameTopology = null;
            if (context.ExecutionPosition > 0)
                frameTopology = (XmlDocument)context.PopObject();

            // Stays true when a read was started here, so that its result is checked. It is false
            // when the device was read earlier and no result exists to check.
            bool checkReadResult = true;
            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition > 1)
                    throw new ExecutionFinishedException();

                if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                frameTopology = DgwTopologyTree.Value;
                // The selection is read before Reset and assigned again after Unfreeze, so
                // FrameDeviceTree holds the same selection whatever the reset does to the session.
                XmlDocument projT_frameDevicesTopology = FrameDeviceTree.Value;

                _sessionManager.SessionManager.Reset();
            
                // Unfreezing is required because Sequence_ReadDeviceTopologyImpl refuses a frozen
                // session.
                _sessionManager.SessionManager.Unfreeze();
            
                ReadAndMergeTopologyProgress.Progress.Value = 50;
                FrameDeviceTree.Value = projT_frameDevicesTopology;

                if (_deviceTopologyRead)
                    checkReadResult = false;
                else
                {
                    Sequence_ReadDeviceTopology(context.NewChild());
                    context.Yield();
                    // When WaitForResponse returns true, the read completes later: the frame tree
                    // is saved and the method returns, to be entered again at position 1.
                    // Otherwise execution continues here with BreakAfterYield set.
                    if (context.WaitForResponse(1))
                    {
                        context.PushObject(frameTopology);
                        return;
                    }
                    context.BreakAfterYield = true;
                }
            }

            if (checkReadResult)
            {
                if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                // If the child read failed, the command ends with an error and no merged tree is
                // produced.
                if (!context.ExecutionResult.IsSuccessful())
                {
                    ReadAndMergeTopology.ExecutionFinishedWithError();
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }
            }

            // The project tree is built from the session values just read and merged with the
            // frame tree. The result is the project document annotated with merge states.
            XmlDocument projectTopology = CreateProjectTopology();
            MergeTopologies(projectTopology, frameTopology);

            MergedDgwTopologyTree.Value = projectTopology;
            ReadAndMergeTopology.ExecutionFinishedWithSuccess();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        #region Frame XML Functions
        /// <summary>
        /// Builds a tree of what the session holds now: each ADM whose NORMAL mode is not out of
        /// service, each of its segments that is not disabled, and each device slot with a non-zero
        /// address, all with tag and address. Segments also carry the model's frame identifier.
        /// Nodes are appended in ascending ADM address order, which CreateDgwTopologyTree relies on
        /// when it numbers added ADMs.
        /// </summary>
        private XmlDocument CreateProjectTopology()
        {
            XmlDocument topDoc = CreateDgwVTXmlTemplate();
            XmlNode dgwNode = topDoc.SelectSingleNode("//Node[@name='dgw']");

            for (int admAddr = 1; admAddr <= 16; ++admAddr)
            {
                TBAdmOnlineSessionContainer taggerAdmTB = _taggingSession.TransducerBlockAdm[admAddr - 1];

                if (taggerAdmTB.MODE_BLK.NORMAL.Value != BlockModeOutOfService)
                {
                    XmlElement admNode = topDoc.CreateElement("Node");
                    admNode.SetAttribute("template", "adm");
                    // Addresses are written with the invariant culture so that the string
                    // comparisons by address in later XPath queries match.
                    admNode.SetAttribute("address", admAddr.ToString(CultureInfo.InvariantCulture));
                    admNode.SetAttribute("tag_", taggerAdmTB.BLOCK_TAG.Value);
                    dgwNode.AppendChild(admNode);

                    for (int segIdx = 1; segIdx <= 4; ++segIdx)
                    {
                        TBAdmSegmentOnlineSessionContainer taggerSegTB = taggerAdmTB.Segment[segIdx - 1];

                        if (taggerSegTB.H1_MODE.Value != SegmentModeEnum.Disabled)
                        {
                            XmlElement  segNode = topDoc.CreateElement("Node");
                            segNode.SetAttribute("template", "segment");
                            segNode.SetAttribute("address", segIdx.ToString(CultureInfo.InvariantCulture));
                            segNode.SetAttribute("tag_", taggerSegTB.H1_TAG.Value);
                            // Segments and devices get an empty description. Only the ADM template
                            // defines one.
                            segNode.SetAttribute("description", "");
                            segNode.SetAttribute(FrameTopologySegmentIdAttribute, _taggingDeviceModel.TransducerBlockAdm[admAddr - 1].Segment[segIdx - 1].FrameTopologyIdentifier.Value);
                            admNode.AppendChild(segNode);

                            foreach (TBAdmFDConfiguredOnlineContainer taggerFDCon in taggerSegTB.FDConfigured)
                            {
                                // Address 0 marks an empty device slot, and such slots are left
                                // out.
                                if (taggerFDCon.DEVICE_SET_ADDRESS.Value != 0)
                                {
                                    XmlElement fdNode = topDoc.CreateElement("Node");
                                    fdNode.SetAttribute("template", "device");
                                    fdNode.SetAttribute("address", taggerFDCon.DEVICE_SET_ADDRESS.Value.ToString(CultureInfo.InvariantCulture));
                                    fdNode.SetAttribute("tag_", taggerFDCon.DEVICE_TAG.Value);
                                    fdNode.SetAttribute("description", "");
                                    segNode.AppendChild(fdNode);
                                }
                            }
                        }
                    }
                }
            }
            return topDoc;
        }

        /// <summary>
        /// Marks every node of baseTopology as equal, deleted or added relative to diffTopology,
        /// and copies nodes found only in diffTopology into baseTopology. ADMs match by tag alone;
        /// segments and devices match by tag and address. Matched nodes on the diffTopology side
        /// get a touched attribute, so the untouched ones are exactly those missing from
        /// baseTopology. Example: base ADM "A" with segments 1 "S1" and 2 "S2", diff ADM "A" with 1
        /// "S1" and 3 "S3": A and S1 become equal, S2 deleted and checked, S3 imported as added and
        /// checked.
        /// </summary>
        private void MergeTopologies(XmlDocument baseTopology, XmlDocument diffTopology)
        {
            XmlNode baseProjNode = baseTopology.SelectSingleNode("//Node[@name='dgw']");
            XmlNode diffProjNode = diffTopology.SelectSingleNode("//Node[@name='dgw']");

            // merge segments
            XmlNodeList diffAdmNodes = baseProjNode.SelectNodes("Node[@template='adm']");

            // Walks the ADMs of baseTopology and searches diffProjNode for the counterpart of
            // each.
            foreach (XmlElement diffAdmNode in diffAdmNodes)
            {
                XmlElement baseAdmNode = diffProjNode.SelectSingleNode("Node[@template='adm' and @tag_='" + diffAdmNode.Attributes["tag_"].Value + "']") as XmlElement;

                // A base ADM without a counterpart is marked deleted and checked, so
                // CreateDgwTopologyTree removes it unless the user unchecks it. Its children are
                // marked deleted as well.
                if (baseAdmNode == null)
                {
                    SetNodeState(diffAdmNode, true, false, true);
                    continue;
                }
                else
                {
                    // On a match the base node is marked equal and the counterpart touched, which
                    // keeps it out of the missing-ADM pass below.
                    SetNodeState(diffAdmNode, false, false, false);
                    baseAdmNode.SetAttribute("touched", "");

                    XmlNodeList diffSegNodes = diffAdmNode.SelectNodes("Node[@template='segment']");
                    foreach (XmlElement diffSegNode in diffSegNodes)
                    {
                        XmlElement baseSegNode = baseAdmNode.SelectSingleNode("Node[@template='segment' and @tag_='" + diffSegNode.Attributes["tag_"].Value + "' and @address='" + diffSegNode.Attributes["address"].Value + "']") as XmlElement;

                        if (baseSegNode == null)
                        {
                            SetNodeState(diffSegNode, true, false, true);
                            continue;
                        }
                        else
                        {
                            baseSegNode.SetAttribute("touched", "");
                            SetNodeState(diffSegNode, false, false, false);

                            // A non-empty frame identifier on the diff-side segment replaces the
                            // base segment's one, so a later write links the project segment to
                            // the frame.
                            if (baseSegNode.Attributes[FrameTopologySegmentIdAttribute] != null && baseSegNode.Attributes[FrameTopologySegmentIdAttribute].Value.Length > 0)
                                diffSegNode.SetAttribute(FrameTopologySegmentIdAttribute, baseSegNode.Attributes[FrameTopologySegmentIdAttribute].Value);

                                
                            // merge devices
                            XmlNodeList diffDevNodes = diffSegNode.SelectNodes("Node[@template='device']");

                            foreach (XmlElement diffDevNode in diffDevNodes)
                            {
                                XmlElement baseDevNode = baseSegNode.SelectSingleNode("Node[@template='device' and @tag_='" + diffDevNode.Attributes["tag_"].Value + "' and @address='" + diffDevNode.Attributes["address"].Value + "']") as XmlElement;

                                if (baseDevNode == null)
                                {
                                    SetNodeState(diffDevNode, true, false, true);
                                    continue;
                                }
                                else
                                {
                                    baseDevNode.SetAttribute("touched", "");
                                    SetNodeState(diffDevNode, false, false, false); 
                                }
                            }


                            // find missing devnodes
                            XmlNodeList missingDevNodes = baseSegNode.SelectNodes("Node[@template='device' and not(@touched)]");
                            // Devices found only in the diff-side segment are imported into
                            // baseTopology and marked added. ImportNode is needed because a node
                            // cannot be appended to another document.
                            foreach (XmlElement missingDevNode in missingDevNodes)
                            {
                                XmlElement importedDevNode = baseTopology.ImportNode(missingDevNode, true) as XmlElement;
                                diffSegNode.AppendChild(importedDevNode);
                                SetNodeState(importedDevNode, true, true, false);
                            }
                        }
                    }

                    // find missing segnodes
                    XmlNodeList missingSegNodes = baseAdmNode.SelectNodes("Node[@template='segment' and not(@touched)]");
                    // The same applies to segments found only in the diff-side ADM. Through
                    // SetNodeState's recursion their devices also become added.
                    foreach (XmlElement missingSegNode in missingSegNodes)
                    {
                        XmlElement importedSegNode = baseTopology.ImportNode(missingSegNode, true) as XmlElement;
                        diffAdmNode.AppendChild(importedSegNode);
                        SetNodeState(importedSegNode, true, true, false);
                    }

                }


            }

            // find missing adms
            XmlNodeList missingAdmNodes = diffProjNode.SelectNodes("Node[@template='adm' and not(@touched)]");
            // ADMs found only in diffTopology are appended after all project ADMs. They keep their
            // diff-side addresses until CreateDgwTopologyTree renumbers them.
            foreach (XmlElement missingAdmNode in missingAdmNodes)
            {
                XmlElement importedAdmNode = baseTopology.ImportNode(missingAdmNode, true) as XmlElement;
                baseProjNode.AppendChild(importedAdmNode);
                SetNodeState(importedAdmNode, true, true, false);
            }
        }

        /// <summary>
        /// Writes the merge state, icon and tree flags onto a node. Both "checked" and
        /// "canBeChecked" take isChecked, and "collapsed" is true unless the node is added. Added
        /// and deleted subtrees are marked recursively: children of an added node become added and
        /// checked, while children of a deleted node become deleted but not checkable, so they
        /// follow their parent. Equal nodes are never checkable.
        /// </summary>
        private void SetNodeState(XmlElement node, bool isChecked, bool added, bool deleted)
        {
            DbC.RequireParameterNotNull(this, node);
            // Added and deleted exclude each other; both false means equal.
            DbC.Require(this, !added || !deleted, "Invalid arg usage!");
            LocalizedImage icon = null;

            if (added)
            {
                node.SetAttribute("merge", "added");
                switch (node.Attributes["template"].Value)
                {
                    case "adm": icon = TaggingContainer.AdmMergeAddedIcon;
                        break;
                    case "segment": icon = TaggingContainer.SegmentMergeAddedIcon;
                        break;
                    case "device": icon = TaggingContainer.DeviceMergeAddedIcon;
                        break;
                    // Only the three template kinds are valid, and the contract fails for any
                    // other.
                    default: DbC.Fail(this, "Unkown node type");
                        break;
                }
            }
            else if (deleted)
            {
                node.SetAttribute("merge", "deleted");
                switch (node.Attributes["template"].Value)
                {
                    case "adm": icon = TaggingContainer.AdmMergeDeletedIcon;
                        break;
                    case "segment": icon = TaggingContainer.SegmentMergeDeletedIcon;
                        break;
                    case "device": icon = TaggingContainer.DeviceMergeDeletedIcon;
                        break;
                    default: DbC.Fail(this, "Unkown node type");
                        break;
                }
            }
            else
            {
                node.SetAttribute("merge", "equal");
                switch (node.Attributes["template"].Value)
                {
                    case "adm": icon = TaggingContainer.AdmMergeEqualIcon;
                        break;
                    case "segment": icon = TaggingContainer.SegmentMergeEqualIcon;
                        break;
                    case "device": icon = TaggingContainer.DeviceMergeEqualIcon;
                        break;
                    default: DbC.Fail(this, "Unkown node type");
                        break;
                }
            }

            // icon is set here only because the node's template was one of the three handled
            // kinds.
            node.SetAttribute("iconResNamespace", icon.ResourceNamespace);
            node.SetAttribute("iconResId", icon.Id);
            node.SetAttribute("iconResUuid", icon.Uuid);
            // The flags are written as True or False through bool.ToString, which matches the
            // bool.TrueString and bool.FalseString comparisons in CreateDgwTopologyTree.
            node.SetAttribute("canBeChecked", isChecked.ToString(CultureInfo.InvariantCulture));
            node.SetAttribute("checked", isChecked.ToString(CultureInfo.InvariantCulture));
            node.SetAttribute("collapsed", (!added).ToString(CultureInfo.InvariantCulture));

            // A checked node is made visible. Each ancestor that is collapsed or has no collapsed
            // flag is set to collapsed False, walking up until the DGW node (which has text and
            // name dgw) or an ancestor that is already expanded.
            if (isChecked)
            {
                XmlNode parent = node.ParentNode;
                while (parent != null && (parent.Attributes["text"] == null || parent.Attributes["name"].Value != "dgw") && (parent.Attributes["collapsed"] == null || parent.Attributes["collapsed"].Value == bool.TrueString))
                {
                    if (parent.Attributes["collapsed"] == null)
                    {
                        XmlAttribute attrib = parent.OwnerDocument.CreateAttribute("collapsed");
                        parent.Attributes.Append(attrib);
                    }

                    parent.Attributes["collapsed"].Value = bool.FalseString;
                    parent = parent.ParentNode;
                }
            }

            // The recursion passes added as both isChecked and added, so children of an added node
            // are checked and children of a deleted node are not.
            if (added || deleted)
            {
                foreach (XmlNode ownerNode in node.ChildNodes)
                {
                    if (ownerNode is XmlElement)
                        this.SetNodeState(ownerNode as XmlElement, added, added, deleted);
                }
            }
        }

        /// <summary>
        /// Applies the user's choices to a clone of the merged tree, checks the result and stores
        /// it in DgwTopologyTree. The checks cover the ADM count, segment and device address
        /// collisions, and the number of devices per segment. Newly added ADMs then receive free
        /// addresses.
        /// </summary>
        private void CreateDgwTopologyTree_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            XmlDocument debug = (XmlDocument)MergedDgwTopologyTree.Value.Clone();
            XmlDocument resultTopology = debug;

            // Removes the checkable nodes the choices reject: added nodes left unchecked and
            // deleted nodes left checked. Non-checkable children go with their parent. Example: an
            // added segment the user unchecked is dropped, while a deleted device the user
            // unchecked stays.
            XmlNodeList deleteNodes = resultTopology.SelectNodes("//Node[@canBeChecked='" + bool.TrueString + "' and ((@merge='added' and @checked='" + bool.FalseString + "') or (@merge='deleted' and @checked='" + bool.TrueString + "'))]");
            for (int i = 0; i < deleteNodes.Count; ++i)
                deleteNodes[i].ParentNode.RemoveChild(deleteNodes[i]);

            XmlNodeList admNodes = resultTopology.SelectNodes("//Node[@template='adm']");

            // At most 16 ADMs may remain after removal. The message receives 17 as its bound.
            if (admNodes.Count > 16)
            {
                ErrorMessage.Value = new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings", 
                    "TagImport.Merge.ToManyAdms.Text",
                    "00000000-0003-0000-0022-000000000006",
                    "Your selection results in {0} ADM's. Please make sure that your selection results in less than {1} ADM's.", 
                    @"Text shown when user selection in merge view results in more than 16 ADMs(which is the maximum for one DGW).",
                    admNodes.Count, 17);
                e.Command.ExecutionFinishedWithError();
                return;
            }

            // Collision checks run only inside ADMs kept as equal, because added ADMs hold only
            // added children and deleted ones only deleted children.
            admNodes = resultTopology.SelectNodes("//Node[@template='adm' and @merge='equal']");
            foreach (XmlNode admNode in admNodes)
            {
                XmlNodeList segNodes = admNode.SelectNodes("Node[@template='segment' and @merge='added']");

                foreach (XmlNode segNode in segNodes)
                {
                    // An added segment collides with any other remaining segment at the same
                    // address. Example: a project segment 2 whose deletion was unchecked, next to
                    // an added segment 2.
                    XmlNode dblSegNode = admNode.SelectSingleNode("Node[@template='segment' and not(@merge='added') and @address='" + segNode.Attributes["address"].Value + "']");
                    if (dblSegNode != null)
                    {
                        ErrorMessage.Value = new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings",
                            "TagImport.Merge.DoubledSegmentAdresses.Text",
                            "00000000-0003-0000-0022-000000000007",
                            "Segment address collision detected on ADM '{0}', Segment {1}!\r\nPlease check the deleted segment or uncheck the added segment to solve the conflict.",
                            @"Text shown to the user when there are two segments with the same address(number) behind one ADM. This can only occur when new segments were added and deletion of old ones was unchecked.",
                            admNode.Attributes["tag_"].Value, segNode.Attributes["address"].Value);
                        e.Command.ExecutionFinishedWithError();
                        return;
                    }
                }

                // Device checks run only in equal segments, since added and deleted segments hold
                // devices of one origin only.
                segNodes = admNode.SelectNodes("Node[@template='segment' and @merge='equal']");
                foreach (XmlNode segNode in segNodes)
                {
                    XmlNodeList devNodes = segNode.SelectNodes("Node[@template='device']");
                    // More than 18 devices on one segment fails. The message receives 19 as its
                    // bound.
                    if (devNodes.Count > 18)
                    {
                        ErrorMessage.Value = new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings",
                            "TagImport.Merge.ToManyDevices.Text",
                            "00000000-0003-0000-0022-000000000009",
                            "Your selection results in {0} devices on segment '{1}'. Please make sure that your selection results in less than {2} devices.",
                            @"Text shown when user selection in merge view results in more than 16 devices on a segment.",
                            devNodes.Count, segNode.Attributes["tag_"].Value, 19);
                        e.Command.ExecutionFinishedWithError();
                        return;
                    }

                    devNodes = segNode.SelectNodes("Node[@template='device' and @merge='added']");
                    foreach (XmlNode devNode in devNodes)
                    {
                        // Same collision rule for devices: by address within one segment.
                        XmlNode dblDevNode = segNode.SelectSingleNode("Node[@template='device' and not(@merge='added') and @address='" + devNode.Attributes["address"].Value + "']");
                        if (dblDevNode != null)
                        {
                            ErrorMessage.Value = new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings",
                                "TagImport.Merge.DoubledDeviceAdresses.Text",
                                "00000000-0003-0000-0022-000000000008",
                                "Device address collision detected on ADM '{0}', Segment {1}, Address {2}!\r\nPlease check the deleted device or uncheck the added device to solve the conflict.",
                                @"Text shown to the user when there are two devices with the same address inside one segment. This can only occur when new devices were added and deletion of old ones was unchecked.",
                                admNode.Attributes["tag_"].Value, segNode.Attributes["address"].Value, devNode.Attributes["address"].Value);
                            e.Command.ExecutionFinishedWithError();
                            return;
                        }
                    }
                    
                }
            }


            // New ADMs take the lowest addresses not used by the remaining project ADMs, in
            // document order. Those ADMs are in ascending address order, so the gaps fill first.
            // Example: kept ADMs at 1, 3 and 4 with two added: the first added ADM gets 2,
            // counting then continues past 4, and the second gets 5.
            XmlNodeList addedAdmNodes = resultTopology.SelectNodes("//Node[@template='adm' and @merge='added']");
            if (addedAdmNodes.Count > 0)
            {
                admNodes = resultTopology.SelectNodes("//Node[@template='adm' and not(@merge='added')]");
                int lastAddress = 0;
                int nextNewAdmNode = 0;
                foreach (XmlNode admNode in admNodes)
                {
                    int address = Int32.Parse(admNode.Attributes["address"].Value);
                    lastAddress++;
                    // Hands out each address from lastAddress up to, but not including, the kept
                    // ADM's address, for as long as added ADMs remain.
                    for (; lastAddress < address && nextNewAdmNode < addedAdmNodes.Count; lastAddress++, nextNewAdmNode++)
                        addedAdmNodes[nextNewAdmNode].Attributes["address"].Value = lastAddress.ToString(CultureInfo.InvariantCulture);
                }
                // Steps past the last kept address before filling the rest of the range up to 16.
                lastAddress++;

                // fill unused nodes by address
                for (; lastAddress <= 16 && nextNewAdmNode < addedAdmNodes.Count; lastAddress++, nextNewAdmNode++)
                    addedAdmNodes[nextNewAdmNode].Attributes["address"].Value = lastAddress.ToString(CultureInfo.InvariantCulture);
                // Every added ADM must have received an address within 1..16.
                DbC.Assert(this, nextNewAdmNode == addedAdmNodes.Count, "Assigning addresses to all new adm's failed!");
            }

            // Strips the review attributes from the DGW node and all its descendants before the
            // tree is published.
            RemoveNodeMergeAttributes(resultTopology.SelectSingleNode("//Node[@name='dgw']"));
            DgwTopologyTree.Value = resultTopology;

            e.Command.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// Removes the merge, check, collapse and icon attributes from the node, then recurses into
        /// every child node.
        /// </summary>
        private void RemoveNodeMergeAttributes(XmlNode node)
        {
            node.Attributes.Remove(node.Attributes["merge"]);
            node.Attributes.Remove(node.Attributes["canBeChecked"]);
            node.Attributes.Remove(node.Attributes["checked"]);
            node.Attributes.Remove(node.Attributes["collapsed"]);
            node.Attributes.Remove(node.Attributes["iconResNamespace"]);
            node.Attributes.Remove(node.Attributes["iconResId"]);
            node.Attributes.Remove(node.Attributes["iconResUuid"]);
            foreach (XmlNode child in node.ChildNodes)
                RemoveNodeMergeAttributes(child);
        }

        /// <summary>
        /// Starts the write sequence in a fresh context.
        /// </summary>
        private void SetTopology_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            SequenceContext context = new SequenceContext(_sequenceDomain);
            Sequence_SetTopology(context);
        }

        private void Sequence_SetTopology(SequenceContext context)
        {
            StartSequence(context, new SequenceFunction(Sequence_SetTopologyImpl));
        }

        /// <summary>
        /// Resumable write. Position 0 resets the session and reads the device topology if needed;
        /// position 1 resumes after that read. Both then apply the tree to the session and start
        /// the write. Position 2 resumes after the write, restores the ADM target modes and sets
        /// the result. Any position above 2 throws.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_SetTopologyImpl(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            XmlDocument projectTopology = null;
            uint[] oldTargetModes = null;

            if (context.ExecutionPosition > 0)
            {
                // Popped in reverse of the push order, because oldTargetModes was pushed last.
                oldTargetModes = (uint[])context.PopObject();
                projectTopology = (XmlDocument)context.PopObject();
            }

            if (context.ExecutionPosition != 2)
            {
                bool checkReadResult = true;
                if (context.ExecutionPosition != 1)
                {
                    if (context.ExecutionPosition > 2)
                        throw new ExecutionFinishedException();

                    if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                    // The confirmed tree is taken before the session reset.
                    projectTopology = DgwTopologyTree.Value;

                    _sessionManager.SessionManager.Reset();

                    _sessionManager.SessionManager.Unfreeze();

                    SetTopologyProgress.Progress.Value = 50;

                    if (_deviceTopologyRead)
                        checkReadResult = false;
                    else
                    {
                        SetTopologyProgress.Status.Value = new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings",
                        "TagImport.ReadTags.ProgressMessage.Text",
                        "35974ad2-6aa4-4ec4-8776-7e8266bfeaec",
                        "Reading current project topology...",
                        @"Text shown above the progressbar while the tags/devices/etc. are read from device"
                        );

                        Sequence_ReadDeviceTopology(context.NewChild());
                        context.Yield();
                        if (context.WaitForResponse(1))
                        {
                            context.PushObject(projectTopology);
                            context.PushObject(oldTargetModes);
                            return;
                        }
                        context.BreakAfterYield = true;
                    }
                }

                if (checkReadResult)
                {
                    if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                    if (!context.ExecutionResult.IsSuccessful())
                    {
                        SetTopology.ExecutionFinishedWithError();
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        return;
                    }
                }

                SetTopologyProgress.Status.Value = new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings",
                    "TagImport.WriteTags.ProgressMessage.Text", 
                    "48f77a96-3517-42af-90fd-4f9a2af0a8fb", 
                    "Tags are written to device... (this may take a while, seriously)",
                    @"Text shown above the progressbar while the tags are written to device");

                // Every ADM's TARGET mode is saved and then set to out of service for the write.
                // The saved modes are restored after a successful write.
                oldTargetModes = new uint[16];
                for (int admIndex = 1; admIndex <= 16; ++admIndex)
                {
                    TBAdmOnlineSessionContainer tbAdmCon = _taggingSession.TransducerBlockAdm[admIndex - 1];
                    oldTargetModes[admIndex - 1] = tbAdmCon.MODE_BLK.TARGET.Value;
                    tbAdmCon.MODE_BLK.TARGET.Value = BlockModeOutOfService;
                }

                // Collects the data objects changed here for one multi-object write. BLOCK_TAG and
                // MODE_BLK of all 16 ADMs are always included.
                List<IDataObjectBase> dataObjectsToWrite = new List<IDataObjectBase>();

                for (int admIndex = 1; admIndex <= 16; ++admIndex)
                {
                    // The tree node of the ADM at this address, or null when the topology does not
                    // use that address.
                    XmlNode admXmlNode = projectTopology.SelectSingleNode("//*[@template='adm' and @address='" + admIndex.ToString(CultureInfo.InvariantCulture) + "']");
                    TBAdmOnlineSessionContainer tbAdmCon = _taggingSession.TransducerBlockAdm[admIndex - 1];
                
                    dataObjectsToWrite.Add(tbAdmCon.BLOCK_TAG);
                    dataObjectsToWrite.Add(tbAdmCon.MODE_BLK);

                    bool admUsed = (admXmlNode != null);

                    // An ADM missing from the tree is tagged unused and set out of service. Its
                    // saved target is overwritten so it stays out of service after the write. Its
                    // segments are still cleared if it was in service before, which is checked on
                    // NORMAL before that value is overwritten.
                    if (admXmlNode == null)
                    {
                        if (tbAdmCon.MODE_BLK.NORMAL.Value != BlockModeOutOfService)
                            admUsed = true;

                        tbAdmCon.BLOCK_TAG.Value = String.Format(TaggingContainer.UnusedBlockTag, admIndex, _taggingDeviceModel.ResourceBlock.FFResourceBlockParameters.SERIAL_NUMBER.Value);
                        tbAdmCon.MODE_BLK.NORMAL.Value = BlockModeOutOfService;
                        oldTargetModes[admIndex - 1] = BlockModeOutOfService;
                    }
                    else
                    {
                        tbAdmCon.BLOCK_TAG.Value = admXmlNode.Attributes["tag_"].Value;
                        tbAdmCon.MODE_BLK.NORMAL.Value = BlockModeAuto;
                    }

                    if (admUsed)
                    {
                        for (int segIndex = 1; segIndex <= 4; ++segIndex)
                        {
                            XmlNode segXmlNode = null;
                            if (admXmlNode != null)
                                segXmlNode = admXmlNode.SelectSingleNode("*[@template='segment' and @address='" + segIndex.ToString(CultureInfo.InvariantCulture) + "']");

                            TBAdmSegmentOnlineSessionContainer taggerSegTB = tbAdmCon.Segment[segIndex - 1];

                            // Each segment's frame link is cleared here and set again below only
                            // when the tree carries a non-empty identifier.
                            _taggingDeviceModel.TransducerBlockAdm[admIndex - 1].Segment[segIndex - 1].FrameTopologyIdentifier.Value = "";

                            dataObjectsToWrite.Add(taggerSegTB.H1_TAG);
                            dataObjectsToWrite.Add(taggerSegTB.H1_MODE);

                            // A segment missing from the tree is disabled and tagged unused. If it
                            // was not disabled, its device slots are cleared too, and only the
                            // address and tag objects that actually changed are queued.
                            if (segXmlNode == null)
                            {
                                if (taggerSegTB.H1_MODE.Value != SegmentModeEnum.Disabled)
                                {
                                    foreach (TBAdmFDConfiguredOnlineContainer taggerFDCon in taggerSegTB.FDConfigured)
                                    {
                                        if (taggerFDCon.DEVICE_SET_ADDRESS.Value != 0)
                                        {
                                            taggerFDCon.DEVICE_SET_ADDRESS.Value = 0;
                                            dataObjectsToWrite.Add(taggerFDCon.DEVICE_SET_ADDRESS);
                                        }
                                        if (taggerFDCon.DEVICE_TAG.Value.Length > 0)
                                        {
                                            taggerFDCon.DEVICE_TAG.Value = "";
                                            dataObjectsToWrite.Add(taggerFDCon.DEVICE_TAG);
                                        }
                                    }
                                }
                            
                                taggerSegTB.H1_TAG.Value = TaggingContainer.UnusedSegmentTag;
                                taggerSegTB.H1_MODE.Value = SegmentModeEnum.Disabled;
                            }
                            else
                            {
                                taggerSegTB.H1_TAG.Value = segXmlNode.Attributes["tag_"].Value;
                                // A disabled segment that the tree uses is brought to Inactive.
                                // Any other mode is kept.
                                if (taggerSegTB.H1_MODE.Value == SegmentModeEnum.Disabled)
                                    taggerSegTB.H1_MODE.Value = SegmentModeEnum.Inactive;

                                if (segXmlNode.Attributes[FrameTopologySegmentIdAttribute] != null && segXmlNode.Attributes[FrameTopologySegmentIdAttribute].Value.Length > 0)
                                    _taggingDeviceModel.TransducerBlockAdm[admIndex - 1].Segment[segIndex - 1].FrameTopologyIdentifier.Value = segXmlNode.Attributes[FrameTopologySegmentIdAttribute].Value;
                                
                                // Existing device slots are matched to tree devices by address.
                                // Unmatched slots are cleared; matched slots get the tree's tag if
                                // it differs, and their tree nodes are marked touched.
                                foreach (TBAdmFDConfiguredOnlineContainer taggerFDCon in taggerSegTB.FDConfigured)
                                {
                                    if (taggerFDCon.DEVICE_SET_ADDRESS.Value != 0)
                                    {
                                        XmlNode devXmlNode = segXmlNode.SelectSingleNode("*[@template='device' and @address='" + taggerFDCon.DEVICE_SET_ADDRESS.Value.ToString(CultureInfo.InvariantCulture) + "']");
                                        if (devXmlNode == null)
                                        {
                                            if (taggerFDCon.DEVICE_TAG.Value.Length > 0)
                                            {
                                                taggerFDCon.DEVICE_TAG.Value = "";
                                                dataObjectsToWrite.Add(taggerFDCon.DEVICE_TAG);
                                            }
                                            taggerFDCon.DEVICE_SET_ADDRESS.Value = 0;
                                            dataObjectsToWrite.Add(taggerFDCon.DEVICE_SET_ADDRESS);
                                        }
                                        else
                                        {
                                            if (taggerFDCon.DEVICE_TAG.Value != devXmlNode.Attributes["tag_"].Value)
                                            {
                                                taggerFDCon.DEVICE_TAG.Value = devXmlNode.Attributes["tag_"].Value;
                                                dataObjectsToWrite.Add(taggerFDCon.DEVICE_TAG);
                                            }
                                            devXmlNode.Attributes.Append(devXmlNode.OwnerDocument.CreateAttribute("touched"));
                                        }
                                    }
                                }

                                // Tree devices that matched no slot go into slots whose address is
                                // 0, searching forward from the last slot used. Slots cleared in
                                // the loop above qualify.
                                XmlNodeList newDevXmlNodes = segXmlNode.SelectNodes("*[@template='device' and not(@touched)]");
                                int nextTaggerFDConIdx = -1;
                            
                                foreach (XmlNode devXmlNodeIt in newDevXmlNodes)
                                {
                                    for (int ctr = nextTaggerFDConIdx + 1; ctr < taggerSegTB.FDConfigured.Length; ++ctr)
                                    {
                                        if (taggerSegTB.FDConfigured[ctr].DEVICE_SET_ADDRESS.Value == 0)
                                        {
                                            nextTaggerFDConIdx = ctr;
                                            break;
                                        }
                                    }

                                    // A slot freed above has its address already queued for
                                    // writing. These checks keep the same data object from being
                                    // added twice.
                                    if (!dataObjectsToWrite.Contains(taggerSegTB.FDConfigured[nextTaggerFDConIdx].DEVICE_SET_ADDRESS))
                                    {
                                        dataObjectsToWrite.Add(taggerSegTB.FDConfigured[nextTaggerFDConIdx].DEVICE_SET_ADDRESS);
                                    }
                                    if (!dataObjectsToWrite.Contains(taggerSegTB.FDConfigured[nextTaggerFDConIdx].DEVICE_TAG))
                                    {
                                        dataObjectsToWrite.Add(taggerSegTB.FDConfigured[nextTaggerFDConIdx].DEVICE_TAG);
                                    }

                                    // The address is parsed as Int32 and then narrowed to byte for
                                    // the slot.
                                    taggerSegTB.FDConfigured[nextTaggerFDConIdx].DEVICE_SET_ADDRESS.Value = (byte)Int32.Parse(devXmlNodeIt.Attributes["address"].Value);
                                    taggerSegTB.FDConfigured[nextTaggerFDConIdx].DEVICE_TAG.Value = devXmlNodeIt.Attributes["tag_"].Value;
                                }
                            }
                        }
                    }
                }

                // All queued objects go out in one request run as a child sequence. While it
                // waits, the tree and the saved modes are pushed for position 2.
                _explicitCommServer.Sequence_WriteMultipleDataObjectsRequest(context.NewChild(), 815, dataObjectsToWrite.ToArray());
                context.Yield();
                if (context.WaitForResponse(2))
                {
                    context.PushObject(projectTopology);
                    context.PushObject(oldTargetModes);
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

            // On failure the TARGET modes stay out of service in the session and the command
            // reports an error.
            if (!context.ExecutionResult.IsSuccessful())
                SetTopology.ExecutionFinishedWithError();
            else
            {
                // Restores the saved target modes; unused ADMs now hold out of service there.
                for (int admIndex = 1; admIndex <= 16; ++admIndex)
                {
                    TBAdmOnlineSessionContainer taggerAdmTB = _taggingSession.TransducerBlockAdm[admIndex - 1];
                    taggerAdmTB.MODE_BLK.TARGET.Value = oldTargetModes[admIndex - 1];
                }

                // Progress returns to its minimum, and the success image and text fill the result
                // page.
                SetTopologyProgress.Progress.Value = SetTopologyProgress.Progress.Min;
                ResultImage.Value = new LocalizedImageValue("PrireLin.CommonImages", "Wizard.Result.Success.64px.Shadow", "d37eef9d-3ebd-4c41-aed0-0b1851d3114f");
                ResultText.Value = new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings", 
                    "TagImport.SuccessfulCompleted.Text",
                    "7337b2f2-6542-48b9-9588-f2707a866051",
                    "Tag Import completed succesfully.",
                    @"Text shown on last page of Tag Import wizard when the import was completed successfully");
                SetTopology.ExecutionFinishedWithSuccess();
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Resets and unfreezes the session only when it is frozen, then shows the cancel result.
        /// The command itself always reports success.
        /// </summary>
        private void Cancel_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            if (_sessionManager.SessionManager.Frozen)
            {
                _sessionManager.SessionManager.Reset();
                _sessionManager.SessionManager.Unfreeze();
            }

            ResultImage.Value = new LocalizedImageValue("Resources.PrireLin.CommonImages", "Wizard.Result.Error.64px.Shadow",
                "5adb3abf-a8e2-40f8-b761-4d965298ea9d");
            // "CBreak" selects the connection-lost text; any other argument, null included,
            // selects the user-cancel text.
            if (e.Argument == "CBreak")
                ResultText.Value = new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings",
                    "TagImport.CanceledConnLost.Text",
                    "e8510afa-ed01-439e-9633-433e8fa00fa3",
                    "Tag Import canceled because the connection to device was lost.",
                    @"Text shown on last page of Tag Import wizard when the wizard was automatically canceled due to a connection lost");
            else
                ResultText.Value = new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings",
                    "TagImport.CanceledByUser.Text",
                    "d7a90d4b-fa61-445c-91cc-14e9440801d5",
                    "Tag Import canceled by user.",
                    @"Text shown on last page of Tag Import wizard when the user pressed Cancel on any page");

            e.Command.ExecutionFinishedWithSuccess();
        }
        #endregion

        /// <summary>
        /// Builds an empty tree document: a VirtualTreeview root with node templates for adm,
        /// segment and device, and one expanded DGW node that the other methods find by name='dgw'.
        /// Each template pairs a three-placeholder format (text_SF) with a comma-separated list of
        /// three attribute names (text_SFP).
        /// </summary>
        public static XmlDocument CreateDgwVTXmlTemplate()
        {
            XmlDocument topDoc = new XmlDocument();
            XmlElement root = topDoc.CreateElement("VirtualTreeview");
            topDoc.AppendChild(root);

            XmlElement templates = topDoc.CreateElement("NodeTemplates");
            XmlElement admTemplate = topDoc.CreateElement("NodeTemplate");
            admTemplate.SetAttribute("id", "adm");
            admTemplate.SetAttribute("name", "adm");
            // ADM text uses address_SF, a zero-padded three-digit format, while segments and
            // devices use the raw address.
            admTemplate.SetAttribute("address_SF", "{0:000}");
            admTemplate.SetAttribute("description", "HD2-DM-A");
            admTemplate.SetAttribute("text_SF", "<{0}, {1}> {2}");
            admTemplate.SetAttribute("text_SFP", "address_SF,tag_,description");

            admTemplate.SetAttribute("iconResNamespace", TaggingContainer.AdmTreeIcon.ResourceNamespace);
            admTemplate.SetAttribute("iconResId", TaggingContainer.AdmTreeIcon.Id);
            admTemplate.SetAttribute("iconResUuid", TaggingContainer.AdmTreeIcon.Uuid);
            templates.AppendChild(admTemplate);

            XmlElement segTemplate = topDoc.CreateElement("NodeTemplate");
            segTemplate.SetAttribute("id", "segment");
            segTemplate.SetAttribute("name", "segment");
            segTemplate.SetAttribute("text_SF", "<{0}, {1}> {2}");
            segTemplate.SetAttribute("text_SFP", "address,tag_,description");

            segTemplate.SetAttribute("iconResNamespace", TaggingContainer.SegmentTreeIcon.ResourceNamespace);
            segTemplate.SetAttribute("iconResId", TaggingContainer.SegmentTreeIcon.Id);
            segTemplate.SetAttribute("iconResUuid", TaggingContainer.SegmentTreeIcon.Uuid);
            templates.AppendChild(segTemplate);

            XmlElement devTemplate = topDoc.CreateElement("NodeTemplate");
            devTemplate.SetAttribute("id", "device");
            devTemplate.SetAttribute("name", "device");
            devTemplate.SetAttribute("text_SF", "<{0}, {1}> {2}");
            devTemplate.SetAttribute("text_SFP", "address,tag_,description");

            devTemplate.SetAttribute("iconResNamespace", TaggingContainer.FieldDeviceTreeIcon.ResourceNamespace);
            devTemplate.SetAttribute("iconResId", TaggingContainer.FieldDeviceTreeIcon.Id);
            devTemplate.SetAttribute("iconResUuid", TaggingContainer.FieldDeviceTreeIcon.Uuid);
            templates.AppendChild(devTemplate);

            root.AppendChild(templates);

            XmlElement dgw = topDoc.CreateElement("Node");
            dgw.SetAttribute("name", "dgw");
            dgw.SetAttribute("text", "DGW");
            dgw.SetAttribute("collapsed", bool.FalseString);
            root.AppendChild(dgw);

            return topDoc;
        }

        /// <summary>
        /// Runs the device read as a child sequence of the caller's context.
        /// </summary>
        private void Sequence_ReadDeviceTopology(SequenceContext context)
        {
            StartSequence(context, new SequenceFunction(Sequence_ReadDeviceTopologyImpl));
        }

        /// <summary>
        /// Reads the device in two steps. The first reads the mode of every ADM and segment; the
        /// second uses those modes to read the tags and device slots of in-service ADMs and enabled
        /// segments. Position 1 resumes after the first read and position 2 after the second.
        /// _deviceTopologyRead is set only when every started read succeeded.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_ReadDeviceTopologyImpl(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            bool checkReadResult = true;
            if (context.ExecutionPosition != 2)
            {
                if (context.ExecutionPosition != 1)
                {
                    if (context.ExecutionPosition > 2)
                        throw new ExecutionFinishedException();

                    if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

                    // Direct reads need an unfrozen session, which is why both callers reset and
                    // unfreeze it first.
                    DbC.Require(this, !_sessionManager.SessionManager.Frozen, "Session must not be frozen to perform direct communication");

                    // Room for one MODE_BLK per ADM plus one H1_MODE per segment: 16 + 16 × 4 =
                    // 80, exactly filled by the loop below.
                    IDataObjectBase[] writeChangedDOs = new IDataObjectBase[16 + (16 * 4)];
                    int numWriteChangedDOs = 0;

                    for (int admIdx = 1; admIdx <= 16; ++admIdx)
                    {
                        writeChangedDOs[numWriteChangedDOs++] = _taggingSession.TransducerBlockAdm[admIdx - 1].MODE_BLK;

                        for (int segIdx = 1; segIdx <= 4; ++segIdx)
                            writeChangedDOs[numWriteChangedDOs++] = _taggingSession.TransducerBlockAdm[admIdx - 1].Segment[segIdx - 1].H1_MODE;
                    }

                    _explicitCommServer.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), 815, writeChangedDOs);
                    context.Yield();
                    if (context.WaitForResponse(1))
                        return;
                    context.BreakAfterYield = true;
                }

                if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                // A failed mode read ends the sequence without setting the read flag.
                if (!context.ExecutionResult.IsSuccessful())
                {
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }

                // Built from the modes just read, so only blocks and segments in use are read.
                // Example: one in-service ADM with two enabled segments of n slots each gives 1 +
                // 2 × (1 + 2n) objects.
                List<IDataObjectBase> changedDOs = new List<IDataObjectBase>();
                for (int admAddr = 1; admAddr <= 16; ++admAddr)
                {
                    TBAdmOnlineSessionContainer tbAdm = _taggingSession.TransducerBlockAdm[admAddr - 1];
                    if (tbAdm.MODE_BLK.NORMAL.Value != BlockModeOutOfService)
                    {
                        changedDOs.Add(tbAdm.BLOCK_TAG);

                        for (int segNo = 1; segNo <= 4; ++segNo)
                        {
                            TBAdmSegmentOnlineSessionContainer tbSeg = tbAdm.Segment[segNo - 1];
                            if (tbSeg.H1_MODE.Value != SegmentModeEnum.Disabled)
                            {
                                changedDOs.Add(tbSeg.H1_TAG);
                                TBAdmFDConfiguredOnlineContainer[] tbFDCons = tbSeg.FDConfigured;

                                for (int fdIdx = 0; fdIdx < tbFDCons.Length; ++fdIdx)
                                {
                                    TBAdmFDConfiguredOnlineContainer tbFDCon = tbFDCons[fdIdx];
                                    changedDOs.Add(tbFDCon.DEVICE_SET_ADDRESS);
                                    changedDOs.Add(tbFDCon.DEVICE_TAG);
                                }
                            }
                        }
                    }
                }

                // With no ADM in service nothing more is read, and the flag is set without a
                // second result check.
                if (changedDOs.Count > 0)
                {
                    _explicitCommServer.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), 816, changedDOs.ToArray());
                    context.Yield();
                    if (context.WaitForResponse(2))
                        return;
                    context.BreakAfterYield = true;
                }
                else
                    checkReadResult = false;
            }

            if (checkReadResult)
            {
                if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                if (!context.ExecutionResult.IsSuccessful())
                {
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }
            }

            // Reached after both reads succeeded, or when the second read was not needed.
            _deviceTopologyRead = true;
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// A null context is replaced by a new one, and a disposed context throws. The function is
        /// stored on the context and run by CoRoutine.ExecuteSequence with an empty argument array.
        /// </summary>
        private static void StartSequence(SequenceContext context, SequenceFunction sequenceFunction)
        {
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        #region ProgressStatusCommandContainer- ReadAndMergeTopology
        /// <summary>
        /// Progress of ReadAndMergeTopology, shown as a marquee with a constant default status
        /// text.
        /// </summary>
        [ApplyTo("Progress", typeof(DynamicProgressIsMarqueeAttribute), true)]
        [ApplyTo("Status", typeof(ConstantLocalizedStringDefaultAttribute),
                            "Briririx.ZenraFen.DeviceModel.Strings",
                            "TagImport.ReadTags.ProgressMessage.Text",
                            "ba6d17bb-9bf5-4243-b850-59f169dcb7ba",
                            "Reading current project topology...",
                            @"Text shown above the progressbar while the tags/devices/etc. are read from device"
                            )]
        public class ReadAndMergeTopologyProgressStatusContainer : ProgessStatusCommandContainer
        {
            
        }

        /// <summary>
        /// Marquee progress for SetTopology. Unlike the merge container it declares no default
        /// status, and Sequence_SetTopologyImpl sets the text at each stage.
        /// </summary>
        [ApplyTo("Progress", typeof(DynamicProgressIsMarqueeAttribute), true)]
        public class SetTopologyProgressStatusContainer : ProgessStatusCommandContainer
        {

        }

        #endregion
    }
}
