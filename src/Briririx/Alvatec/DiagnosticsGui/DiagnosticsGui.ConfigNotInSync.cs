namespace Briririx.Alvatec.DiagnosticsGui
{
  using BrinoLin.BasicDataTypes;
  using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
  using PrireLin.DataTypes;
  using PrireLin.Frameworks.GUIBase;

  public partial class DiagnosticsGui
  {
    /// <summary>
    /// Shows the hint while the device model reports the server's configuration different from
    /// the project's (815: AlvatecConfigDifferent), with the data object's help as its text (816).
    /// </summary>
    private void AlvatecConfigNotInSyncObserver_Update(object sender, ObserverUpdateEventArgs e)
    {
      foreach (SubscriptionData data in e.Updates)
      {
        if (data.ClientReference == 815 && data.Value is GenericEnumValue<EBooleanThreeState>)
          this.alvatecConfigNotInSyncTemplate.Visible = ((GenericEnumValue<EBooleanThreeState>)data.Value).Value == EBooleanThreeState.True;
        else if (data.ClientReference == 816 && data.Value is LocalizedStringValue)
          this.alvatecConfigNotInSyncTemplate.Text = this.resourceManagerProvider.ResourceManager.GetString(((LocalizedStringValue)data.Value).Value);
      }
      // The template is put in its place again, so that the area lays out what it shows now.
      int index = this.messageareaHints.Messages.IndexOf(this.alvatecConfigNotInSyncTemplate);
      this.messageareaHints.Messages[index] = this.alvatecConfigNotInSyncTemplate;
    }
  }
}
