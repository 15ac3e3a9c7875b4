using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.DataTypes;

namespace PrireLin.Frameworks.FunctionManager
{
    /// <summary>
    /// What a device application tells its function manager: the functions it offers, the menus
    /// that list them, and what it does as functions start and terminate or going online becomes
    /// allowed or not.
    /// </summary>
    public interface IFunctionManagerHooks
    {
        event OnFunctionsChangedDelegate OnFunctionsChanged;

        PrireLinFunctionDescriptor[] GetFunctions();

        MenuDescriptor[] GetMenus();

        void OnlineAllowedStateChangedEvent(bool isOnlineAllowed, RunningFunctionDescriptor[] runningFunctions);

        void FunctionStarted(FunctionInstanceHandle handle, PrireLinFunctionDescriptor descriptor, RunningFunctionDescriptor[] runningFunctions);

        void FunctionTerminated(FunctionInstanceHandle handle, PrireLinFunctionDescriptor descriptor, RunningFunctionDescriptor[] runningFunctions);
    }
}
