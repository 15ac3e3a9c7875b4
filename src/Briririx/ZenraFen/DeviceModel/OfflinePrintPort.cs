/*
 * Builds a printable tree of the offline parameter set for a device with one resource block,
 * sixteen ADM transducer blocks and one IO transducer block. GetPrintData creates a localized root
 * node and hands it to one builder method per block type; each builder attaches its own node and
 * then fills it. Deeper levels follow the same pattern: the ADM builder calls the segment builder,
 * which calls the field device builder, and the IO builder calls small helpers for repeated
 * inputs, relays and on/off controllers. Every node gets a fresh PrintVisitor, so parameters land
 * under the node they belong to. Some branches are skipped based on the values stored in the
 * dataset.
 */
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Services.Application.DataAccess.PrintService;
using Briririx.ZenraFen.DeviceModel.Structure;
using Briririx.ZenraFen.DeviceModel.Structure.Container;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;


namespace Briririx.ZenraFen.DeviceModel
{
    /// <summary>
    /// Dgw DeviceApplicationModule Offline Print Port Implementation.
    /// </summary>
    [ProvidedService(typeof(IFunctionExecutionServer), typeof(IFunctionExecutionClient))]
    [ProvidedService(typeof(IPrintServer), typeof(IPrintClient))]
    public class OfflinePrintPort : OfflinePrintPortBase
    {
        #region Creation and Disposal

        /// <summary>
        /// Constructor.
        /// </summary>
        public OfflinePrintPort()
            : base(new SystemOfflineSession())
        {
        }

        #endregion


        #region Module Dataset Properties

        /// <summary>
        /// Strong-typed access to the OfflineDataset from the ModuleDataset.
        /// </summary>
        public SystemOfflineDeviceModel Dataset
        {
            // Uses an "as" cast, so this returns null when the module's container is not a
            // SystemOfflineDeviceModel. GetPrintData then fails with a NullReferenceException on
            // its first access (Dataset.ResourceBlock), so it requires a container of that exact
            // model type.
            get { return ModuleDataset.DataObjectContainer as SystemOfflineDeviceModel; }
        }

        #endregion


        #region Printing

        /// <summary>
        /// Retrieves the root node for print data of the OfflineDataset.
        /// </summary>
        /// <returns>The root node of the print data.</returns>
        public override PrintTreenode GetPrintData()
        {
            // Instantiate root
            PrintTreenode root = new PrintTreenode(ResourceManager.GetString("Briririx.ZenraFen.DeviceModel.Strings", "PrintRootNode", "f2eb7d5b-30e4-4904-a08c-aa4b6517c54c", "Parameters", "Name of print root node"));

            // Generate resource block print data subtree
            GenerateResourceBlockData(root, Dataset.ResourceBlock);

            // Generate ADM print data subtree
            for (int admIndex = 0; admIndex < 16; admIndex++)
                GenerateAdmData(root, Dataset.TransducerBlockAdm[admIndex], admIndex + 1);

            // Generate IO print data subtree
            GenerateIOTBData(root, Dataset.TransducerBlockIO);

            // Return root
            return root;
        }

