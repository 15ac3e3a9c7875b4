using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls;

namespace PrireLin.Frameworks.GUIBase.BaseControls
{
    /// <summary>
    /// A container that looks like one parameter control: a caption on the left (LabelSettings)
    /// and panelControl beside it holding the controls that make up its value. It sums up the
    /// data states of those controls (their StateSummarizer).
    /// </summary>
    public class ManagedStandardControlContainerBase : ManagedControlContainerBase, IDataStateProvider
    {
        private readonly CaptionLabelOptions _labelSettings = new CaptionLabelOptions();

        protected readonly AdvancedLabel captionLabel = new AdvancedLabel();
        protected AdvancedPanel panelControl = new AdvancedPanel();
        protected IResourceManager resourceManager;

        public ManagedStandardControlContainerBase()
        {
            captionLabel.AutoSize = false;
            captionLabel.TextAlign = ContentAlignment.MiddleLeft;
            captionLabel.Dock = DockStyle.Left;
            panelControl.Dock = DockStyle.Fill;
            Controls.Add(panelControl);
            Controls.Add(captionLabel);
            ApplyLabelSettings();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CaptionLabelOptions LabelSettings
        {
            get { return _labelSettings; }
        }

        public override void Initialize(IControlManager controlManager, IInteractionManager interact, IInformationManager info, IResourceManager resMan)
        {
            resourceManager = resMan;
            base.Initialize(controlManager, interact, info, resMan);
            ApplyLabelSettings();
        }

        public override void EndInit()
        {
            base.EndInit();
            ApplyLabelSettings();
        }

        private void ApplyLabelSettings()
        {
            captionLabel.Visible = _labelSettings.Visible;
            captionLabel.Width = _labelSettings.Size.Width + 8;
            string caption = _labelSettings.FixedText ?? string.Empty;
            captionLabel.Text = _labelSettings.ShowColon && caption.Length > 0 ? caption + ":" : caption;
        }
    }
}
