using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Sets the data objects of the tree that the session has not modified back to the value they started
	/// with; what the user changed stays.
	/// </summary>
	public class SetDefaultVisitorNotSessionModified : IDataObjectVisitor
	{
		public void VisitDataObject(IDataObjectBase dataObject)
		{
			DataObjectBase d = (DataObjectBase)dataObject;
			if (!d.IsSessionModified)
			{
				d.ResetToDefault();
			}
		}

		public void DescendHierarchy(IDataObjectTreeNode descendingTo)
		{
		}

		public void AscendHierarchy(IDataObjectTreeNode ascendingFrom)
		{
		}
	}
}
