namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// A managed data component that shows data of a session itself and tells the state of that
    /// data (DataState, summed up by its StateSummarizer with the states of the controls it groups),
    /// when the user starts editing it, and where its data comes from.
    /// </summary>
    public interface IManagedDataControl : IManagedDataComponent, IDataStateProvider
    {
        IDataStateProvider StateSummarizer { get; set; }

        void RegisterStateProvider(IDataStateProvider stateProvider);

        void UnregisterStateProvider(IDataStateProvider stateProvider);

        DataState DataState { get; }

        event DataStateChangedEventHandler DataStateChanged;

        event EditStartedEventHandler EditStarted;

        event DataSourceChangedEventHandler DataSourceChanged;

        DataSource DataSource { get; }

        void DataSourceVisibilityChanged(bool dataSourceVisible);
    }
}
