using BrinoLin.Infrastructure.Localization;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// A control that reaches the device model's data itself (through observers of its own):
    /// initialized when the GUI starts with the GUI's data manager and the other managers,
    /// released when the GUI ends.
    /// </summary>
    public interface IManagedDataComponent
    {
        void Initialize(IDataManager dataManager, IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager);

        void Release(ReleaseReason reason);
    }
}
