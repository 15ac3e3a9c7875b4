namespace PrireLin.Infrastructure.CoRoutineStatemachine
{
    /// <summary>
    /// Kind of statemachine.
    /// </summary>
    public enum StateMachineType
    {
        /// <summary>
        /// Explicit values; this enum is separate from the one in the Statemachine namespace
        /// despite sharing a name.
        /// </summary>
        Passive = 0,
        Active = 1,
    }
}
