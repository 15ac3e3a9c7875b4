/*
 * Declares the persisted settings for an ALVATEC connection, a proxy and a snapshot folder as
 * attribute-driven data objects. The base container reads their labels, defaults, constraints and
 * dependency rules from the attributes. AlvatecLocation heads a rule chain: it drives IpAddress
 * and ProxyType, and ProxyType drives ProxyAddress and ProxyPort. Decorate runs after the base
 * setup, sets a per-machine default folder for snapshots, creates it on disk and wires the two
 * command buttons to their handlers. The compact command works on a database file inside the
 * folder held in SnapshotLocationFile.
 */
using System;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using System.IO;

using cf = PrireLin.Frameworks.DataObjects.Framework;
using SnapshotLocationService = Briririx.Services.Implementation.Application.SnapshotLocationService;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
#pragma warning disable 1591
    public class AlvatecDataObjectContainer : DataObjectContainerBase
    {
#pragma warning restore 1591

		/// <summary>
		/// Root of the dependency chain, defaulting to enumeration entry 0. AlvatecLocationRule on
		/// IpAddress and ProxyType is keyed to this field. Unlike those fields, it is writable from
		/// the start.
		/// </summary>
		[ConstantHelp("Alvatec.Strings", "AlvatecLocation.Help", "e64379e2-ffa6-456f-bee4-0976cc266fd4", "ALVATEC Location", "ALVATEC location label")]
		[ConstantLabel("Alvatec.Strings", "AlvatecLocation.Label", "328b23e5-0384-4c5e-86c5-79dac749476e", "ALVATEC Location", "ALVATEC location help")]
        [Persistent()]
        [ToplevelContextInformation("Alvatec.Location")]
		[ConstantEnumerationListProvider(typeof(AlvatecLocationEnumeration))]
		[NoConstraints()]
		[ConstantEnumerationDefault(0)]
		[DAWritable()]
        public NonExtendableEnumerationDataObject AlvatecLocation;

		[ConstantErrorHelp("Alvatec.Strings", "IpAddress.ErrorHelp", "d12cec35-6499-4533-8d6c-910b6a27a22d", "Please enter either valid IP address (e.g. '203.0.113.10') or hostname (e.g. 'localhost' or 'myhost.mycompany.example')", "IP Address error help")]
		[ConstantHelp("Alvatec.Strings", "IpAddress.Help", "689e6c48-4e06-4c4c-a4e9-f644602fcffc", "IP address or hostname of the ALVATEC", "IP Address Tooltip")]
		[ConstantLabel("Alvatec.Strings", "IpAddress.Label", "8b61e393-f8e6-40b7-994a-72ab13177144", "Remote IP Address / DNS Name", "IP address label")]
		[Persistent()]
		[ToplevelContextInformation("Alvatec.IpAddress")]
		[ConstantStringDefault("localhost")]
		[ConstantStringValidationRegex("(^([a-zA-Z0-9-]+)(\\.[a-zA-Z0-9-]+)*$)")]
		[Constraint(typeof(StringRegexValidationMatchConstraint))]
		[Dependency(typeof(Rules.AlvatecLocationRule), "AlvatecLocation")]
		[DAWritable(Initial = false)]
		public StringDataObject IpAddress;

		/// <summary>
		/// No extra constraint is attached, so the 0 to 65535 range in the error text comes only
		/// from the unsigned 16-bit type. The default is 25061.
		/// </summary>
		[ConstantErrorHelp("Alvatec.Strings", "IpPort.ErrorHelp", "96d2dddf-4d2a-4033-81c1-fd8cc619a4b9", "Only numbers between 0 and 65535 are valid IP Ports.", "IP port error tooltip")]
		[ConstantHelp("Alvatec.Strings", "IpPort.Help", "8c414dbc-ddfd-43f1-91fe-7e21fca91bd3", "IP Port of the ALVATEC", "IP Port tooltip")]
		[ConstantLabel("Alvatec.Strings", "IpPort.Label", "60a47f41-c859-41e8-9beb-a1cc277fff50", "IP Port", "IP Port label")]
		[NoConstraints()]
		[ConstantU16Default(25061)]
		[DAWritable()]
		[Persistent()]
		[ToplevelContextInformation("Alvatec.TcpPort")]
        public U16DataObject IpPort;

		/// <summary>
		/// Uses the same host regex as IpAddress. Its writability depends on ProxyType through
		/// ProxyTypeChangedRule, and it starts non-writable.
		/// </summary>
		[ConstantErrorHelp("Alvatec.Strings", "ProxyAddress.ErrorHelp", "8d792869-03b7-4e42-80bc-7dc336ce0de3", "Please enter either valid IP address (e.g. '203.0.113.10') or hostname (e.g. 'localhost' or 'myhost.mycompany.example')", "Proxy address error tooltip")]
		[ConstantHelp("Alvatec.Strings", "ProxyAddress.Help", "05095d7a-8848-42ec-8a43-a7937a27b4fb", "IP address or hostname of the Proxy", "Proxy address tooltip")]
		[ConstantLabel("Alvatec.Strings", "ProxyAddress.Label", "32eee242-5c03-4f93-9e81-02f39e8199eb", "Proxy-Server IP Address / DNS Name", "Proxy IP Address label")]
		[Persistent()]
		[ToplevelContextInformation("Alvatec.ProxyAddress")]
		[ConstantStringDefault("localhost")]
		[ConstantStringValidationRegex("(^([a-zA-Z0-9-]+)(\\.[a-zA-Z0-9-]+)*$)")]
		[Constraint(typeof(StringRegexValidationMatchConstraint))]
		[Dependency(typeof(Rules.ProxyTypeChangedRule), "ProxyType")]
		[DAWritable(Initial = false)]
        public StringDataObject ProxyAddress;

		/// <summary>
		/// Bound to ProxyType by the same rule as ProxyAddress, and limited to the 16-bit range.
		/// The default is 80.
		/// </summary>
		[ConstantErrorHelp("Alvatec.Strings", "ProxyIpPort.ErrorHelp", "c0507b81-4bc2-4f8f-9216-737ac888f20b", "Only numbers between 0 and 65535 are valid IP Ports.", "Proxy port error tooltip")]
		[ConstantHelp("Alvatec.Strings", "ProxyIpPort.Help", "b5ff4867-54aa-4430-ab26-93d34a6e4574", "Port address of the Proxy", "Proxy port tooltip")]
		[ConstantLabel("Alvatec.Strings", "ProxyPort.Label", "f2b1f300-33c9-47b9-b005-44e49d1a611a", "Proxy-Server IP Port", "Proxy IP Port label")]
		[NoConstraints()]
		[ConstantU16Default(80)]
		[Persistent()]
		[Dependency(typeof(Rules.ProxyTypeChangedRule), "ProxyType")]
		[DAWritable(Initial = false)]
		[ToplevelContextInformation("Alvatec.ProxyPort")]
        public U16DataObject ProxyPort;

		/// <summary>
		/// AlvatecLocation drives this field, and this field in turn drives ProxyAddress and ProxyPort,
		/// so the location rule cascades through it.
		/// </summary>
		[ConstantHelp("Alvatec.Strings", "ProxyType.Help", "0eb5f92c-3ae8-4367-a03d-1cb283dea332", "Proxy-Server Settings", "Proxy Server settings tooltip")]
		[ConstantLabel("Alvatec.Strings", "ProxyType.Label", "685eae93-19db-45d5-8009-6db87c7e7ae2", "Proxy-Server Setting", "Proxy server settings label")]
		[ConstantEnumerationListProvider(typeof(ProxyTypeEnumeration))]
		[NoConstraints()]
		[ConstantEnumerationDefault(0)]
		[Persistent()]
		[DAWritable(Initial = false)]
		[Dependency(typeof(Rules.AlvatecLocationRule), "AlvatecLocation")]
		[ToplevelContextInformation("Alvatec.ProxyType")]
        public NonExtendableEnumerationDataObject ProxyType;

		/// <summary>
		/// The "c:\\" attribute default is replaced in Decorate. Both the existence constraint and
		/// the change rule are tied to SnapshotLocation, so this path is checked and updated
		/// together with that selector.
		/// </summary>
		[ConstantErrorHelp("Alvatec.Strings", "SnapshotLocationFile.ErrorHelp", "57289098-c155-4f62-9097-4d7829ec496f", "Please enter valid snapshot location path (e.g. 'C:\\MyData\\')", "Snapshot location file name error tooltip")]
		[ConstantHelp("Alvatec.Strings", "SnapshotLocationFile.Help", "cff37919-e632-4548-bf5c-70f5b64d0d2f", "Snapshot location path (e.g. 'C:\\MyData\\')", "Snapshot location file name tooltip")]
		[ConstantLabel("Alvatec.Strings", "SnapshotLocationFile.Label", "29c0db42-df4f-40cc-9f77-190b9b7f7000", "Snapshot File Path", "Snapshot location file path label")]
		[Persistent()]
		[DAWritable()]
		[DynamicStringDefault("c:\\")]
		[Constraint(typeof(Rules.SnapshotLocationExistsConstraint), "SnapshotLocation")]
		[Dependency(typeof(Rules.SnapshotLocationChangedRule), "SnapshotLocation")]
        public StringDataObject SnapshotLocationFile;

		/// <summary>
		/// Selector that defaults to entry 0. SnapshotLocationChangedRule ties
		/// SnapshotLocationFile, SnapshotBrowse and SnapshotCompact to this field.
		/// </summary>
		[ConstantHelp("Alvatec.Strings", "SnapshotLocation.Help", "5a7502f9-a0f3-4e91-8ea4-9b6a548878ac", "Location for the snapshot file", "Snapshot location tooltip")]
		[ConstantLabel("Alvatec.Strings", "SnapshotLocation.Label", "4d86d3b5-597d-4e03-9c76-69da2c334e00", "Snapshot File Location", "Snapshot location label")]
		[NoConstraints()]
		[ConstantEnumerationListProvider(typeof(SnapshotLocationEnumeration))]
		[DAWritable()]
		[Persistent()]
		[ConstantEnumerationDefault(0)]
        public NonExtendableEnumerationDataObject SnapshotLocation;

		/// <summary>
		/// Has no value of its own. Its handler is attached in Decorate, and its dependency follows
		/// SnapshotLocation.
		/// </summary>
		[ConstantHelp("Alvatec.Strings", "SnapshotBrowse.Help", "ca7d97d8-6b95-4d88-8627-2bba8d219f49", "Browse for folder", "Tooltip for button to open browse-for-folder dialog for snapshot file location")]
		[ConstantLabel("Alvatec.Strings", "SnapshotBrowse.Label", "e935db06-b11a-4299-9fb8-5f35c76fe40c", "Browse...", "Label for button to open browse-for-folder dialog for snapshot file location")]
		[NoConstraints()]
		[DAWritable()]
		[Dependency(typeof(Rules.SnapshotLocationChangedRule), "SnapshotLocation")]
        public CommandDataObject SnapshotBrowse;

		/// <summary>
		/// Runs SnapshotCompact_ExecuteCommandEvent once Decorate has subscribed it.
		/// </summary>
		[ConstantHelp("Alvatec.Strings", "SnapshotCompact.Help", "d5ee163a-bfb2-4e80-956b-00d922e4823b", "Compact the database file by deleting unused data.", "Tooltip for button to compact snapshot file")]
		[ConstantLabel("Alvatec.Strings", "SnapshotCompact.Label", "c8990c8c-7b2d-4601-8e19-226fa8f01e5c", "Compact file", "Label for button to compact snapshot file")]
		[NoConstraints()]
		[DAWritable()]
		[Dependency(typeof(Rules.SnapshotLocationChangedRule), "SnapshotLocation")]
		public CommandDataObject SnapshotCompact;


        /**
         * Silence warnings
         */
#pragma warning disable 1591
        public override void Decorate(String name, Boolean forceInternal, DecorationFinishedHandler initializationFinished, Boolean isSession)
#pragma warning restore 1591
        {           
            // The base call comes first. The lines below then read and assign members of the
            // data-object fields.
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            // This per-machine folder replaces the attribute default, for example
            // "C:\ProgramData\ObneRel" on a typical install.
            SnapshotLocationFile.Default = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "ObneRel");
            // The initial value is set to the same path, so a fresh container starts at this
            // folder rather than at "c:\\".
            SnapshotLocationFile.InitialVariantValue = new BrinoLin.BasicDataTypes.StringValue(SnapshotLocationFile.Default);
            // Makes sure the default folder exists on disk. CreateDirectory also creates any
            // missing parent folders.
            if (!System.IO.Directory.Exists(SnapshotLocationFile.Default))
                System.IO.Directory.CreateDirectory(SnapshotLocationFile.Default);

            // Without these subscriptions, pressing the buttons would run no handler code.
            SnapshotBrowse.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(SnapshotBrowse_ExecuteCommandEvent);
			SnapshotCompact.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(SnapshotCompact_ExecuteCommandEvent);
        }

        private void SnapshotBrowse_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            e.Command.ExecutionFinishedWithSuccess();
        }

		private void SnapshotCompact_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{

			// The stored value is treated as a folder. For example, "D:\Data" leads to
			// "D:\Data\snapshots.mdb" below.
			String path = SnapshotLocationFile.Value;

			var compactDb = Path.Combine(path, "snapshots.mdb");
			
			// When no database file is found, compaction is skipped, but the command still reports
			// success.
			if (File.Exists(compactDb))
			{
				// Receives the folder, not the full file path built above.
				SnapshotLocationService.AccessDatabase.CompactAccessDB(path);
			}

			e.Command.ExecutionFinishedWithSuccess();
		}

	}
}
