using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using BrinoLin.Frameworks.BasicDataObjects.Framework;
using PrireLin.DataTypes;

namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// A named value of a data object tree with its state; rules read their arguments through it.
	/// </summary>
	public interface IDataObjectBase : IAttribute, IDataObjectStateWritable
	{
		/// <summary>
		/// Raised when the value or the state of the data object changed.
		/// </summary>
		event EventHandler Changed;

		/// <summary>
		/// The value as the device holds it (through the field's device filters).
		/// </summary>
		CoDIAValue DeviceValue { get; set; }

		/// <summary>
		/// A copy of the value the data object started with.
		/// </summary>
		CoDIAValue DefaultValue { get; }

		/// <summary>
		/// The container (or record) whose field holds the data object.
		/// </summary>
		IDataObjectNavigation Parent { get; }

		/// <summary>
		/// The entries of the communication context; a key without entry gives null.
		/// </summary>
		IDictionary Context { get; }

		/// <summary>
		/// An attribute (Min, Max ...) of the data object as a data object of its own; null where it has none.
		/// </summary>
		IDataObjectBase GetAttributeDataObject(string attributeName);
	}
}
