using System.Collections;

namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// A data object's communication context entries (segment, block index ...), for rules that
	/// see it only as an argument.
	/// </summary>
	public interface IDataObjectContext
	{
		IDictionary Context { get; }
	}
}
