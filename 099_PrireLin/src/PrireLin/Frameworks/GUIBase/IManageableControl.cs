namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// A control (or command object) whose data the control manager connects to the device
    /// model: it subscribes what it shows through an <see cref="Observer"/> and writes through the
    /// control manager.
    /// </summary>
    public interface IManageableControl
    {
        void Connect(IControlManager controlManager);
    }
}
