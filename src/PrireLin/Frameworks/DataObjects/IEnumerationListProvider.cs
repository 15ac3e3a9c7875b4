using System.Collections.Generic;
using PrireLin.DataTypes;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Supplies the entries of an enumeration data object.
	/// </summary>
	public interface IEnumerationListProvider
	{
		IList<EnumerationListEntry> GetList();
	}
}
