using System;
using System.ComponentModel;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;


namespace Briririx.Adm.Controls.Monitoring
{
	/// <summary>
	/// Control that displays the current segment quality along with a path to the
	/// detailed diagnostic messages, if that path exists.
	/// </summary>
	public partial class OverallQualityStatus : ManagedControlContainerBase
	{
		/// <summary>
		/// Events
		/// </summary>
		public event EventHandler SwitchToTopology
		{
			// Subscribers are forwarded to the diagnosis area, so the event is raised by that area
			// and never by this control itself.
			add
			{
				segmentDiagnosisArea.SwitchToTopology += value;
			}
			remove
			{
				segmentDiagnosisArea.SwitchToTopology -= value;
			}
		}

		/// <summary>
		/// Default: None.
		/// </summary>
		public enum OverallQualityLink
		{
			None,
			Measurement,
			Diagnostics,
			/// <summary>A link to the online GUI: the control names no text for it, so no link is shown.</summary>
			Online
		}

		/// <summary>
		/// Default: None.
		/// </summary>
		public enum VisibleDiagnosticMessages
		{
			None,
			Commissioning,
			FWUpdateAndCommissioning,
			HideDiagnosticMessages = None,
			VisibleAllDiagnosticMessages = FWUpdateAndCommissioning,
			/// <summary>The diagnostic messages are shown (the firmware update hint where the data asks for it), as the GUIs name their choice.</summary>
			PrimaryValueTrend,
			FixedDeviceMessagesOnly,
			FixedMessages
		}

		[DefaultValue(VisibleDiagnosticMessages.None)]
		public VisibleDiagnosticMessages DiagnosticMessages
		{
			get
			{
				return this.diagMessages;
			}
			set
			{
				if (value != this.diagMessages)
				{
					this.diagMessages = value;
					// Always detach first, so that setting a non-None value twice in a row never
					// attaches the handler twice.
					this.segmentDiagnosisArea.Messages.CollectionChanged -= this.SegmentDiagnosisAreaCollectionChanged;
					// With None, the diagnosis area is hidden and its data path is marked invalid,
					// and no margin updates are received.
					this.segmentDiagnosisArea.Visible = this.diagMessages != VisibleDiagnosticMessages.None;
					this.segmentDiagnosisArea.DataPathValid = this.diagMessages != VisibleDiagnosticMessages.None;
					if (this.diagMessages != VisibleDiagnosticMessages.None)
					{
						this.segmentDiagnosisArea.Messages.CollectionChanged += this.SegmentDiagnosisAreaCollectionChanged;
					}
					// Only FWUpdateAndCommissioning forces the firmware-update hint to Visible;
					// None and Commissioning both leave it on Auto.
					segmentDiagnosisArea.ShowFirmwareUpdate = diagMessages == VisibleDiagnosticMessages.FWUpdateAndCommissioning ? SegmentDiagnosisArea.FwUpdateHintVisibility.Visible : SegmentDiagnosisArea.FwUpdateHintVisibility.Auto;
				}
			}
		}
		private VisibleDiagnosticMessages diagMessages;

		[DefaultValue(OverallQualityLink.None)]
		public OverallQualityLink ApplicationLink
		{
			get
			{
				return this.appLink;
			}
			set
			{
				if (value != this.appLink)
				{
					this.appLink = value;
					this.UpdateApplicationLink();
				}
			}
		}
		private OverallQualityLink appLink;
		
		/// <summary>
		/// Sets the link to the other application.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();
			IResourceManager manager = this.ResourceManager;
			this.parameterSectionSegmentQualityStatus.HeaderCaption.Text = manager.GetString("Monitoring.Strings", "Section.SegmentQualityStatus.Caption", "f8d93b05-8c70-4343-a397-be7aff8dc833", "Segment Quality Status", "Parameter Section Title");
			this.diagnosticApplicationLinkString = manager.GetString("Monitoring.Strings", "Section.SegmentQualityStatus.LinkToDiagnostics.Caption", "046bb3c1-f71e-4636-8b49-20a1ee306988", "Open Diagnostics...", "Caption of link below the overall segment quality, which opens the Diagnostics GUI");
			this.measurementApplicationLinkString = manager.GetString("Monitoring.Strings", "Section.SegmentQualityStatus.LinkToMeasurementsCaption", "66555e01-5515-42db-b1b0-f797a64fb4fe", "Open Measurement...", "Caption of link below the overall segment quality, which opens the Measurement GUI");
			// This handler is attached here and never detached in this control.
			this.InformationManager.DtmFunctionChanged += this.InformationManagerDtmFunctionChanged;
			this.UpdateApplicationLink();
		}

