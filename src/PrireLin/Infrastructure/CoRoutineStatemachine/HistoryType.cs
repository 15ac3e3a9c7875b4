namespace PrireLin.Infrastructure.CoRoutineStatemachine
{
    /// <summary>
    /// Kind of history kept by a state.
    /// </summary>
    public enum HistoryType
    {
        /// <summary>
        /// Explicit values; None means the state keeps no history, Shallow and Deep are the
        /// remembering variants.
        /// </summary>
        None = 0,
        Shallow = 1,
        Deep = 2,
    }
}
