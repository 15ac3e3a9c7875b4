using BrinoLin.Infrastructure.Localization;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>A control that steers the GUI's session: it gets the session manager when the GUI starts.</summary>
    public interface IManagedSessionController
    {
        void Initialize(ISessionManager sessionManager, IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager);

        void Release(ReleaseReason reason);
    }
}
