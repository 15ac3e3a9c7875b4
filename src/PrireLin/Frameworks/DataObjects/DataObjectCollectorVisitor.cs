using System.Collections.Generic;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Collects the data objects of a tree it is shown (IDataObjectTreeNode.VisitHierarchy) that carry
	/// all the flags asked for (None: every data object).
	/// </summary>
	public class DataObjectCollectorVisitor : IDataObjectVisitor
	{
		private readonly EDataObjectFlags _accessFlags;
		private readonly EDataObjectFlags _requiredFlags;
		private readonly List<IDataObjectBase> _dataObjects = new List<IDataObjectBase>();

		/// <param name="accessFlags">How the visitor walks the tree (AccessAllDimensions: every element of the tree's arrays, as VisitHierarchy shows them).</param>
		/// <param name="requiredFlags">The flags a data object must carry to be collected.</param>
		public DataObjectCollectorVisitor(EDataObjectFlags accessFlags, EDataObjectFlags requiredFlags)
		{
			_accessFlags = accessFlags;
			_requiredFlags = requiredFlags;
		}

		/// <summary>
		/// The data objects collected, in the order they were visited.
		/// </summary>
		public IDataObjectBase[] GetDataObjects()
		{
			return _dataObjects.ToArray();
		}

		public void VisitDataObject(IDataObjectBase dataObject)
		{
			DataObjectBase data = dataObject as DataObjectBase;
			if (data == null || (data.Flags & _requiredFlags) == _requiredFlags)
			{
				_dataObjects.Add(dataObject);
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
