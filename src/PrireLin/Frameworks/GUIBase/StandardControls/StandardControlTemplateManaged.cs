using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// A standard control template the GUI manager connects: its caption is the text of the data
    /// object at LabelDataPath (resolved against the template's own full data path).
    /// </summary>
    public class StandardControlTemplateManaged : StandardControlTemplate, IManageableControl
    {
        private const int LabelSubscriptionId = int.MinValue + 2;

        /// <summary>The data object whose text the caption shows, or null (the caption keeps its text).</summary>
        public DataPath LabelDataPath { get; set; }

        public void Connect(IControlManager controlManager)
        {
            if (LabelDataPath == null)
            {
                return;
            }
            IResourceManager resourceManager = controlManager.ResourceManager;
            Observer observer = new Observer(delegate(SubscriptionData data)
            {
                if (data.ClientReference != LabelSubscriptionId || data.Value == null)
                {
                    return;
                }
                LocalizedStringValue localized = data.Value as LocalizedStringValue;
                Text = localized != null && resourceManager != null ? resourceManager.GetString(localized.Value) : data.Value.ToString();
            });
            DataPath root = FullDataPath;
            observer.AddSubscription(LabelSubscriptionId, root == null ? LabelDataPath : root.Append(LabelDataPath));
            controlManager.RegisterObserver(observer);
        }
    }
}
