using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;

namespace PrireLin.Frameworks.FunctionManager
{
    /// <summary>
    /// A function the function manager has started and that has not yet terminated.
    /// </summary>
    public class RunningFunctionDescriptor
    {
        public readonly FunctionInstanceHandle Handle;
        public readonly PrireLinFunctionDescriptor Descriptor;

        public RunningFunctionDescriptor(FunctionInstanceHandle handle, PrireLinFunctionDescriptor descriptor)
        {
            Handle = handle;
            Descriptor = descriptor;
        }
    }
}
