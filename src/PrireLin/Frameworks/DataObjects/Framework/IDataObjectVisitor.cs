namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// Walks a data object tree (IDataObjectTreeNode.VisitHierarchy): is shown each data object and
	/// told when the walk enters and leaves a child node.
	/// </summary>
	public interface IDataObjectVisitor
	{
		void VisitDataObject(IDataObjectBase dataObject);

		void DescendHierarchy(IDataObjectTreeNode descendingTo);

		void AscendHierarchy(IDataObjectTreeNode ascendingFrom);
	}
}
