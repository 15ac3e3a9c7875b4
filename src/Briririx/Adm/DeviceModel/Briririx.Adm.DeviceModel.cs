/*
 * Binds two board-mismatch parameter sets, AC_/AD_BOARD_CFG_MISMATCH and
 * AC_/AD_BOARD_RED_MISMATCH, to record data objects that pack boolean fields into 16-bit register
 * words. Each set has an offline container holding only the writable config record. It also has an
 * online container, which adds read-after-write and single-read refresh on the config and a second
 * Alarm record bound to the AD_ parameter. The records override RecordDeviceValue: the getter
 * builds a flag word from the boolean objects, and the setter splits an incoming U16Value back
 * into them. The online config record derives from the offline one, reusing its summary and on/off
 * encoding and adding the reset bit.
 */
namespace Briririx.Adm.DeviceModel
{
	using System;
	using System.Collections;
	using System.Security.Cryptography;
	using PrireLin.DataTypes;
	using BrinoLin.Infrastructure.Logging;
	using BrinoLin.Infrastructure.Localization;
	using BrinoLin.Infrastructure.AsynchronousExecution;
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Frameworks;

	using PrireLin.Frameworks.BaseModules;
	using PrireLin.Services;
	using PrireLin.Services.Implementation.Application.Communication;
	using Briririx.Adm.DeviceModel;


	using PrireLin.Frameworks.DataObjects;


	#region Compatibility Constants

	#endregion

	#region Data Objects And Containers
	/// <summary>
	/// Offline container for the CFG_MISMATCH set. It exposes only the config record on the
	/// writable "AC_BOARD_CFG_MISMATCH" parameter, with no status record and none of the online
	/// refresh attributes.
	/// </summary>
	public class DmaSystemOffline_BOARD_CFG_MISMATCH : PrireLin.Frameworks.DataObjects.DataObjectContainerBase
	{
		#region DataObjects
		
		[PrireLin.Frameworks.DataObjects.DeviceParameterWritableAttribute("AC_BOARD_CFG_MISMATCH")]
		public Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingNoWarningOfflineRecordDataObject AlarmConfig;
		#endregion
		
		#region Constructors
		
		#endregion
	}
	#endregion
}


namespace Briririx.Adm.DeviceModel.DataObjects
{
	using System;
	using System.Collections;
	using System.Security.Cryptography;
	using PrireLin.DataTypes;
	using BrinoLin.Infrastructure.Logging;
	using BrinoLin.Infrastructure.Localization;
	using BrinoLin.Infrastructure.AsynchronousExecution;
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Frameworks;

	using PrireLin.Frameworks.BaseModules;
	using PrireLin.Services;
	using PrireLin.Services.Implementation.Application.Communication;
	using Briririx.Adm.DeviceModel;


	using PrireLin.Frameworks.DataObjects;

	using PrireLin.Frameworks.DataObjects.Framework;
	using BrinoLin.BasicDataTypes;

	#region Compatibility Constants

	#endregion

	#region Data Objects And Containers
	/// <summary>
	/// Config record with a single enable flag encoded into one word. Its field is marked
	/// persistent and DA-writable, with a constant default of true, so a record at that default
	/// encodes AlarmSummary | AlarmOnOff.
	/// </summary>
	public class AlarmHoldingNoWarningOfflineRecordDataObject : PrireLin.Frameworks.DataObjects.Framework.SimpleRecordDataObjectBase
	{
		#region DataObjects
		
