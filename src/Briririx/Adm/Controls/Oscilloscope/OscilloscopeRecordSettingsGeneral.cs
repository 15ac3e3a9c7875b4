using System.ComponentModel;
using System.Drawing;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.Adm.Controls.Oscilloscope
{
	/// <summary>
	/// Represents a container with parameter controls to display and edit the oscilloscope device
	/// setting record settings general.
	/// </summary>
	[ToolboxItem(true)]
	public partial class OscilloscopeRecordSettingsGeneral : PrireLin.Frameworks.GUIBase.BaseControls.ManagedControlContainerBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="OscilloscopeRecordSettingsGeneral"/>
		/// class.
		/// </summary>
		public OscilloscopeRecordSettingsGeneral()
		{
			InitializeComponent();

			// Captures the header style after InitializeComponent applied the designer's Bold, so
			// that Bold counts as the default: the designer serializes HeaderCaptionStyle only
			// when it differs, and Reset returns to it.
			defaultHeaderCaptionStyle = sectionGeneralSettings.HeaderCaption.FontStyle;
		}


		/// <summary>
		/// Override this method to set the texts of the UI elements.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();

			// The caption is set here rather than in the constructor, so it is assigned when the
			// container initializes; "General Settings" is the text used when no localized string
			// is found.
			sectionGeneralSettings.HeaderCaption.Text = ResourceManager.GetString("OscilloscopeGui.Strings", "SectionRecordingSettingsGeneral.Caption", "5ad5eb3f-df08-4e17-ab1e-fb581e9990aa", "General Settings", "Caption used for area with the general record settings like length", new object[0]);
		}


		/// <summary>
		/// Gets or sets a value indicating the general setting's caption style.
		/// </summary>
		/// <value>
		/// The general setting's caption style.
		/// </value>
		[Category("Appearance")]
		public FontStyle HeaderCaptionStyle
		{
			get { return sectionGeneralSettings.HeaderCaption.FontStyle; }
			set { sectionGeneralSettings.HeaderCaption.FontStyle = value; }
		}

		/// <summary>
		/// Returns a value indicating the <see cref="HeaderCaptionStyle"/> must be serialized.
		/// </summary>
		/// <returns>
		/// <b>True</b> when the <see cref="HeaderCaptionStyle"/> must be serialized.
		/// <b>False</b> otherwise.
		/// </returns>
		private bool ShouldSerializeHeaderCaptionStyle()
		{
			// Keeps the designer file free of HeaderCaptionStyle while the section still shows its
			// default style.
			return sectionGeneralSettings.HeaderCaption.FontStyle != defaultHeaderCaptionStyle;
		}

		/// <summary>
		/// Resets the <see cref="HeaderCaptionStyle"/>.
		/// </summary>
		private void ResetHeaderCaptionStyle()
		{
			sectionGeneralSettings.HeaderCaption.FontStyle = defaultHeaderCaptionStyle;
		}
	}
}
