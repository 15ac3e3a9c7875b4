/*
 * Holds the unit of a data object field's value, given either as a UnitEnum member or as its
 * integer.
 */
using System;
using PrireLin.Services.Units;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The unit of a data object field's value.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConstantUnitAttribute : Attribute
	{
		private readonly UnitEnum _unit;

		public ConstantUnitAttribute(UnitEnum unit)
		{
			_unit = unit;
		}

		/// <summary>
		/// The cast does not check the integer, so a number that no UnitEnum member names is kept
		/// as it is.
		/// </summary>
		public ConstantUnitAttribute(int unit)
			: this((UnitEnum)unit)
		{
		}

		public UnitEnum Unit
		{
			get { return _unit; }
		}
	}
}
