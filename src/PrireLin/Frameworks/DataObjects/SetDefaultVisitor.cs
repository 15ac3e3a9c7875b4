using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Sets every data object of the tree back to the value it started with (not session modified).
	/// </summary>
	public class SetDefaultVisitor : IDataObjectVisitor
	{
		public void VisitDataObject(IDataObjectBase dataObject)
		{
			((DataObjectBase)dataObject).ResetToDefault();
		}

		public void DescendHierarchy(IDataObjectTreeNode descendingTo)
		{
		}

		public void AscendHierarchy(IDataObjectTreeNode ascendingFrom)
		{
		}
	}
}
