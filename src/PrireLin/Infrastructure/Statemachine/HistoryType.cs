namespace PrireLin.Infrastructure.Statemachine
{
    /// <summary>
    /// Kind of history kept by a state.
    /// </summary>
    public enum HistoryType
    {
        /// <summary>
        /// Duplicate of the coroutine HistoryType in another namespace; the two types cannot be
        /// converted into each other implicitly.
        /// </summary>
        None = 0,
        Shallow = 1,
        Deep = 2,
    }
}
