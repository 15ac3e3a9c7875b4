namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// Marks a control (or command object) that the control manager is to be told of
    /// (IControlManager.RegisterManageableControl).
    /// </summary>
    public interface IManageableControl
    {
    }
}
