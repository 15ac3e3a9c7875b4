using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// Connects the controls of a GUI to the device model's data: subscriptions of observers,
    /// writes of values and commands.
    /// </summary>
    public interface IControlManager
    {
        /// <summary>The resource manager of the GUI (null until the GUI is initialized).</summary>
        IResourceManager ResourceManager { get; }

        /// <summary>The interaction manager of the GUI.</summary>
        IInteractionManager InteractionManager { get; }

        /// <summary>Connects a control that is not itself managed by the GUI framework.</summary>
        void RegisterManageableControl(IManageableControl control);

        /// <summary>Disconnects the control again: its observers pass nothing more on.</summary>
        void UnregisterManageableControl(IManageableControl control);

        /// <summary>Subscribes the observer's data paths; their values reach it from now on.</summary>
        void RegisterObserver(Observer observer);

        /// <summary>Writes a value to the data object at the path.</summary>
        void Write(DataPath dataPath, CoDIAValue value);
    }
}
