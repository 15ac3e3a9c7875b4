namespace Briririx.ZenraFen.Controls.Parameterization {
  using System.Drawing;
  using PrireLin.Frameworks.GUIBase;

  /// <summary>
  /// Displays the Fault State fof Function Block Fault State Values
  /// </summary>
  public class FBMDOFStateValControl : DSParameterEnumControl {
    /// <summary>
    /// Is called, when the devices are initialized.
    /// </summary>
    protected override void OnInitialize() {
      // The base initialization must run first so the resource manager and the inherited picture
      // control are ready before the image is assigned.
      base.OnInitialize();

      //
      // Set Image for picture control display
      //
      this.boolPicture.TrueImage = (Image)this.ResourceManager.GetImage(
        "Briririx.ZenraFen.Controls.Images",
        "Online.FBMDO.FaultStateVal.TrueImage",
        "5ef14156-093f-4e68-936b-3026f321df99",
        "Image when FSTATE_STATE bit is active for FSTATE_VAL_Dx");
    }
  }
}
