namespace PrireLin.Infrastructure.Helper
{
	/// <summary>
	/// A event handler for messages of this event type.
	/// </summary>
    public delegate void ObservableCollectionChangedEventHandler(object sender, ObservableCollectionChangedEventArgs e);
}
