namespace PrireLin.Frameworks.FunctionManager
{
    /// <summary>
    /// The functions of a function manager's hooks (or their states) changed.
    /// </summary>
    public delegate void OnFunctionsChangedDelegate();
}
