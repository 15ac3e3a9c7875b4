/*
 * Shows the oscilloscope recording's trigger settings: an endless-timeout checkbox, a timeout
 * number box, a separator, an automatic-pretrigger checkbox and a pretrigger-time number box, all
 * inside one captioned section. Each editor is bound through a DataPath under RecordSettings, with
 * this control as its root path provider. Because every editor docks to the top, the later-added
 * ones sit higher: the endless-timeout checkbox is at the top (y=10) and the pretrigger box at the
 * bottom (y=80). The header caption text comes from resources in OnInitialize, and its font style
 * is a designer property.
 */
namespace Briririx.Adm.Controls.Oscilloscope
{
	using System.Threading;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	
	using PrireLin.Frameworks.GUIBase;
	using PrireLin.Frameworks.GUIBase.BaseControls;
	using PrireLin.Frameworks.GUIBase.StandardControls;
	
	using PrireLin.Components.GUI.NativeControls;

	/// <summary>
	/// This control provides pretrigger and trigger timeout options.
	/// </summary>	
	[ToolboxItem(true)]
	public class OscilloscopeRecordSettingsTriggerOptions : ManagedControlContainerBase
	{
		/// <summary>
		/// Released in Dispose; InitializeComponent never assigns it, which is why Dispose checks
		/// for null first.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Parent of all five editors; it grows vertically with its content, and its header caption
		/// holds the state behind HeaderCaptionStyle.
		/// </summary>
		private ParameterSection sectionTriggerOptions;
		/// <summary>
		/// Bound to RecordSettings.C_OSZI_PRETRIGGER.PretriggerTime; it shows a unit column and
		/// treats read-only as disabled.
		/// </summary>
		private IntegerTextbox textboxPretriggerTime;
		/// <summary>
		/// Bound to C_OSZI_PRETRIGGER.Automatic; its side label is hidden, so the caption appears
		/// on the checkbox itself.
		/// </summary>
		private BooleanCheckbox checkboxAutomaticPretriggerTime;
		private PrireLin.Components.GUI.NativeControls.Seperator seperator1;
		/// <summary>
		/// Bound to RecordSettings.C_OSZI_TIMEOUT.Timeout.
		/// </summary>
		private IntegerTextbox textboxTriggerTimeout;
		/// <summary>
		/// Bound to C_OSZI_TIMEOUT.Infinite.
		/// </summary>
		private BooleanCheckbox checkboxEndlessTriggerTimeout;
		/// <summary>
		/// Holds Bold, the style InitializeComponent gives the header.
		/// </summary>
		private System.Drawing.FontStyle defaultHeaderCaptionStyle;

		/// <summary>
		/// Constructs the instance.
		/// </summary>
		public OscilloscopeRecordSettingsTriggerOptions()
		{
			InitializeComponent();	
			// Captured after InitializeComponent so the designer-set Bold style becomes the
			// default; ShouldSerialize and Reset compare against this value, so reading it earlier
			// would record the control's own default instead.
			this.defaultHeaderCaptionStyle = sectionTriggerOptions.HeaderCaption.FontStyle;
		}
		
		/// <see cref="ManagedControlBase.OnInitialize"/>
		protected override void OnInitialize()
		{
			base.OnInitialize ();
			// Runs in OnInitialize rather than the constructor so the caption is looked up at
			// initialization; the last argument is a translator note and the fourth is the
			// fallback text.
			sectionTriggerOptions.HeaderCaption.Text = ResourceManager.GetString("OscilloscopeGui.Strings", 
				"SectionRecordingSettingsTriggerOptions.Caption", 
				"bf3f083b-4b22-4e9e-bb9a-36dfeaa8ab68", 
				"Trigger Options", 
				"Caption used for area with the additional trigger settings like pretrigger time");
			
		}

		/// <summary>
		/// Gets or sets the header captions font style.
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		public System.Drawing.FontStyle HeaderCaptionStyle
		{
			get
			{
				// There is no backing field, so the getter, the setter, ShouldSerialize and Reset
				// all read and write the same caption state.
				return sectionTriggerOptions.HeaderCaption.FontStyle;
			}
			set
			{
				sectionTriggerOptions.HeaderCaption.FontStyle = value;
			}
		}

