using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Names the data object field as an entry (by this key) of the context information of its top-level tree node, through which the device model's services and the FDT adapter find it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ToplevelContextInformationAttribute : Attribute
	{
		private readonly string _value;

		public ToplevelContextInformationAttribute(string value)
		{
			_value = value;
		}

		public string Value
		{
			get { return _value; }
		}
	}
}
