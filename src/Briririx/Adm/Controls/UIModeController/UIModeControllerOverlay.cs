using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Briririx.Adm.Controls.UIModeController
{
	/// <summary>
	/// This type represents a <see cref="UIModeController">UIModeController</see> that shows an overlay control
	/// in case the switched segment is switched off.
	/// </summary>
	[ToolboxItem(true)]
	public class UIModeControllerOverlay : UIModeController
	{
		/// <summary>
		/// Container constructor
		/// </summary>
		/// <param name="container"></param>
		public UIModeControllerOverlay(IContainer container)
		{
			// The designer passes its component container so this component is disposed together
			// with the form.
			container.Add(this);	// Forms designer support
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UIModeControllerOverlay" /> class.
		/// </summary>
		public UIModeControllerOverlay()
		{
		}

		#region Selbstdefinierte Ereignisse

		/// <summary>
		/// Occurs when the visibility of the <see cref="OverlayControl">OverlayControl</see> is changed.
		/// </summary>
		public event EventHandler OverlayControlVisibilityChanged;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the overlay control that is made visible when the controlled segment is switched from ON to OFF
		/// state.
		/// </summary>
		/// <value>The overlay control.</value>
		[DefaultValue((string)null)]
		[Category("Codia Settings")]
		public Control OverlayControl
		{
			get {return overlayControl;}
			set
			{
				// The overlay can only be assigned before the framework supplies a data manager,
				// so it cannot be swapped while segment changes are being tracked.
				if(DataManager != null)
					throw new InvalidOperationException("Value can only be set as long as the UIModeController is not initialized by GUI Framework!");

				overlayControl = value;
				// At run time a newly assigned overlay starts hidden; in the designer it stays
				// visible so it can be edited.
				if((overlayControl != null) && !DesignMode)
					overlayControl.Visible = false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the overlay control is visible.
		/// </summary>
		/// <value><c>true</c> if the overlay control is visible; otherwise, <c>false</c>.</value>
		public bool OverlayControlVisible
		{
			get {return overlayControlVisible;}
		}

		/// <summary>
		/// Hides the base property from the designer and the editor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public new bool MaySwitchToDisabledSegments
		{
			get {return base.MaySwitchToDisabledSegments;}
			set {base.MaySwitchToDisabledSegments = value;}
		}

		#endregion

		/// <summary>
		/// Calls the OnSegmentStateChanged method of the base class
		/// that raises the <see cref="UIModeController.SegmentStateChanged">SegmentStateChanged</see> event.
		/// </summary>
		/// <param name="e">An <see cref="SegmentStateChangedEventArgs" /> that containes data about the event raised.</param>
		protected override void OnSegmentStateChanged(SegmentStateChangedEventArgs e)
		{
			// The base is called first, so SegmentStateChanged subscribers run before the overlay
			// is updated.
			base.OnSegmentStateChanged(e);

			if(e.Segment == Segment)
			{
				// A negative segment never shows the overlay; otherwise it is shown whenever the
				// Off flag is set, whatever other flags are present.
				bool overlayControlToBeVisible = ((e.Segment >= 0) && ((e.State & SegmentState.Off) == SegmentState.Off));

				// The event is raised only when visibility really changes, not on every state
				// report for this segment.
				if(overlayControlToBeVisible != overlayControlVisible)
				{
					overlayControlVisible = overlayControlToBeVisible;
					OnOverlayControlVisibilityChanged(EventArgs.Empty);
				}
			}
		}


		/// <summary>
		/// Raises the <see cref="OverlayControlVisibilityChanged">OverlayControlVisibilityChanged</see> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs" /> that containes the event data.</param>
		protected virtual void OnOverlayControlVisibilityChanged(EventArgs e)
		{
			if(overlayControl != null)
			{
				// Without an overlay control the event is still raised, so subscribers can handle
				// visibility themselves.
				overlayControl.Visible = overlayControlVisible;
                
				// Ensure that the OverlayControl is on top.
				if(overlayControlVisible)
					overlayControl.BringToFront();
			}
			
			if(OverlayControlVisibilityChanged != null)
				OverlayControlVisibilityChanged(this, e);
		}

		private Control overlayControl;
		private bool overlayControlVisible;
	}
}
