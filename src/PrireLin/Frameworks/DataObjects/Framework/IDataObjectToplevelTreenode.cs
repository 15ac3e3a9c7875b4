namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// The root node of a data object tree.
	/// </summary>
	public interface IDataObjectToplevelTreenode : IDataObjectTreeNode
	{
		/// <summary>
		/// Tells the tree that a set of writes is complete, so it brings its rules up to date.
		/// </summary>
		void TransactionFinished();
	}
}
