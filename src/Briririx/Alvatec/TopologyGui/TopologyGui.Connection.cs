using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.Alvatec.TopologyGui
{
    public partial class TopologyGui
    {
        /// <summary>
        /// The device model's communication state (CommunicationInformation.CommunicationEnabled):
        /// kept as whether the ALVATEC is connected, which the start page's hint and Next follow.
        /// </summary>
        private void ConnectionObserver_Update(object sender, ObserverUpdateEventArgs e)
        {
            foreach (SubscriptionData data in e.Updates)
            {
                if (data.ClientReference == 0 && data.Value is BooleanValue)
                    _connected = ((BooleanValue)data.Value).Value;
            }
            CheckAlvatecConnectionRequiredMessage();
        }
    }
}
