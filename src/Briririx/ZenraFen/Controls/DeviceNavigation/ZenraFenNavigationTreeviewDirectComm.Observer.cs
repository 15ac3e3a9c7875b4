using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using Briririx.DataTypes.ZenraFen;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.ZenraFen.Controls.DeviceNavigation
{
	public partial class ZenraFenNavigationTreeviewDirectComm
	{
		/// <summary>
		/// The UI-mode lock states (UiMode.CommLocked, UiMode.Locked, subscribed while RequireUIMode is
		/// set) enable or disable the tree and mark the segments locked; the updates of the offline
		/// tree's observer (block tags) go to the base.
		/// </summary>
		protected override void Observer_Update(object sender, ObserverUpdateEventArgs e)
		{
			if (sender != this.observer)
			{
				base.Observer_Update(sender, e);
				return;
			}
			foreach (SubscriptionData update in e.Updates)
			{
				BooleanValue locked = update.Value as BooleanValue;
				bool isLocked = locked != null && locked.Value;
				if (update.ClientReference == (int)SubscriptionId.CommunicationLocked)
				{
					this.isCommLocked = isLocked;
				}
				else if (update.ClientReference == (int)SubscriptionId.Locked)
				{
					this.isSegmentLocked = isLocked;
				}
			}
			this.UpdateEnableState();
			foreach (ZenraFenNavigationNode node in this.nodeSubscriptionHash.Values)
			{
				this.UpdateSegmentState(node);
			}
		}

		/// <summary>
		/// An expert system status read for a node (subscribed in InitializeOnlineTreeNodes) is kept
		/// for the node, which is then disabled or enabled and shows its segment state.
		/// </summary>
		private void StatusObserver_Update(object sender, ObserverUpdateEventArgs e)
		{
			foreach (SubscriptionData update in e.Updates)
			{
				ZenraFenNavigationNode node = this.nodeSubscriptionHash[update.ClientReference] as ZenraFenNavigationNode;
				if (node != null)
				{
					I32Value status = update.Value as I32Value;
					if (status == null)
					{
						this.nodeStatus.Remove(node);
					}
					else
					{
						this.nodeStatus[node] = (ExpertSystemStatusEnum)status.Value;
					}
					this.UpdateSegmentState(node);
				}
			}
		}
	}
}
