using System;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding an object of a class of the device model (a recording, a snapshot ...); it
	/// starts with a new one.
	/// </summary>
	public class GenericValueDataObject<T> : DataObjectBase where T : class, ICloneable, new()
	{
		public GenericValueDataObject()
		{
			_value = new GenericValue<T>(new T());
		}

		public T Value
		{
			get { return ((GenericValue<T>)_value).Value; }
			set { VariantValue = new GenericValue<T>(value); }
		}
	}
}
