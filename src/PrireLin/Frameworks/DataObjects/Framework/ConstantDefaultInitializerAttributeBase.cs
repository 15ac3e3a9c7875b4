using System;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// Base of the attributes that give a data object field its initial value when its container is
	/// decorated.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public abstract class ConstantDefaultInitializerAttributeBase : Attribute
	{
		private readonly CoDIAValue _defaultValue;

		protected ConstantDefaultInitializerAttributeBase(CoDIAValue defaultValue)
		{
			_defaultValue = defaultValue;
		}

		/// <summary>
		/// A copy of the default, so no two data objects share one value instance.
		/// </summary>
		public CoDIAValue DefaultValue
		{
			get { return (CoDIAValue)_defaultValue.Clone(); }
		}
	}
}
