namespace PrireLin.Infrastructure.Statemachine
{
    /// <summary>
    /// A delegate method, which is called, when the state is left.
    /// </summary>
    public delegate void ExitHandler();
}
