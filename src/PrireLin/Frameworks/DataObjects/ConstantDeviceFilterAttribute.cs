using System;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// A filter (a class derived from FilterBase, created with the arguments) that converts the device's
	/// value of a data object field into the data object's value and back; several are chained by their
	/// index, the lowest next to the device.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = true)]
	public sealed class ConstantDeviceFilterAttribute : Attribute
	{
		private readonly int _index;
		private readonly Type _filterType;
		private readonly object[] _arguments;

		public ConstantDeviceFilterAttribute(Type filterType, params object[] arguments)
			: this(0, filterType, arguments)
		{
		}

		public ConstantDeviceFilterAttribute(int index, Type filterType, params object[] arguments)
		{
			_index = index;
			_filterType = filterType;
			_arguments = arguments ?? new object[0];
		}

		/// <summary>
		/// A filter that works in one direction only (chained at index 0).
		/// </summary>
		public ConstantDeviceFilterAttribute(DeviceDataFilterEvent filterEvent, Type filterType, params object[] arguments)
			: this(0, filterType, arguments)
		{
			Event = filterEvent;
		}

		/// <summary>
		/// The one direction the filter works in; null for both.
		/// </summary>
		public DeviceDataFilterEvent? Event { get; private set; }

		public int Index
		{
			get { return _index; }
		}

		public Type FilterType
		{
			get { return _filterType; }
		}

		public object[] Arguments
		{
			get { return _arguments; }
		}

		public FilterBase CreateFilter()
		{
			return (FilterBase)Activator.CreateInstance(_filterType, _arguments);
		}
	}
}
