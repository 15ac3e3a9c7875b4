using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using Briririx.ZenraFen.Controls.Online;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;

namespace Briririx.ZenraFen.Controls.Parameterization.Online
{
  public partial class TBIOOverview
  {
    /// <summary>
    /// The rows an external cabinet board has no value for: its relays, buzzer and onboard sensors.
    /// </summary>
    private static readonly string[] NotOnExternalBoard =
    {
      "RELAY_OUTPUT_1", "RELAY_OUTPUT_2", "BUZZER_OUTPUT", "TEMP_INPUT_INT", "HUMIDITY_INPUT_INT"
    };

    /// <summary>
    /// The board type (subscribed in UpdateBoardObserver) decides which rows the overview shows:
    /// for the external cabinet board (as the TBIO control does) the on/off controllers and the
    /// relay, buzzer and onboard rows are hidden; for any other board they show again.
    /// </summary>
    private void BoardObserver_Update(object sender, ObserverUpdateEventArgs e)
    {
      foreach (SubscriptionData update in e.Updates)
      {
        I32Value boardType = update.Value as I32Value;
        bool external = boardType != null && boardType.Value == (int)SU20IOBoardType.TBIO_CAB_EXTERNAL;

        sectionOnOffControllers.Visible = !external;
        sectionOnOffControllers.DataPathValid = !external;
        foreach (CodiaGrid grid in new CodiaGrid[] { gridMeasurement, gridOutput })
        {
          foreach (global::Xceed.Grid.DataRow dataRow in grid.InnerGridControl.DataRows)
          {
            CodiaRow row = dataRow as CodiaRow;
            if (row != null && row.DataPath != null && System.Array.IndexOf(NotOnExternalBoard, row.DataPath.ToString()) >= 0)
            {
              row.Visible = !external;
            }
          }
        }
      }
    }
  }
}
