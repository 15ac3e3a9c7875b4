/*
 * Maps packed 16-bit device words onto individual data objects and back, for an alarm record and a
 * warning-threshold record. Each record overrides RecordDeviceValue. The getter builds one
 * U16Value from the record's member objects, and the setter splits an incoming U16Value back into
 * them. The alarm record also derives two summary statuses from its four flags, while the warning
 * record treats a raw word of zero as "warning disabled". The signal-level record reuses the
 * warning encoding and only adds unit, range and constraint metadata to its Value member.
 */
using System;
using System.Linq;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Shared.DataObjects;
using PrireLin.Infrastructure.Helper;
using Briririx.DataTypes.ZenraFen;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
	#region SystemAlarmsRecord

	/// <summary>
	/// Holds four out-of-specification flags plus one derived status for each supply, primary and
	/// secondary.
	/// </summary>
	public class SystemAlarmsRecord : SimpleRecordDataObjectBase
	{
		#region DataObjects

		[EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SystemAlarmsRecord.U_PWR_PRI_HI_OOS", "bcaa767d-fe47-4598-bb28-439cf94c3dde", "U_PWR_PRI_HI_OOS", "SystemAlarmsEnum Enum Value")]
		[NoConstraints]
		public BooleanDataObject U_PWR_PRI_HI_OOS;

		[EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SystemAlarmsRecord.U_PWR_PRI_LO_OOS", "c4a9b654-2e24-4c83-828a-4b0c9fa8450a", "U_PWR_PRI_LO_OOS", "SystemAlarmsEnum Enum Value")]
		[NoConstraints]
		public BooleanDataObject U_PWR_PRI_LO_OOS;

		[EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SystemAlarmsRecord.U_PWR_SEC_HI_OOS", "b520a9bc-e516-41f6-9ad6-08732a54c799", "U_PWR_SEC_HI_OOS", "SystemAlarmsEnum Enum Value")]
		[NoConstraints]
		public BooleanDataObject U_PWR_SEC_HI_OOS;

		[EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SystemAlarmsRecord.U_PWR_SEC_LO_OOS", "4becea92-8b5a-4674-93af-f21b3d083962", "U_PWR_SEC_LO_OOS", "SystemAlarmsEnum Enum Value")]
		[NoConstraints]
		public BooleanDataObject U_PWR_SEC_LO_OOS;

		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<ExpertSystemStatusEnum> U_PWR_PRI;

		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<ExpertSystemStatusEnum> U_PWR_SEC;

		#endregion

		public override BrinoLin.BasicDataTypes.CoDIAValue RecordDeviceValue
		{
			get
			{
				Int32 values = 0;

				// Each flag owns one bit, so PRI_LO and SEC_HI set together give 2 | 4 = 6.
				values |= (this.U_PWR_PRI_HI_OOS.Value ? 1 : 0);
				values |= (this.U_PWR_PRI_LO_OOS.Value ? 2 : 0);
				values |= (this.U_PWR_SEC_HI_OOS.Value ? 4 : 0);
				values |= (this.U_PWR_SEC_LO_OOS.Value ? 8 : 0);

				return new BrinoLin.BasicDataTypes.U16Value((UInt16)values);
			}
			set
			{
				// The incoming word passes through BitShifter.ReverseBits before masking, whereas
				// the getter packs the flags without that call.
				Int32 values = BitShifter.ReverseBits(((BrinoLin.BasicDataTypes.U16Value)value).Value);

				this.U_PWR_PRI_HI_OOS.DeviceValue = new BrinoLin.BasicDataTypes.BooleanValue((values & 1) != 0);
				this.U_PWR_PRI_LO_OOS.DeviceValue = new BrinoLin.BasicDataTypes.BooleanValue((values & 2) != 0);
				this.U_PWR_SEC_HI_OOS.DeviceValue = new BrinoLin.BasicDataTypes.BooleanValue((values & 4) != 0);
				this.U_PWR_SEC_LO_OOS.DeviceValue = new BrinoLin.BasicDataTypes.BooleanValue((values & 8) != 0);

				// Mask 3 covers the two primary bits and mask 12 the two secondary bits; for
				// values 4, U_PWR_PRI becomes OK and U_PWR_SEC becomes NOT_OK.
				if ((values & 3) != 0)
					this.U_PWR_PRI.DeviceValue = new BrinoLin.BasicDataTypes.I32Value((Int32)ExpertSystemStatusEnum.NOT_OK);
				else
					this.U_PWR_PRI.DeviceValue = new BrinoLin.BasicDataTypes.I32Value((Int32)ExpertSystemStatusEnum.OK);

				if ((values & 12) != 0)
					this.U_PWR_SEC.DeviceValue = new BrinoLin.BasicDataTypes.I32Value((Int32)ExpertSystemStatusEnum.NOT_OK);
				else
					this.U_PWR_SEC.DeviceValue = new BrinoLin.BasicDataTypes.I32Value((Int32)ExpertSystemStatusEnum.OK);
			}
		}

	}

	#endregion SystemAlarmsRecord

	#region U16WarningConfigRecord

	public class U16WarningConfigRecord : SimpleRecordDataObjectBase
	{
		#region DataObjects

		/// <summary>
		/// The device U16 is converted to a double by the U16ToDouble filter, and writability is
		/// tied to WarningEnabled through the dependency rule.
		/// </summary>
		[Dependency(typeof(DAWritableIfTrueAndDAWritableRule), "WarningEnabled")]
		[NoConstraints]
		[DAWritable(Initial = false)]
		[ConstantDeviceFilter(typeof(PrireLin.Frameworks.DataObjects.Filters.U16ToDouble))]
		[Persistent]
		public DoubleDataObject Value;

		[NoConstraints]
		[DAWritableInBlockMode(PrireLin.Services.ProtocolSpecific.FF.EBlockMode.OOS)]
		[Persistent]
		public BooleanDataObject WarningEnabled;

		#endregion

		#region RecordDeviceValue

		public override BrinoLin.BasicDataTypes.CoDIAValue RecordDeviceValue
		{

			get
			{
				if (this.Value.IsSourceSynchronized)
				{
					// Reading a synchronized Value of zero forces WarningEnabled to false as a
					// side effect; a nonzero Value is sent only while the warning is enabled.
					if (this.Value.Value == 0.0d)
						this.WarningEnabled.Value = false;
					else if (this.WarningEnabled.Value)
						return new BrinoLin.BasicDataTypes.U16Value((ushort)this.Value.DeviceValue.BoxedValue);
				}
				// Zero encodes "disabled" and is also returned when Value has not been
				// synchronized from the source.
				return new BrinoLin.BasicDataTypes.U16Value((ushort)0);
			}

			set
			{
				// A raw zero disables the warning and resets Value to its default, mapped back to
				// device form through the filter's Reverse; any other word is stored unchanged and
				// enables the warning.
				if (((BrinoLin.BasicDataTypes.U16Value)value).Value == 0)
				{
					this.Value.DeviceValue = this.Value.DeviceFilter.Reverse(this.Value.DefaultValue);
					this.WarningEnabled.Value = false;
				}
				else
				{
					this.Value.DeviceValue = (BrinoLin.BasicDataTypes.CoDIAValue)value;
					this.WarningEnabled.Value = true;
				}

				// Both members are marked synchronized, so a later read of RecordDeviceValue takes
				// the synchronized branch.
				this.Value.IsSourceSynchronized = true;
				this.WarningEnabled.IsSourceSynchronized = true;
			}
		}

		#endregion
	}

	#endregion U16WarningConfigRecord

	#region DeviceSignalLevelRecord

	/// <summary>
	/// Keeps the zero-means-disabled encoding of the base record and limits Value to percent within
	/// 100 to 2200, adding MinMaxConstraintIgnoreZero as an optional constraint.
	/// </summary>
	[ApplyTo("Value", typeof(ConstantUnitAttribute), PrireLin.Services.Units.UnitEnum.percent)]
	[ApplyTo("Value", typeof(ConstantDoubleMinAttribute), 100.0)]
	[ApplyTo("Value", typeof(ConstantDoubleMaxAttribute), 2200.0)]
	[ApplyTo("Value", typeof(ConstantDoubleAbsMinAttribute), 100.0)]
	[ApplyTo("Value", typeof(ConstantDoubleAbsMaxAttribute), 2200.0)]
	[ApplyTo("Value", typeof(ConstraintAttribute), typeof(Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies.MinMaxConstraintIgnoreZero), EConstraintDependencyUsage.Optional)]
	public class DeviceSignalLevelRecord : U16WarningConfigRecord
	{
	}

	#endregion DeviceSignalLevelRecord
}
