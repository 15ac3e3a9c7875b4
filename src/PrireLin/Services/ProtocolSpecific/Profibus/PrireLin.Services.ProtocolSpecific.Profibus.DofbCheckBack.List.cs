namespace PrireLin.Services.ProtocolSpecific.Profibus
{

#pragma warning disable 1591


	#region Enum EDofbCheckBack

	/// <summary>
	/// CheckBack of discrete output function block
	/// </summary>
	[System.Flags]
	public enum EDofbCheckBack : uint
	{
		
		/// <summary>
		/// Fail-safe active
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_FAIL_SAFE.Label", "e46148fd-445e-41a2-87c3-0369346e510a", "Fail-safe active", ".")]
		[PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_FAIL_SAFE.Help", "987e8258-340f-4ec7-b25d-85af5bdd91c3", "Field device in fail-safe active", ".")]
		CB_FAIL_SAFE = 1u,
		
		/// <summary>
		///  request for local operation
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_REQ_LOC_OP.Label", "bf7a5256-7ebb-488d-946f-ee789753740b", "Local operation requested", ".")]
		[PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_REQ_LOC_OP.Help", "f115a780-fe70-4d4b-be5c-d89cab9b0ec9", "Request for local operation at device ", ".")]
		CB_REQ_LOC_OP = 2u,
		
		/// <summary>
		/// Local operation enabled
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_LOCAL_OP.Label", "9463f791-0ae8-44d3-a3d2-867dbb9fbf51", "Local operation enabled", ".")]
		[PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_LOCAL_OP.Help", "6a61c993-11ad-46d1-953b-7f19e875e03d", "Field device under local control", ".")]
		CB_LOCAL_OP = 4u,
		
		/// <summary>
		/// emergency override communicated from a subordinated closed-loop control
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_OVERRIDE.Label", "152ea168-5f4c-412f-8d7e-fa2ab19a3fba", "Emergency override active", ".")]
		[PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_OVERRIDE.Help", "b4b79aaa-ae31-41c0-b987-24928be814e2", "Emergency override active", ".")]
		CB_OVERRIDE = 8u,
		
		/// <summary>
		/// Disagreement of final to desired direction/position
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_DISC_DIR.Label", "df9f5a93-7322-427f-ba33-791b95440dfb", "Position feedback mismatch", ".")]
		[PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_DISC_DIR.Help", "0c47dfcd-4e03-4008-8a0c-6fc197c7ca63", "Actual position feedback different from expected position", ".")]
		CB_DISC_DIR = 16u,
		
		/// <summary>
		/// Broken control line to the output stage
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_LEAD_BREAK_VALVE.Label", "d280f798-c4de-483f-ab3f-83559f4b6133", "Lead break at valve connection", ".")]
		[PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_LEAD_BREAK_VALVE.Help", "9ac289ba-7e4f-4129-bf4b-855e85d363b4", "Indicates a lead break of the valve connection.", ".")]
		CB_LEAD_BREAK_VALVE = 32u,
		
		/// <summary>
		/// short circuit in the valve line
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_SHORT_CIRCUIT_VALVE.Label", "511f1f9e-7977-40b6-a542-308fa4693093", "Short circuit at valve connection", ".")]
		[PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_SHORT_CIRCUIT_VALVE.Help", "3eb6bc57-1be6-47de-b494-8f3e9dc60ed2", "Indicates a short circuit of the valve connection.", ".")]
		CB_SHORT_CIRCUIT_VALVE = 64u,
		
		/// <summary>
		/// Opening of the final control element
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_ACT_OPEN.Label", "994f708d-59bf-45c1-8f28-7da4b1641ad0", "Actuator moving towards open", ".")]
		[PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_ACT_OPEN.Help", "2d8a5d18-b35a-4fc9-b0aa-f1194aa76705", "Actuator is moving towards open direction", ".")]
		CB_ACT_OPEN = 256u,
		
		/// <summary>
		/// Closing of the final control element
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_ACT_CLOSE.Label", "8cf51f1c-0a62-4c9d-8be4-8dc71598d102", "Actuator moving towards close", ".")]
		[PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_ACT_CLOSE.Help", "33cf0599-2546-42a9-8d66-6c042e3f9ce6", "Actuator is moving towards close direction", ".")]
		CB_ACT_CLOSE = 512u,
		
		/// <summary>
		/// Change to any parameter assigned to the FB, TB
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_UPDATE_EVT.Label", "935928a6-28ad-49bc-aadf-9a3d6045c25b", "Static data changed", ".")]
		[PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_UPDATE_EVT.Help", "865bc3fb-9825-4fba-8b39-a7171de85dcd", "The alert generated by any change to the static data of FB and TB", ".")]
		CB_UPDATE_EVT = 1024u,
		
		/// <summary>
		/// Function blocks operating in Simulation mode
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_SIMULATE.Label", "85086553-dbfa-44c1-9e4d-7c192af886be", "Simulation enabled", ".")]
		[PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_SIMULATE.Help", "3a1eca3c-ff20-4969-9295-268bd03c402e", "Simulation of process values is enabled", ".")]
		CB_SIMULATE = 2048u,
		
		/// <summary>
		/// an error within the internal control loop
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_CONTR_ERR.Label", "ee5a31d8-a777-4b0d-8050-04ea77acd4bb", "Internal control loop disturbed", ".")]
		[PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_CONTR_ERR.Help", "24f84efb-aadb-422b-ab99-1165e21fff09", "Internal control loop disturbed", ".")]
		CB_CONTR_ERR = 8192u,
		
		/// <summary>
		/// Disconnection of the control of the control word bit(s) for the valve control
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_CONTR_INACT.Label", "d999c750-68aa-474e-8dd3-cc3177407c9d", "Valve inactive", ".")]
		[PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_CONTR_INACT.Help", "c4c1f8fd-743c-42c4-b902-4b81e9750900", "Valve inactive (status OUT_D BAD)", ".")]
		CB_CONTR_INACT = 16384u,
		
		/// <summary>
		/// Physical Block SELF_TEST
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_SELFTEST.Label", "8d340e0f-10dd-4ae7-9711-2b13aae85d19", "Device under self-test", ".")]
		[PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_SELFTEST.Help", "f3610f7c-e4bf-455a-a590-22d2de447528", "Device under self-test", ".")]
		CB_SELFTEST = 32768u,
		
		/// <summary>
		/// actual position during a partial stroke test deviates from full stroke test position
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_TOT_VALVE_TRAV.Label", "b05579c4-2125-4e24-975a-11f32fe12f25", "Valve travel limit exceeded", ".")]
		[PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_TOT_VALVE_TRAV.Help", "08a7b610-d766-4ffd-803f-2e80d3103e1e", "Indicates that the total valve travel limit is exceeded", ".")]
		CB_TOT_VALVE_TRAV = 65536u,
		
		/// <summary>
		/// The OPEN to CLOSE break time is out of the drive limit.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_BREAK_TIME_OPEN_TO_CLOSE.Label", "17daf9b3-1de9-44a0-90cd-4d4db82f2f6a", "Open to Close break time limit exceeded", ".")]
		[PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_BREAK_TIME_OPEN_TO_CLOSE.Help", "a8ebe3e0-61d4-455e-a744-22370d7a903c", "Limit for break time of change from OPEN to CLOSE exceeded.", ".")]
		CB_BREAK_TIME_OPEN_TO_CLOSE = 131072u,
		
		/// <summary>
		/// The CLOSE to OPEN break time is out of the drive limit.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_BREAK_TIME_CLOSE_TO_OPEN.Label", "3507edd4-9776-464f-b661-4c1e7b2662be", "Close to Open break time limit exceeded", ".")]
		[PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_BREAK_TIME_CLOSE_TO_OPEN.Help", "94bab69a-2624-48fb-85bc-fd80ac028d7a", "Limit for break time of change from CLOSE to OPEN exceeded.", ".")]
		CB_BREAK_TIME_CLOSE_TO_OPEN = 262144u,
		
		/// <summary>
		/// The cycle test has not successfully terminated.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_CYCLE_TEST.Label", "458eb720-6c6d-48ad-a698-3e1de6d80ccd", "Cycle test error", ".")]
		[PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_CYCLE_TEST.Help", "461ef45a-58e9-420d-bbe4-b9ab6bab8ed5", "Error occurred in the internal cycle test.", ".")]
		CB_CYCLE_TEST = 524288u,
		
		/// <summary>
		/// The OPEN to CLOSE travel time is out of the drive limit.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_TRAVEL_TIME_OPEN_TO_CLOSE.Label", "f1b0ec91-3dab-4ff1-8ab1-2fb003efb184", "Open to Close travel time limit exceeded", ".")]
		[PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_TRAVEL_TIME_OPEN_TO_CLOSE.Help", "712dfa45-de86-4432-a7b0-a1a5b5fa47e6", "Limit for travel time from OPEN to CLOSE exceeded.", ".")]
		CB_TRAVEL_TIME_OPEN_TO_CLOSE = 1048576u,
		
		/// <summary>
		/// The CLOSE to OPEN travel time is out of the drive limit.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_TRAVEL_TIME_CLOSE_TO_OPEN.Label", "7963b8b2-130d-41ec-8c88-0f65899c441d", "Close to Open travel time limit exceeded", ".")]
		[PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_TRAVEL_TIME_CLOSE_TO_OPEN.Help", "c2b2d482-650c-424c-ad83-5c1048288966", "Limit for travel time from CLOSE to OPEN exceeded.", ".")]
		CB_TRAVEL_TIME_CLOSE_TO_OPEN = 2097152u,
		
		/// <summary>
		/// The actuator is mechanically blocked.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_TRAVEL_BLOCKED.Label", "ece9a2c3-f6be-4650-b2d4-bd99b187001f", "Valve mechanically blocked", ".")]
		[PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_TRAVEL_BLOCKED.Help", "99748fda-2710-4e23-bebc-6d213733c94d", "Valve mechanically blocked.", ".")]
		CB_TRAVEL_BLOCKED = 4194304u,
		
		/// <summary>
		/// The zero point position cannot be reached.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_ZERO_POINT_ERROR.Label", "2368501f-df81-444e-8894-6eedaca4c73b", "Zero point position error", ".")]
		[PrireLin.Infrastructure.Helper.EnumEntryHelp("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "DofbCheckBack.CB_ZERO_POINT_ERROR.Help", "dd4f4650-70a5-4afc-a832-d98a8c4a130c", "Zero point position cannot be reached.", ".")]
		CB_ZERO_POINT_ERROR = 8388608u,
	}

	#endregion
}
#pragma warning restore 1591
