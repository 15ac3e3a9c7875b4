/*
 * Applies the offline navigation tree's observer updates to its system and segment nodes. The
 * system handler stores the tag and the device name from the whole batch before choosing the text,
 * so a non-empty tag wins over the name. The segment handler finds its segment by the sending
 * observer's position in segmentObservers, then records the enabled flag or sets the node text.
 * TextOf turns localized or plain string values into text.
 */
namespace Briririx.Adm.Controls.DeviceNavigation
{
	using BrinoLin.BasicDataTypes;
	using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
	using PrireLin.Frameworks.GUIBase;

	/// <summary>
	/// The offline tree's system and segment observers: the system node shows the system tag (the
	/// device name while the tag is empty), a segment node its tag (else "Segment n"), and a
	/// segment's enabling decides whether it is shown off.
	/// </summary>
	public partial class DeviceNavigationTreeviewOffline
	{
		private void SystemObserver_Update(object sender, ObserverUpdateEventArgs e)
		{
			foreach (SubscriptionData update in e.Updates)
			{
				if (update.ClientReference == (int)SubscriptionId.SystemTag)
				{
					this.systemTag = TextOf(update.Value);
				}
				else if (update.ClientReference == (int)SubscriptionId.DeviceName)
				{
					this.deviceName = TextOf(update.Value);
				}
			}
			string text = string.IsNullOrEmpty(this.systemTag) ? this.deviceName : this.systemTag;
			// An empty choice keeps the old node text, and an empty tree is not touched.
			if (!string.IsNullOrEmpty(text) && this.treeViewNavigation.Items.Count > 0)
			{
				this.SystemNode.Text = text;
			}
		}

		private void SegmentObserver_Update(object sender, ObserverUpdateEventArgs e)
		{
			int segmentIndex = this.segmentObservers.IndexOf(sender as Observer);
			// An unknown sender or an empty tree drops the whole batch.
			if (segmentIndex < 0 || this.treeViewNavigation.Items.Count == 0)
			{
				return;
			}
			foreach (SubscriptionData update in e.Updates)
			{
				if (update.ClientReference == (int)SubscriptionId.SegmentEnabled && update.Value is BooleanValue)
				{
					this.segmentEnabled[segmentIndex] = ((BooleanValue)update.Value).Value;
					this.UpdateSegmentState(segmentIndex);
				}
				else if (update.ClientReference == (int)SubscriptionId.SegmentTag)
				{
					string tag = TextOf(update.Value);
					// If SegmentIndexToNumber gives 3 and the tag is empty, the text is
					// segmentString followed by 4.
					this.SegmentNodes[segmentIndex].Text = string.IsNullOrEmpty(tag)
						? string.Format("{0} {1}", this.segmentString, this.SegmentIndexToNumber(segmentIndex) + 1)
						: tag;
				}
			}
		}

		private string TextOf(CoDIAValue value)
		{
			LocalizedStringValue localized = value as LocalizedStringValue;
			if (localized != null)
			{
				// Without a resource manager, the localized value's own ToString is shown.
				return this.resourceManager != null ? this.resourceManager.GetString(localized.Value) : localized.Value.ToString();
			}
			StringValue text = value as StringValue;
			return text == null ? null : text.Value;
		}
	}
}