		/// <summary>
		/// Indicates if the HeaderCaptionStyle property should be serialized in designer.
		/// </summary>
		/// <returns>True if yes, otherwise false.</returns>
		private bool ShouldSerializeHeaderCaptionStyle()
		{
			// Only a style differing from the one captured at construction is written to designer
			// code, so a Bold header produces no serialized line.
			return (this.sectionTriggerOptions.HeaderCaption.FontStyle != this.defaultHeaderCaptionStyle);
		}
		/// <summary>
		/// Reset the HeaderCaptionStyle to its default value.
		/// </summary>
		private void ResetHeaderCaptionStyle()
		{
			// Restores the style captured in the constructor, not the header caption's own
			// default.
			this.sectionTriggerOptions.HeaderCaption.FontStyle = this.defaultHeaderCaptionStyle;	
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only on explicit disposal are the designer components released; the finalizer path
			// skips managed objects.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Always called, so the base class cleans up in both disposal paths.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.sectionTriggerOptions = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.textboxPretriggerTime = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
			this.checkboxAutomaticPretriggerTime = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
			this.seperator1 = new PrireLin.Components.GUI.NativeControls.Seperator();
			this.textboxTriggerTimeout = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
			this.checkboxEndlessTriggerTimeout = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
			this.sectionTriggerOptions.BeginInit();
			this.sectionTriggerOptions.SuspendLayout();
			this.textboxPretriggerTime.BeginInit();
			this.checkboxAutomaticPretriggerTime.BeginInit();
			this.textboxTriggerTimeout.BeginInit();
			this.checkboxEndlessTriggerTimeout.BeginInit();
			this.BeginInit();
			this.SuspendLayout();
			// 
			// tooltipProxy
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionTriggerOptions, true);
			// 
			// sectionTriggerOptions
			// 
			this.sectionTriggerOptions.AutoSize = true;
			this.sectionTriggerOptions.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.sectionTriggerOptions.Controls.Add(this.textboxPretriggerTime);
			this.sectionTriggerOptions.Controls.Add(this.checkboxAutomaticPretriggerTime);
			this.sectionTriggerOptions.Controls.Add(this.seperator1);
			this.sectionTriggerOptions.Controls.Add(this.textboxTriggerTimeout);
			this.sectionTriggerOptions.Controls.Add(this.checkboxEndlessTriggerTimeout);
			this.sectionTriggerOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.sectionTriggerOptions.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionTriggerOptions.Location = new System.Drawing.Point(0, 0);
			this.sectionTriggerOptions.Name = "sectionTriggerOptions";
			this.sectionTriggerOptions.PaddingInner = new System.Windows.Forms.Padding(0, 8, 8, 0);
			this.sectionTriggerOptions.Size = new System.Drawing.Size(400, 108);
			this.sectionTriggerOptions.TabIndex = 3;
			// 
			// textboxPretriggerTime
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.textboxPretriggerTime, true);
			this.textboxPretriggerTime.AutoSize = true;
			this.textboxPretriggerTime.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_PRETRIGGER.PretriggerTime");
			this.textboxPretriggerTime.DataPathValid = true;
			this.textboxPretriggerTime.DisableCompleteControl = true;
			this.textboxPretriggerTime.Dock = System.Windows.Forms.DockStyle.Top;
			this.textboxPretriggerTime.LabelSettings.Width = 160;
			this.textboxPretriggerTime.Location = new System.Drawing.Point(0, 80);
			this.textboxPretriggerTime.Name = "textboxPretriggerTime";
			this.textboxPretriggerTime.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(40, 0, 0, 8);
			this.textboxPretriggerTime.RootPathProvider = this;
			this.textboxPretriggerTime.Size = new System.Drawing.Size(392, 28);
			this.textboxPretriggerTime.TabIndex = 5;
			this.textboxPretriggerTime.TextboxOptions.Size = new System.Drawing.Size(117, 20);
			this.textboxPretriggerTime.TreatReadonlyAsDisabled = true;
			this.textboxPretriggerTime.UnitSettings.Visible = true;
			this.textboxPretriggerTime.UnitSettings.Width = 35;
			// 
			// checkboxAutomaticPretriggerTime
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxAutomaticPretriggerTime, true);
			this.checkboxAutomaticPretriggerTime.AutoSize = true;
			this.checkboxAutomaticPretriggerTime.CheckboxOptions.Size = new System.Drawing.Size(368, 17);
			this.checkboxAutomaticPretriggerTime.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.Label;
			this.checkboxAutomaticPretriggerTime.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_PRETRIGGER.Automatic");
			this.checkboxAutomaticPretriggerTime.DataPathValid = true;
			this.checkboxAutomaticPretriggerTime.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkboxAutomaticPretriggerTime.LabelSettings.ShowColon = false;
			this.checkboxAutomaticPretriggerTime.LabelSettings.Visible = false;
			this.checkboxAutomaticPretriggerTime.Location = new System.Drawing.Point(0, 63);
			this.checkboxAutomaticPretriggerTime.Name = "checkboxAutomaticPretriggerTime";
			this.checkboxAutomaticPretriggerTime.RootPathProvider = this;
			this.checkboxAutomaticPretriggerTime.Size = new System.Drawing.Size(392, 17);
			this.checkboxAutomaticPretriggerTime.TabIndex = 4;
			// 
			// seperator1
			// 
			this.seperator1.Dock = System.Windows.Forms.DockStyle.Top;
			this.seperator1.Location = new System.Drawing.Point(0, 47);
			this.seperator1.Name = "seperator1";
			this.seperator1.SeperatorAlign = System.Windows.Forms.AnchorStyles.None;
			this.seperator1.Size = new System.Drawing.Size(392, 16);
			this.seperator1.TabIndex = 3;
			// 
			// textboxTriggerTimeout
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.textboxTriggerTimeout, true);
			this.textboxTriggerTimeout.AutoSize = true;
			this.textboxTriggerTimeout.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TIMEOUT.Timeout");
			this.textboxTriggerTimeout.DataPathValid = true;
			this.textboxTriggerTimeout.DisableCompleteControl = true;
			this.textboxTriggerTimeout.Dock = System.Windows.Forms.DockStyle.Top;
			this.textboxTriggerTimeout.LabelSettings.Width = 160;
			this.textboxTriggerTimeout.Location = new System.Drawing.Point(0, 27);
			this.textboxTriggerTimeout.Name = "textboxTriggerTimeout";
			this.textboxTriggerTimeout.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(40, 0, 0, 0);
			this.textboxTriggerTimeout.RootPathProvider = this;
			this.textboxTriggerTimeout.Size = new System.Drawing.Size(392, 20);
			this.textboxTriggerTimeout.TabIndex = 2;
			this.textboxTriggerTimeout.TextboxOptions.Size = new System.Drawing.Size(117, 20);
			this.textboxTriggerTimeout.TreatReadonlyAsDisabled = true;
			this.textboxTriggerTimeout.UnitSettings.Visible = true;
			this.textboxTriggerTimeout.UnitSettings.Width = 35;
			// 
			// checkboxEndlessTriggerTimeout
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxEndlessTriggerTimeout, true);
			this.checkboxEndlessTriggerTimeout.AutoSize = true;
			this.checkboxEndlessTriggerTimeout.CheckboxOptions.Size = new System.Drawing.Size(368, 17);
			this.checkboxEndlessTriggerTimeout.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.Label;
			this.checkboxEndlessTriggerTimeout.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TIMEOUT.Infinite");
			this.checkboxEndlessTriggerTimeout.DataPathValid = true;
			this.checkboxEndlessTriggerTimeout.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkboxEndlessTriggerTimeout.LabelSettings.ShowColon = false;
			this.checkboxEndlessTriggerTimeout.LabelSettings.Visible = false;
			this.checkboxEndlessTriggerTimeout.Location = new System.Drawing.Point(0, 10);
			this.checkboxEndlessTriggerTimeout.Name = "checkboxEndlessTriggerTimeout";
			this.checkboxEndlessTriggerTimeout.RootPathProvider = this;
			this.checkboxEndlessTriggerTimeout.Size = new System.Drawing.Size(392, 17);
			this.checkboxEndlessTriggerTimeout.TabIndex = 1;
			// 
			// OscilloscopeRecordSettingsTriggerOptions
			// 
			this.Controls.Add(this.sectionTriggerOptions);
			this.Name = "OscilloscopeRecordSettingsTriggerOptions";
			this.Size = new System.Drawing.Size(400, 174);
			this.sectionTriggerOptions.EndInit();
			this.sectionTriggerOptions.ResumeLayout(false);
			this.sectionTriggerOptions.PerformLayout();
			this.textboxPretriggerTime.EndInit();
			this.checkboxAutomaticPretriggerTime.EndInit();
			this.textboxTriggerTimeout.EndInit();
			this.checkboxEndlessTriggerTimeout.EndInit();
			this.EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