		[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
		[PrireLin.Frameworks.DataObjects.PersistentAttribute()]
		[PrireLin.Frameworks.DataObjects.DAWritableAttribute()]
		[PrireLin.Frameworks.DataObjects.ConstantBooleanDefaultAttribute(true)]
		public PrireLin.Frameworks.DataObjects.BooleanDataObject ALARM_ON_OFF;
		#endregion
		
		#region Constructors
		
		#endregion
		
		#region Properties
		/// <summary>
		/// Getter and setter are not exact inverses. Decoding a word and encoding it again gives
		/// AlarmSummary plus the input's AlarmOnOff bit, whatever else the input held. For example,
		/// a word with only AlarmOnOff set comes back as AlarmSummary | AlarmOnOff.
		/// </summary>
		public override CoDIAValue RecordDeviceValue
		{
			get
			{
				// AlarmSummary is always set, whatever ALARM_ON_OFF holds. Only AlarmOnOff
				// follows the enable value, so the word written with the alarm off is AlarmSummary
				// alone.
				EnumAlarmConfigFlags v = EnumAlarmConfigFlags.AlarmSummary;
				if (ALARM_ON_OFF.Value)
				{
					v = v | EnumAlarmConfigFlags.AlarmOnOff;
				}
				
				// The unchecked cast keeps only the low 16 bits of the combined flags, which is
				// the width of the register word.
				return new U16Value((ushort)v);
			}
			set
			{
				// The incoming value must be a U16Value, or the cast throws. Only the AlarmOnOff
				// bit is read back. AlarmSummary and any other bits in the word are ignored.
				EnumAlarmConfigFlags v = (EnumAlarmConfigFlags)((U16Value)value).Value;
				// The decoded flag is stored through DeviceValue as a BooleanValue, while the
				// getter reads it back through Value.
				ALARM_ON_OFF.DeviceValue = new BooleanValue((v & EnumAlarmConfigFlags.AlarmOnOff) != 0);
			}
		}
		#endregion
	}
	#endregion
}


namespace Briririx.Adm.DeviceModel
{
	using System;
	using System.Collections;
	using System.Security.Cryptography;
	using PrireLin.DataTypes;
	using BrinoLin.Infrastructure.Logging;
	using BrinoLin.Infrastructure.Localization;
	using BrinoLin.Infrastructure.AsynchronousExecution;
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Frameworks;

	using PrireLin.Frameworks.BaseModules;
	using PrireLin.Services;
	using PrireLin.Services.Implementation.Application.Communication;
	using Briririx.Adm.DeviceModel;


	using PrireLin.Frameworks.DataObjects;


	#region Compatibility Constants

	#endregion

	#region Data Objects And Containers
	/// <summary>
	/// Online container for the CFG_MISMATCH set. The config record is written with an implicit
	/// read after each write and a constant "RefreshType" context entry of SingleRead. The alarm
	/// status is bound separately.
	/// </summary>
	public class DmaSystemOnline_BOARD_CFG_MISMATCH : PrireLin.Frameworks.DataObjects.DataObjectContainerBase
	{
		#region DataObjects
		
		[PrireLin.Frameworks.DataObjects.DeviceParameterWritableAttribute("AC_BOARD_CFG_MISMATCH", ImplicitReadAfterWrite=true)]
		[PrireLin.Frameworks.DataObjects.ConstantContextEntryAttribute("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.SingleRead)]
		public Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingNoWarningOnlineRecordDataObject AlarmConfig;
		
		/// <summary>
		/// Bound with DeviceParameterAttribute rather than the writable variant, and its record
		/// carries no persistent or DA-writable fields.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.DeviceParameterAttribute("AD_BOARD_CFG_MISMATCH")]
		public Briririx.Adm.DeviceModel.DataObjects.AlarmNoWarningOnlineRecordDataObject Alarm;
		#endregion
		
		#region Constructors
		
		#endregion
	}
	#endregion
}


namespace Briririx.Adm.DeviceModel.DataObjects
{
	using System;
	using System.Collections;
	using System.Security.Cryptography;
	using PrireLin.DataTypes;
	using BrinoLin.Infrastructure.Logging;
	using BrinoLin.Infrastructure.Localization;
	using BrinoLin.Infrastructure.AsynchronousExecution;
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Frameworks;

