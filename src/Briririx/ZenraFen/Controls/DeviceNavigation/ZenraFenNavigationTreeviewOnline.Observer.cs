using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.ZenraFen.Controls.DeviceNavigation
{
	public partial class ZenraFenNavigationTreeviewOnline
	{
		/// <summary>
		/// A status read for a node (subscribed in InitializeOnlineTreeNodes) is kept for the node and
		/// shows as its icon; the updates of the offline tree's observer (block tags) go to the base.
		/// </summary>
		protected override void Observer_Update(object sender, ObserverUpdateEventArgs e)
		{
			if (sender != observer)
			{
				base.Observer_Update(sender, e);
				return;
			}
			foreach (SubscriptionData update in e.Updates)
			{
				ZenraFenNavigationNode node = nodeSubscriptionHash[update.ClientReference] as ZenraFenNavigationNode;
				if (node != null)
				{
					I32Value status = update.Value as I32Value;
					nodeStatus[node] = status == null ? null : (object)status.Value;
					UpdateNodeIcon(node);
				}
			}
		}
	}
}
