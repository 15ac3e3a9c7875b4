namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// A node of a data object tree as its data objects know it (their Parent): every container is
	/// one.
	/// </summary>
	public abstract class DataObjectTreeNode
	{
		/// <summary>
		/// The container the node stands for.
		/// </summary>
		public abstract DataObjectContainerBase Container { get; }
	}
}
