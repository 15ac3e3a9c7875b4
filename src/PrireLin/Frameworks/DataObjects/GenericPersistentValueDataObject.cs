using System;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding an object of a class of the device model that is stored with the dataset; it
	/// starts with a new one.
	/// </summary>
	public class GenericPersistentValueDataObject<T> : DataObjectBase where T : class, ICloneable, IPersistenceSerializer, new()
	{
		public GenericPersistentValueDataObject()
		{
			_value = new PersistentGenericValue<T>(new T());
		}

		public T Value
		{
			get { return ((PersistentGenericValue<T>)_value).Value; }
			set { VariantValue = new PersistentGenericValue<T>(value); }
		}
	}
}
