using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.DataAccess;
using PrireLin.Frameworks.GUIBase;
using Briririx.Adm.Controls;

namespace Briririx.Dmam.Gui.Online
{
    /// <summary>
    /// The data observer's update handler that the constructor attaches, and the property ids
    /// of the command controls' property handlers (not in the first commit's file).
    /// </summary>
    public partial class OnlineGui
    {
        /// <summary>
        /// The command control properties that Toolbutton_PropertiesChanged and
        /// TaskitemSnapshot_PropertiesChanged handle.
        /// </summary>
        private enum PropertySubscriptionId
        {
            ControlText = BaseSubscriptionID.Label,
            ControlToolTip = BaseSubscriptionID.Tooltip
        }

        /// <summary>
        /// While the device's fieldbus type is not adjusted yet (General.RAW_DATA.FIELDBUS_TYPE_ADJUSTED
        /// false), asks for it: FieldbusDialogClosed writes the chosen type and sets the flag.
        /// </summary>
        private void DataObserver_Update(object sender, ObserverUpdateEventArgs e)
        {
            foreach (BaseSubscriptionService.SubscriptionData data in e.Updates)
            {
                DbC.Require(this, data.ClientReference == (int)SubscriptionId.FieldbusTypeAdjusted,
                    "Unexpected/unknown client reference for this observer update method.");
                BooleanValue adjusted = data.Value as BooleanValue;
                if (adjusted != null && !adjusted.Value)
                {
                    this.interactionManager.ShowCustomDialog(new FieldbusTypeDialog(), this.FieldbusDialogClosed);
                }
            }
        }
    }
}
