namespace Briririx.Adm.Controls.DeviceNavigation
{
	using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
	using PrireLin.Frameworks.GUIBase;

	/// <summary>The online tree's system observer: the system's diagnostic state is shown at the system node.</summary>
	public partial class DeviceNavigationTreeviewOnline
	{
		private void SystemObserver_Update(object sender, ObserverUpdateEventArgs e)
		{
			foreach (SubscriptionData update in e.Updates)
			{
				if (update.ClientReference == (int)SubscriptionId.SystemDiagnosticState && update.Value is BrinoLin.BasicDataTypes.I32Value)
				{
					(SystemNode.Tag as SysmentNodeData).SetDiagnosticState(((BrinoLin.BasicDataTypes.I32Value)update.Value).Value);
				}
			}
		}
	}
}
