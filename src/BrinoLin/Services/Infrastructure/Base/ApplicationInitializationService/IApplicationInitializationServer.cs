using System.Collections;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Infrastructure.Base.ApplicationInitializationService
{
    public interface IApplicationInitializationServer : IAbstractServer
    {
        // Will be triggered once after the connection has been established
        void InitializeRequest(int requestId, IApplicationInitializationClient client, IDictionary moduleAliases);
        /// <summary>
        /// hostModuleInitializationData is passed through as an untyped object.
        /// </summary>
        void InitializeApplicationRequest(int requestId, string hostModuleName, object hostModuleInitializationData);

        // Getting the control factory information to instantiate in the client application on the GUI thread
        void GetControlFactoryRequest(int requestId, string moduleName);

        /// <summary>
        /// Orderly release. ReleaseNotification covers the unexpected case.
        /// </summary>
        void ReleaseApplicationRequest(int requestId);

        // Will be triggered if a client unexpectedly disconnects (killed or crashed or separated due to network disconnect)
        void ReleaseNotification();

        /// <summary>
        /// lcid is a Windows locale identifier.
        /// </summary>
        void SetLanguage(int lcid);
    }

    /// <summary>
    /// Names the control class and the assembly it lives in, as strings for loading on the GUI
    /// thread.
    /// </summary>
    public interface IControlFactory
    {
        string GetControlClass();
        string GetControlAssembly();
    }
}
