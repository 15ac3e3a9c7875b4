using BrinoLin.Infrastructure.Localization;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// A control holding controls of its own that the GUI framework does not reach itself: it is
    /// initialized once all controls exist, and registers them with the control manager.
    /// </summary>
    public interface IManagedControlContainer : IManageableControl
    {
        void Initialize(IControlManager controlManager, IInteractionManager interact, IInformationManager info, IResourceManager resMan);

        void Release(ReleaseReason reason);
    }
}
