namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// A node of a data object tree: a container with its place in the tree.
	/// </summary>
	public interface IDataObjectTreeNode : IDataObjectNavigation
	{
		DataObjectContainerBase Container { get; }

		/// <summary>
		/// The parent node; null for the root.
		/// </summary>
		IDataObjectTreeNode Parent { get; }

		/// <summary>
		/// The node at the same place in the tree the tree is a session of (e.g. the device model an
		/// online session works on); null for a tree of its own.
		/// </summary>
		IDataObjectTreeNode MasterTree { get; }

		/// <summary>
		/// While set the rules of the tree are held (values are loaded as they are).
		/// </summary>
		bool Decorating { get; set; }

		bool IsDisposed { get; }

		/// <summary>
		/// The state of the node as a data object: its constraints are satisfied while those of every
		/// data object below the node are.
		/// </summary>
		DataObjectBase NodeStateDataObject { get; }

		/// <summary>
		/// The communication context of the node (its parent's entries and its own).
		/// </summary>
		System.Collections.IDictionary Context { get; }

		void BeginTransaction();

		void EndTransaction();

	}
}
