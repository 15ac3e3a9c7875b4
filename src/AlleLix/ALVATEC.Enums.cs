using System;

namespace AlleLix
{
	/// <summary>
	/// Configuration Flags to Enable/Disable features of the active
	/// ItemServer
	/// </summary>
	[Flags]
	public enum ConfigType:uint
	{
		///<summary>No active state and description properties</summary>
		ItemPrmGuidanceMessage	= 0x1,		
		///<summary>Data Off creates missing state properties</summary>
		ItemStateString			= 0x2,	
		///<summary>Data Off creates missing description properties	</summary>
		ItemDaHistoryOff		= 0x4,	
		///<summary>Historyless OPCAE</summary>
		ItemSimpleEvents		= 0x8,	
		///<summary> 12bit event sources as long as source address
		///<para>must be altered in this mode </para></summary>
		ItemAeShortSource		= 0x10,
		///<summary>No Flags, no changes</summary>
		Default					= 0x0,
		///<summary>Default PRM settings and new ItemPrmGuidanceMessage
		///flag</summary>
		Prm						= ConfigType.ItemDaHistoryOff | ConfigType.ItemPrmGuidanceMessage
	}

	/// <summary>
	/// Alarm status flags of a Modbus TCP/IP ADM (ALVATEC)
	/// </summary>
	[Flags]
	public enum AlvatecAlarmStatus:uint
	{
        /// <summary>
        /// Data is invalid (e.g. no connection to the device)
        /// </summary>
		DataInvalid					= 0x80000000, // 1000 0000 0000 0000 0000 0000 0000 0000

        /// <summary>
        /// A communication error has occured
        /// </summary>
		CommunicationError			= 0x40000000, // 0100 0000 0000 0000 0000 0000 0000 0000

        /// <summary>
        /// One of the segments of the ADM is enabled
        /// </summary>
		AdmSegmentEnabled			= 0x00100000, // 0000 0000 0001 0000 0000 0000 0000 0000

        /// <summary>
        /// The ADM has been rebooted
        /// </summary>
		AdmRebooted					= 0x00040000, // 0000 0000 0000 0100 0000 0000 0000 0000

        /// <summary>
        /// The port is not available
        /// </summary>
		PortNotAvailable			= 0x00020000, // 0000 0000 0000 0010 0000 0000 0000 0000

        /// <summary>
        /// The last communication with the ADM timed out
        /// </summary>
		AdmTimeout					= 0x00010000, // 0000 0000 0000 0001 0000 0000 0000 0000

        /// <summary>
        /// A segment warning is set
        /// </summary>
		AdmSegmentWarning			= 0x00001000, // 0000 0000 0000 0000 0001 0000 0000 0000

        /// <summary>
        /// A segment alarm is set
        /// </summary>
		AdmSegmentAlarm				= 0x00000100, // 0000 0000 0000 0000 0000 0001 0000 0000

        /// <summary>
        /// ADM hardware error
        /// </summary>
		AdmHWError					= 0x00000080, // 0000 0000 0000 0000 0000 0000 1000 0000

        /// <summary>
        /// SK3 is handling the error
        /// </summary>
		AdmSk3HandlesAlarms			= 0x00000004, // 0000 0000 0000 0000 0000 0000 0000 0100

        /// <summary>
        /// A system warning has been set
        /// </summary>
		AdmSystemWarning			= 0x00000002, // 0000 0000 0000 0000 0000 0000 0000 0010

        /// <summary>
        /// A system alarm has been set
        /// </summary>
        AdmSystemAlarm              = 0x00000001 // 0000 0000 0000 0000 0000 0000 0000 0001
	}		
}
