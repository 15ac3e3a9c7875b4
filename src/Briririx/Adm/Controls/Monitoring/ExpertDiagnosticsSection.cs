using System.Windows.Forms;
using System.ComponentModel;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Components.GUI.NativeControls;
namespace Briririx.Adm.Controls.Monitoring
{
	/// <summary>
	/// This parameter section shows all expert diagnostics messages for a single segment.
	/// If there are outdated messages, a command button appears, enabling the user
	/// to request a removal of all outdated messages.
	/// </summary>
	public class ExpertDiagnosticsSection : ManagedControlContainerBase
	{
		private System.ComponentModel.IContainer components;

		//########## MARKER BEGIN (Metadata, please do not remove) ##########
		//##### MarkerTargetElementInfo begin #####
		//id:[System.Windows.Forms.Layout.ControlLayoutHandler-Properties-Settings] c:[N/A] p:[LayoutHandler] t:[ControlLayoutHandler] ns:[System.Windows.Forms.Layout]
		//id:[PrireLin.Components.GUI.NativeControls.AdvancedPanel-Properties-Settings] c:[panelClearOutdatedMessages] p:[AdvancedPanel] t:[AdvancedPanel] ns:[PrireLin.Components.GUI.NativeControls]
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelClearOutdatedMessages;
		//id:[PrireLin.Frameworks.GUIBase.StandardControls.CommandButton-Properties-Settings] c:[commandButtonClearOutdatedMessages] p:[CommandButton] t:[CommandButton] ns:[PrireLin.Frameworks.GUIBase.StandardControls]
		private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandButtonClearOutdatedMessages;
		//id:[] p:[Control] t:[Control] target-asm:[PrireLin.Frameworks.GUIBase.BaseControls]
		//id:[PrireLin.Components.GUI.NativeControls.AdvancedTooltip.ControlHighlightProxy-Properties-Settings] c:[proxyClearOutdatedMessages] p:[ControlHighlightProxy] t:[ControlHighlightProxy] ns:[PrireLin.Components.GUI.NativeControls.AdvancedTooltip]
		//id:[] p:[ExpertDiagnostics] t:[UserControl] target-asm:[Briririx.Adm.Controls]
		private ExpertDiagnostics expertDiagnostics;
		//id:[PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection-Properties-Settings] c:[parameterSectionSegmentDiagnostics] p:[ParameterSection] t:[ParameterSection] ns:[PrireLin.Frameworks.GUIBase.StandardControls]
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionSegmentDiagnostics;
		//id:[PrireLin.Components.GUI.NativeControls.AdvancedTooltip.AdvancedTooltipProxy-Properties-Settings] c:[tooltipProxy] p:[AdvancedTooltipProxy] t:[AdvancedTooltipProxy] ns:[PrireLin.Components.GUI.NativeControls.AdvancedTooltip]
		//##### MarkerTargetElementInfo end #####
		//########## MARKER END (Metadata, please do not remove) ##########

		/// <summary>
		/// Standard constructor
		/// </summary>
		public ExpertDiagnosticsSection()
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();

		}

