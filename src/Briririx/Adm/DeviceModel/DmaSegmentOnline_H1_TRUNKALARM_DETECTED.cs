/*
 * Declares a segment's trunk-alarm-detected flag, read from the device as a U16 and filtered to a
 * boolean, plus a maximum and a minimum of that flag computed by rules from it.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using Briririx.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication;
using CoDIA;
using BrinoLin.Infrastructure.Logging;

using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel
{
	/// <summary>
	/// Actual is in the snapshot subscription list; its applicability path ends in
	/// IsNotDartOrStandaloneBoardDetected, whereas the trunk-alarm configuration uses
	/// IsNotDartOrStandaloneBoardConfigured.
	/// </summary>
	public class DmaSegmentOnline_H1_TRUNKALARM_DETECTED : DataObjectContainerBase
	{
		/// <summary>
		/// <para>Device Parameter: D_H1_TRUNKALARM_DETECTED</para>
		/// <para>Parameter Data Type: U16</para>
		/// <para>TIA Model: 32 only</para>
		/// <para>Device Description: D_H1_TRUNKALARM_DETECTED</para>
		/// <para>HART Engineering Unit: none</para>
		/// </summary>
		[DeviceParameter("D_H1_TRUNKALARM_DETECTED")]
		[ConstantDeviceFilter(typeof(U16ToBoolean))]
		[NoConstraints]
		[IsNotApplicable]
		[ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_TRUNKALARM_DETECTED.Label", "b9989024-0ef4-44aa-8fd6-9bc8576bf8be", "Trunk Alarm Detected", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_TRUNKALARM_DETECTED.Help", "6dc02809-a979-4c43-8e93-6e90e73bf9f2", "Trunk Alarm Detected", "Device Model Parameter")]
		[ConstantFalseImage("Namur.Icons", "DeviceStatus.Ok", "db61ae4b-2cd6-455e-aa18-34b6d05b7cc4")]
		[ConstantTrueImage("Namur.Icons", "DeviceStatus.OutOfSpecification", "000abf65-cba2-4ece-9550-3da1498cd3a7")]
		[ApplicableAndDeviceAccessIfArgumentsAreApplicable("$.DeviceIdentification.SupportsTrunkAlarms", "$.Board.IsNotDartOrStandaloneBoardDetected")]
		public BooleanDataObject Actual;

		/// <summary>
		/// The defaults are the two ends of a boolean, false for the maximum and true for the
		/// minimum, which are the neutral starting points for a max and a min over booleans.
		/// </summary>
		[ConstantBooleanDefault(false)]
		[Dependency(typeof(BooleanOnlineMaxCalcRule), "Actual")]
		[NoConstraints]
		public BooleanDataObject ActualMaximum;

		[ConstantBooleanDefault(true)]
		[Dependency(typeof(BooleanOnlineMinCalcRule), "Actual")]
		[NoConstraints]
		public BooleanDataObject ActualMinimum;
	}
}
