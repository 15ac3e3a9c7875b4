/*
 * Defines the data objects for the external board configuration mismatch alarm. The offline
 * container holds only the configuration object, and the online container inherits it and adds a
 * status object. The configuration object carries a label, a help text and a writable three-state
 * enable flag bound to ExtBoardMismatchAlarmConfigRule. The status object carries a label, a help
 * text and a boolean state bound to ExtBoardMismatchAlarmRule. Both rules read sibling alarm
 * records through relative "^.^." paths, so these objects only work when placed at the depth those
 * paths expect. Both bound values are marked as virtual device parameters.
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
	/// The offline form of the alarm holds only the configuration object and no status, so an
	/// offline dataset can set the enable flag but has no alarm state to show.
	/// </summary>
	public class DmaSystemOffline_EXT_BOARD_CFG_MISMATCH : PrireLin.Frameworks.DataObjects.DataObjectContainerBase
	{
		#region DataObjects
		
		/// <summary>
		/// This is inherited by the online container, so both forms expose the configuration under
		/// the same name, AlarmConfig.
		/// </summary>
		public IntermediateAlarmHoldingDataObject AlarmConfig;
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
	/// Extends the offline container, so it carries AlarmConfig in addition to Alarm.
	/// </summary>
	public class DmaSystemOnline_EXT_BOARD_CFG_MISMATCH : Briririx.Adm.DeviceModel.DmaSystemOffline_EXT_BOARD_CFG_MISMATCH
	{
		#region DataObjects
		
		/// <summary>
		/// Status is added only for the online case. The online container therefore holds two
		/// objects: this one and the AlarmConfig field it inherits.
		/// </summary>
		public IntermediateAlarmDataObject Alarm;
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
	/// Holds the configuration half of the alarm: the fixed label and help texts, and the
	/// ALARM_ON_OFF flag. ALARM_ON_OFF has three states, and it is the only member here marked
	/// DAWritable.
	/// </summary>
	public class IntermediateAlarmHoldingDataObject : PrireLin.Frameworks.DataObjects.DataObjectContainerBase
	{
		#region DataObjects
		
		/// <summary>
		/// The default text comes from the localization key
		/// "A_EXT_BOARD_CFG_MISMATCH.Config.Label". The status object uses ".Value." keys instead,
		/// so the two Label fields never share a text.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.ConstantLocalizedStringDefaultAttribute("Briririx.Adm.DeviceModel", "A_EXT_BOARD_CFG_MISMATCH.Config.Label", "2f2a4f4c-dc14-4e64-938f-7450db02cd94", "Mismatch Alarm Enabled", "Device Model Parameter")]
		[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
		public PrireLin.Frameworks.DataObjects.LocalizedStringDataObject Label;
		
		/// <summary>
		/// This works like Label, with the key ending in ".Config.Help". NoConstraints puts no
		/// limit on the string value.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.ConstantLocalizedStringDefaultAttribute("Briririx.Adm.DeviceModel", "A_EXT_BOARD_CFG_MISMATCH.Config.Help", "4d7b9162-3f5f-4aa6-a16d-08c467c07bda", "Board configuration mismatch alarm configuration", "Device Model Parameter")]
		[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
		public PrireLin.Frameworks.DataObjects.LocalizedStringDataObject Help;
		
		/// <summary>
		/// The dependency rule reads the config records of both board mismatch alarms, so renaming
		/// either path breaks the rule binding.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.VirtualDeviceParameterAttribute()]
		[PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "AlarmEnable.Label", "7da9cfe4-0f19-4b71-a69f-e078d2219300", "Enable Alarms", "Device Model Parameter")]
		[PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "AlarmEnable.Help", "8c418229-f37e-473c-8267-0014eda72406", "Enable Alarms", "Device Model Parameter")]
		[PrireLin.Frameworks.DataObjects.RulesAndDependencies.DependencyAttribute(typeof(Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.ExtBoardMismatchAlarmConfigRule), new string[] {
				"^.^.A_BOARD_CFG_MISMATCH.AlarmConfig",
				"^.^.A_BOARD_RED_MISMATCH.AlarmConfig"})]
		[PrireLin.Frameworks.DataObjects.DAWritableAttribute()]
		[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
		public PrireLin.Frameworks.DataObjects.GenericEnumDataObject<EBooleanThreeState> ALARM_ON_OFF;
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
	/// Holds the status half of the alarm. Unlike the holding object, none of its members carries
	/// DAWritable, so ALARM_STATE is set through its dependency rule rather than marked for
	/// writing.
	/// </summary>
	public class IntermediateAlarmDataObject : PrireLin.Frameworks.DataObjects.DataObjectContainerBase
	{
		#region DataObjects
		
		/// <summary>
		/// The label is keyed under ".Value." so it stays apart from the configuration label. Here
		/// the constraint attribute comes before the default-text attribute, while Label in the
		/// holding object lists them the other way round.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
		[PrireLin.Frameworks.DataObjects.ConstantLocalizedStringDefaultAttribute("Briririx.Adm.DeviceModel", "A_EXT_BOARD_CFG_MISMATCH.Value.Label", "d4d8765b-5e60-4a7e-bf6b-5fe5de3ada09", "Board configuration mismatch alarm status", "Device Model Parameter")]
		public PrireLin.Frameworks.DataObjects.LocalizedStringDataObject Label;
		
		/// <summary>
		/// The help default uses the same English text as the label, but under its own
		/// ".Value.Help" key, so each can be translated on its own.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
		[PrireLin.Frameworks.DataObjects.ConstantLocalizedStringDefaultAttribute("Briririx.Adm.DeviceModel", "A_EXT_BOARD_CFG_MISMATCH.Value.Help", "a40d8916-3684-4d9c-8f70-44775f17691e", "Board configuration mismatch alarm status", "Device Model Parameter")]
		public PrireLin.Frameworks.DataObjects.LocalizedStringDataObject Help;
		
		/// <summary>
		/// The status rule depends on the Alarm records of both board mismatch containers. The
		/// paths are relative, two levels up from this object.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.RulesAndDependencies.DependencyAttribute(typeof(Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.ExtBoardMismatchAlarmRule), new string[] {
				"^.^.A_BOARD_CFG_MISMATCH.Alarm",
				"^.^.A_BOARD_RED_MISMATCH.Alarm"})]
		[PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "AlarmState.Label", "d3f2dd41-38ea-4185-9235-5b6db5129a59", "Alarms Active", "Device Model Parameter")]
		[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
		[PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "AlarmState.Help", "7a6b6af3-b278-4100-82cb-d35c128cee3b", "Alarms Active", "Device Model Parameter")]
		[PrireLin.Frameworks.DataObjects.VirtualDeviceParameterAttribute()]
		public PrireLin.Frameworks.DataObjects.BooleanDataObject ALARM_STATE;
		#endregion
		
		#region Constructors
		
		#endregion
	}
	#endregion
}