	using PrireLin.Frameworks.BaseModules;
	using PrireLin.Services;
	using PrireLin.Services.Implementation.Application.Communication;
	using Briririx.Adm.DeviceModel;


	using PrireLin.Frameworks.DataObjects;

	using BrinoLin.BasicDataTypes;

	#region Compatibility Constants

	#endregion

	#region Data Objects And Containers
	/// <summary>
	/// Online config record that adds a RESET command to the offline record. Both directions call
	/// the base first, so the AlarmSummary and AlarmOnOff layout is defined in one place and only
	/// AlarmReset is handled here.
	/// </summary>
	public class AlarmHoldingNoWarningOnlineRecordDataObject : Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingNoWarningOfflineRecordDataObject
	{
		#region DataObjects
		
		/// <summary>
		/// The getter casts RESET.DeviceValue to BooleanValue and reads it, so it expects a
		/// BooleanValue to be held there when the word is built.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.DAWritableAttribute()]
		[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
		public PrireLin.Frameworks.DataObjects.BooleanDeviceCommandDataObject RESET;
		#endregion
		
		#region Constructors
		
		#endregion
		
		#region Properties
		public override CoDIAValue RecordDeviceValue
		{
			get
			{
				// Starts from the flags the offline base builds, so AlarmSummary and AlarmOnOff
				// stay as computed there and only the reset bit is added here. If ALARM_ON_OFF is
				// set and RESET holds true, the word is AlarmSummary | AlarmOnOff | AlarmReset.
				EnumAlarmConfigFlags v = (EnumAlarmConfigFlags)((U16Value)base.RecordDeviceValue).Value;
				if (((BooleanValue)RESET.DeviceValue).Value)
				{
					v = v | EnumAlarmConfigFlags.AlarmReset;
				}
				
				return new U16Value((ushort)v);
			}
			set
			{
				// The base setter decodes AlarmOnOff from the word first. The same word is then
				// cast again to pick out AlarmReset, so both casts require a U16Value.
				base.RecordDeviceValue = value;
				
				EnumAlarmConfigFlags v = (EnumAlarmConfigFlags)((U16Value)value).Value;
				// Example: a word of AlarmSummary | AlarmReset sets ALARM_ON_OFF false and RESET
				// true, and encoding those back yields the same word.
				RESET.DeviceValue = new BooleanValue((v & EnumAlarmConfigFlags.AlarmReset) != 0);
			}
		}
		#endregion
	}


	/// <summary>
	/// Status record decoding two independent flags from one register word. Unlike the config
	/// record, it adds no AlarmSummary bit, so its word reflects only its own two flags.
	/// </summary>
	public class AlarmNoWarningOnlineRecordDataObject : PrireLin.Frameworks.DataObjects.Framework.SimpleRecordDataObjectBase
	{
		#region DataObjects
		
		[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
		public PrireLin.Frameworks.DataObjects.BooleanDataObject ALARM_STATE;
		
		[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
		public PrireLin.Frameworks.DataObjects.BooleanDataObject UNACKNOWLEDGED_ALARM;
		
		#endregion
		
		#region Constructors
		
		#endregion
		
		#region Properties
		public override CoDIAValue RecordDeviceValue
		{
			get
			{
				// Starting from zero means a record with both flags false encodes as 0.
				EnumAlarmDataFlags v = 0;
				if (ALARM_STATE.Value)
				{
					v = v | EnumAlarmDataFlags.AlarmState;
				}
				
				if (UNACKNOWLEDGED_ALARM.Value)
				{
					v = v | EnumAlarmDataFlags.UnacknowledgedAlarm;
				}
				
				// Example: ALARM_STATE true and UNACKNOWLEDGED_ALARM false give a word holding
				// only the AlarmState bit. Both true give AlarmState | UnacknowledgedAlarm.
				return new U16Value((ushort)v);
			}
			set
			{
				// Each boolean takes its own bit from the register word. Bits other than
				// AlarmState and UnacknowledgedAlarm are dropped, and the getter does not send
				// them back.
				EnumAlarmDataFlags v = (EnumAlarmDataFlags)((U16Value)value).Value;
				ALARM_STATE.DeviceValue = new BooleanValue((v & EnumAlarmDataFlags.AlarmState) != 0);
				UNACKNOWLEDGED_ALARM.DeviceValue = new BooleanValue((v & EnumAlarmDataFlags.UnacknowledgedAlarm) != 0);
			}
		}
		#endregion
	}
	#endregion
}


namespace Briririx.Adm.DeviceModel
{
	using System;
	using System.Collections;
	using System.Security.Cryptography;
	using PrireLin.DataTypes;
	using BrinoLin.Infrastructure.Logging;
	using BrinoLin.Infrastructure.Localization;
	using BrinoLin.Infrastructure.AsynchronousExecution;
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Frameworks;

