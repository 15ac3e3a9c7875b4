using System;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The value (in ticks) a date and time data object field starts with.
	/// </summary>
	public sealed class ConstantDateTimeDefaultAttribute : ConstantDefaultInitializerAttributeBase
	{
		public ConstantDateTimeDefaultAttribute(long defaultValue)
			: base(new DateTimeValue(new DateTime(defaultValue)))
		{
		}
	}
}
