/*
 * Online tree navigation that feeds live diagnostic state and UI mode changes into the system and
 * segment nodes built by its base class. The system observer watches the general diagnostic state
 * paths, and each segment observer watches its own segment's path. An observer's position in the
 * collection identifies the node it updates. An optional UIModeController pushes tag, state and
 * segment selection changes into the tree. When the user picks a node in another segment, the
 * controller must accept the new UI mode before the switch completes.
 */
using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.Adm.Controls.DeviceNavigation
{
	public partial class DeviceNavigationTreeviewOnline : DeviceNavigationTreeviewOffline
	{
		#region Constructor
		public DeviceNavigationTreeviewOnline()
		{
			InitializeComponent();
		}
		#endregion

		#region Subscription Ids
		/// <summary>
		/// The values serve as subscription client references, so each handler can route an update
		/// through its switch.
		/// </summary>
		private enum SubscriptionId
		{
			SystemDiagnosticState,
			SystemDiagnosticStateEnum,
			SegmentDiagnosticState,
			NodesList
		}
		#endregion

		#region Implementation of 'DeviceNavigationTreeviewOffline'
		protected override void InitializeSystemObserver(Observer systemObserver)
		{
			systemObserver.Update += SystemObserver_Update;
			systemObserver.AddSubscription(
				(int) SubscriptionId.SystemDiagnosticState,
				new DataPath("General.DiagnosticState"));
			systemObserver.AddSubscription(
				(int) SubscriptionId.SystemDiagnosticStateEnum,
				new DataPath("General.DiagnosticState.EnumerationList"));
			// Enabling comes last, after the handler and both subscriptions are in place.
			systemObserver.Enabled = true;
		}

		protected override void InitializeSegmentObserver(ObserverCollection segmentObservers)
		{
			// add segment observers
			for (int index = 0; index < segmentObservers.Count; index++)
			{
				segmentObservers[index].Update += SegmentObserver_Update;
				// The observer at index i watches the path of segment SegmentIndexToNumber(i), so
				// the collection position and the segment number stay paired.
				segmentObservers[index].AddSubscription(
					(int) SubscriptionId.SegmentDiagnosticState,
					new DataPath(String.Format(
						"Segment[{0}].General.DiagnosticState",
						SegmentIndexToNumber(index))));
			}
			// All segment observers are enabled together, once every one of them is subscribed.
			segmentObservers.Enable();
		}

		protected override void InitializeStatusIcons()
		{
			// Replaces any earlier table with one that holds only the two lock icons, keyed by
			// name.
			statusIcons = new System.Collections.Hashtable();
			statusIcons.Add("Locked", resourceManager.GetImage("UIModeStatusImages", "Locked"));
			statusIcons.Add("LockedOwner", resourceManager.GetImage("UIModeStatusImages", "LockedOwner"));
		}

		protected override void InitializeTreeNodes()
		{
		}

		protected override int GetInitiallySelectedSegmentIndex()
		{
			// Without a controller, -1 is returned as the initial segment index. The controller's
			// -1 (system) and -2 (no segment yet) pass through unchanged.
			if (uiModeController != null)
			{
				return uiModeController.Segment < 0 ? uiModeController.Segment : SegmentNumberToIndex(uiModeController.Segment);
			}

			return -1;
		}

		private void SegmentObserver_Update(object sender, ObserverUpdateEventArgs e)
		{
			// The sender's position in SegmentObservers is the same index used at subscription
			// time, so it selects the matching entry in SegmentNodes.
			int segment = SegmentObservers.IndexOf(sender as Observer);
			foreach (BaseSubscriptionService.SubscriptionData update in e.Updates)
			{
				switch (update.ClientReference)
				{
					case (int) SubscriptionId.SegmentDiagnosticState:
						(SegmentNodes[segment].Tag as SysmentNodeData).SetDiagnosticState((update.Value as I32Value).Value);
						break;
				}
			}
		}
		#endregion

		#region Implementation of UIModeController
		private Briririx.Adm.Controls.UIModeController.UIModeController uiModeController;

		[System.ComponentModel.Category("Codia Data")]
		public Briririx.Adm.Controls.UIModeController.UIModeController UiModeController
		{
			get { return uiModeController; }
			set
			{
				// Assigning the same controller again is ignored, so handlers are not attached
				// twice. The old controller is detached first, so it stops driving this tree.
				if (value != uiModeController)
				{
					if (uiModeController != null)
					{
						uiModeController.SegmentChanged -=
							UiModeController_SegmentChanged;
						uiModeController.SegmentStateChanged -=
							UiModeController_SegmentStateChanged;
						uiModeController.SegmentTagChanged -=
							UiModeController_SegmentTagChanged;
					}

					uiModeController = value;

					if (uiModeController != null)
					{
						uiModeController.SegmentChanged +=
							UiModeController_SegmentChanged;
						uiModeController.SegmentStateChanged +=
							UiModeController_SegmentStateChanged;
						uiModeController.SegmentTagChanged +=
							UiModeController_SegmentTagChanged;
					}
				}
			}
		}

		private void UiModeController_SegmentTagChanged(
			object sender, Briririx.Adm.Controls.UIModeController.SegmentTagChangedEventArgs e)
		{
			// Negative segment numbers address the system node. A segment number that maps to a
			// negative index has no node and is ignored.
			if (e.Segment < 0)
			{
				// system
				SystemNode.Text = e.Tag;
			}
			else
			{
				int index = SegmentNumberToIndex(e.Segment);
				if (index >= 0)
				{
					SegmentNodes[index].Text = e.Tag;
				}
			}
		}

		private void UiModeController_SegmentStateChanged(
			object sender, Briririx.Adm.Controls.UIModeController.SegmentStateChangedEventArgs e)
		{
			if (e.Segment < 0)
			{
				// system
				(SystemNode.Tag as SysmentNodeData).SetSegmentState(e.State);
			}
			else
			{
				int index = SegmentNumberToIndex(e.Segment);
				if (index >= 0)
				{
					(SegmentNodes[index].Tag as SysmentNodeData).SetSegmentState(e.State);
				}
			}
		}

		private void UiModeController_SegmentChanged(
			object sender, Briririx.Adm.Controls.UIModeController.SegmentChangedEventArgs e)
		{
			// Only valid segment changes move the selection.
			if (e.SegmentValid)
			{
				PerformExternalSwitch(SegmentNumberToIndex(e.Segment));
			}
		}

		protected override void UnmodifySessionComplete()
		{
			// The switch is deferred when a controller exists and the selected item lies in a
			// different segment from currentNode. The controller is then asked to set the UI mode
			// for that segment, and SettingUiModeComplete either continues or reverts. Otherwise
			// the switch happens at once.
			int index = GetSegmentIndex(TreeViewNavigation.SelectedItem);
			if (uiModeController != null
			    && index != GetSegmentIndex(currentNode))
			{
				uiModeController.SetUIMode(
					SegmentIndexToNumber(index),
					SettingUiModeComplete,
					false
					);
				return;
			} 

			PerformSwitch(true);
		}

		private void SettingUiModeComplete(bool canContinue)
		{
			// When the mode change is refused, the tree selection goes back to currentNode.
			if (!canContinue)
			{
				SelectedNodeSilent(currentNode);
				return;
			}

			// now switch the user interface
			PerformSwitch(false);
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
