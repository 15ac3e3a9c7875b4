using System.Collections.Generic;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The state of a node of a data object tree as one data object (IDataObjectTreeNode.NodeStateDataObject):
	/// its constraints are satisfied while those of every data object below the node are; it tells
	/// its subscribers when that changes.
	/// </summary>
	public class NodeStateDataObject : BooleanDataObject, ISyncSubscriber, IDataObjectVisitor
	{
		private readonly DataObjectContainerBase _node;
		private readonly List<DataObjectBase> _members = new List<DataObjectBase>();

		public NodeStateDataObject(DataObjectContainerBase node)
		{
			_node = node;
			Decorate("NodeState", new object[0]);
			node.VisitHierarchy(this);
			Update();
		}

		private void Update()
		{
			AreConstraintsSatisfied = _node.AllMembersConstraintsSatisfied;
		}

		public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
		{
			Update();
		}

		void IDataObjectVisitor.VisitDataObject(IDataObjectBase dataObject)
		{
			DataObjectBase member = dataObject as DataObjectBase;
			if (member != null)
			{
				_members.Add(member);
				member.AddListeningSubscriber(this);
			}
		}

		void IDataObjectVisitor.DescendHierarchy(IDataObjectTreeNode descendingTo)
		{
		}

		void IDataObjectVisitor.AscendHierarchy(IDataObjectTreeNode ascendingFrom)
		{
		}
	}
}
