using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.DataTypes;
using Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Converts the device power supply type from U32 to I32 (used with power supply enum list)
	/// </summary>
	public sealed class U32ToPowerSupplyTypeEnum : FilterBase
	{
		/// <summary>
		/// Filter from a u32 device value to a i32 value.
		/// </summary>
		/// <param name="value">Input CoDIAValue</param>
		/// <returns>output CoDIAValue</returns>
		public override CoDIAValue Forward(CoDIAValue value)
		{
			// The input is cast with "as", so an input of the wrong type becomes null. DbC then
			// rejects it instead of throwing a cast exception.
			U32Value u32Value = value as U32Value;
			DbC.Require(this, u32Value != null, "Forward: Input object type incorrect");

			// The device U32 code is mapped to the I32 value of the power supply enum list by the
			// topology settings converter. Reverse uses the same converter, so the two directions
			// stay consistent.
			return new I32Value(SegmentTopologySettingsConverter.Instance().GetPowerSupplyEnumValue(u32Value.Value));
		}

		/// <summary>
		/// Filter from a i32Value value to a u32 device value.
		/// </summary>
		/// <param name="value">Input CoDIAValue</param>
		/// <returns>output CoDIAValue</returns>
		public override CoDIAValue Reverse(CoDIAValue value)
		{
			I32Value i32Value = value as I32Value;
			DbC.Require(this, i32Value != null, "Reverse: Input object type incorrect");

			// This is the inverse of Forward. It turns the enum list value back into the U32 code
			// written to the device.
			return new U32Value(SegmentTopologySettingsConverter.Instance().GetPowerSupplyDeviceValue(i32Value.Value));
		}

		/// <summary>
		/// Gets the CoDIA value type this object attribute handles
		/// </summary>
		public override Type InputType 
		{ 
			get
			{
				return typeof(U32Value);
			}
		}

		/// <summary>
		/// Gets the CoDIA value type needed when setting a new VariantValue
		/// </summary>
		public override Type OutputType 
		{ 
			get
			{
				return typeof(I32Value);
			}
		}
	}
}
