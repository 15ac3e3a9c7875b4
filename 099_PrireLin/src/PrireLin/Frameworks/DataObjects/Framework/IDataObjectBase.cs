using System;
using BrinoLin.Frameworks.BasicDataObjects.Framework;
using PrireLin.DataTypes;

namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// A named value of a data object tree with its state; rules read their arguments through it.
	/// </summary>
	public interface IDataObjectBase : IBasicObject, IDataObjectState
	{
		/// <summary>
		/// Raised when the value or the state of the data object changed.
		/// </summary>
		event EventHandler Changed;
	}
}
