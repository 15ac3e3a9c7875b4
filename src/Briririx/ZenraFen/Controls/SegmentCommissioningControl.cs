/*
 * Shows one segment as a label and a button, and raises CommissionSegment with the stored segment
 * index when the button is clicked. UpdateTexts sets the texts from the resource manager when one
 * is present and uses fixed English texts otherwise. The texts are refreshed on construction, on
 * each SegmentIndex change and on initialization.
 */
using System;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace Briririx.ZenraFen.Controls
{
	/// <summary>
	/// One segment of an ADM on the commissioning wizard's overview: its name and the button that
	/// starts its commissioning (CommissionSegment, with the segment's index).
	/// </summary>
	public class SegmentCommissioningControl : ManagedControlContainerBase
	{
		public delegate void CommissioningSegmentEventHandler(object sender, CommissioningSegmentEventArgs e);

		private readonly AdvancedLabel labelSegment = new AdvancedLabel();
		private readonly AdvancedButton buttonCommission = new AdvancedButton();
		private int segmentIndex;

		public SegmentCommissioningControl()
		{
			labelSegment.AutoSize = true;
			// The label fills the space that the right-docked button leaves.
			labelSegment.Dock = DockStyle.Fill;
			labelSegment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			buttonCommission.AutoSize = true;
			buttonCommission.Dock = DockStyle.Right;
			buttonCommission.Click += new EventHandler(ButtonCommission_Click);
			Controls.Add(labelSegment);
			Controls.Add(buttonCommission);
			// At construction no resource manager may exist yet, in which case the fallback texts
			// are shown until OnInitialize runs.
			UpdateTexts();
		}

		/// <summary>Raised when the user asks to commission the segment.</summary>
		public event CommissioningSegmentEventHandler CommissionSegment;

		/// <summary>The segment's index on its ADM (from 0).</summary>
		public int SegmentIndex
		{
			get { return segmentIndex; }
			set
			{
				segmentIndex = value;
				// The label includes the index, so it must be rebuilt on every change.
				UpdateTexts();
			}
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			// Runs after the base initialization so that the resource manager, if it is set by
			// then, supplies localized texts.
			UpdateTexts();
		}

		private void UpdateTexts()
		{
			if (ResourceManager == null)
			{
				// The shown number counts from 1, so index 0 reads "Segment 1".
				labelSegment.Text = string.Format("Segment {0}", segmentIndex + 1);
				buttonCommission.Text = "Commission...";
				return;
			}
			labelSegment.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "SegmentCommissioning.Segment", "5942284b-3e6f-4228-a856-3a76e7237caa", "Segment {0}", "Segment name on the commissioning overview", segmentIndex + 1);
			buttonCommission.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "SegmentCommissioning.Commission", "5fc2a41d-f3ba-42b8-a274-cb1b04b6c8c0", "Commission...", "Button that starts the commissioning of a segment");
		}

		private void ButtonCommission_Click(object sender, EventArgs e)
		{
			// Copying the handler first means a subscriber that detaches between the check and the
			// call cannot cause a null call.
			CommissioningSegmentEventHandler handler = CommissionSegment;
			if (handler != null)
			{
				handler(this, new CommissioningSegmentEventArgs(segmentIndex));
			}
		}
	}
}
