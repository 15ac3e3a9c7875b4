using System;

namespace PrireLin
{
	/// <summary>
	/// This class defines application specific constants.
	/// DO NOT MODIFY
	/// </summary>
	public static class PrireLinConst
	{
		/// <summary>
		/// RegistryBasePath repeats this text as a literal instead of building on it, so both must
		/// be changed together.
		/// </summary>
		public const string CompanyName = "Dordevel+Quadalio";

		/// <summary>
		/// The device types manufacturer id for PNO devices.
		/// </summary>
		public const ushort PNO_ManufacturerId = 93; //0x5D in hex for PROFIBUS and PROFINET

		/// <summary>
		/// The manufacturer id for FF devices.
		/// </summary>
		public const UInt32 FF_ManufacturerId = 5253958;

		/// <summary>
		/// The base path for SW component registry settings, which is different for every company
		/// </summary>
		public const string RegistryBasePath = @"SOFTWARE\Dordevel+Quadalio\";

		/// <summary>
		/// The registry base path used by Dordevel+Quadalio
		/// </summary>
		public const string PrireLinRegistryBasePath = RegistryBasePath + "PrireLin" + @"\";

		/// <summary>
		/// Name of the registry value for ActiveX debug dialog. 
		/// </summary>
		public const string EnableDebuggerRegistryValue = "EnableDebugger";

		/// <summary>
		/// Name of the registry key, where all function menu items shall be located.
		/// </summary>
		public const string StandaloneFunctionMenuKey = "Standalone";

		/// <summary>
		/// Name of the registry key, where all standalone toolbar menu items shall be located.
		/// </summary>
		public const string StandaloneToolbarMenuKey = "StandaloneToolbar";

		/// <summary>
		/// Name of the registry key, where all standalone fdt root menu items shall be located.
		/// </summary>
		public const string FdtRootMenuKey = @"FDTRootMenu";

		/// <summary>
		/// Name of the licensing operation.
		/// </summary>
		public const string UpDownloadLicensingOperationName = @"UpDownload";

		/// <summary>
		/// Name of the process that is used for the LORVINOR Activation Tool
		/// </summary>
		public const string ActivationToolProcessName = @"Activation";

		/// <summary>
		/// Path of the LORVINOR Activation Tool executeable relative from standalone root dir
		/// </summary>
		public const string ActivationToolPath = @"\PF_Activation_Tool\Activation.exe";

        /// <summary>
        /// Configuration names kept as fixed strings; any comparison against them is exact and
        /// case-sensitive.
        /// </summary>
        public static class AssemblyConfiguration
        {
            public const string Beta = "Beta";
            public const string Release = "Release";
        }
		/// <summary>
		/// This class holds all data object container keys requested by the PrireLin
		/// </summary>
		public static class DataObjectContainerServicesIdentifier
		{
			/// <summary>
			/// Each key's value equals its member name; services are looked up by these strings, so
			/// renaming a value breaks every lookup that uses the old text.
			/// </summary>
			public const string ResourceManager = @"ResourceManager";
			public const string MessagingService = @"MessagingService";
			public const string FunctionExecutionService = @"FunctionExecutionService";
			public const string SequenceDomain = @"SequenceDomain";
			public const string ExplicitDataObjectCommunicationServer = @"ExplicitDataObjectCommunicationServer";
			public const string ExplicitDataObjectCommunicationClient = @"ExplicitDataObjectCommunicationClient";
			public const string ExplicitMainPortDataObjectCommunicationServer = @"ExplicitMainPortDataObjectCommunicationServer";
			public const string ExplicitMainPortDataObjectCommunicationClient = @"ExplicitMainPortDataObjectCommunicationClient";
			/// <summary>
			/// Per-user and all-users settings are separate keys, so the two stores stay apart even
			/// when they hold the same setting name.
			/// </summary>
			public const string PerUserSettings = @"PerUserSettings";
			public const string AllUsersSettings = @"AllUsersSettings";
			public const string ModuleTimerServer = @"ModuleTimerServer";
			public const string SessionManager = @"SessionManager";
			public const string OfflineDeviceModel = @"OfflineDeviceModel";
			public const string ModuleConfig = @"ModuleConfig";
			public const string LicensingServer = @"LicensingServer";
			/// <summary>
			/// MainPort and CurrentPort are different keys; the current port can differ from the
			/// main port.
			/// </summary>
			public const string MainPort = @"MainPort";
			public const string CurrentPort = @"CurrentPort";
		}

