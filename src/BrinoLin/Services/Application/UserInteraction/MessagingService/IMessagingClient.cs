/*
 * Callbacks that answer messaging requests, each reply carrying its request id and an error
 * result.
 */
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Application.UserInteraction.MessagingService
{
    /// <summary>
    /// ShowInputDialogResponse reports the button the user chose.
    /// </summary>
    public interface IMessagingClient : IAbstractClient
    {
        void ShowErrorMessageResponse(int requestId, CoDIAException result);
        /// <summary>
        /// An unset InputDialogButton reads as NoButton, value 0.
        /// </summary>
        void ShowInputDialogResponse(int requestId, CoDIAException result, InputDialogButton messageBoxButton);
    }
}
