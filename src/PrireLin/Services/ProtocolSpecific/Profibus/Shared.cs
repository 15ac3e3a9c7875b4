namespace PrireLin.Services.ProtocolSpecific.Profibus
{
	using PrireLin.Services;
	using PrireLin.Services.ProtocolSpecific;
	using PrireLin.Services.ProtocolSpecific.Profibus;
	using System.Windows.Forms;
	using PrireLin.Infrastructure.Helper;
	using PrireLin.Infrastructure;
	using System.Xml.Serialization;
	#region EDiagnosis_StationStatus1
	/// <summary> Diagnosis octet 1, Station Status 1 bits.</summary>
	[System.Flags]
	public enum EDiagnosis_StationStatus1 : byte
	{
		/// <summary>This bit is set by the DP-Master if the respective DP-Slave can not be reached
		/// over the line.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus1.Station_Non_Existent.Label", "0d2e3608-ebb4-4ec5-b8a6-e8cded845495", "Station non-existent", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus1.Station_Non_Existent.Help", "7c50a6c9-d707-443f-944d-cc0eb111a13d", "This bit is set by the DP-Master if the respective DP-Slave can not be reached over the line.", "n.a.")]
        [EnumEntryImage("DataTypes.Namur.Icons", "DeviceStatus.Failure")]
        Station_Non_Existent = 0x1,

        /// <summary>This bit is set by the DP-Slave if the DP-Slave is not yet ready for data
        /// transfer.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus1.Station_Not_Ready.Label", "02f02870-d991-46e3-9cf3-d6fffb5bb1f9", "Station not ready", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus1.Station_Not_Ready.Help", "55fda1be-0b8c-491a-8508-9fe202052ee4", "This bit is set by the DP-Slave if the DP-Slave is not yet ready for data transfer.", "n.a.")]
		Station_Not_Ready = 0x2,

		/// <summary>This bit is set by the DP-Slave as soon as the last received configuration data
		/// from the DP-master are different from these which the DP-Slave has determined.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus1.Cfg_Fault.Label", "108188f2-5dcc-4834-8614-890be9ac4f30", "Config fault", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus1.Cfg_Fault.Help", "836ee5f5-7eeb-4b29-b6f6-4bb30edd52a2", "This bit is set by the DP-Slave as soon as the last received configuration data from the DP-master are different from these which the DP-Slave has determined.", "n.a.")]
        [EnumEntryImage("DataTypes.Namur.Icons", "DeviceStatus.Failure")]
        Cfg_Fault = 0x4,

		/// <summary>This bit is set by the DP-Slave. It indicates that a diagnostic entry exists in
		/// the slave specific diagnostic area (Ext_Diag_Data) if the bit is set to one. If the bit is
		/// set to zero a status message can exist in the slave specific diagnostic area
		/// (Ext_Diag_Data).</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus1.Ext_Diag.Label", "ad48be2e-593b-4d9e-813b-245ff1169a8a", "Ext diag", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus1.Ext_Diag.Help", "5ba48626-cdfc-4ef2-8212-5c253914631c", "This bit is set by the DP-Slave. It indicates that a diagnostic entry exists in the slave specific diagnostic area (Ext_Diag_Data) if the bit is set to one. If the bit is set to zero a status message can exist in the slave specific diagnostic area (Ext_Diag_Data).", "n.a.")]
        [EnumEntryImage("DataTypes.Namur.Icons", "DeviceStatus.Failure")]
        Ext_Diag = 0x8,

		/// <summary>This bit is set by the DP-Slave as soon as a function was requested which is not
		/// supported from this DP-Slave.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus1.Not_Supported.Label", "45adb44c-63ce-4e58-bdd8-11a3369ec33b", "Not supported", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus1.Not_Supported.Help", "8899b6b2-bece-4a57-b6c9-5c5fc3c37c1d", "This bit is set by the DP-Slave as soon as a function was requested which is not supported from this DP-Slave.", "n.a.")]
        [EnumEntryImage("DataTypes.Namur.Icons", "DeviceStatus.Failure")]
		Not_Supported = 0x10,

		/// <summary>This bit is set by the DP-Master as soon as receiving a not plausible response
		/// from an addressed DP-Slave.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus1.Invalid_Slave_Response.Label", "b4aebd49-b527-420e-b175-f5baff179987", "Invalid slave response", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus1.Invalid_Slave_Response.Help", "0a8de9b5-aea7-4676-81c2-699b6ced4140", "This bit is set by the DP-Master as soon as receiving a not plausible response from an addressed DP-Slave.", "n.a.")]
        [EnumEntryImage("DataTypes.Namur.Icons", "DeviceStatus.Failure")]
		Invalid_Slave_Response = 0x20,

		/// <summary>This bit is set by the DP-Slave if the last parameter frame was faulty, e. g.
		/// wrong length, wrong ident number, invalid parameters.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus1.Prm_Fault.Label", "50f6fb2b-467e-4726-9065-ae1aedc40544", "Parameter fault", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus1.Prm_Fault.Help", "24a839c6-f8bf-46c1-be45-61aa3acb2a68", "This bit is set by the DP-Slave if the last parameter frame was faulty, e. g. wrong length, wrong ident number, invalid parameters.", "n.a.")]
        [EnumEntryImage("DataTypes.Namur.Icons", "DeviceStatus.Failure")]
		Prm_Fault = 0x40,

		/// <summary>The DP-Slave has been parameterized from another master. This bit is set by the
		/// DP-Master (class 1), if the address in octet 4 is different from 255 and different from the
		/// own address.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus1.Master_Lock.Label", "55ee2b6f-5ac7-437d-96d1-896f504c490c", "Master lock", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus1.Master_Lock.Help", "edd735ad-9904-41a8-9682-fad231532402", "The DP-Slave has been parameterized from another master. This bit is set by the DP-Master (class 1), if the address in octet 4 is different from 255 and different from the own address.", "n.a.")]
        Master_Lock = 0x80,
	}
	#endregion // EDiagnosis_StationStatus1
	#region EDiagnosis_StationStatus2
	/// <summary>Diagnosis octet 2, Station Status 2 bits.</summary>
	[System.Flags]
	public enum EDiagnosis_StationStatus2 : byte
	{
		/// <summary>If the DP-Slave sets this bit the respective DP-Slave shall be reparameterized and
		/// reconfigured. The bit remains set until parameterization is finished.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus2.Prm_Req.Label", "d83cd6e3-5c2a-41d1-b5fe-d6338878b630", "Parameter request", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus2.Prm_Req.Help", "d9fb58ce-8710-41c8-a2e6-b6495498aa33", "If the DP-Slave sets this bit the respective DP-Slave shall be reparameterized and reconfigured. The bit remains set until parameterization is finished.", "n.a.")]
		Prm_Req = 0x1,

		/// <summary>If the DP-Slave sets this bit the DP-Master shall fetch diagnostic informations
		/// as long as this bit is reset again. For Example, the DP- Slave sets this bit if it is not
		/// able to provide valid user data.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus2.Stat_Diag.Label", "84e41005-4dd8-4d51-b6f5-d88dce074b6f", "Static diag", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus2.Stat_Diag.Help", "79d2a37f-8042-4d93-8bb7-278dc3357d22", "If the DP-Slave sets this bit the DP-Master shall fetch diagnostic informations as long as this bit is reset again. For Example, the DP- Slave sets this bit if it is not able to provide valid user data.", "n.a.")]
		Stat_Diag = 0x2,

		/// <summary>This bit is set to 1 by the DP-Slave.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus2.Fixed_To_1.Label", "b5f05458-ada1-4ca6-98f3-23e0547ebb4c", "Fixed_To_1", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus2.Fixed_To_1.Help", "2f5d0f4f-5691-4a0d-873a-97633e7608d2", "This bit is set to 1 by the DP-Slave.", "n.a.")]
        [EnumEntryVisible(false)]
		Fixed_To_1 = 0x4,

		/// <summary>This bit is set by the DP-Slave as soon as his watchdog control has been
		/// activated.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus2.WD_On.Label", "1b8dac69-1e9e-406c-a558-686e5f7c900e", "Watchdog on", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus2.WD_On.Help", "e820f7dc-bcf0-4f5f-ac32-b459b129a059", "This bit is set by the DP-Slave as soon as his watchdog control has been activated.", "n.a.")]
		WD_On = 0x8,

		/// <summary>This bit is set by the DP-Slave as soon as the respective DP-Slave has received
		/// the freeze control command.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus2.Freeze_Mode.Label", "c00ab712-d2b3-41cf-b182-129392f1be72", "Freeze mode", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus2.Freeze_Mode.Help", "c2ffd403-b32b-4188-a4c9-f9b5267a8c71", "This bit is set by the DP-Slave as soon as the respective DP-Slave has received the freeze control command.", "n.a.")]
		Freeze_Mode = 0x10,

		/// <summary>This bit is set by the DP-Slave as soon as the respective DP-Slave has received
		/// the sync control command.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus2.Sync_Mode.Label", "11b32a1e-9687-4255-82ef-900c95751113", "Sync mode", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus2.Sync_Mode.Help", "09369a50-f725-4d25-ab4f-6c44cf1bd0c9", "This bit is set by the DP-Slave as soon as the respective DP-Slave has received the sync control command.", "n.a.")]
		Sync_Mode = 0x20,

		/// <summary>Reserved bit, always 0.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus2.Reserved6.Label", "b3613748-03bf-4855-8788-a28da79d45a3", "Reserved6", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus2.Reserved6.Help", "a263eb11-0379-44c6-9097-bdec8b3a1d06", "Reserved bit, always 0.", "n.a.")]
        [EnumEntryVisible(false)]
		Reserved6 = 0x40,

		/// <summary>This bit is set by the DP-Master as soon as the DP-Slave has been marked inactive
		/// within the DP-Slave parameter set and has been removed from cyclic processing. The DP-Slave sets this bit always to zero.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus2.Deactivated.Label", "8bba977f-d900-4578-b4d5-2a260d1e25fe", "Deactivated", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus2.Deactivated.Help", "03928b59-523e-4209-891c-eff52f4145f8", "This bit is set by the DP-Master as soon as the DP-Slave has been marked inactive within the DP-Slave parameter set and has been removed from cyclic processing. The DP-Slave sets this bit always to zero.", "n.a.")]
        Deactivated = 0x80,
	}
	#endregion // EDiagnosis_StationStatus2
	#region EDiagnosis_StationStatus3
	/// <summary>Diagnosis octet 3, Station Status 3 bits.</summary>
	[System.Flags]
	public enum EDiagnosis_StationStatus3 : byte
	{
		/// <summary>Reserved bit, always 0.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus3.Reserved0.Label", "9626a290-f49b-449a-bf31-0cfc340104aa", "Reserved0", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus3.Reserved0.Help", "dc167186-24dc-4f05-b609-3433e480f4c8", "Reserved bit, always 0.", "n.a.")]
        [EnumEntryVisible(false)]
		Reserved0 = 0x1,

		/// <summary>Reserved bit, always 0.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus3.Reserved1.Label", "f5366162-9e9a-4a90-8aba-a53bad000ab2", "Reserved1", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus3.Reserved1.Help", "0aa8065c-fc1b-463b-92e6-0367117ae776", "Reserved bit, always 0.", "n.a.")]
        [EnumEntryVisible(false)]
		Reserved1 = 0x2,

		/// <summary>Reserved bit, always 0.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus3.Reserved2.Label", "a6e16b8e-d1b9-44b4-88e2-7c9572cf065a", "Reserved2", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus3.Reserved2.Help", "cf0fa4b2-80ad-43b1-833f-13840fdf918b", "Reserved bit, always 0.", "n.a.")]
        [EnumEntryVisible(false)]
		Reserved2 = 0x4,

		/// <summary>Reserved bit, always 0.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus3.Reserved3.Label", "c600872e-459f-4a88-8a2b-49465587dfc5", "Reserved3", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus3.Reserved3.Help", "0b559a79-a9cd-4801-9807-e9804c2ac595", "Reserved bit, always 0.", "n.a.")]
        [EnumEntryVisible(false)]
		Reserved3 = 0x8,

		/// <summary>Reserved bit, always 0.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus3.Reserved4.Label", "e94f69f1-c35f-4183-bede-1e5b653f83a8", "Reserved4", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus3.Reserved4.Help", "1d7a6391-9a32-437e-8a2b-2c1db3a01f84", "Reserved bit, always 0.", "n.a.")]
        [EnumEntryVisible(false)]
		Reserved4 = 0x10,

		/// <summary>Reserved bit, always 0.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus3.Reserved5.Label", "409336f8-7724-482b-8136-ae03bfd0dcac", "Reserved5", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus3.Reserved5.Help", "dd51d0ed-aa85-4ee6-8e6f-7a6e9e0aa5d6", "Reserved bit, always 0.", "n.a.")]
        [EnumEntryVisible(false)]
		Reserved5 = 0x20,

		/// <summary>Reserved bit, always 0.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus3.Reserved6.Label", "099ea113-79e4-448e-8bdc-0b38cf37e4d3", "Reserved6", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus3.Reserved6.Help", "6cd0ce5c-7b09-43e0-b23f-6fa5f24b3bed", "Reserved bit, always 0.", "n.a.")]
        [EnumEntryVisible(false)]
		Reserved6 = 0x40,

		/// <summary>If this bit is set there exists more diagnostic information
		/// than specified in Ext_Diag_Data. For Example, the DP-Slave sets
		/// this bit if there are more channel diagnostics than the DP-Slave can
		/// enter in its send buffer; or the DP-Master sets this bit if the DP-Slave sends more
		/// diagnostic information than the DP-Master can enter in its diagnostic buffer.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus3.Ext_Diag_Overflow.Label", "dea30a81-1817-4087-8b00-1f5402016313", "Ext diag overflow", "n.a.")]
        [EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "Diagnosis.StationStatus3.Ext_Diag_Overflow.Help", "45c024b4-ca4e-42a1-a05e-5917c7363cfc", "If this bit is set there exists more diagnostic information than specified in Ext_Diag_Data. For Example, the DP-Slave sets this bit if there are more channel diagnostics than the DP-Slave can enter in its send buffer; or the DP-Master sets this bit if the DP-Slave sends more diagnostic information than the DP-Master can enter in its diagnostic buffer.", "n.a.")]
        Ext_Diag_Overflow = 0x80,
	}
	#endregion // EDiagnosis_StationStatus3
}