		/// <summary>
		/// Avaialbe Attribute Names for GenericGui modules (Host Config Integration)
		/// </summary>
		public static class GenericGuiModuleAttributes
		{
			/// <summary>
			/// This module can or can not handle an available IdentificationArea
			/// </summary>
			public const string IdentificationAreaAvailable = @"IdentificationAreaAvailable";

			/// <summary>
			/// This flag says, if the IdentificationArea shall be shown.
			/// </summary>
			public const string ShowIdentificationArea = @"ShowIdentificationArea";

			/// <summary>
			/// This flag says, if the Statusbar shall be shown.
			/// </summary>
			public const string ShowStatusBar = @"ShowStatusBar";

			/// <summary>
			/// Says, if the FDT_AutomaticReconnectMode (communication feature) can be altered from the host.
			/// </summary>
			public const string AutomaticReconnectAlterable = @"AutomaticReconnectAlterable";
		}

		/// <summary>
		/// Names used in wizard module ToolStandalone
		/// </summary>
		public static class InvariantName
		{
			/// <summary>
			/// We are hosting ourselfes
			/// </summary>
			public const string PFStandaloneHost = @"PFStandalone";

			/// <summary>
			/// Test Frame of LORVINOR
			/// </summary>
			public const string PFTestFrame = @"PFTestFrame";

			/// <summary>
			/// To use the custom Test Frame without elevated user rights
			/// </summary>
			public const string PFComponentTestHost = @"PFComponentTestHost";

			/// <summary>
			/// Endress and Hauser FieldCare
			/// </summary>
			public const string FieldCare = @"FieldCare";

			/// <summary>
			/// PACTware (E+H or others)
			/// </summary>
			public const string Pactware = @"Pactware";

			/// <summary>
			/// Unidentified Host (E+H DTM Inspector)
			/// </summary>
			public const string DTMInspector = @"dtmInspector";

			/// <summary>
			/// Process Device Manager (PDM)
			/// </summary>
			public const string PDM = @"PDM";

			/// <summary>
			/// ie4fGui container
			/// </summary>
			public const string FdtContainer = @"FdtContainer";

			/// <summary>
			/// FieldMate
			/// </summary>
			public const string FieldMate = @"FieldMate";

			/// <summary>
			/// Siemens DTM Works+ Client
			/// </summary>
			public const string DtmWorksClient = @"DtmWorksClient";

			/// <summary>
			/// Siemens DCC Test Client
			/// </summary>
			public const string DCCTestClient = @"DCCTestClient";

			/// <summary>
			/// DRAVEVIO Linux CBF w/ or w/o VE800
			/// </summary>
			public const string DRAVEVIO_CBF = @"ABBCBF";

			/// <summary>
			/// DRAVEVIO 800xA
			/// </summary>
			public const string DRAVEVIO_800XA = @"DRAVEVIO800xA";

			/// <summary>
			/// DRAVEVIO Composer
			/// </summary>
			public const string DRAVEVIO_COMPOSER = @"DRAVEVIOComposer";

			/// <summary>
			/// DRAVEVIO Smart Vision
			/// </summary>
			public const string DRAVEVIO_SMARTVISION = @"DRAVEVIOSmartVis";

			/// <summary>
			/// Invensys DeviceAccess machine 
			/// </summary>
			public const string INVENSYS_DEVICEACCESS = @"InvensysDeviceAccess";

			/// <summary>
			/// Honeywell Experion machine
			/// </summary>
			public const string HoneywellExperion = @"HoneywellExperion";

