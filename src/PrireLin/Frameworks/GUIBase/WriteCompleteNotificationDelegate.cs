using BrinoLin.Infrastructure.Exceptions;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>A write of the GUI has been answered: its result and the client references written.</summary>
    public delegate void WriteCompleteNotificationDelegate(CoDIAException exception, int[] clientReferences);
}
