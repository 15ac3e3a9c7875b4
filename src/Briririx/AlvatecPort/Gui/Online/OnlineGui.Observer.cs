using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.AlvatecPort.Gui.Online
{
    /// <summary>
    /// The observer half of the online GUI: the subscribed board type, port type, write lock and
    /// ADM mode (raw numbers) are kept in the fields UpdateVisibility checks, which then runs again.
    /// </summary>
    public partial class OnlineGui
    {
        private void Observer_Update(object sender, ObserverUpdateEventArgs e)
        {
            foreach (SubscriptionData update in e.Updates)
            {
                I32Value value = update.Value as I32Value;
                if (value == null)
                {
                    continue;
                }
                switch ((Subscriptions)update.ClientReference)
                {
                    case Subscriptions.BoardType:
                        boardType = value.Value;
                        break;
                    case Subscriptions.PortType:
                        portType = value.Value;
                        break;
                    case Subscriptions.WriteLock:
                        writeLock = value.Value;
                        break;
                    case Subscriptions.AdmMode:
                        admMode = value.Value;
                        break;
                }
            }
            UpdateVisibility();
        }
    }
}
