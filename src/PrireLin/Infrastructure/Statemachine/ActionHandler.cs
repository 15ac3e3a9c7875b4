namespace PrireLin.Infrastructure.Statemachine
{
    /// <summary>
    /// A delegate method for actions while transition is taken.
    /// </summary>
    public delegate void ActionHandler(object[] args);
}
