/*
 * Builds an explorer-bar expando with four segment task items. The items mirror a UI mode
 * controller's segment states and tags, and clicking one asks the controller to switch mode. Each
 * item's Tag holds its zero-based index, and both the controller's event arguments and the click
 * handler use that index to address an item. Assigning UiModeController moves the event
 * subscriptions from the old controller to the new one. Assigning ResourceManagerProvider
 * localizes the caption, either at once or when the provider initializes. State updates load
 * images through resourceManagerProvider, so it must be set before any segment state arrives.
 */
namespace Briririx.Adm.Controls.DeviceNavigation
{
	using System;
	using PrireLin.Frameworks.GUIBase.StandardControls.Components;
	using Briririx.Adm.Controls.UIModeController;

	/// <summary>
	/// ExplorerBar expando subclass which will display the Device Navigation expando in nearly all user interfaces.
	/// </summary>
	public class DeviceNavigationExpando : PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando
	{
		private UIModeController uiModeController = null;
		/// <summary>
		/// Reference to the ResourceManager used for this component.
		/// </summary>
		private ResourceManagerProvider resourceManagerProvider = null;

		/// <summary>
		/// To be used by the localization mechanism for supporting text changes for the current culture.
		/// </summary>
		private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem[] segmentTaskItems = null;

		/// <summary>
		/// Constructor, which will create the <see cref="TaskItem"/>s for each segmnet.
		/// </summary>
		public DeviceNavigationExpando()
		{
			this.Text = "Device Navigation";

			// Creates four items with indexes 0 to 3, and each item's text shows its index plus
			// one, so item 0 reads "Segment 1". Every item stays disabled until the controller
			// reports a state for it.
			segmentTaskItems = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem[4];
			for(int i=0; i<segmentTaskItems.Length; ++i)
			{
				segmentTaskItems[i] = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
				segmentTaskItems[i].Text = string.Format("Segment {0}", i+1);
				segmentTaskItems[i].Tag = i;
				segmentTaskItems[i].Enabled = false;
				segmentTaskItems[i].Click += new EventHandler(SegmentTaskItem_Click);

				this.Items.Add(segmentTaskItems[i]);
			}
		}

		/// <summary>
		/// Wiring up the settings for the ResourceManagerProvider property.
		/// </summary>
		[System.ComponentModel.DefaultValue(null)]
		public ResourceManagerProvider ResourceManagerProvider
		{
			get { return resourceManagerProvider; }
			set 
			{ 
				resourceManagerProvider = value; 

				if (resourceManagerProvider != null)
				{
					// If the provider is already initialized, the caption is set here. Otherwise
					// the handler waits for Initialize and then unsubscribes itself.
					if (resourceManagerProvider.Initialized) ResourceManagerProvider_Initialize(this, EventArgs.Empty);
					else resourceManagerProvider.Initialize += new EventHandler(ResourceManagerProvider_Initialize);
				}
			}
		}

		/// <summary>
		/// Wiring up the settings for the UiModeController property.
		/// </summary>
		[System.ComponentModel.DefaultValue(null)]
		public UIModeController UiModeController
		{
			get { return uiModeController; }
			set 
			{ 
				// Assigning the same controller again does nothing. Unsubscribing from the old
				// controller first stops its events from still updating these items.
				if(value != uiModeController)
				{
					// unregister from old controller
					if(uiModeController != null)
					{
						uiModeController.SegmentStateChanged -= new SegmentStateChangedEventHandler(UiModeController_SegmentStateChanged);
						uiModeController.SegmentTagChanged -= new SegmentTagChangedEventHandler(UiModeController_SegmentTagChanged);
					}
					// set new controller
					uiModeController = value;
					// register to new controller
					if(uiModeController != null)
					{
						uiModeController.SegmentStateChanged += new SegmentStateChangedEventHandler(UiModeController_SegmentStateChanged);
						uiModeController.SegmentTagChanged += new SegmentTagChangedEventHandler(UiModeController_SegmentTagChanged);
					}
				}
			}
		}

		private void UiModeController_SegmentStateChanged(object sender, SegmentStateChangedEventArgs e)
		{
			// A negative segment is ignored. Any other value indexes the four-element array
			// directly, so the controller's segments must fall between 0 and 3.
			if(e.Segment >= 0)
			{
				segmentTaskItems[e.Segment].AccessibleDescription = "SegmentState=" + e.State;
				// The state is tested as flags, so the item is enabled only when the Disabled bit
				// is clear. A disabled picture is grayed unless the state is exactly OffSelected.
				segmentTaskItems[e.Segment].Enabled = (e.State & SegmentState.Disabled) == 0;
				segmentTaskItems[e.Segment].GrayscalePictureWhenDisabled = e.State != SegmentState.OffSelected;
				// Active and OffSelected share one image, and Off and OffBlocked share another.
				// Any state not listed falls back to the NoStatus image.
				switch(e.State)
				{
					case SegmentState.Active:
					case SegmentState.OffSelected:
						segmentTaskItems[e.Segment].Image = (System.Drawing.Image)(resourceManagerProvider.ResourceManager.GetImage("UIModeStatusImages", "ActiveSegment"));
						break;
					case SegmentState.Off:
					case SegmentState.OffBlocked:
						segmentTaskItems[e.Segment].Image = (System.Drawing.Image)(resourceManagerProvider.ResourceManager.GetImage("UIModeStatusImages", "DisabledSegment"));
						break;
					case SegmentState.Locked:
						segmentTaskItems[e.Segment].Image = (System.Drawing.Image)(resourceManagerProvider.ResourceManager.GetImage("UIModeStatusImages", "Locked"));
						break;
					case SegmentState.LockedOwner:
						segmentTaskItems[e.Segment].Image = (System.Drawing.Image)(resourceManagerProvider.ResourceManager.GetImage("UIModeStatusImages", "LockedOwner"));
						break;
					default:
						segmentTaskItems[e.Segment].Image = (System.Drawing.Image)(resourceManagerProvider.ResourceManager.GetImage("UIModeStatusImages", "NoStatus"));
						break;
				}
			}
		}

		private void UiModeController_SegmentTagChanged(object sender, SegmentTagChangedEventArgs e)
		{
			if (e.Segment >= 0)
			{
				// The controller's tag text replaces the default "Segment n" caption.
				segmentTaskItems[e.Segment].Text = e.Tag;
			}
		}

		
		private void SegmentTaskItem_Click(object sender, EventArgs e)
		{
			// Passes the item's zero-based index from the constructor back to the controller as
			// the requested mode. This requires UiModeController to have been assigned.
			uiModeController.SetUIMode(Convert.ToInt32((sender as System.Windows.Forms.Control).Tag));
		}

		/// <summary>
		/// Event handler for the resource manager Initialize event.
		/// </summary>
		private void ResourceManagerProvider_Initialize(object sender, EventArgs e)
		{
			// Detaching here stops later Initialize events from running this again. On the
			// immediate-call path the handler was never attached, so removing it has no effect.
			resourceManagerProvider.Initialize -= new EventHandler(ResourceManagerProvider_Initialize);

			// Replaces the constructor's default caption with the localized string from the
			// resource manager.
			this.Text = resourceManagerProvider.ResourceManager.GetString
			(
				"Adm2Controls.Strings",
				"DeviceNavigationExpando.Caption",
				"ff4c72d6-6962-46bc-b02c-be388e2780a9", "Device Navigation", "Caption used for the Device Navigation Expando in nearly all user interfaces"
				);
		}
	}
}
