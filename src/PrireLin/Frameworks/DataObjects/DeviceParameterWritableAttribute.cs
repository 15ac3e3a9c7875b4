using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Names the device parameter a data object field is read from and written to; ImplicitReadAfterWrite
	/// reads it back after each write.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class DeviceParameterWritableAttribute : DeviceParameterAttribute
	{
		public DeviceParameterWritableAttribute()
		{
		}

		public DeviceParameterWritableAttribute(string parameterName)
			: base(parameterName)
		{
		}

		public DeviceParameterWritableAttribute(string parameterName, int index)
			: base(parameterName, index)
		{
		}

		public bool ImplicitReadAfterWrite { get; set; }
	}
}
