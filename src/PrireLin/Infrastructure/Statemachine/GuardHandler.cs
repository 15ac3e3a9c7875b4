namespace PrireLin.Infrastructure.Statemachine
{
    /// <summary>
    /// A delegate method for a guard condition for a statemachine.
    /// </summary>
    public delegate bool GuardHandler(object[] args);
}
