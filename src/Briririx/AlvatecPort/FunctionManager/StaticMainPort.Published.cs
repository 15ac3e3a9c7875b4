using System;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Services.Application.DataAccess;

namespace Briririx.AlvatecPort.FunctionManager
{
    public partial class StaticMainPort
    {
        /// <summary>
        /// The device model published the subscribed com port: the hooks switch the functions by
        /// its port type.
        /// </summary>
        private void BaseSubscriptionClient_Published(PublishNotificationData[] data)
        {
            foreach (PublishNotificationData notification in data)
            {
                if (notification.Data == null)
                    continue;
                foreach (SubscriptionData value in notification.Data)
                {
                    if (value.ClientReference == AlvatecPortTypeReference && value.Value != null)
                        _hooks.SetPortType(Convert.ToString(value.Value.BoxedValue));
                }
            }
        }
    }
}
