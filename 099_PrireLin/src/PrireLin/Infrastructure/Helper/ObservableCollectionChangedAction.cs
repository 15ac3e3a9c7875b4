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
    }
}
