namespace PrireLin.Infrastructure.Helper
{
    /// <summary>
    /// Kind of action, which caused a collection changed event.
    /// </summary>
    public enum ObservableCollectionChangedAction
    {
        /// <summary>
        /// A event refering to this type announces that the addition of a new element will take place.
        /// </summary>
        Adding = 0,
        /// <summary>
        /// The event refering to this type announces the addtion of a new element.
        /// </summary>
        Added = 1,
        /// <summary>
        /// An event refering to this type announces that the removal of an element will take place.
        /// </summary>
        Removing = 2,
        /// <summary>
        /// The event refering to this type announce that an element was removed.
        /// </summary>
        Removed = 3,
        /// <summary>
        /// An event refering to this type announces that the replacement of an element will take place.
        /// </summary>
        Replacing = 4,
        /// <summary>
        /// This event refering to this type announce that an element was replaced
        /// </summary>
        Replaced = 5,
        /// <summary>
        /// The list has been cleared completly.
        /// </summary>
        Cleared = 6,
        /// <summary>
        /// An event refering to this type announces that an element will be inserted at an index
        /// (CollectionBase.Add and Insert).
        /// </summary>
        Inserting = 7,
        /// <summary>
        /// The event refering to this type announces that an element was inserted at an index.
        /// </summary>
        Inserted = 8,
        /// <summary>
        /// The replacement of an element through the indexer will take place (same as Replacing).
        /// </summary>
        Setting = Replacing,
        /// <summary>
        /// An element was replaced through the indexer (same as Replaced).
        /// </summary>
        Set = Replaced,
        /// <summary>
        /// Announces an element to be added; handlers may still refuse it (same as Inserting).
        /// </summary>
        Add = Inserting,
        /// <summary>
        /// Announces an element to be replaced (same as Setting).
        /// </summary>
        Replace = Setting,
        /// <summary>
        /// Announces an element to be removed (same as Removing).
        /// </summary>
        Remove = Removing,
    }
}
