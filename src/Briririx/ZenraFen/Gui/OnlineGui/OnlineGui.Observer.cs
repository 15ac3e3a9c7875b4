using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Services.ProtocolSpecific.FF;

namespace Briririx.ZenraFen.Gui.OnlineGui
{
    /// <summary>
    /// The write lock observer's handler (not in the first commit's files): the resource block's
    /// WRITE_LOCK_DM (its number) is kept and the write lock message and UI lock follow it.
    /// </summary>
    public partial class OnlineGui
    {
        private void observer_Update(object sender, ObserverUpdateEventArgs e)
        {
            foreach (SubscriptionData update in e.Updates)
            {
                I32Value value = update.Value as I32Value;
                if (value != null)
                {
                    writeLock = (EResourceWriteLock)value.Value;
                }
            }
            UpdateWriteLockMessage();
        }
    }
}
