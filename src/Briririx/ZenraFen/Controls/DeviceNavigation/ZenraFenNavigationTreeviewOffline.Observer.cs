using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.ZenraFen.Controls.DeviceNavigation
{
	public partial class ZenraFenNavigationTreeviewOffline
	{
		/// <summary>
		/// A block tag read for a node (subscribed in InitializeTreeNodes) becomes the node's text;
		/// an empty tag leaves the node its localized text.
		/// </summary>
		protected virtual void Observer_Update(object sender, ObserverUpdateEventArgs e)
		{
			foreach (SubscriptionData update in e.Updates)
			{
				ZenraFenNavigationNode node = nodeSubscriptionHash[update.ClientReference] as ZenraFenNavigationNode;
				StringValue tag = update.Value as StringValue;
				if (node != null && tag != null && !string.IsNullOrEmpty(tag.Value))
				{
					node.Text = tag.Value.Trim();
				}
			}
		}
	}
}
