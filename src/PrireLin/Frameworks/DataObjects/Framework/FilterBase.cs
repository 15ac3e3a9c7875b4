using System;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// Converts a value as the device holds it into the value of a data object (Forward) and back
	/// (Reverse); named by ConstantDeviceFilterAttribute.
	/// </summary>
	public abstract class FilterBase
	{
		public abstract CoDIAValue Forward(CoDIAValue value);

		public abstract CoDIAValue Reverse(CoDIAValue value);

		/// <summary>
		/// The type of value Forward takes and Reverse gives.
		/// </summary>
		public abstract Type InputType { get; }

		/// <summary>
		/// The type of value Forward gives and Reverse takes.
		/// </summary>
		public abstract Type OutputType { get; }
	}
}
