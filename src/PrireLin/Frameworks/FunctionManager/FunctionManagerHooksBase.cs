using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.DataTypes;

namespace PrireLin.Frameworks.FunctionManager
{
    /// <summary>
    /// Base of a function manager's hooks that declare only their functions and menus: the online
    /// state and the start and end of functions are not followed.
    /// </summary>
    public abstract class FunctionManagerHooksBase : IFunctionManagerHooks
    {
        public event OnFunctionsChangedDelegate OnFunctionsChanged;

        public abstract PrireLinFunctionDescriptor[] GetFunctions();

        public abstract MenuDescriptor[] GetMenus();

        public virtual void OnlineAllowedStateChangedEvent(bool isOnlineAllowed, RunningFunctionDescriptor[] runningFunctions)
        {
        }

        public virtual void FunctionStarted(FunctionInstanceHandle handle, PrireLinFunctionDescriptor descriptor, RunningFunctionDescriptor[] runningFunctions)
        {
        }

        public virtual void FunctionTerminated(FunctionInstanceHandle handle, PrireLinFunctionDescriptor descriptor, RunningFunctionDescriptor[] runningFunctions)
        {
        }

        /// <summary>
        /// Tells the function manager that the functions changed.
        /// </summary>
        protected void RaiseFunctionsChanged()
        {
            if (OnFunctionsChanged != null)
            {
                OnFunctionsChanged();
            }
        }
    }
}
