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
		/// While set the rules of the tree are held (values are loaded as they are).
		/// </summary>
		bool Decorating { get; set; }

		bool IsDisposed { get; }

		void BeginTransaction();

		void EndTransaction();

	}
}
