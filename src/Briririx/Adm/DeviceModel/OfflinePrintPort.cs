/*
 * Turns an offline system device model into a localized print tree: a root node, then system-level
 * sections, then one subtree per segment covering its limits, topology and configured field
 * devices. The class is built on a new SystemOfflineSession passed to its base, and GetPrintData
 * drives the output by reading the model through the Dataset property and passing it to two
 * private helpers. Every section is built the same way: create a titled PrintTreenode, attach it
 * to its parent, bind a new PrintVisitor to it, then add data objects in the order they should
 * print. Titles come from ResourceManager.GetString with a resource key, an English default text
 * and a description. The order of Add calls and visitor calls is the print order, so moving a line
 * moves the row or section in the output.
 */
using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using PrireLin.DataTypes;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Services.Application.DataAccess.PrintService;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using Briririx.Adm.DeviceModel.Container.DmaSegment;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Offline Print Port- and Logic-Implementation
    /// </summary>
    [ProvidedServiceAttribute(typeof(PrireLin.Services.Application.DataAccess.PrintService.IPrintServer), typeof(PrireLin.Services.Application.DataAccess.PrintService.IPrintClient))]
    public class OfflinePrintPort : OfflinePrintPortBase
    {
        /// <summary>
        /// ctor
        /// </summary>
        public OfflinePrintPort()
            : base(new SystemOfflineSession())
        {
        }


        /// <summary>
        /// Dataset casted as a Device Model
        /// </summary>
        public SystemOfflineDeviceModel Dataset
        {
            // The getter caches nothing, so each access reads ModuleDataset.DataObjectContainer
            // again. The loop in GetPrintData reads it several times per segment.
            get
            {
                // The as cast yields null instead of throwing when the container is some other
                // type. GetPrintData and both helpers use the result without a null check, so they
                // need the module's container to be a SystemOfflineDeviceModel.
                return this.ModuleDataset.DataObjectContainer as SystemOfflineDeviceModel;
            }
        }

        /// <summary>
        /// Standard print method (without arguments)
        /// </summary>
        /// <returns>the root node of the print data</returns>
        public override PrintTreenode GetPrintData()
        {
            // The root title is looked up by key with its default text and description. Every
            // PrintTreenode in this class receives false as its second constructor argument.
            PrintTreenode root = new PrintTreenode(base.ResourceManager.GetString("Briririx.Adm.DeviceModel", "Print_Topnode", "fda8916b-3005-4ab0-bb41-c840d4ecc66d", "Parameter", "Name of the top node in print output", new object[0]), false);
            // System sections are added before the segment loop runs, so in the output they come
            // before every segment subtree.
            this.GenerateSystemData(root, this.Dataset);
            // Segments print in array order, and the zero-based index is passed on for the title:
            // Segment_[0] becomes "Segment 1" and Segment_[3] becomes "Segment 4". An empty array
            // gives a tree that holds only the system sections.
            for (int i = 0; i < this.Dataset.Segment_.Length; i++)
                this.GenerateSegmentData(root, this.Dataset.Segment_[i], i); 
            // The instance keeps no state between calls, so each call builds a new tree from the
            // model's current values.
            return root;
        }

        /// <summary>
        /// Generate the print data of the system data
        /// </summary>
        /// <param name="root">the root node</param>
        /// <param name="dm">the device model</param>
        private void GenerateSystemData(PrintTreenode root, SystemOfflineDeviceModel dm)
        {
            // General
            PrintTreenode generaltreenode = new PrintTreenode(base.ResourceManager.GetString("Briririx.Adm.DeviceModel", "Print_GeneralNode", "e11cbc1f-23f2-4474-94fe-2c555b5669ad", "General", "Print node", new object[0]), false);
            // The order of the Add calls on root sets the order of the system sections: General,
            // Motherboard Information, Primary Supply Voltage, then Secondary Supply Voltage.
            root.Subnodes.Add(generaltreenode);
            // A visitor is constructed with the node it fills, so each section creates a new one.
            // Adding a row without first reassigning visitor would put that row in the previous
            // section.
            PrintVisitor visitor = new PrintVisitor(generaltreenode, base.ResourceManager);

            // Rows in a section appear in call order. Here that is the tag, the Modbus address,
            // the fieldbus type and the history period, followed by the commissioning date.
            visitor.AddDataObjectToTreenode(dm.General.Tag);
            visitor.AddDataObjectToTreenode(dm.CommInformation.MODBUS_ADDRESS);
            visitor.AddDataObjectToTreenode(dm.Management.C_FIELDBUS_TYPE);
            visitor.AddDataObjectToTreenode(dm.Management.C_HISTORY_PERIOD);

            // A commissioning date equal to its Default counts as not set. In that case the row is
            // built by hand from the date's own localized label, unit and help text, with two null
            // fields and a localized "Not commissioned" value in place of the placeholder date.
            // Any other value goes through the visitor and prints the real date.
            if (dm.General.RAW_DATA.COMMISSIONING_DATE.Value != dm.General.RAW_DATA.COMMISSIONING_DATE.Default)
                visitor.AddDataObjectToTreenode(dm.General.RAW_DATA.COMMISSIONING_DATE);
            else
                generaltreenode.Parameters.Add(new PrintParameterDescription(base.ResourceManager.GetString(dm.General.RAW_DATA.COMMISSIONING_DATE.Label.Value),
                                                                             base.ResourceManager.GetString(dm.General.RAW_DATA.COMMISSIONING_DATE.Unit.Value),
                                                                             base.ResourceManager.GetString(dm.General.RAW_DATA.COMMISSIONING_DATE.Help.Value),
                                                                             null, null,
                                                                             new StringValue(base.ResourceManager.GetString("Briririx.Adm.DeviceModel", "Print_NotCommissioned", "badf9fb4-4163-4fb8-bfdf-78a15d50bf7c", "Not commissioned", "Substitute text instead of a fake date", new object[0]))));

            // Motherboard Information
            PrintTreenode mobonode = new PrintTreenode(base.ResourceManager.GetString("Briririx.Adm.DeviceModel", "Print_MoBoInfoNode", "791386ec-72cb-411b-bbb8-7dc122f776c9", "Motherboard Information", "Print node title", new object[0]), false);
            // The motherboard section holds only two rows: the board type and the on/off switch of
            // the board configuration mismatch alarm.
            root.Subnodes.Add(mobonode);
            visitor = new PrintVisitor(mobonode, base.ResourceManager);
            visitor.AddDataObjectToTreenode(dm.Board.C_EXT_BOARD_TYPE);
            // This switch uses the two-argument overload and passes the alarm config's label as a
            // plain string (Label.Value). The supply rows below instead pass label objects.
            visitor.AddDataObjectToTreenode(dm.Board.A_EXT_BOARD_CFG_MISMATCH.AlarmConfig.ALARM_ON_OFF, dm.Board.A_EXT_BOARD_CFG_MISMATCH.AlarmConfig.Label.Value);

            // Primary Supply Voltage
            PrintTreenode supplyvoltage = new PrintTreenode(base.ResourceManager.GetString("Briririx.Adm.DeviceModel", "Print_PriSupplyNode", "a17751ef-60cb-474f-93be-1c262a82eb07", "Primary Supply Voltage", "Print node title", new object[0]), false);
            // Both supply sections share one layout: four limits, each followed by its switch,
            // then one hysteresis.
            root.Subnodes.Add(supplyvoltage);
            visitor = new PrintVisitor(supplyvoltage, base.ResourceManager);
            // Each limit row is followed by a call for its on/off switch. That call passes the
            // limit's label first and the switch's own label second. The sequence is alarm high,
            // alarm low, warning high, warning low.
            visitor.AddDataObjectToTreenode(dm.SupplyVoltage.U_PWR_PRI.AlarmHighLimit);
            visitor.AddDataObjectToTreenode(dm.SupplyVoltage.U_PWR_PRI.AlarmHighConfig.ALARM_ON_OFF
                                          , dm.SupplyVoltage.U_PWR_PRI.AlarmHighLimit.Label
                                          , dm.SupplyVoltage.U_PWR_PRI.AlarmHighConfig.ALARM_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(dm.SupplyVoltage.U_PWR_PRI.AlarmLowLimit);
            visitor.AddDataObjectToTreenode(dm.SupplyVoltage.U_PWR_PRI.AlarmLowConfig.ALARM_ON_OFF
                                          , dm.SupplyVoltage.U_PWR_PRI.AlarmLowLimit.Label
                                          , dm.SupplyVoltage.U_PWR_PRI.AlarmLowConfig.ALARM_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(dm.SupplyVoltage.U_PWR_PRI.WarningHighLimit);
            // Warning switches are read from AlarmHighConfig and AlarmLowConfig, the same config
            // objects that hold the alarm switches. The model shown has no separate warning
            // config.
            visitor.AddDataObjectToTreenode(dm.SupplyVoltage.U_PWR_PRI.AlarmHighConfig.WARNING_ON_OFF
                                          , dm.SupplyVoltage.U_PWR_PRI.WarningHighLimit.Label
                                          , dm.SupplyVoltage.U_PWR_PRI.AlarmHighConfig.WARNING_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(dm.SupplyVoltage.U_PWR_PRI.WarningLowLimit);
            visitor.AddDataObjectToTreenode(dm.SupplyVoltage.U_PWR_PRI.AlarmLowConfig.WARNING_ON_OFF
                                          , dm.SupplyVoltage.U_PWR_PRI.WarningLowLimit.Label
                                          , dm.SupplyVoltage.U_PWR_PRI.AlarmLowConfig.WARNING_ON_OFF.Label);
            // Hysteresis is printed once per measured value, after all of its limits, not once per
            // limit.
            visitor.AddDataObjectToTreenode(dm.SupplyVoltage.U_PWR_PRI.Hysteresis);

            // Secondary Supply Voltage
            PrintTreenode suppvoltnode = new PrintTreenode(base.ResourceManager.GetString("Briririx.Adm.DeviceModel", "Print_SecSupplyNode", "b0ea57b9-a6fe-452b-bfb6-82182a1eca92", "Secondary Supply Voltage", "Print node title", new object[0]), false);
            // The secondary section mirrors the primary one field for field but reads U_PWR_SEC
            // instead of U_PWR_PRI. Keep the two blocks in step when editing either.
            root.Subnodes.Add(suppvoltnode);
            visitor = new PrintVisitor(suppvoltnode, base.ResourceManager);
            visitor.AddDataObjectToTreenode(dm.SupplyVoltage.U_PWR_SEC.AlarmHighLimit);
            visitor.AddDataObjectToTreenode(dm.SupplyVoltage.U_PWR_SEC.AlarmHighConfig.ALARM_ON_OFF
                                          , dm.SupplyVoltage.U_PWR_SEC.AlarmHighLimit.Label
                                          , dm.SupplyVoltage.U_PWR_SEC.AlarmHighConfig.ALARM_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(dm.SupplyVoltage.U_PWR_SEC.AlarmLowLimit);
            visitor.AddDataObjectToTreenode(dm.SupplyVoltage.U_PWR_SEC.AlarmLowConfig.ALARM_ON_OFF
                                          , dm.SupplyVoltage.U_PWR_SEC.AlarmLowLimit.Label
                                          , dm.SupplyVoltage.U_PWR_SEC.AlarmLowConfig.ALARM_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(dm.SupplyVoltage.U_PWR_SEC.WarningHighLimit);
            visitor.AddDataObjectToTreenode(dm.SupplyVoltage.U_PWR_SEC.AlarmHighConfig.WARNING_ON_OFF
                                          , dm.SupplyVoltage.U_PWR_SEC.WarningHighLimit.Label
                                          , dm.SupplyVoltage.U_PWR_SEC.AlarmHighConfig.WARNING_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(dm.SupplyVoltage.U_PWR_SEC.WarningLowLimit);
            visitor.AddDataObjectToTreenode(dm.SupplyVoltage.U_PWR_SEC.AlarmLowConfig.WARNING_ON_OFF
                                          , dm.SupplyVoltage.U_PWR_SEC.WarningLowLimit.Label
                                          , dm.SupplyVoltage.U_PWR_SEC.AlarmLowConfig.WARNING_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(dm.SupplyVoltage.U_PWR_SEC.Hysteresis);
        }

        /// <summary>
        /// Generate the print data of the segments
        /// </summary>
        /// <param name="root">the root node</param>
        /// <param name="segment">the segmentmodel</param>
        /// <param name="segmentNumber">the number of the segment</param>
        private void GenerateSegmentData(PrintTreenode root, SegmentOfflineDeviceModelContainer segment, Int32 segmentNumber)
        {
            // segment
            PrintVisitor visitor;
            // The localized pattern carries a {0} placeholder that string.Format fills with the
            // one-based number, so segmentNumber 2 gives "Segment 3" with the default text. A
            // translation without the placeholder drops the number, and one that uses {1} or
            // higher makes string.Format throw a FormatException.
            PrintTreenode segmenttreenode = new PrintTreenode(string.Format(base.ResourceManager.GetString("Briririx.Adm.DeviceModel", "Print_SegmentNode", "aec5f2b0-bbbe-4768-a19f-713a8c61c0a9", "Segment {0}", "Print node title", new object[0]), segmentNumber + 1), false);
            // The segment node is attached to root first, and its sub-sections are then attached
            // to it in the order this method creates them.
            root.Subnodes.Add(segmenttreenode);

            // Segment General
            PrintTreenode sgtreenode = new PrintTreenode(base.ResourceManager.GetString("Briririx.Adm.DeviceModel", "Print_SegmentGeneralNode", "667aff5a-21e7-4226-8005-d3c4908ef1df", "General", "Print node title", new object[0]), false);
            segmenttreenode.Subnodes.Add(sgtreenode);
            // visitor is declared without a value above, first assigned here, and then reassigned
            // for each later sub-section of the segment.
            visitor = new PrintVisitor(sgtreenode, base.ResourceManager);

            // The segment's General section lists the tag and the enable flag, then the
            // commissioning date.
            visitor.AddDataObjectToTreenode(segment.General.Tag);
            visitor.AddDataObjectToTreenode(segment.General.C_H1_ENABLE);
            // The same rule applies as for the system date: a value equal to Default prints "Not
            // commissioned" instead. The segment uses its own resource entry for that text.
            if (segment.General.RAW_DATA.COMMISSIONING_DATE.Value != segment.General.RAW_DATA.COMMISSIONING_DATE.Default)
                visitor.AddDataObjectToTreenode(segment.General.RAW_DATA.COMMISSIONING_DATE);
            else
                sgtreenode.Parameters.Add(new PrintParameterDescription(base.ResourceManager.GetString(segment.General.RAW_DATA.COMMISSIONING_DATE.Label.Value),
                                                                             base.ResourceManager.GetString(segment.General.RAW_DATA.COMMISSIONING_DATE.Unit.Value),
                                                                             base.ResourceManager.GetString(segment.General.RAW_DATA.COMMISSIONING_DATE.Help.Value),
                                                                             null, null,
                                                                             new StringValue(base.ResourceManager.GetString("Briririx.Adm.DeviceModel", "Print_NotCommissioned", "6cd7247b-4f71-4346-bfe3-b814535cfd64", "Not commissioned", "Substitute text instead of a fake date", new object[0]))));

            // The unknown-node entry prints its warning switch, and the missing-node entry below
            // prints its alarm switch. Both pass a fixed localized title where the limit label
            // goes elsewhere, because AlarmConfig here has no limit to take a label from.
            visitor.AddDataObjectToTreenode(segment.Alarms.H1_LL_NODE_UNKNOWN.AlarmConfig.WARNING_ON_OFF
                                          , new LocalizedStringValue("Briririx.Adm.DeviceModel", "Print_UnconfActiveDeviceNode", "180f227e-95d1-4b21-97f8-729b449541b9", "Unconfigured Active Devices", "Print node title", new object[0])
                                          , segment.Alarms.H1_LL_NODE_UNKNOWN.AlarmConfig.Label);
            visitor.AddDataObjectToTreenode(segment.Alarms.H1_LL_NODE_MISSING.AlarmConfig.ALARM_ON_OFF
                                          , new LocalizedStringValue("Briririx.Adm.DeviceModel", "Print_InactConfiguredNode", "939932bf-6963-4e86-b761-67d45502d1db", "Inactive Configured Devices", "Print node title", new object[0])
                                          , segment.Alarms.H1_LL_NODE_MISSING.AlarmConfig.Label);

            // Module A
            PrintTreenode modtreenode = new PrintTreenode(base.ResourceManager.GetString("Briririx.Adm.DeviceModel", "Print_ModuleANode", "147ce938-6c9f-41ee-bbc7-89e87a763f2a", "Module A", "Print node title", new object[0]), false);
            // modtreenode is reused for Module A, Module B and Module Mismatch. Each node is
            // attached to the segment before the variable is reassigned, so all three stay in the
            // tree.
            segmenttreenode.Subnodes.Add(modtreenode);
            visitor = new PrintVisitor(modtreenode, base.ResourceManager);
            visitor.AddDataObjectToTreenode(segment.Module.C_H1_MODULE_TYPE_A);
            // The module mismatch switch uses the two-argument overload with the config label. The
            // failure switch below passes a fixed localized title plus the config label.
            visitor.AddDataObjectToTreenode(segment.Module.A_H1_MODULE_MISMATCH_A.AlarmConfig.ALARM_ON_OFF
                                          , segment.Module.A_H1_MODULE_MISMATCH_A.AlarmConfig.Label);
            visitor.AddDataObjectToTreenode(segment.Module.A_H1_MODULE_FAILURE_A.AlarmConfig.ALARM_ON_OFF
                                          , new LocalizedStringValue("Briririx.Adm.DeviceModel", "Print_ModuleAFailure", "9dd6b8d2-83d5-4993-af76-0513387a7be8", "Module A Failure", "Print node title", new object[0])
                                          , segment.Module.A_H1_MODULE_FAILURE_A.AlarmConfig.Label);

            // Module B
            modtreenode = new PrintTreenode(base.ResourceManager.GetString("Briririx.Adm.DeviceModel", "Print_ModuleBNode", "2fcfb0b9-99ac-4cbb-ac0a-b95812d100ff", "Module B", "Print node title", new object[0]), false);
            // Module B repeats Module A's three rows, reading the _B fields in place of the _A
            // fields.
            segmenttreenode.Subnodes.Add(modtreenode);
            visitor = new PrintVisitor(modtreenode, base.ResourceManager);
            visitor.AddDataObjectToTreenode(segment.Module.C_H1_MODULE_TYPE_B);
            visitor.AddDataObjectToTreenode(segment.Module.A_H1_MODULE_MISMATCH_B.AlarmConfig.ALARM_ON_OFF
                                          , segment.Module.A_H1_MODULE_MISMATCH_B.AlarmConfig.Label);
            visitor.AddDataObjectToTreenode(segment.Module.A_H1_MODULE_FAILURE_B.AlarmConfig.ALARM_ON_OFF
                                          , new LocalizedStringValue("Briririx.Adm.DeviceModel", "Print_ModuleBFailure", "bbb6b8ab-ea3d-46fd-84e4-b1731cfda7d9", "Module B Failure", "Print node title", new object[0])
                                          , segment.Module.A_H1_MODULE_FAILURE_B.AlarmConfig.Label);

            // Module Mismatch
            modtreenode = new PrintTreenode(base.ResourceManager.GetString("Briririx.Adm.DeviceModel", "Print_ModuleMismatchNode", "42f332c5-2f36-4113-a497-6a2661003adb", "Module Mismatch", "Print node title", new object[0]), false);
            // Module Mismatch gets its own node with a single row: the A_H1_MODULE_MISMATCH alarm
            // switch. This is separate from the per-module switches in A and B.
            segmenttreenode.Subnodes.Add(modtreenode);
            visitor = new PrintVisitor(modtreenode, base.ResourceManager);
            visitor.AddDataObjectToTreenode(segment.Module.A_H1_MODULE_MISMATCH.AlarmConfig.ALARM_ON_OFF
                                          , segment.Module.A_H1_MODULE_MISMATCH.AlarmConfig.Label);

            // Supply Voltage
            PrintTreenode supplynode = new PrintTreenode(base.ResourceManager.GetString("Briririx.Adm.DeviceModel", "Print_SegmentSupplyNode", "03b44fa4-b8f4-41a9-bd71-a88a10d1a875", "Supply Voltage", "Print node title", new object[0]), false);
            segmenttreenode.Subnodes.Add(supplynode);
            visitor = new PrintVisitor(supplynode, base.ResourceManager);
            // The segment supply voltage uses the full pattern, in the same order as the system
            // supply sections: alarm high, alarm low, warning high, warning low, each with its
            // switch, then hysteresis.
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_U.AlarmHighLimit);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_U.AlarmHighConfig.ALARM_ON_OFF
                                          , segment.MeasuredData.H1_U.AlarmHighLimit.Label
                                          , segment.MeasuredData.H1_U.AlarmHighConfig.ALARM_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_U.AlarmLowLimit);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_U.AlarmLowConfig.ALARM_ON_OFF
                                          , segment.MeasuredData.H1_U.AlarmLowLimit.Label
                                          , segment.MeasuredData.H1_U.AlarmLowConfig.ALARM_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_U.WarningHighLimit);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_U.AlarmHighConfig.WARNING_ON_OFF
                                          , segment.MeasuredData.H1_U.WarningHighLimit.Label
                                          , segment.MeasuredData.H1_U.AlarmHighConfig.WARNING_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_U.WarningLowLimit);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_U.AlarmLowConfig.WARNING_ON_OFF
                                          , segment.MeasuredData.H1_U.WarningLowLimit.Label
                                          , segment.MeasuredData.H1_U.AlarmLowConfig.WARNING_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_U.Hysteresis);

            // Current Sensor
            PrintTreenode sensornode = new PrintTreenode(base.ResourceManager.GetString("Briririx.Adm.DeviceModel", "Print_CurrentNode", "ea4e6027-a45e-40ef-a3c7-64097d81ac29", "Current", "Print node title", new object[0]), false);
            segmenttreenode.Subnodes.Add(sensornode);
            visitor = new PrintVisitor(sensornode, base.ResourceManager);
            // For H1_I only the warning limits and their switches are printed, followed by
            // hysteresis. No alarm limit is added for current.
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_I.WarningHighLimit);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_I.AlarmHighConfig.WARNING_ON_OFF
                                          , segment.MeasuredData.H1_I.WarningHighLimit.Label
                                          , segment.MeasuredData.H1_I.AlarmHighConfig.WARNING_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_I.WarningLowLimit);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_I.AlarmLowConfig.WARNING_ON_OFF
                                          , segment.MeasuredData.H1_I.WarningLowLimit.Label
                                          , segment.MeasuredData.H1_I.AlarmLowConfig.WARNING_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_I.Hysteresis);

            // Unbalance
            PrintTreenode unbalancenode = new PrintTreenode(base.ResourceManager.GetString("Briririx.Adm.DeviceModel", "Print_UnbalanceNode", "fe3db604-2ee5-463b-92fe-9d7109a0b324", "Unbalance", "Print node title", new object[0]), false);
            segmenttreenode.Subnodes.Add(unbalancenode);
            visitor = new PrintVisitor(unbalancenode, base.ResourceManager);
            // Unbalance follows the full four-limit pattern with hysteresis.
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_DC_UNBALANCE.AlarmHighLimit);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_DC_UNBALANCE.AlarmHighConfig.ALARM_ON_OFF
                                          , segment.MeasuredData.H1_DC_UNBALANCE.AlarmHighLimit.Label
                                          , segment.MeasuredData.H1_DC_UNBALANCE.AlarmHighConfig.ALARM_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_DC_UNBALANCE.AlarmLowLimit);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_DC_UNBALANCE.AlarmLowConfig.ALARM_ON_OFF
                                          , segment.MeasuredData.H1_DC_UNBALANCE.AlarmLowLimit.Label
                                          , segment.MeasuredData.H1_DC_UNBALANCE.AlarmLowConfig.ALARM_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_DC_UNBALANCE.WarningHighLimit);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_DC_UNBALANCE.AlarmHighConfig.WARNING_ON_OFF
                                          , segment.MeasuredData.H1_DC_UNBALANCE.WarningHighLimit.Label
                                          , segment.MeasuredData.H1_DC_UNBALANCE.AlarmHighConfig.WARNING_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_DC_UNBALANCE.WarningLowLimit);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_DC_UNBALANCE.AlarmLowConfig.WARNING_ON_OFF
                                          , segment.MeasuredData.H1_DC_UNBALANCE.WarningLowLimit.Label
                                          , segment.MeasuredData.H1_DC_UNBALANCE.AlarmLowConfig.WARNING_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_DC_UNBALANCE.Hysteresis);


            // Minimum Signal Level
            PrintTreenode minsiglevelnode = new PrintTreenode(base.ResourceManager.GetString("Briririx.Adm.DeviceModel", "Print_SegmentMinSigLevel", "1c58daa6-293c-4d64-b236-895de04084a9", "Minimum Signal Level", "Print node title", new object[0]), false);
            segmenttreenode.Subnodes.Add(minsiglevelnode);
            visitor = new PrintVisitor(minsiglevelnode, base.ResourceManager);
            // Minimum signal level covers only the low side: alarm low and warning low with their
            // switches, then hysteresis. The maximum section below is its mirror and covers only
            // the high side.
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLowLimit);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLowConfig.ALARM_ON_OFF
                                          , segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLowLimit.Label
                                          , segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLowConfig.ALARM_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.WarningLowLimit);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLowConfig.WARNING_ON_OFF
                                          , segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.WarningLowLimit.Label
                                          , segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLowConfig.WARNING_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.Hysteresis);

            // Maximum Signal
            PrintTreenode maxsiglevelnode = new PrintTreenode(base.ResourceManager.GetString("Briririx.Adm.DeviceModel", "Print_SegmentMaxSignal", "7111c076-b0a7-4965-aca7-daa1a1ca76fe", "Maximum Signal Level", "Print node title", new object[0]), false);
            segmenttreenode.Subnodes.Add(maxsiglevelnode);
            visitor = new PrintVisitor(maxsiglevelnode, base.ResourceManager);
            // Only the high limits of H1_SIGNAL_LEVEL_MAX are printed.
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.AlarmHighLimit);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.AlarmHighConfig.ALARM_ON_OFF
                                          , segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.AlarmHighLimit.Label
                                          , segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.AlarmHighConfig.ALARM_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.WarningHighLimit);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.AlarmHighConfig.WARNING_ON_OFF
                                          , segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.WarningHighLimit.Label
                                          , segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.AlarmHighConfig.WARNING_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.Hysteresis);

            // Noise Level
            PrintTreenode noiselevelnode = new PrintTreenode(base.ResourceManager.GetString("Briririx.Adm.DeviceModel", "Print_SegmentNoiseNode", "bbaefd6e-c8b2-4dcc-bb11-46385de96b5b", "Noise Level", "Print node title", new object[0]), false);
            segmenttreenode.Subnodes.Add(noiselevelnode);
            visitor = new PrintVisitor(noiselevelnode, base.ResourceManager);
            // Noise level, like jitter below, prints only the high alarm and warning limits with
            // their switches, then hysteresis.
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_NOISE_LEVEL.AlarmHighLimit);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_NOISE_LEVEL.AlarmHighConfig.ALARM_ON_OFF
                                          , segment.MeasuredData.H1_NOISE_LEVEL.AlarmHighLimit.Label
                                          , segment.MeasuredData.H1_NOISE_LEVEL.AlarmHighConfig.ALARM_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_NOISE_LEVEL.WarningHighLimit);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_NOISE_LEVEL.AlarmHighConfig.WARNING_ON_OFF
                                          , segment.MeasuredData.H1_NOISE_LEVEL.WarningHighLimit.Label
                                          , segment.MeasuredData.H1_NOISE_LEVEL.AlarmHighConfig.WARNING_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_NOISE_LEVEL.Hysteresis);

            // Jitter Level
            PrintTreenode jitterlevelnode = new PrintTreenode(base.ResourceManager.GetString("Briririx.Adm.DeviceModel", "Print_SegmentJitterNode", "05fbd026-2029-44c7-995b-3533dee9f8f9", "Jitter Level", "Print node title", new object[0]), false);
            segmenttreenode.Subnodes.Add(jitterlevelnode);
            visitor = new PrintVisitor(jitterlevelnode, base.ResourceManager);
            // Jitter level repeats the noise level layout with the H1_JITTER_LEVEL fields.
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_JITTER_LEVEL.AlarmHighLimit);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_JITTER_LEVEL.AlarmHighConfig.ALARM_ON_OFF
                                          , segment.MeasuredData.H1_JITTER_LEVEL.AlarmHighLimit.Label
                                          , segment.MeasuredData.H1_JITTER_LEVEL.AlarmHighConfig.ALARM_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_JITTER_LEVEL.WarningHighLimit);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_JITTER_LEVEL.AlarmHighConfig.WARNING_ON_OFF
                                          , segment.MeasuredData.H1_JITTER_LEVEL.WarningHighLimit.Label
                                          , segment.MeasuredData.H1_JITTER_LEVEL.AlarmHighConfig.WARNING_ON_OFF.Label);
            visitor.AddDataObjectToTreenode(segment.MeasuredData.H1_JITTER_LEVEL.Hysteresis);

            // Topology
            PrintTreenode topologynode = new PrintTreenode(base.ResourceManager.GetString("Briririx.Adm.DeviceModel", "Print_Topology", "3ef0903c-64da-4f26-9670-3f14a2dfc06e", "Topology", "Print Label", new object[0]), false);
            segmenttreenode.Subnodes.Add(topologynode);
            visitor = new PrintVisitor(topologynode, base.ResourceManager);
            // When IgnoreTopologySettings is true, only that flag is printed and every other
            // topology value is left out, whatever it holds.
            if (segment.General.RAW_DATA.IgnoreTopologySettings.Value)
                visitor.AddDataObjectToTreenode(segment.General.RAW_DATA.IgnoreTopologySettings);
            else
            {
                // In this branch, PowerSupply, FiBaType, TrunkCable and TrunkLength are always
                // printed, in that order.
                visitor.AddDataObjectToTreenode(segment.General.RAW_DATA.PowerSupply);
                visitor.AddDataObjectToTreenode(segment.General.RAW_DATA.FiBaType);
                // FiBaCount and TrunkResistance are printed only when their IsApplicable is true.
                // Otherwise they are skipped without leaving a row.
                if (segment.General.RAW_DATA.FiBaCount.IsApplicable)
                    visitor.AddDataObjectToTreenode(segment.General.RAW_DATA.FiBaCount);
                visitor.AddDataObjectToTreenode(segment.General.RAW_DATA.TrunkCable);
                visitor.AddDataObjectToTreenode(segment.General.RAW_DATA.TrunkLength);
                if (segment.General.RAW_DATA.TrunkResistance.IsApplicable)
                    visitor.AddDataObjectToTreenode(segment.General.RAW_DATA.TrunkResistance);
            }

            // Segment Field Devices
            foreach (DmaNodeOffline node in segment.Nodes.CONFIGURED_NODES_LIST)
            {
                // Field Device (Configured)
                if (node.IsConfigured)
                {
                    // Entries in CONFIGURED_NODES_LIST are still filtered by IsConfigured, so only
                    // flagged nodes get a subtree; an empty list, or one with no flagged entries,
                    // adds no device nodes. The address goes to GetString as a format argument
                    // rather than through string.Format. With the default text, address 17 gives
                    // "Field Device (Address 17)".
                    PrintTreenode nodetreenode = new PrintTreenode(base.ResourceManager.GetString("Briririx.Adm.DeviceModel", "Print_SegmentFieldDeviceNode", "b5e95c63-79f3-4da6-aeaf-d42ce33b1413", "Field Device (Address {0})", "Print node title", new object[] { node.General.Address.ADDRESS.Value }), false);
                    // Device nodes follow Topology as siblings of the other segment sections, in
                    // list order.
                    segmenttreenode.Subnodes.Add(nodetreenode);
                    visitor = new PrintVisitor(nodetreenode, base.ResourceManager);
                    // The device tag is read from RAW_DATA, and the address from General.Address.
                    visitor.AddDataObjectToTreenode(node.RAW_DATA.TAG);
                    visitor.AddDataObjectToTreenode(node.General.Address.ADDRESS);
                    // COUPLER exposes only an AlarmConfig, so both of its switches are titled with
                    // a fixed localized "Node Coupler" entry plus the switch's own label. The
                    // warning switch prints before the alarm switch.
                    visitor.AddDataObjectToTreenode(node.MeasuredData.COUPLER.AlarmConfig.WARNING_ON_OFF
                                                  , new LocalizedStringValue("Briririx.Adm.DeviceModel", "Print_NodeCouplerWarning", "1ee21093-0a48-4b51-b795-9ed4d45149df", "Node Coupler", "Print node title", new object[0])
                                                  , node.MeasuredData.COUPLER.AlarmConfig.WARNING_ON_OFF.Label);
                    visitor.AddDataObjectToTreenode(node.MeasuredData.COUPLER.AlarmConfig.ALARM_ON_OFF
                                                  , new LocalizedStringValue("Briririx.Adm.DeviceModel", "Print_NodeCouplerAlarm", "7017a3e3-3d6d-46f6-92f0-71bb2d5da2f7", "Node Coupler", "Print node title", new object[0])
                                                  , node.MeasuredData.COUPLER.AlarmConfig.ALARM_ON_OFF.Label);
                    // Device signal level uses the full four-limit pattern, each limit followed by
                    // its switch, ending with hysteresis.
                    visitor.AddDataObjectToTreenode(node.MeasuredData.SIGNAL_LEVEL.AlarmHighLimit);
                    visitor.AddDataObjectToTreenode(node.MeasuredData.SIGNAL_LEVEL.AlarmHighConfig.ALARM_ON_OFF
                                                , node.MeasuredData.SIGNAL_LEVEL.AlarmHighLimit.Label
                                                , node.MeasuredData.SIGNAL_LEVEL.AlarmHighConfig.ALARM_ON_OFF.Label);
                    visitor.AddDataObjectToTreenode(node.MeasuredData.SIGNAL_LEVEL.AlarmLowLimit);
                    visitor.AddDataObjectToTreenode(node.MeasuredData.SIGNAL_LEVEL.AlarmLowConfig.ALARM_ON_OFF
                                                  , node.MeasuredData.SIGNAL_LEVEL.AlarmLowLimit.Label
                                                  , node.MeasuredData.SIGNAL_LEVEL.AlarmLowConfig.ALARM_ON_OFF.Label);
                    visitor.AddDataObjectToTreenode(node.MeasuredData.SIGNAL_LEVEL.WarningHighLimit);
                    visitor.AddDataObjectToTreenode(node.MeasuredData.SIGNAL_LEVEL.AlarmHighConfig.WARNING_ON_OFF
                                                  , node.MeasuredData.SIGNAL_LEVEL.WarningHighLimit.Label
                                                  , node.MeasuredData.SIGNAL_LEVEL.AlarmHighConfig.WARNING_ON_OFF.Label);
                    visitor.AddDataObjectToTreenode(node.MeasuredData.SIGNAL_LEVEL.WarningLowLimit);
                    visitor.AddDataObjectToTreenode(node.MeasuredData.SIGNAL_LEVEL.AlarmLowConfig.WARNING_ON_OFF
                                                  , node.MeasuredData.SIGNAL_LEVEL.WarningLowLimit.Label
                                                  , node.MeasuredData.SIGNAL_LEVEL.AlarmLowConfig.WARNING_ON_OFF.Label);
                    // Each configured device gets a new visitor bound to its own node, so no rows
                    // carry over from one device to the next.
                    visitor.AddDataObjectToTreenode(node.MeasuredData.SIGNAL_LEVEL.Hysteresis);

                }

            }

        }
    }
}
