/*
 * Shows an overview of one block in two docked sections: an information area bound to BLOCK_TAG
 * (hidden), CHANNEL, ST_REV, RB_BLOCK_ERR, BLOCK_ERR_DESC_1 and RB_MODE_BLK.NormalNotActual, and a
 * parameter area with eight rows bound to IN_D1 to IN_D8. Each row reads its Value and Status
 * subpaths and takes its icon from the matching FSTATE_STATUS.ValueN entry. The constructor builds
 * the layout, and OnInitialize then replaces the designer's fixed captions with localized text.
 */
using System;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using Briririx.DataTypes;
using Briririx.Adm.Controls;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.ZenraFen.Controls.Parameterization.Online {
  /// <summary> 
  /// Overview control for an FBMDO block.
  /// </summary>
  public partial class FBMDOOverview: ManagedControlContainerBase {

    #region Constructor and Control Disposal

    public FBMDOOverview() {
      InitializeComponent();

      // The designer already makes this bitfield label multi-line, so with a newline separator
      // each set flag of the 32-bit description appears on its own line.
      flagsBlockErrDesc1.BitEnumerationSeparator = Environment.NewLine;
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      // components is only disposed on an explicit dispose, and only if it was ever created.
      if( disposing && (components != null) )
        components.Dispose();
      base.Dispose (disposing);
    }
        
    #endregion

    #region Code that is to be executed when a control is initialized (field/custom object loaded)

    /// <summary>
    /// Calls the base first, then overwrites the captions and the plain "IN_D" row labels that
    /// InitializeComponent set.
    /// </summary>
    protected override void OnInitialize() {
      base.OnInitialize();

      #region Set Labels from Resource string tables
      IResourceManager rm = ResourceManager;

      // The designer gives both section headers no text, so these calls supply their only
      // captions.
      sectionParameters.HeaderCaption.Text = rm.GetString(
        "Briririx.ZenraFen.Controls.Strings", "Section.ProcessParameters",
        "7fff0211-f751-484d-a270-8cc18991f858", "Process Parameters",
        "Label FBMDO Section Process Parameters");
      sectionInfo.HeaderCaption.Text = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Section.Information",
         "5e73cfa5-0dda-48c3-9063-ee09ab4eec3d", "Information",
         "Label FBMDO Section Information");

      // All eight rows share the key Parameters.IN_Dx and the pattern IN_D{0}, each with its own
      // identifier; the trailing number fills {0}, so 1 gives IN_D1.
      parameterInD1.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.IN_Dx",
         "8462148b-2405-45f9-a44c-35545dfd4a21", "IN_D{0}",
         "Label FBMDO Parameter IN_D1",
         1);
      parameterInD2.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.IN_Dx",
         "9c190ad2-671d-41be-9489-5c652a314024", "IN_D{0}",
         "Label FBMDO Parameter IN_D2",
         2);
      parameterInD3.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.IN_Dx",
         "3d180eca-ce4f-44a9-9d47-318ee32a4cb2", "IN_D{0}",
         "Label FBMDO Parameter IN_D3",
         3);
      parameterInD4.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.IN_Dx",
         "ebb528ef-c0d4-4d36-8b0b-8149075a9c36", "IN_D{0}",
         "Label FBMDO Parameter IN_D4",
         4);
      parameterInD5.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.IN_Dx",
         "33024524-aeff-4d07-a631-d267d8329791", "IN_D{0}",
         "Label FBMDO Parameter IN_D5",
         5);
      parameterInD6.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.IN_Dx",
         "33c885c0-0ee9-48fb-98e0-a445b86d87af", "IN_D{0}",
         "Label FBMDO Parameter IN_D6",
         6);
      parameterInD7.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.IN_Dx",
         "de1cc458-3ddc-4e01-9778-9a60e421c29f", "IN_D{0}",
         "Label FBMDO Parameter IN_D7",
         7);
      parameterInD8.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.IN_Dx",
         "6015c774-02e8-4cde-90bc-7c817c4aedb8", "IN_D{0}",
         "Label FBMDO Parameter IN_D8",
         8);
      #endregion
    }
    #endregion
  }
}
