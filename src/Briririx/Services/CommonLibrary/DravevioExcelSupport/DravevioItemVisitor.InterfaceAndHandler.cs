namespace Briririx.Services.CommonLibrary.DravevioExcelSupport
{
	public delegate void DravevioItemVisitorEventHandler( object sender, DravevioItemVisitorEventArgs e );

    /// <summary>
    /// A visitor walks DravevioItems down to HierarchyDepth levels; VisitItem returns a bool result for
    /// each item.
    /// </summary>
    public interface IDravevioItemVisitor
    {
        /// <summary>
        /// Gets the hierarchy depth implemented by this visitor instance.
        /// </summary>
        /// <value>The hierarchy depth.</value>
        int HierarchyDepth { get;}
        /// <summary>
        /// Visits the item represented by DravevioItem instance.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool VisitItem( DravevioItem item );
    }

}