		/// <summary>
		/// Displays the link to the other applications. If the link is already displayed,
		/// refreshs the link text.
		/// </summary>
		private void UpdateApplicationLink()
		{
			// The caption strings stay null until OnInitialize has run, so a link chosen before
			// initialization stays hidden; OnInitialize calls this method again afterwards to show
			// it.
			if (this.appLink == OverallQualityLink.Diagnostics && this.diagnosticApplicationLinkString != null)
			{
				this.linklabelOpenDiagOrMeasurement.Text = this.diagnosticApplicationLinkString;
				// A missing "Diagnostics" function counts as not executable, so the link stays
				// visible but disabled instead of failing on a null function.
				this.linkLabelExecutable = (this.InformationManager.GetDtmFunction("Diagnostics") != null) ? this.InformationManager.GetDtmFunction("Diagnostics").Enabled : false;
				this.UpdateLinkLabelState();
				this.linklabelOpenDiagOrMeasurement.Visible = true;
			}
			else if (this.appLink == OverallQualityLink.Measurement && this.measurementApplicationLinkString != null)
			{
				this.linklabelOpenDiagOrMeasurement.Text = this.measurementApplicationLinkString;
				this.linkLabelExecutable = (this.InformationManager.GetDtmFunction("Monitoring") != null) ? this.InformationManager.GetDtmFunction("Monitoring").Enabled : false;
				this.UpdateLinkLabelState();
				this.linklabelOpenDiagOrMeasurement.Visible = true;
			}
			else
			{
				this.linklabelOpenDiagOrMeasurement.Visible = false;
			}
		}

		/// <summary>
		/// Evaluates the enabled state of the picturebox containing the current
		/// segment quality. The picturebox is only "Activated" if the current quality
		/// parameter send status information. We take this information to decide,
		/// whether we may display the link to the detailed diagnostic messages or not
		/// (Snapshot active).
		/// </summary>
		private void EnumPictureboxCurrentQualityParameterStateChanged(object sender, ParameterStateChangedEventArgs e)
		{
			// The link is enabled only while both flags hold: this one tracks whether the current
			// quality parameter is both activated and enabled, the other tracks whether the target
			// DTM function is enabled.
			this.linkLabelActivated = (e.Activated && e.Enabled);
			this.UpdateLinkLabelState();
		}

		/// <summary>
		/// Evaluates the enabled state of the linklabel containing the link to the
		/// detailed diagnostic messages. We need to take care of three conditions,
		/// where the link to the diagnostic messages is enabled (data access/polling,
		/// diagnostics instance and function exists and is enabled).
		/// </summary>
		private void InformationManagerDtmFunctionChanged(object sender, DtmFunctionChangedEventArgs e)
		{
			// Changes to functions other than the one the current link targets are ignored, so the
			// executable flag keeps following the linked function only.
			if ((e.Function.InternalName == "Diagnostics" && this.appLink == OverallQualityLink.Diagnostics)
				|| (e.Function.InternalName == "Monitoring" && this.appLink == OverallQualityLink.Measurement))
			{
				this.linkLabelExecutable = e.Function.Enabled;
				this.UpdateLinkLabelState();
			}
		}

		/// <summary>
		/// Evaluates if the linklabel should be enabled or not.
		/// </summary>
		private void UpdateLinkLabelState()
		{
			// With no link selected, the link label's enabled state is left as it is; the label is
			// hidden in that case anyway.
			if (this.appLink != OverallQualityLink.None)
			{
				this.linklabelOpenDiagOrMeasurement.Enabled = (this.linkLabelActivated && this.linkLabelExecutable);
			}
		}

		private bool linkLabelActivated;
		private bool linkLabelExecutable;

		/// <summary>
		/// Opens the detailed diagnostic messages (Diagnostic GUI or DTMS GUI) by
		/// executing the Diagnostic DTMS function.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void LinklabelOpenDiagOrMeasurementClick(object sender, EventArgs e)
		{
			// None does nothing here; the label is hidden in that case, so no click is expected.
			if (this.appLink == OverallQualityLink.Diagnostics)
			{
				this.InteractionManager.InvokeDtmFunction("Diagnostics");
			}
			else if (this.appLink == OverallQualityLink.Measurement)
			{
				this.InteractionManager.InvokeDtmFunction("Monitoring");
			}
		}

		private string diagnosticApplicationLinkString;
		private string measurementApplicationLinkString;

		/// <summary>
		/// Raise the buddy container's GroupingSection's padding when messages are
		/// available and restore the original margin when this collection is empty.
		/// </summary>
		private void SegmentDiagnosisAreaCollectionChanged(object sender, PrireLin.Components.GUI.NativeControls.MessageArea.MessageTemplateCollectionChangedEventArgs e)
		{
			// An 18-pixel top margin separates listed messages from the quality row; an empty list
			// removes the gap so the section does not keep extra space.
			if (this.segmentDiagnosisArea.Messages.Count > 0)
			{
				this.segmentDiagnosisArea.Margin = new System.Windows.Forms.Padding(0, 18, 0, 0);
			}
			else
			{
				this.segmentDiagnosisArea.Margin = System.Windows.Forms.Padding.Empty;
			}
		}

		#region Code from partial class

    /// <summary>
    /// Cleans up the <see cref="OverallQualityStatus"/> instance
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063")]
    protected override void Dispose(bool disposing)
    {
      // Only managed components in the container are released; the base class handles the rest.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Gets the component collection
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override System.ComponentModel.ComponentCollection Components
    {
      get
      {
        return this.components.Components;
      }
    }
    #endregion

	}
}
