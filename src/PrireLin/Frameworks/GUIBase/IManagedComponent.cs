using BrinoLin.Infrastructure.Localization;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// A control or dialog that needs no data of the device model, only the GUI's managers (its
    /// texts, images, dialogs): initialized when it is put to use, released when it is done.
    /// </summary>
    public interface IManagedComponent
    {
        void Initialize(IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager);

        void Release(ReleaseReason reason);
    }
}
