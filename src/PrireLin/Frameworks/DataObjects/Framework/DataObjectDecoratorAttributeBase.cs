using System;

namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// Base of the attributes that decorate a data object (writability, persistence, images ...): the
	/// ones a record hands to the data objects it creates itself (VirtualBitfieldRecord's bits).
	/// </summary>
	public abstract class DataObjectDecoratorAttributeBase : Attribute
	{
	}
}
