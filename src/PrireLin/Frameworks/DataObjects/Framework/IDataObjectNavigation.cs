namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// Finds a data object or container of a tree by its path ("Segment[0].General.Tag", "^" the
	/// parent, "$" the root).
	/// </summary>
	public interface IDataObjectNavigation
	{
		object FindDataObject(string path);

		/// <summary>
		/// Shows the visitor every data object below the node.
		/// </summary>
		void VisitHierarchy(IDataObjectVisitor visitor);
	}
}
