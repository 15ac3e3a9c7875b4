using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Names the device parameters to read again after the data object field was written to the device.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ReadParametersAfterWriteAttribute : Attribute
	{
		private readonly string[] _parameterNames;

		public ReadParametersAfterWriteAttribute(params string[] parameterNames)
		{
			_parameterNames = parameterNames ?? new string[0];
		}

		public string[] ParameterNames
		{
			get { return _parameterNames; }
		}
	}
}
