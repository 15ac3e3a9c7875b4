using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;

namespace BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules
{
    /// <summary>
    /// The one static main port of a device application module ("StaticMainPort"); it holds the
    /// module's part in the state machine.
    /// </summary>
    public abstract class MainPortBase : PortBase
    {
        private readonly ModuleStatemachineContribution _statemachineContribution = new ModuleStatemachineContribution();

        public ModuleStatemachineContribution StatemachineContribution { get { return _statemachineContribution; } }

        /// <summary>
        /// The module's dataset was given its data (persistent data or the defaults).
        /// </summary>
        public virtual void OnPersistenceSet()
        {
        }

        /// <summary>
        /// Takes the module's part of a project saved before CoDIA (see
        /// DeviceApplication.LoadPreCoDIAPersistence); a module without such data ignores it.
        /// </summary>
        public virtual void LoadPreCoDIAPersistence(byte[] data, int encodingVersion, int encodingFormat)
        {
        }
    }
}
