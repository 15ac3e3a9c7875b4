using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.ShellControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
using Briririx.Fdh1.Shared;

namespace Briririx.Fdh1.Gui.Online
{
  /// <summary>
  /// This control is used to display the current H1 and FF communication statistics and
  /// to perform predefined actions on these statistics (e.g. reset values).
  /// </summary>
	public partial class FieldbusStatistics : ManagedControlContainerBase
	{
    /// <summary>
    /// Initializes a new instance of this class.
    /// </summary>
		public FieldbusStatistics()
		{
			// Builds the controls and binds each label to its data path, relative to the section
			// that holds it.
			InitializeComponent();
    }

    /// <summary>
    /// This method overrides the OnInitialize method of the ControlBase.
    /// </summary>
    protected override void OnInitialize()
		{
			// Runs the base initialization before the section headers are set, so the captions
			// written below are not replaced by anything the base step assigns.
			base.OnInitialize();

			// Initialize text values
			parameterSectionFFMeasurement.HeaderCaption.Text = ResourceManager.GetString( "Fdh1.OnlineGui.Strings", "FieldbusStatistics.SectionFFMeasurement.Caption", "6aac09a7-3056-4f68-bf49-4821b806a426", "FF Measurement", ".", new object[0] );
			// Each caption is looked up by resource key, with the English text as the fallback
			// when no localized string is found.
			parameterSectionFrameStatistics.HeaderCaption.Text = ResourceManager.GetString( "Fdh1.OnlineGui.Strings", "FieldbusStatistics.SectionFrameStatistics.Caption", "5a273c26-18fe-4a99-b634-7fb79636da47", "Frame Statistics", ".", new object[0] );
    }
	}
}
