using System;
using PrireLin.Services.Units;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The unit a data object field's value starts in; a rule may change it later.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class DynamicUnitAttribute : Attribute
	{
		private readonly UnitEnum _unit;

		public DynamicUnitAttribute(UnitEnum unit)
		{
			_unit = unit;
		}

		public UnitEnum Unit
		{
			get { return _unit; }
		}
	}
}
