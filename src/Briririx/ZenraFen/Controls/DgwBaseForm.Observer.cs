using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using Briririx.DataTypes.ZenraFen;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.ZenraFen.Controls
{
	public partial class DgwBaseForm
	{
		private const int AdmModeFF = 2;

		/// <summary>
		/// ADM_MODE_DM other than the FF mode (2, the value the AlvatecPort online GUI takes for FF)
		/// shows the wrong-mode warning in the message area; in FF mode, or without a value, the
		/// warning is taken away.
		/// </summary>
		private void Observer_Update(object sender, ObserverUpdateEventArgs e)
		{
			foreach (SubscriptionData update in e.Updates)
			{
				if (update.ClientReference != ADM_MODE_ID)
				{
					continue;
				}
				I32Value mode = update.Value as I32Value;
				bool ffMode = mode == null || mode.Value == AdmModeFF;
				if (!ffMode && !messageArea.Messages.Contains(msgFFMode))
				{
					messageArea.Messages.Add(msgFFMode);
				}
				else if (ffMode)
				{
					messageArea.Messages.Remove(msgFFMode);
				}
			}
		}
	}
}
