namespace PrireLin.Infrastructure.Statemachine
{
    /// <summary>
    /// Kind of statemachine.
    /// </summary>
    public enum StateMachineType
    {
        /// <summary>
        /// Passive is 0, so a default-initialized field of this type holds Passive.
        /// </summary>
        Passive = 0,
        Active = 1,
    }
}
