using System;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding a list of items; it starts empty.
	/// </summary>
	public class GenericListDataObject<T> : DataObjectBase where T : class, ICloneable
	{
		public GenericListDataObject()
		{
			_value = GenericListValue<T>.DefaultInstance;
		}

		public T[] Value
		{
			get { return ((GenericListValue<T>)_value).Value; }
			set { VariantValue = new GenericListValue<T>(value); }
		}

		public int Length
		{
			get { return Value.Length; }
		}
	}
}
