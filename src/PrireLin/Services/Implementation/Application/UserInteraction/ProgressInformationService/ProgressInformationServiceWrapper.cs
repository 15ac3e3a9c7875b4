/*
 * Exposes an IProgressInformationServer by handing each create, update and close progress request
 * straight to the implementation given to the constructor. The request id and all arguments are
 * passed on as received, and the wrapper keeps no checks or state of its own.
 */
using PrireLin.Services.Implementation;
using BrinoLin.Services.Application.UserInteraction.ProgressInformationService;
using BrinoLin.Services.Application.UserInteraction.ProgressInformationService;
using PrireLin.Services.Implementation;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.UserInteraction.ProgressInformationService;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Implementation;

namespace PrireLin.Services.Implementation.Application.UserInteraction.ProgressInformationService
{
    /// <summary>
    /// <para>Facade Service that can be used to display progress information to users of the CoDIA application.</para>
    /// <para>[Design-Text]: Service (Server): 'ProgressInformation'</para>
    /// <para>[Design-Text]: Service-URI(s), seperated by a semicolon: 'CoDIA:/ProgressInformation;'</para>
    /// <para>[Design-Text]: Service-GUID: 'd1b00ce9-aef0-4ed3-afb0-76d66c2120ad'</para>
    /// </summary>
    /// <version> $Revision: 1.0 $ </version>
    public class ProgressInformationServiceWrapper : ServiceBase, IProgressInformationServer
    {
        /// <summary>
        /// Assigned only in the constructor and never checked, so a null implementation makes every
        /// request throw NullReferenceException.
        /// </summary>
        private BrinoLin.Services.Application.UserInteraction.ProgressInformationService.IProgressInformationServer _implementation;

        public ProgressInformationServiceWrapper( BrinoLin.Services.Application.UserInteraction.ProgressInformationService.IProgressInformationServer implementation ) : base()
        {
            _implementation = implementation;
        }

        /// <summary>
        /// The localized name is passed on unchanged. ProgressInformationHandle, used by the update
        /// and close requests, carries such a name and uses only that name as its hash data.
        /// </summary>
        public void CreateProgressRequest(
        int requestId
       , LocalizedStringValue name
       )
        {
            _implementation.CreateProgressRequest(requestId, name);
        }

        /// <summary>
        /// percent is a uint and is not range-checked here, so a value such as 150 reaches the
        /// implementation as it is.
        /// </summary>
        public void UpdateProgressRequest(
        int requestId
      , BrinoLin.Services.Application.UserInteraction.ProgressInformationService.ProgressInformationHandle handle
      , uint percent
      )
        {
            _implementation.UpdateProgressRequest(requestId, handle, percent);

        }

        /// <summary>
        /// The handle is forwarded as given. Because a handle's hash data is only its name, two
        /// handles created with equal names may compare as equal.
        /// </summary>
        public void CloseProgressRequest(
        int requestId
       , BrinoLin.Services.Application.UserInteraction.ProgressInformationService.ProgressInformationHandle handle
       )
        {
            _implementation.CloseProgressRequest(requestId, handle);
        }
    }

}
