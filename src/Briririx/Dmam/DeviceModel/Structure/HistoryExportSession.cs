/*
 * Exports device history to CSV and exposes that export to the GUI as a session. The session
 * receives two explicit communication servers in Initialize, hands them to its export container on
 * Activate and closes the export on Deactivate. Its InitializeExportSettings command, wired up in
 * Decorate, feeds identification, management and segment values into the container. The container
 * subclass turns the history XML into a semicolon-separated file with this device's column layout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Briririx.Adm.DeviceModel.Container.DmaSegment;
using Briririx.Adm.DeviceModel.DmaStructure.Container.HistoryExport;
using Briririx.Adm.DeviceModel.Container.DmaSystem;
using Briririx.Adm.DeviceModel.Container.HistoryExport;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using Briririx.Services.History.Converter;
using Briririx.Adm.DeviceModel;
using Briririx.Services.History;

namespace Briririx.Dmam.DeviceModel.Structure
{
	/// <summary>
	/// Exportcontainer der DmaM v2
	/// </summary>
	public class DmamHistoryExportContainer : HistoryExportContainer
	{
		/// <summary>
		/// Erzeugen der CSV-Datei
		/// </summary>
		/// <param name="_xmlData">XML - String</param>
		/// <param name="_filename">CSV File</param>
		protected override void SaveXmlToCsv(string _xmlData, UInt32 historyRevision, string _filename)
		{
			// The converter parses the XML once; its Info supplies the time zone offset, and the
			// same instance produces the CSV below.
			HistoryConverter conv = new HistoryConverter(_xmlData);
			Int32 timezone = Convert.ToInt32(conv.Info.TimeZoneOffset);

            // Device timestamps use the ADM time conversion, while only E_SYNC_TIME uses the
            // sync-time conversion.
            HCDate.DateConverterDelegate converter = HistoryConverter.ConvertADMTime2DateTime;
            HCDate.DateConverterDelegate converterSync = HistoryConverter.ConvertSyncTime2DateTime;

			// The three column groups go to ConvertToCSV separately: this first one holds the
			// reboot flag and the three timestamps adjusted by timezone, and the other two pair
			// each value with a unit header such as "Voltage [V]".
			HCComplexDataElement[] columnsEn = new HCComplexDataElement[] { 
				new HCComplexDataElement("H_REBOOT_FLAG", HCComplexDataElement.Mask.Value),
				new HCDate("C_ACTUAL_TIME", HCComplexDataElement.Mask.Value, converter, timezone, _mode),
                new HCDate("D_LAST_TIME_SYNC", HCComplexDataElement.Mask.Value, converter, timezone, _mode),
                new HCDate("E_SYNC_TIME", HCComplexDataElement.Mask.Value, converterSync, timezone, _mode),
            };
			HCComplexDataElement[] columnsSys = new HCComplexDataElement[] { 
				new HCComplexDataElement("D_H1_U", "Voltage [V]", HCComplexDataElement.Mask.Unit_Value),
				new HCComplexDataElement("D_H1_DC_UNBALANCED", "Unbalance [%]", HCComplexDataElement.Mask.Unit_Value),
				new HCComplexDataElement("D_H1_NOISE_LEVEL", "Noise [mV]", HCComplexDataElement.Mask.Unit_Value),
				new HCComplexDataElement("D_H1_JITTER_LEVEL", "Jitter [us]", HCComplexDataElement.Mask.Unit_Value)
			};
			HCComplexDataElement[] columsNde = new HCComplexDataElement[]{ 
				new HCComplexDataElement("D_NODE_SIGNAL_LEVEL", "Signal Level [mV]", HCComplexDataElement.Mask.Unit_Value),
				new HCComplexDataElement("D_NODE_JITTER_LEVEL", "Jitter [us]", HCComplexDataElement.Mask.Unit_Value),
				new HCComplexDataElement("D_NODE_NOISE_LEVEL", "Noise [mV]", HCComplexDataElement.Mask.Unit_Value),
			};

			// The groups, the ";" separator and _mode all feed one call, so the whole file content
			// is built in memory before anything is written.
			string fileContent = conv.ConvertToCSV(2, 0, columnsEn, columnsSys, columsNde, ";", _mode); 

			// File.CreateText overwrites any existing file of that name.
			StreamWriter sw = File.CreateText(_filename);
			sw.Write(fileContent);
			sw.Close();
		}
	}

	/// <summary>
	/// This class provides properties and methods that can be called from the GUI.
	/// </summary>
	[SessionOnlyContainer]
	public class HistoryExportSession : OnlineSessionBase
	{
		#region communication to device

		/// <summary>
		/// The port string is a constant default with no constraints, and it is also published as
		/// context information under the given key.
		/// </summary>
		[ConstantStringDefault("USB_VID=10C4_PID=0000_DEVNR=0")]
        [NoConstraints]
		[ToplevelContextInformation("AlvatecPort.ComPort")]
		public StringDataObject ComPort;

		/// <summary>
		/// Declared as a one-element container array; the export command reads only Segment[0].
		/// </summary>
		[DataObjectContainerArray(1)]
		public HistoryExportSegmentContainer[] Segment;

		#endregion

		#region mandatory container
		public DmaCommunicationInformationContainer CommInformation;   // Contains Segment selection
		#endregion

		#region device specific containers
		public AlarmOnlineContainer Alarm;                   // Alarm-Container (Checking of values)
		public BoardOnlineContainer Board;                   // Board-Container
		public DeviceIdentificationContainer DeviceIdentification; // Device Identification
		public ManagementOnlineContainer Management;     // Management
		public SystemGeneralOnlineSessionContainer General;   // General Container
		#endregion

		#region custom export container
		public DmamHistoryExportContainer HistoryExport;

		[NoConstraints]
		[DAWritable]
		public SessionFreezingCommandDataObject InitializeExportSettings;
		#endregion


		/// <summary>
		/// Set by Initialize and held until Activate passes them to the export container.
		/// </summary>
		PrireLin.Frameworks.DataObjects.Communication.IExplicitDataObjectCommunicationServer _explicitMainPortCommServer, _explicitCommServer;

		public override void Initialize(System.Collections.IDictionary initData)
		{
			// A missing key or an object of another type yields null through the as cast, and the
			// contract check below tests both fields before base initialization runs.
			_explicitMainPortCommServer = initData["ExplicitMainPortDataObjectCommunicationServer"] as PrireLin.Frameworks.DataObjects.Communication.IExplicitDataObjectCommunicationServer;
			_explicitCommServer = initData["ExplicitDataObjectCommunicationServer"] as PrireLin.Frameworks.DataObjects.Communication.IExplicitDataObjectCommunicationServer;

			DbC.RequireMemberNotNull(this, _explicitMainPortCommServer, _explicitCommServer);

			base.Initialize(initData);
		}

		public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
		{
			base.Decorate(name, forceInternal, initializationFinished, isSession);
			// Subscribes after base decoration; the handler runs each time the GUI executes the
			// command.
			InitializeExportSettings.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(InitializeExportSettings_ExecuteCommandEvent);
		}

		void InitializeExportSettings_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			// The first argument is fixed at 0, and the rest come from the general tag, segment 0,
			// device identification, management and environment data; the command is reported
			// successful once this call returns.
			HistoryExport.InitializeHistoryExport(0,
				 General.Tag.Value,
				 Segment[0].General.Tag.Value,
				 DeviceIdentification.PRODUCT_CODE,
				 DeviceIdentification.SERIAL_NUMBER,
				 DeviceIdentification.SW_REVISION,
				 DeviceIdentification.PROTOCOL_REVISION,
				 Management.C_HISTORY_PERIOD,
				 Management.D_FIELDBUS_TYPE,
				 Management.D_LAST_HISTORY_INDEX,
				 Management.D_ACTUAL_TIME,
				 Segment[0].General.LastHistoryExportDate,
				 DtmInformation.Version,
				 EnvironmentInformation.ResourcesPath);

			e.Command.ExecutionFinishedWithSuccess();
		}

		public void Activate()
		{
			// Relies on Initialize having stored both servers; before that, the fields are null.
			HistoryExport.SetExplicitCommunicationServers(_explicitMainPortCommServer, _explicitCommServer);
		}

		public void Deactivate()
		{
			HistoryExport.CloseHistoryExport();
		}
	}
}
