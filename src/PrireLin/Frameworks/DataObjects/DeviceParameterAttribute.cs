using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Names the device parameter a data object field is read from (the field's name when none is
	/// given), with the index of the value within the parameter.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public class DeviceParameterAttribute : Attribute
	{
		private readonly string _parameterName;
		private readonly int _index;

		public DeviceParameterAttribute()
			: this(null, 0)
		{
		}

		public DeviceParameterAttribute(string parameterName)
			: this(parameterName, 0)
		{
		}

		public DeviceParameterAttribute(string parameterName, int index)
		{
			_parameterName = parameterName;
			_index = index;
		}

		/// <summary>
		/// The device parameter's name; null for the name of the field.
		/// </summary>
		public string ParameterName
		{
			get { return _parameterName; }
		}

		public int Index
		{
			get { return _index; }
		}

		/// <summary>
		/// A type implementing IDeviceAccessFilter that completes the parameter's name and filters the
		/// context for the device access; null for none.
		/// </summary>
		public Type DeviceAccessFilter { get; set; }
	}
}
