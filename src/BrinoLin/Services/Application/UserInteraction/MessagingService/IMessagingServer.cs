/*
 * Requests to show an error message, or an input dialog that also takes an icon, a button set and
 * a default button; both take LocalizedStringValue texts.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Application.UserInteraction.MessagingService
{
    public interface IMessagingServer : IAbstractServer
    {
        void ShowErrorMessageRequest(int requestId, LocalizedStringValue title, LocalizedStringValue description);
        void ShowInputDialogRequest(int requestId, LocalizedStringValue title, LocalizedStringValue description, InputDialogIcon icon, InputDialogButtons buttons, InputDialogButton defaultButton);
    }
}
