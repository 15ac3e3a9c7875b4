namespace Briririx.ZenraFen.Controls.Parameterization {
	#region Using Directives
	using System;
	using System.Diagnostics.CodeAnalysis;
	using PrireLin.Frameworks.GUIBase;
	#endregion

	/// <summary>
	/// Displays the enum values from objects translation files in combobox.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public partial class DSParameterEnumControl : FFParameterControlBase {
		/// <summary>
		/// Initializes a new instance of the <see cref="DSParameterEnumControl"/> class.
		/// </summary>
		public DSParameterEnumControl() {
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();             

      // Keeps the control label in step with the combobox caption whenever the bound parameter
      // changes it.
      comboValue.CaptionChanged += new EventHandler(comboValue_CaptionChanged);
      // Called once directly so the label has the current caption before any change event fires.
      comboValue_CaptionChanged(this, EventArgs.Empty);
		}

    #region Properties
    /// <summary>
    /// Gets or sets the data path the value combobox binds to.
    /// </summary>
    [System.ComponentModel.CategoryAttribute("Codia Data")]
    [System.ComponentModel.DefaultValueAttribute("")]
    public string ValueDataPath {
      get {
        return comboValue.DataPath.ToString();
      }
      set {
        // A new DataPath is built on every set, replacing the one from the designer; the getter
        // returns its string form.
        comboValue.DataPath = new DataPath(value);
      }
    }
    #endregion

    private void comboValue_CaptionChanged(object sender, EventArgs e) {
      this.LabelSettings.FixedText = comboValue.Caption;
    }
	}
}
