using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// Finding the data objects of a tree by the references data access names them with.
	/// </summary>
	public static class DataObjectNavigationExtensions
	{
		/// <summary>
		/// The data object at the path the reference names; null where the tree holds none there.
		/// </summary>
		public static DataObjectBase FindDataObject(this IDataObjectNavigation node, DataObjectReferenceValue reference)
		{
			return node.FindDataObject(reference.ToString()) as DataObjectBase;
		}
	}
}
