using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using Briririx.DataTypes.ZenraFen;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.ZenraFen.Controls
{
	/// <summary>
	/// The ADM mode warning of DgwBaseForm: the resource block's ADM_MODE_DM is watched, and the
	/// message about a wrong ADM mode stands in the message area while the gateway's diagnostic
	/// modules are in ALVATEC mode (not worked by the FF host).
	/// </summary>
	public partial class DgwBaseForm
	{
		private void Observer_Update(object sender, ObserverUpdateEventArgs e)
		{
			foreach (SubscriptionData data in e.Updates)
			{
				if (data.ClientReference != ADM_MODE_ID || !(data.Value is I32Value))
				{
					continue;
				}
				bool wrongMode = (AdmModeEnum)((I32Value)data.Value).Value == AdmModeEnum.AlvatecMode;
				if (wrongMode && !messageArea.Messages.Contains(msgFFMode))
				{
					messageArea.Messages.Add(msgFFMode);
				}
				else if (!wrongMode && messageArea.Messages.Contains(msgFFMode))
				{
					messageArea.Messages.Remove(msgFFMode);
				}
			}
		}
	}
}
