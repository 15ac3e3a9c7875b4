using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Marks every data object of the tree as holding (or not) the value its source delivered.
	/// </summary>
	public class SetDeviceSynchronizedVisitor : IDataObjectVisitor
	{
		private readonly bool _synchronized;

		public SetDeviceSynchronizedVisitor(bool synchronized)
		{
			_synchronized = synchronized;
		}

		public void VisitDataObject(IDataObjectBase dataObject)
		{
			((DataObjectBase)dataObject).IsSourceSynchronized = _synchronized;
		}

		public void DescendHierarchy(IDataObjectTreeNode descendingTo)
		{
		}

		public void AscendHierarchy(IDataObjectTreeNode ascendingFrom)
		{
		}
	}
}
