using System;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// Values the device model published for subscriptions of an observer.
    /// </summary>
    public class ObserverUpdateEventArgs : EventArgs
    {
        public ObserverUpdateEventArgs(SubscriptionData[] updates)
        {
            Updates = updates;
        }

        public SubscriptionData[] Updates { get; private set; }
    }
}