        /// <summary>
        /// Adds the "Resource Block" node under the root. Beneath it come five groups in this
        /// order: standard parameters, the resource block parameter list, ALARM_SUM, ADM Mode and
        /// Field Diagnostic. Each group is a subnode with its own visitor, and nothing here depends
        /// on parameter values.
        /// </summary>
        private void GenerateResourceBlockData(PrintTreenode root, ResourceBlockOfflineContainer block)
        {
            // Main Node
            PrintTreenode mainNode = new PrintTreenode(ResourceManager.GetString("Briririx.ZenraFen.DeviceModel.Strings", "PrintRESBNode", "6e872f68-4fd1-40fa-9372-bb954a060b07", "Resource Block", "Name of resource block node in print data"));
            // The main node is attached to the root before it is filled. Because the node is added
            // as soon as it exists, it is placed after any earlier block nodes, regardless of what
            // is added to it later.
            root.Subnodes.Add(mainNode);

            // Standard Parameters
            GenerateStandardParameters(mainNode, block);

            // RESB
            PrintTreenode resbNode = new PrintTreenode(ResourceManager.GetString(new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeResb", "2f401f34-fa5b-48a7-b2df-eef3372b350b", "Resource Block", "Name of print node")));
            mainNode.Subnodes.Add(resbNode);
            // A PrintVisitor writes into the node it was built with. Each AddDataObjectToTreenode
            // call adds one parameter under resbNode in call order, so reordering these lines
            // changes the printed order.
            OfflinePrintPortBase.PrintVisitor printVisitor = new PrintVisitor(resbNode, ResourceManager);
            printVisitor.AddDataObjectToTreenode(block.FFResourceBlockParameters.ACK_OPTION);
            printVisitor.AddDataObjectToTreenode(block.FFResourceBlockParameters.WRITE_PRI);
            printVisitor.AddDataObjectToTreenode(block.FFResourceBlockParameters.CONFIRM_TIME);
            printVisitor.AddDataObjectToTreenode(block.FFResourceBlockParameters.LIM_NOTIFY);
            printVisitor.AddDataObjectToTreenode(block.FFResourceBlockParameters.SHRED_RCAS);
            printVisitor.AddDataObjectToTreenode(block.FFResourceBlockParameters.SHRED_ROUT);
            printVisitor.AddDataObjectToTreenode(block.FFResourceBlockParameters.FEATURES_SEL);

            // Alarm Sum
            PrintTreenode alarmSumNode = new PrintTreenode(ResourceManager.GetString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeAlarmSum", "a32d718a-c2f5-4021-a2e6-22322feddd14", "ALARM_SUM", "Print node name"));
            mainNode.Subnodes.Add(alarmSumNode);
            // The variable is reassigned to a new visitor bound to alarmSumNode. Without this,
            // DISABLED would be printed under the previous resbNode. Only the DISABLED member of
            // ALARM_SUM is printed, not the whole record.
            printVisitor = new PrintVisitor(alarmSumNode, ResourceManager);
            printVisitor.AddDataObjectToTreenode(block.FFResourceBlockParameters.ALARM_SUM.DISABLED);

            // ADM Mode
            PrintTreenode admModeNode = new PrintTreenode(ResourceManager.GetString(new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeAdmMode", "c55beb59-4ba0-4056-81eb-f5925894f021", "ADM Mode", "Name of print node")));
            mainNode.Subnodes.Add(admModeNode);
            printVisitor = new PrintVisitor(admModeNode, ResourceManager);
            // ADM_MODE comes from DgwResourceBlockParameters, a different parameter set from the
            // FFResourceBlockParameters used by the other groups in this block.
            printVisitor.AddDataObjectToTreenode(block.DgwResourceBlockParameters.ADM_MODE);

            // Field Diagnostic
            PrintTreenode fieldDiagNode = new PrintTreenode(ResourceManager.GetString(new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "FieldDiagPrintNode", "eb2f6cfb-4096-4a8b-9571-046879be3813", "Field Diagnostic", "Name of print node")));
            mainNode.Subnodes.Add(fieldDiagNode);
            printVisitor = new PrintVisitor(fieldDiagNode, ResourceManager);
            // Twelve entries in four triples (FAIL, OFFSPEC, CHECK, MAINT). Within each triple the
            // order is MAP, then MASK, then PRI.
            printVisitor.AddDataObjectToTreenode(block.FFResourceBlockParameters.FD_FAIL_MAP);
            printVisitor.AddDataObjectToTreenode(block.FFResourceBlockParameters.FD_FAIL_MASK);
            printVisitor.AddDataObjectToTreenode(block.FFResourceBlockParameters.FD_FAIL_PRI);
            printVisitor.AddDataObjectToTreenode(block.FFResourceBlockParameters.FD_OFFSPEC_MAP);
            printVisitor.AddDataObjectToTreenode(block.FFResourceBlockParameters.FD_OFFSPEC_MASK);
            printVisitor.AddDataObjectToTreenode(block.FFResourceBlockParameters.FD_OFFSPEC_PRI);
            printVisitor.AddDataObjectToTreenode(block.FFResourceBlockParameters.FD_CHECK_MAP);
            printVisitor.AddDataObjectToTreenode(block.FFResourceBlockParameters.FD_CHECK_MASK);
            printVisitor.AddDataObjectToTreenode(block.FFResourceBlockParameters.FD_CHECK_PRI);
            printVisitor.AddDataObjectToTreenode(block.FFResourceBlockParameters.FD_MAINT_MAP);
            printVisitor.AddDataObjectToTreenode(block.FFResourceBlockParameters.FD_MAINT_MASK);
            printVisitor.AddDataObjectToTreenode(block.FFResourceBlockParameters.FD_MAINT_PRI);
        }

        /// <summary>
        /// Adds one ADM node, with admNumber filled into the "ADM {0}" text. GetPrintData passes
        /// admIndex + 1, so the sixteen nodes are numbered 1 to 16. Standard parameters are always
        /// printed. The System node and the segments appear only when the block's MODE_BLK.NORMAL
        /// value is not 128. When the value is 128, the ADM node holds only its standard
        /// parameters.
        /// </summary>
        private void GenerateAdmData(PrintTreenode root, TBAdmOfflineContainer block, int admNumber)
        {
            // Main Node
            PrintTreenode mainNode = new PrintTreenode(ResourceManager.GetString("Briririx.ZenraFen.DeviceModel.Strings", "PrintADMTBNode", "9f27040e-c4a5-442f-b705-7edfa9bc6061", "ADM {0}", "Name of ADMTB node in print data", admNumber));
            root.Subnodes.Add(mainNode);

            // Standard Parameters
            GenerateStandardParameters(mainNode, block);

            // System Node
            if (block.MODE_BLK.NORMAL.Value != 128)
            {
                // This test reads the same MODE_BLK.NORMAL that GenerateStandardParameters has
                // just printed under Block Mode. Changing that value therefore changes both the
                // printed mode and whether this whole subtree appears.
                PrintTreenode systemNode = new PrintTreenode(ResourceManager.GetString(new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeAdmSystem", "c8ce11d4-b09d-42b1-ac03-7c8ddfd9a995", "System", "Name of print node")));
                mainNode.Subnodes.Add(systemNode);
                OfflinePrintPortBase.PrintVisitor printVisitor = new PrintVisitor(systemNode, ResourceManager);
                // The System node holds only HISTORY_PERIOD. The four segment subtrees built by
                // the loop below are passed mainNode rather than systemNode, so they sit beside
                // System under the ADM node, numbered Segment 1 to 4 from segmentIndex + 1.
                printVisitor.AddDataObjectToTreenode(block.System.HISTORY_PERIOD);

                // Generate Segment sub trees
                for (int segmentIndex = 0; segmentIndex < 4; segmentIndex++)
                    GenerateAdmSegment(mainNode, block.Segment[segmentIndex], segmentIndex + 1);
            }
        }

        /// <summary>
        /// Adds a "Segment {id}" node under the given ADM node. H1_TAG and H1_MODE are always
        /// printed. Every supervision group and the field devices appear only when H1_MODE is not
        /// SegmentModeEnum.Disabled, so a disabled segment prints as just its tag and mode.
        /// </summary>
        private void GenerateAdmSegment(PrintTreenode root, TBAdmSegmentOfflineContainer segment, int id)
        {
            // Main Node
            PrintTreenode mainNode = new PrintTreenode(ResourceManager.GetString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeSegment", "f6abbf8c-6f6d-4d51-8332-c6f49ded0d94", "Segment {0}", "Name of print node", id));
            root.Subnodes.Add(mainNode);
            // This visitor writes directly into the segment node. Tag and mode are printed before
            // the enabled check, so a reader can always see why a segment has no further detail.
            OfflinePrintPortBase.PrintVisitor printVisitor = new PrintVisitor(mainNode, ResourceManager);
            printVisitor.AddDataObjectToTreenode(segment.H1_TAG);
            printVisitor.AddDataObjectToTreenode(segment.H1_MODE);

            // If segment is enabled, add parameters
            if (segment.H1_MODE.Value != DataTypes.ZenraFen.SegmentModeEnum.Disabled)
            {
                // Power supply supervision subnode
                PrintTreenode powerSupplySupervisionNode = new PrintTreenode(ResourceManager.GetString(new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodePowerSupply", "d834c60e-21a5-4265-b46a-e6c0b70d3f14", "Power Supply Supervision", "Print node name")));
                // The power supply group mixes two sources: PS_A and PS_B from
                // PS_MODULE_SUPERVISION, and H1_TRUNK_ALARM from the segment itself.
                mainNode.Subnodes.Add(powerSupplySupervisionNode);
                printVisitor = new PrintVisitor(powerSupplySupervisionNode, ResourceManager);
                printVisitor.AddDataObjectToTreenode(segment.PS_MODULE_SUPERVISION.PS_A);
                printVisitor.AddDataObjectToTreenode(segment.PS_MODULE_SUPERVISION.PS_B);
                printVisitor.AddDataObjectToTreenode(segment.H1_TRUNK_ALARM);

                // Voltage supervision subnode
                PrintTreenode voltageSupervisionNode = new PrintTreenode(ResourceManager.GetString(new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeVoltage", "a3a7fbc7-f98d-4562-a8c3-0c565f591883", "Segment Voltage", "Name of print node")));
                mainNode.Subnodes.Add(voltageSupervisionNode);
                printVisitor = new PrintVisitor(voltageSupervisionNode, ResourceManager);
                // The voltage group prints, in order: the high alarm flag, the high warning, the
                // low warning and the low alarm flag. For each warning, the threshold Value is
                // printed only when WarningEnabled is true; otherwise the false WarningEnabled
                // flag is printed in its place. For example, if WarningHigh.WarningEnabled is true
                // and WarningLow.WarningEnabled is false, the node shows AlarmHighEnabled, the
                // high warning value, the low WarningEnabled flag and AlarmLowEnabled.
                printVisitor.AddDataObjectToTreenode(segment.H1_U.AlarmHighEnabled);
                if (segment.H1_U.WarningHigh.WarningEnabled.Value) 
                    printVisitor.AddDataObjectToTreenode(segment.H1_U.WarningHigh.Value);
                else
                    printVisitor.AddDataObjectToTreenode(segment.H1_U.WarningHigh.WarningEnabled);
                if (segment.H1_U.WarningLow.WarningEnabled.Value) 
                    printVisitor.AddDataObjectToTreenode(segment.H1_U.WarningLow.Value);
                else
                    printVisitor.AddDataObjectToTreenode(segment.H1_U.WarningLow.WarningEnabled);
                printVisitor.AddDataObjectToTreenode(segment.H1_U.AlarmLowEnabled);

                // Current supervision subnode
                PrintTreenode currentSupervisionNode = new PrintTreenode(ResourceManager.GetString(new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeCurrent", "2f88995c-9ddc-4795-bfae-0366f677ecd0", "Segment Current", "Name of print node")));
                mainNode.Subnodes.Add(currentSupervisionNode);
                printVisitor = new PrintVisitor(currentSupervisionNode, ResourceManager);
                // The current group uses the same value-or-flag choice for its warnings. Only the
                // two warning entries are printed here, with no AlarmHighEnabled or
                // AlarmLowEnabled lines.
                if (segment.H1_I.WarningHigh.WarningEnabled.Value) 
                    printVisitor.AddDataObjectToTreenode(segment.H1_I.WarningHigh.Value);
                else
                    printVisitor.AddDataObjectToTreenode(segment.H1_I.WarningHigh.WarningEnabled);
                // Same rule as the high warning above, written on one line: the low threshold
                // value if enabled, otherwise the disabled flag.
                if (segment.H1_I.WarningLow.WarningEnabled.Value) printVisitor.AddDataObjectToTreenode(segment.H1_I.WarningLow.Value); else printVisitor.AddDataObjectToTreenode(segment.H1_I.WarningLow.WarningEnabled);

                // Unabalance supervision subnode
                PrintTreenode unabalanceSupervisionNode = new PrintTreenode(ResourceManager.GetString(new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeUnbalance", "8cdbdeeb-6b0c-4221-a191-415bbeddcbb7", "Unabalance", "Name of print node")));
                mainNode.Subnodes.Add(unabalanceSupervisionNode);
                printVisitor = new PrintVisitor(unabalanceSupervisionNode, ResourceManager);
                // The unbalance group follows the full four-entry pattern used for voltage: high
                // alarm flag, high warning, low warning, low alarm flag.
                printVisitor.AddDataObjectToTreenode(segment.H1_DC_UNBALANCE.AlarmHighEnabled);
                if (segment.H1_DC_UNBALANCE.WarningHigh.WarningEnabled.Value) 
                    printVisitor.AddDataObjectToTreenode(segment.H1_DC_UNBALANCE.WarningHigh.Value);
                else
                    printVisitor.AddDataObjectToTreenode(segment.H1_DC_UNBALANCE.WarningHigh.WarningEnabled);
                if (segment.H1_DC_UNBALANCE.WarningLow.WarningEnabled.Value) 
                    printVisitor.AddDataObjectToTreenode(segment.H1_DC_UNBALANCE.WarningLow.Value);
                else
                    printVisitor.AddDataObjectToTreenode(segment.H1_DC_UNBALANCE.WarningLow.WarningEnabled);
                printVisitor.AddDataObjectToTreenode(segment.H1_DC_UNBALANCE.AlarmLowEnabled);

                // Signal Level supervision subnode
                PrintTreenode signalLevelSupervisionNode = new PrintTreenode(ResourceManager.GetString(new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeSignalLevel", "ce793aa1-8320-4bd6-811b-663bde8b769c", "Signal Level", "Name of print node")));
                mainNode.Subnodes.Add(signalLevelSupervisionNode);
                printVisitor = new PrintVisitor(signalLevelSupervisionNode, ResourceManager);
                // The signal level group reads from two records. The high alarm flag and high
                // warning come from H1_SIGNAL_LEVEL_MAX, while the low warning and low alarm flag
                // come from H1_SIGNAL_LEVEL_MIN.
                printVisitor.AddDataObjectToTreenode(segment.H1_SIGNAL_LEVEL_MAX.AlarmHighEnabled);
                if (segment.H1_SIGNAL_LEVEL_MAX.WarningHigh.WarningEnabled.Value) 
                    printVisitor.AddDataObjectToTreenode(segment.H1_SIGNAL_LEVEL_MAX.WarningHigh.Value);
                else
                    printVisitor.AddDataObjectToTreenode(segment.H1_SIGNAL_LEVEL_MAX.WarningHigh.WarningEnabled);
                if (segment.H1_SIGNAL_LEVEL_MIN.WarningLow.WarningEnabled.Value) 
                    printVisitor.AddDataObjectToTreenode(segment.H1_SIGNAL_LEVEL_MIN.WarningLow.Value);
                else
                    printVisitor.AddDataObjectToTreenode(segment.H1_SIGNAL_LEVEL_MIN.WarningLow.WarningEnabled);
                printVisitor.AddDataObjectToTreenode(segment.H1_SIGNAL_LEVEL_MIN.AlarmLowEnabled);

                // Noise supervision subnode
                PrintTreenode noiseSupervisionNode = new PrintTreenode(ResourceManager.GetString(new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeNoise", "2762f2ca-d903-485c-9f1c-6c258c2a6466", "Noise", "Name of print node")));
                mainNode.Subnodes.Add(noiseSupervisionNode);
                printVisitor = new PrintVisitor(noiseSupervisionNode, ResourceManager);
                // Noise prints only the high side: the high alarm flag and the high warning, using
                // the value-or-flag choice.
                printVisitor.AddDataObjectToTreenode(segment.H1_NOISE_LEVEL.AlarmHighEnabled);
                if (segment.H1_NOISE_LEVEL.WarningHigh.WarningEnabled.Value) 
                    printVisitor.AddDataObjectToTreenode(segment.H1_NOISE_LEVEL.WarningHigh.Value);
                else
                    printVisitor.AddDataObjectToTreenode(segment.H1_NOISE_LEVEL.WarningHigh.WarningEnabled);

                // Jitter supervision subnode
                PrintTreenode jitterSupervisionNode = new PrintTreenode(ResourceManager.GetString(new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeJitter", "d3447bf7-9c36-409e-9a8f-92b9bbb9ff88", "Jitter Level", "Name of print node")));
                mainNode.Subnodes.Add(jitterSupervisionNode);
                printVisitor = new PrintVisitor(jitterSupervisionNode, ResourceManager);
                // Jitter has the same high-side-only layout as noise.
                printVisitor.AddDataObjectToTreenode(segment.H1_JITTER_LEVEL.AlarmHighEnabled);
                if (segment.H1_JITTER_LEVEL.WarningHigh.WarningEnabled.Value) 
                    printVisitor.AddDataObjectToTreenode(segment.H1_JITTER_LEVEL.WarningHigh.Value);
                else
                    printVisitor.AddDataObjectToTreenode(segment.H1_JITTER_LEVEL.WarningHigh.WarningEnabled);

                // Topology Settings
                PrintTreenode topologyNode = new PrintTreenode(ResourceManager.GetString(new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeTopology", "2864f2c6-9932-4a19-ba96-4127ce5daa45", "Topology Settings", "Name of print node")));
                mainNode.Subnodes.Add(topologyNode);
                printVisitor = new PrintVisitor(topologyNode, ResourceManager);
                // When IgnoreTopologySettings is true, only that flag is printed and all topology
                // details are left out. When it is false, the flag itself is not printed and the
                // six settings below are listed instead.
                if (segment.Topology.IgnoreTopologySettings.Value)
                    printVisitor.AddDataObjectToTreenode(segment.Topology.IgnoreTopologySettings);
                else
                {
                    // The order is power supply, FiBa type and count, trunk cable and length, then
                    // TOPO_OPTIONS.
                    printVisitor.AddDataObjectToTreenode(segment.Topology.PowerSupply);
                    printVisitor.AddDataObjectToTreenode(segment.Topology.FiBaType);
                    printVisitor.AddDataObjectToTreenode(segment.Topology.FiBaCount);
                    printVisitor.AddDataObjectToTreenode(segment.Topology.TrunkCable);
                    printVisitor.AddDataObjectToTreenode(segment.Topology.TrunkLength);
                    printVisitor.AddDataObjectToTreenode(segment.Topology.TOPO_OPTIONS);
                }

                // Generate Field Device sub trees
                for (int deviceIndex = 0; deviceIndex < 18; deviceIndex++)
                    GenerateFieldDevice(mainNode, segment.FDConfigured[deviceIndex], deviceIndex + 1);
            }
        }

        /// <summary>
        /// Adds a "Field Device {id}" node only when DEVICE_SET_ADDRESS is not zero, so unset slots
        /// leave no trace in the tree. The id is the slot position passed by GenerateAdmSegment
        /// (deviceIndex + 1, from 1 to 18), not a count of printed devices. For example, if slot 3
        /// has address 0, slots 2 and 4 still print as Field Device 2 and Field Device 4 with
        /// nothing between them.
        /// </summary>
        private void GenerateFieldDevice(PrintTreenode root, TBAdmFDConfiguredOfflineContainer fd, int id)
        {
            // Main Node (only if an address is set)
            if (fd.DEVICE_SET_ADDRESS.Value != 0)
            {
                PrintTreenode mainNode = new PrintTreenode(ResourceManager.GetString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeDevice", "05c9ef59-6a29-4b42-aaee-cc4a08496969", "Field Device {0}", "Name of print node", id));
                root.Subnodes.Add(mainNode);
                OfflinePrintPortBase.PrintVisitor printVisitor = new PrintVisitor(mainNode, ResourceManager);
                // The address is printed first, then the tag. The address is the same value that
                // decided whether this node exists at all.
                printVisitor.AddDataObjectToTreenode(fd.DEVICE_SET_ADDRESS);
                printVisitor.AddDataObjectToTreenode(fd.DEVICE_TAG);

                // Signal Level supervision subnode
                PrintTreenode signalLevelSupervisionNode = new PrintTreenode(ResourceManager.GetString(new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeNodeSignal", "824e40e1-ba15-47e9-acf4-b6ec3b06998f", "Signal Level", "Name of print node")));
                mainNode.Subnodes.Add(signalLevelSupervisionNode);
                printVisitor = new PrintVisitor(signalLevelSupervisionNode, ResourceManager);
                // The device signal level group uses the four-entry layout: high alarm flag, high
                // warning value or its disabled flag, low warning value or its disabled flag, low
                // alarm flag. All four come from the single SIGNAL_LEVEL record.
                printVisitor.AddDataObjectToTreenode(fd.SIGNAL_LEVEL.AlarmHighEnabled);
                if (fd.SIGNAL_LEVEL.WarningHigh.WarningEnabled.Value) 
                    printVisitor.AddDataObjectToTreenode(fd.SIGNAL_LEVEL.WarningHigh.Value);
                else
                    printVisitor.AddDataObjectToTreenode(fd.SIGNAL_LEVEL.WarningHigh.WarningEnabled);
                if (fd.SIGNAL_LEVEL.WarningLow.WarningEnabled.Value) 
                    printVisitor.AddDataObjectToTreenode(fd.SIGNAL_LEVEL.WarningLow.Value);
                else
                    printVisitor.AddDataObjectToTreenode(fd.SIGNAL_LEVEL.WarningLow.WarningEnabled);
                printVisitor.AddDataObjectToTreenode(fd.SIGNAL_LEVEL.AlarmLowEnabled);

                // Coupler Error Alarm Settings subnode
                PrintTreenode couplerErrorAlarmSettingsNode = new PrintTreenode(ResourceManager.GetString(new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeCoupler", "e02b5372-c320-4516-ac64-f6bf3fc01346", "Coupler Alarm Settings", "Name of print node")));
                mainNode.Subnodes.Add(couplerErrorAlarmSettingsNode);
                printVisitor = new PrintVisitor(couplerErrorAlarmSettingsNode, ResourceManager);
                // The coupler group prints the two members of DEVICE_COUPLER_ERROR,
                // MaintenanceRequired and OutOfSpecification, in that order.
                printVisitor.AddDataObjectToTreenode(fd.DEVICE_COUPLER_ERROR.MaintenanceRequired);
                printVisitor.AddDataObjectToTreenode(fd.DEVICE_COUPLER_ERROR.OutOfSpecification);
            }
        }

        /// <summary>
        /// Adds the "Cabinet/IO" node and fills it in a fixed order: standard parameters, binary
        /// inputs 1 to 6, temperature inputs 1 and 2, internal temperature, humidity, buzzer,
        /// relays 1 and 2, common alarm output, on/off controllers 1 to 4, and the two field
        /// diagnostic bit maps. Only the temperature input, binary input 1 and 2, and bit map
        /// sections change with parameter values.
        /// </summary>
        private void GenerateIOTBData(PrintTreenode root, TBIOOfflineContainer block)
        {
            // Main Node
            PrintTreenode mainNode = new PrintTreenode(ResourceManager.GetString("Briririx.ZenraFen.DeviceModel.Strings", "PrintIOTBNode", "caa20cd6-d29a-42b3-9882-310aeb097799", "Cabinet/IO", "Name of IOTB node in print data"));
            root.Subnodes.Add(mainNode);

            // Standard Parameters
            GenerateStandardParameters(mainNode, block);

            // Generate Binary Input nodes 1 & 2
            GenerateBinaryInput12(mainNode, block.IOParameters.BINARY_INPUT_1_SETTINGS, 1);
            // Inputs 1 and 2 use BinaryInput1SettingsRecord and the combined "Binary / Frequency
            // Input" helper. Inputs 3 to 6 use a different record type and helper, so an input
            // cannot move between the two groups by changing its number alone.
            GenerateBinaryInput12(mainNode, block.IOParameters.BINARY_INPUT_2_SETTINGS, 2);

            // Generate Binary Input nodes 3-6
            GenerateBinaryInput3456(mainNode, block.IOParameters.BINARY_INPUT_3_SETTINGS, 3);
            // Each call passes its own settings record along with the matching number used in the
            // node title.
            GenerateBinaryInput3456(mainNode, block.IOParameters.BINARY_INPUT_4_SETTINGS, 4);
            GenerateBinaryInput3456(mainNode, block.IOParameters.BINARY_INPUT_5_SETTINGS, 5);
            GenerateBinaryInput3456(mainNode, block.IOParameters.BINARY_INPUT_6_SETTINGS, 6);

            // Generate Temperature Input nodes 1 & 2
            GenerateTempInput12(mainNode, block.IOParameters.TEMP_INPUT_1_SETTINGS, 1);
            // GenerateTempInput12 titles these nodes with a second binary input number as well, as
            // shown in that method.
            GenerateTempInput12(mainNode, block.IOParameters.TEMP_INPUT_2_SETTINGS, 2);

            // Internal Temperature
            PrintTreenode internalTemperatureNode = new PrintTreenode(ResourceManager.GetString(new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeInternalTemperature", "dbef3136-7903-4c23-b24e-5ed68f5ce80f", "Internal Temperature", "Name of print node")));
            mainNode.Subnodes.Add(internalTemperatureNode);
            // Internal temperature prints UNIT followed by the usual threshold set (HI_HI_OOS,
            // HI_MR, LO_MR, LO_LO_OOS, HYSTERESIS). Humidity below prints the same thresholds
            // without a UNIT.
            OfflinePrintPortBase.PrintVisitor printVisitor = new PrintVisitor(internalTemperatureNode, ResourceManager);
            printVisitor.AddDataObjectToTreenode(block.IOParameters.TEMP_INPUT_INT_SETTINGS.UNIT);
            printVisitor.AddDataObjectToTreenode(block.IOParameters.TEMP_INPUT_INT_SETTINGS.HI_HI_OOS);
            printVisitor.AddDataObjectToTreenode(block.IOParameters.TEMP_INPUT_INT_SETTINGS.HI_MR);
            printVisitor.AddDataObjectToTreenode(block.IOParameters.TEMP_INPUT_INT_SETTINGS.LO_MR);
            printVisitor.AddDataObjectToTreenode(block.IOParameters.TEMP_INPUT_INT_SETTINGS.LO_LO_OOS);
            printVisitor.AddDataObjectToTreenode(block.IOParameters.TEMP_INPUT_INT_SETTINGS.HYSTERESIS);

            // Humidity
            PrintTreenode humidityNode = new PrintTreenode(ResourceManager.GetString(new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeHumidity", "4b0be2b4-21c9-4d53-98fc-d6a14f97698d", "Humidity Input", "Name of print node")));
            mainNode.Subnodes.Add(humidityNode);
            printVisitor = new PrintVisitor(humidityNode, ResourceManager);
            printVisitor.AddDataObjectToTreenode(block.IOParameters.HUMIDITY_INPUT_INT_SETTINGS.HI_HI_OOS);
            printVisitor.AddDataObjectToTreenode(block.IOParameters.HUMIDITY_INPUT_INT_SETTINGS.HI_MR);
            printVisitor.AddDataObjectToTreenode(block.IOParameters.HUMIDITY_INPUT_INT_SETTINGS.LO_MR);
            printVisitor.AddDataObjectToTreenode(block.IOParameters.HUMIDITY_INPUT_INT_SETTINGS.LO_LO_OOS);
            printVisitor.AddDataObjectToTreenode(block.IOParameters.HUMIDITY_INPUT_INT_SETTINGS.HYSTERESIS);

            // Buzzer
            PrintTreenode buzzerNode = new PrintTreenode(ResourceManager.GetString(new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeBuzzer", "bf61f73e-4669-48f0-8a61-908c0fb4bad2", "Buzzer", "Name of print node")));
            mainNode.Subnodes.Add(buzzerNode);
            printVisitor = new PrintVisitor(buzzerNode, ResourceManager);
            // The buzzer node lists frequency, then options.
            printVisitor.AddDataObjectToTreenode(block.IOParameters.BUZZER_SETTINGS.FREQ);
            printVisitor.AddDataObjectToTreenode(block.IOParameters.BUZZER_SETTINGS.OPTIONS);

            // Generate Relay Output nodes 1 & 2
            GenerateRelay12(mainNode, block.IOParameters.RELAY_OUTPUT_1_SETTINGS, 1);
            // Relay outputs 1 and 2 share one helper and one record type, and differ only in the
            // record and the number passed.
            GenerateRelay12(mainNode, block.IOParameters.RELAY_OUTPUT_2_SETTINGS, 2);

            // Common Alarm Output
            PrintTreenode commonAlarmOutputNode = new PrintTreenode(ResourceManager.GetString(new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeCommonAlarmOutput", "eeeb916e-8c72-4f8b-bd06-6913a1a5c00c", "Common Alarm Output", "Name of print node")));
            mainNode.Subnodes.Add(commonAlarmOutputNode);
            printVisitor = new PrintVisitor(commonAlarmOutputNode, ResourceManager);
            // The common alarm output node holds its OPTIONS entry only.
            printVisitor.AddDataObjectToTreenode(block.IOParameters.COMMON_ALARM_OUTPUT_SETTINGS.OPTIONS);

            // Generate OnOff nodes 1 - 4
            GenerateOnOff1234(mainNode, block.IOParameters.ON_OFF_SETTINGS_1, 1);
            // The four on/off controllers are built in numeric order, each from its own
            // ON_OFF_SETTINGS record.
            GenerateOnOff1234(mainNode, block.IOParameters.ON_OFF_SETTINGS_2, 2);
            GenerateOnOff1234(mainNode, block.IOParameters.ON_OFF_SETTINGS_3, 3);
            GenerateOnOff1234(mainNode, block.IOParameters.ON_OFF_SETTINGS_4, 4);

            // Map to field diagnostic MR
            PrintTreenode fdmrNode = new PrintTreenode(ResourceManager.GetString(new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeBinaryFDMRMap", "654bd1c2-c23a-44e8-b5f1-4ec3c946b858", "Map to Field Diagnostic MR", "Print node name")));
            mainNode.Subnodes.Add(fdmrNode);
            printVisitor = new PrintVisitor(fdmrNode, ResourceManager);
            // Walks every bit of FD_BINARY_MR_MAP but prints only bits whose Label value is not
            // empty. Bits without a label are left out, and if no bit has a label this node stays
            // in the tree with no entries.
            foreach (BooleanDataObject bit in block.IOParameters.FD_BINARY_MR_MAP.BitfieldBits)
                if (!bit.Label.Value.IsEmpty())
                    printVisitor.AddDataObjectToTreenode(bit);

            // Map to field diagnostic OOS
            PrintTreenode fdoosNode = new PrintTreenode(ResourceManager.GetString(new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeFDOOSMap", "8153296d-567f-434a-ae07-014bc7e923a9", "Map to Field Diagnostic OOS", "Print node name")));
            mainNode.Subnodes.Add(fdoosNode);
            printVisitor = new PrintVisitor(fdoosNode, ResourceManager);
            // Applies the same label filter to FD_BINARY_OOS_MAP. The node is added before the
            // loop, so it is printed even when every bit is skipped.
            foreach (BooleanDataObject bit in block.IOParameters.FD_BINARY_OOS_MAP.BitfieldBits)
                if (!bit.Label.Value.IsEmpty())
                    printVisitor.AddDataObjectToTreenode(bit);
        }

        /// <summary>
        /// Builds a "Binary Input {id} / Frequency Input {id}" node. The id fills both
        /// placeholders, so id 2 gives "Binary Input 2 / Frequency Input 2". TAG, OPTIONS and
        /// PORT_USAGE are always printed.
        /// </summary>
        private void GenerateBinaryInput12(PrintTreenode root, BinaryInput1SettingsRecord input, int id)
        {
            // Main Node
            PrintTreenode inputNode = new PrintTreenode(ResourceManager.GetString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeBinaryFrequencyInput", "ad1222dd-23df-45b0-becb-8844d35c37fb", "Binary Input {0} / Frequency Input {0}", "Name of print node", id));
            root.Subnodes.Add(inputNode);
            OfflinePrintPortBase.PrintVisitor printVisitor = new PrintVisitor(inputNode, ResourceManager);
            printVisitor.AddDataObjectToTreenode(input.TAG);
            printVisitor.AddDataObjectToTreenode(input.OPTIONS);

            // Port usage
            printVisitor.AddDataObjectToTreenode(input.PORT_USAGE);
            // The five supervision thresholds are printed only when PORT_USAGE is true. When it is
            // false, the node ends after PORT_USAGE.
            if (input.PORT_USAGE.Value)
            {

                // Temperature or Humidity supervision parameters
                printVisitor.AddDataObjectToTreenode(input.HI_HI_OOS);
                printVisitor.AddDataObjectToTreenode(input.HI_MR);
                printVisitor.AddDataObjectToTreenode(input.LO_MR);
                printVisitor.AddDataObjectToTreenode(input.LO_LO_OOS);
                printVisitor.AddDataObjectToTreenode(input.HYSTERESIS);
            }
        }

        /// <summary>
        /// Inputs 3 to 6 have no port usage switch, so their node always shows exactly TAG, OPTIONS
        /// and BINARYOPTIONS.
        /// </summary>
        private void GenerateBinaryInput3456(PrintTreenode root, BinaryInput3SettingsRecord input, int id)
        {
            // Main Node
            PrintTreenode inputNode = new PrintTreenode(ResourceManager.GetString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeBinaryInput", "53b671bd-7648-47b5-8b40-e99ed754c3a2", "Binary Input {0}", "Name of print node", id));
            root.Subnodes.Add(inputNode);
            OfflinePrintPortBase.PrintVisitor printVisitor = new PrintVisitor(inputNode, ResourceManager);
            printVisitor.AddDataObjectToTreenode(input.TAG);
            printVisitor.AddDataObjectToTreenode(input.OPTIONS);
            printVisitor.AddDataObjectToTreenode(input.BINARYOPTIONS);
        }

        /// <summary>
        /// Titles the node with two numbers: id, and id + 6 for the binary input. For example, id 1
        /// gives "Temperature Input 1 / Binary Input 7" and id 2 gives "Temperature Input 2 /
        /// Binary Input 8". TAG, BINARYOPTIONS and PORT_USAGE are always printed.
        /// </summary>
        private void GenerateTempInput12(PrintTreenode root, TempInputSettingsRecord input, int id)
        {
            // Main Node
            PrintTreenode inputNode = new PrintTreenode(ResourceManager.GetString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeTempInput", "38697741-b117-47b0-9e3d-3ceff5a7f3be", "Temperature Input {0} / Binary Input {1}", "Name of print node", id, id + 6));
            root.Subnodes.Add(inputNode);
            OfflinePrintPortBase.PrintVisitor printVisitor = new PrintVisitor(inputNode, ResourceManager);
            printVisitor.AddDataObjectToTreenode(input.TAG);
            printVisitor.AddDataObjectToTreenode(input.BINARYOPTIONS);

            // Port usage
            printVisitor.AddDataObjectToTreenode(input.PORT_USAGE);
            // Unlike GenerateBinaryInput12, this condition is negated. UNIT and the five
            // thresholds are printed only when PORT_USAGE is false, and are left out when it is
            // true.
            if (!input.PORT_USAGE.Value)
            {

                // Temperature or Humidity supervision parameters
                printVisitor.AddDataObjectToTreenode(input.UNIT);
                printVisitor.AddDataObjectToTreenode(input.HI_HI_OOS);
                printVisitor.AddDataObjectToTreenode(input.HI_MR);
                printVisitor.AddDataObjectToTreenode(input.LO_MR);
                printVisitor.AddDataObjectToTreenode(input.LO_LO_OOS);
                printVisitor.AddDataObjectToTreenode(input.HYSTERESIS);
            }
        }

        /// <summary>
        /// Each relay node prints TAG, then OPTIONS, with id filled into the "Relay Output {0}"
        /// title.
        /// </summary>
        private void GenerateRelay12(PrintTreenode root, RelayOutputSettingsRecord input, int id)
        {
            // Main Node
            PrintTreenode outputNode = new PrintTreenode(ResourceManager.GetString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeRelayOutput", "717a4eae-b370-4363-9466-fa1073f2ffad", "Relay Output {0}", "Name of print node", id));
            root.Subnodes.Add(outputNode);
            OfflinePrintPortBase.PrintVisitor printVisitor = new PrintVisitor(outputNode, ResourceManager);
            printVisitor.AddDataObjectToTreenode(input.TAG);
            printVisitor.AddDataObjectToTreenode(input.OPTIONS);
        }

        /// <summary>
        /// Prints the controller's INPUT, ON_LEVEL, OFF_LEVEL and OPTIONS in that order under
        /// "On/Off Controller {id}".
        /// </summary>
        private void GenerateOnOff1234(PrintTreenode root, ON_OFF_SETTINGS_Record input, int id)
        {
            // Main Node
            PrintTreenode onOffNode = new PrintTreenode(ResourceManager.GetString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeOnOff", "1126e95c-5ad5-4156-affe-3ffd1cf69fb0", "On/Off Controller {0}", "Name of print node", id));
            root.Subnodes.Add(onOffNode);
            OfflinePrintPortBase.PrintVisitor printVisitor = new PrintVisitor(onOffNode, ResourceManager);
            printVisitor.AddDataObjectToTreenode(input.INPUT);
            printVisitor.AddDataObjectToTreenode(input.ON_LEVEL);
            printVisitor.AddDataObjectToTreenode(input.OFF_LEVEL);
            printVisitor.AddDataObjectToTreenode(input.OPTIONS);
        }

        /// <summary>
        /// Shared by all three block builders, each of which passes its container as an
        /// FFOfflineBlock. It adds a "Standard Parameters" node holding the block identity fields,
        /// plus a nested "Block Mode" node. It is called straight after each block's main node is
        /// attached, so this node is always the first child of its block.
        /// </summary>
        private void GenerateStandardParameters(PrintTreenode root, FFOfflineBlock block)
        {
            // Main Node
            PrintTreenode mainNode = new PrintTreenode(ResourceManager.GetString("Briririx.ZenraFen.DeviceModel.Strings", "PrintStandardParametersNode", "18bd2f19-6010-4d3d-99f4-f3c8bbef60dc", "Standard Parameters", "Node name for standard parameters"));
            root.Subnodes.Add(mainNode);
            OfflinePrintPortBase.PrintVisitor printVisitor = new PrintVisitor(mainNode, ResourceManager);
            // The identity fields are printed in the order BLOCK_TAG, TAG_DESC, STRATEGY,
            // ALERT_KEY.
            printVisitor.AddDataObjectToTreenode(block.BLOCK_TAG);
            printVisitor.AddDataObjectToTreenode(block.TAG_DESC);
            printVisitor.AddDataObjectToTreenode(block.STRATEGY);
            printVisitor.AddDataObjectToTreenode(block.ALERT_KEY);

            // Block Mode
            PrintTreenode blockModeNode = new PrintTreenode(ResourceManager.GetString(new LocalizedString("Briririx.ZenraFen.DeviceModel.Strings", "PrintNodeBlockMode", "43dc0ffa-ad60-466e-a99e-195bf936d433", "Block Mode", "Print node name")));
            mainNode.Subnodes.Add(blockModeNode);
            printVisitor = new PrintVisitor(blockModeNode, ResourceManager);
            // Block Mode prints TARGET, NORMAL and PERMITTED. NORMAL is the value GenerateAdmData
            // checks against 128 to decide whether an ADM block gets its System and segment
            // subtrees.
            printVisitor.AddDataObjectToTreenode(block.MODE_BLK.TARGET);
            printVisitor.AddDataObjectToTreenode(block.MODE_BLK.NORMAL);
            printVisitor.AddDataObjectToTreenode(block.MODE_BLK.PERMITTED);
        }

        #endregion
    }
}
