using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using DataAccessService = BrinoLin.Services.Application.DataAccess.DataAccessService;

namespace Briririx.ZenraFen.Gui.TaggingWizard
{
    /// <summary>
    /// The error half of the tagging wizard: after a failed device command ShowErrorMessage reads
    /// Tagging.ErrorMessage, whose text (set by the command that failed) is shown to the user here.
    /// </summary>
    public partial class TaggingWizard
    {
        private void ShowErrorMessage_Execute(CoDIAException exception, DataAccessService.ReadResponseData[] dataObjects)
        {
            LocalizedStringValue message = dataObjects != null && dataObjects.Length == 1 ? dataObjects[0].Value as LocalizedStringValue : null;
            if (message == null)
            {
                return;
            }
            interactionManager.ShowFdtErrorMessage(new UnlocalizedString("Error"), message.Value);
        }
    }
}