		///<summary>
		///Should be called when the control should initialize its state.
		///</summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();
			//##### MarkerCBB1 begin do not modify, move or delete! #####
			// Set the control properties dependend on current language.
			BrinoLin.Infrastructure.Localization.IResourceManager resources = this.ResourceManager;
			this.parameterSectionSegmentDiagnostics.HeaderCaption.Text = resources.GetString(
				"Monitoring.Strings"
				, "Section.SegmentExpertDiagnostics.Caption"
				, "5fa1e809-8b19-4399-b614-b2406238d506"
				, "Segment Diagnostics"
				, "Parameter Section Title"
				);
			//##### MarkerCBB1 end #####
		}
		
		///<summary>
		///Releases the resources used by this control.
		///</summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.parameterSectionSegmentDiagnostics = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.panelClearOutdatedMessages = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.commandButtonClearOutdatedMessages = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
			this.expertDiagnostics = new ExpertDiagnostics();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionSegmentDiagnostics)).BeginInit();
			this.parameterSectionSegmentDiagnostics.SuspendLayout();
			this.panelClearOutdatedMessages.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.commandButtonClearOutdatedMessages)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.expertDiagnostics)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// parameterSectionSegmentDiagnostics
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionSegmentDiagnostics, true);
			this.parameterSectionSegmentDiagnostics.AutoHide = true;
			this.parameterSectionSegmentDiagnostics.AutoSize = true;
			this.parameterSectionSegmentDiagnostics.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.parameterSectionSegmentDiagnostics.Controls.Add(this.panelClearOutdatedMessages);
			this.parameterSectionSegmentDiagnostics.Controls.Add(this.expertDiagnostics);
			this.parameterSectionSegmentDiagnostics.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Snapshot.Diagnosis");
			this.parameterSectionSegmentDiagnostics.DataPathValid = true;
			this.parameterSectionSegmentDiagnostics.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterSectionSegmentDiagnostics.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.parameterSectionSegmentDiagnostics.HeaderCaption.Text = "Segment Diagnostics";
			this.parameterSectionSegmentDiagnostics.Location = new System.Drawing.Point(0, 0);
			this.parameterSectionSegmentDiagnostics.Name = "parameterSectionSegmentDiagnostics";
			this.parameterSectionSegmentDiagnostics.PaddingInner = new System.Windows.Forms.Padding(0, 8, 16, 24);
			this.parameterSectionSegmentDiagnostics.RootPathProvider = this;
			this.parameterSectionSegmentDiagnostics.Size = new System.Drawing.Size(600, 231);
			this.parameterSectionSegmentDiagnostics.TabIndex = 0;
			// 
			// panelClearOutdatedMessages
			// 
			this.panelClearOutdatedMessages.AutoHide = true;
			this.panelClearOutdatedMessages.AutoSize = true;
			this.panelClearOutdatedMessages.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.panelClearOutdatedMessages.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelClearOutdatedMessages.Controls.Add(this.commandButtonClearOutdatedMessages);
			this.panelClearOutdatedMessages.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelClearOutdatedMessages.Location = new System.Drawing.Point(24, 184);
			this.panelClearOutdatedMessages.Margin = new System.Windows.Forms.Padding(24, 0, 0, 0);
			this.panelClearOutdatedMessages.Name = "panelClearOutdatedMessages";
			this.panelClearOutdatedMessages.Size = new System.Drawing.Size(560, 23);
			this.panelClearOutdatedMessages.TabIndex = 2;
			// 
			// commandButtonClearOutdatedMessages
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.commandButtonClearOutdatedMessages, true);
			this.commandButtonClearOutdatedMessages.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.commandButtonClearOutdatedMessages.AutoSize = true;
			this.commandButtonClearOutdatedMessages.ButtonOptions.Size = new System.Drawing.Size(200, 23);
			this.commandButtonClearOutdatedMessages.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ClearOutdatedMessages");
			this.commandButtonClearOutdatedMessages.DataPathValid = true;
			this.commandButtonClearOutdatedMessages.LabelSettings.Visible = false;
			this.commandButtonClearOutdatedMessages.Location = new System.Drawing.Point(360, 0);
			this.commandButtonClearOutdatedMessages.Name = "commandButtonClearOutdatedMessages";
			this.commandButtonClearOutdatedMessages.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
			this.commandButtonClearOutdatedMessages.RootPathProvider = this.parameterSectionSegmentDiagnostics;
			this.commandButtonClearOutdatedMessages.Size = new System.Drawing.Size(200, 23);
			this.commandButtonClearOutdatedMessages.TabIndex = 0;
			// 
			// expertDiagnostics
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.expertDiagnostics, true);
			this.expertDiagnostics.AutoSize = true;
			this.expertDiagnostics.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Messages");
			this.expertDiagnostics.DataPathValid = true;
			this.expertDiagnostics.Dock = System.Windows.Forms.DockStyle.Top;
			this.expertDiagnostics.Location = new System.Drawing.Point(0, 21);
			this.expertDiagnostics.Name = "expertDiagnostics";
			this.expertDiagnostics.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
			this.expertDiagnostics.RootPathProvider = this.parameterSectionSegmentDiagnostics;
			this.expertDiagnostics.Size = new System.Drawing.Size(584, 163);
			this.expertDiagnostics.TabIndex = 1;
			// 
			// ExpertDiagnosticsSection
			// 
			this.Controls.Add(this.parameterSectionSegmentDiagnostics);
			this.Name = "ExpertDiagnosticsSection";
			this.Size = new System.Drawing.Size(600, 448);
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionSegmentDiagnostics)).EndInit();
			this.parameterSectionSegmentDiagnostics.ResumeLayout(false);
			this.parameterSectionSegmentDiagnostics.PerformLayout();
			this.panelClearOutdatedMessages.ResumeLayout(false);
			this.panelClearOutdatedMessages.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.commandButtonClearOutdatedMessages)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expertDiagnostics)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		//##### MarkerControlSizeBegin(5) DO NOT EDIT OR REMOVE (NETSMARTCLIENTSIZECREATOR) #####
		//##### MarkerControlSizeEnd #####

		///<summary>
		///Returns the container for all components used by this control.
		///</summary>
		//##### MarkerWrtoolsComponents begin do not modify, move or delete! #####
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override System.ComponentModel.ComponentCollection Components
		{
			get
			{
				if( components == null )
					components = new Container( );
				return components.Components;
			}
		}
		//##### MarkerWrtoolsComponents end #####

		/// <summary>
		/// Sets or gets a value indicating if timestamps are visible in control.
		/// </summary>
		[DefaultValue(true)]
		[Category("Codia Appearance")]
		public bool TimestampVisible
		{
			get{return expertDiagnostics.TimestampVisible;}
			set{expertDiagnostics.TimestampVisible=value;}
		}

		//##### MarkerNonDesignableRegistrationsBegin DO NOT EDIT OR REMOVE (NONDESIGNABLEREGISTRATIONS) #####
		//##### MarkerNonDesignableRegistrationsEnd #####

	}
}