	using PrireLin.Frameworks.BaseModules;
	using PrireLin.Services;
	using PrireLin.Services.Implementation.Application.Communication;
	using Briririx.Adm.DeviceModel;


	using PrireLin.Frameworks.DataObjects;


	#region Compatibility Constants

	#endregion

	#region Data Objects And Containers
	/// <summary>
	/// Offline container for the RED_MISMATCH set. It has the same shape as the CFG_MISMATCH one
	/// and differs only in the "AC_BOARD_RED_MISMATCH" parameter name.
	/// </summary>
	public class DmaSystemOffline_BOARD_RED_MISMATCH : PrireLin.Frameworks.DataObjects.DataObjectContainerBase
	{
		#region DataObjects
		
		[PrireLin.Frameworks.DataObjects.DeviceParameterWritableAttribute("AC_BOARD_RED_MISMATCH")]
		public Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingNoWarningOfflineRecordDataObject AlarmConfig;
		#endregion
		
		#region Constructors
		
		#endregion
	}
	#endregion
}


namespace Briririx.Adm.DeviceModel
{
	using System;
	using System.Collections;
	using System.Security.Cryptography;
	using PrireLin.DataTypes;
	using BrinoLin.Infrastructure.Logging;
	using BrinoLin.Infrastructure.Localization;
	using BrinoLin.Infrastructure.AsynchronousExecution;
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Frameworks;

	using PrireLin.Frameworks.BaseModules;
	using PrireLin.Services;
	using PrireLin.Services.Implementation.Application.Communication;
	using Briririx.Adm.DeviceModel;


	using PrireLin.Frameworks.DataObjects;


	#region Compatibility Constants

	#endregion

	#region Data Objects And Containers
	/// <summary>
	/// Online container for the RED_MISMATCH set. It matches the CFG_MISMATCH online container
	/// attribute for attribute: read-after-write and SingleRead refresh on the config record, plus
	/// a separate status record.
	/// </summary>
	public class DmaSystemOnline_BOARD_RED_MISMATCH : PrireLin.Frameworks.DataObjects.DataObjectContainerBase
	{
		#region DataObjects
		
		[PrireLin.Frameworks.DataObjects.DeviceParameterWritableAttribute("AC_BOARD_RED_MISMATCH", ImplicitReadAfterWrite=true)]
		[PrireLin.Frameworks.DataObjects.ConstantContextEntryAttribute("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.SingleRead)]
		public Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingNoWarningOnlineRecordDataObject AlarmConfig;
		
		/// <summary>
		/// Status record on the "AD_BOARD_RED_MISMATCH" parameter, decoded by the same two-flag
		/// record type as the CFG_MISMATCH alarm.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.DeviceParameterAttribute("AD_BOARD_RED_MISMATCH")]
		public Briririx.Adm.DeviceModel.DataObjects.AlarmNoWarningOnlineRecordDataObject Alarm;
		#endregion
		
		#region Constructors
		
		#endregion
	}
	#endregion
}