			/// <summary>
			/// "Invensys Foxboro"
			/// </summary>
			public const string InvensysArchestra = @"InvensysArchestra";

			/// <summary>
			/// Metso DNA machine
			/// </summary>
			public const string MetsoDNA = @"MetsoDNA";

			/// <summary>
			/// Host identifier without a description; like the others, its string value is what is
			/// matched, so it must stay as written.
			/// </summary>
			public const string RockwellFTAC = @"RockwellFTAC";

			/// <summary>
			/// Schneider Electric - Unity
			/// </summary>
			public const string SchneiderUnity = @"SchneiderUnity";
		}

		/// <summary>
		/// Defines keys for module config
		/// </summary>
		public static class ModuleConfigKeys
		{
			/// <summary>
			/// DeviceTypeId
			/// </summary>
			public const string DeviceTypeId = "DeviceTypeId";

			/// <summary>
			/// Name of DTM family
			/// </summary>
			public const string DtmFamilyKey = "DTM Family";

			/// <summary>
			/// SharedDataPath
			/// </summary>
			public const string SharedDataPathKey = "SharedDataPath";

			/// <summary>
			/// FrameworkPath
			/// </summary>
			public const string FrameworkPathKey = "FrameworkPath";

			/// <summary>
			/// ApplicationPath
			/// </summary>
			public const string ApplicationPathKey = "ApplicationPath";

			/// <summary>
			/// ResourcesPath
			/// </summary>
			public const string ResourcesPathKey = "ResourcesPath";

			/// <summary>
			/// RegistryOverridePath
			/// </summary>
			public const string RegistryOverridePathKey = "RegistryOverridePath";

			/// <summary>
			/// TechnicalEnvironmentName
			/// </summary>
			public const string TechnicalEnvironmentNameKey = "TechnicalEnvironmentName";

			/// <summary>
			/// ApplicationEnvironmentName
			/// </summary>
			public const string ApplicationEnvironmentNameKey = "ApplicationEnvironmentName";

			/// <summary>
			/// EnvironmentVersion
			/// </summary>
			public const string EnvironmentVersionKey = "EnvironmentVersion";

			/// <summary>
			/// The minimum delay between two cyclic transactions in milliseconds.
			/// </summary>
			public const string CyclicTransactionsMinimumDelayKey = "CyclicTransactionsMinimumDelayMS";

			/// <summary>
			/// The device type version to be used in the device identification.
			/// </summary>
			public const string DeviceInfo_Version = "DeviceTypeInfo_DeviceVersion";

			/// <summary>
			/// The device type name to be used in the device identification.
			/// </summary>
			public const string DeviceInfo_Name = "DeviceTypeInfo_DeviceName";

			/// <summary>
			/// The device type vendor to be used in the device identification.
			/// </summary>
			public const string DeviceInfo_Vendor = "DeviceTypeInfo_DeviceVendor";

			/// <summary>
			/// The device type date to be used in the device identification.
			/// </summary>
			public const string DeviceInfo_Date = "DeviceTypeInfo_DeviceDate";

			/// <summary>
			/// Is this an internal DTM?
			/// </summary>
			public const string IsInternalDeviceTypeKey = "IsInternalDeviceType";

			/// <summary>
			/// The system tag of the FDT host.
			/// </summary>
			public const string FdtHost_SystemTagKey = "FdtSystemTag";
		}

		/// <summary>
		/// Aliases for the ports that we want to expose.
		/// Will be used in port addressing.
		///
		/// The main port is also exposed as it own alias even though it could be
		/// replaced by other aliases or stated without alias. Still this is neater.
		/// </summary>
		public static class PortAliases
		{
			/// <summary>
			/// Alias strings used in port addresses; changing one means every address built with
			/// the old alias no longer resolves.
			/// </summary>
			public const string DataSynchronization = "DataSync";
			public const string FunctionExecution = "FunctionManager";
			public const string Messaging = "Messaging";
			public const string HostData = "HostData";
			public const string Licensing = "Licensing";
		}
	}
}
