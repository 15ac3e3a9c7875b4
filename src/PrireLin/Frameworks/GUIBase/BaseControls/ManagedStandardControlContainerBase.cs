using System.Collections.Generic;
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
        private CaptionLabelOptions _labelSettings;
        private VerticalAlignment? _lineAlignment;

        protected readonly AdvancedLabel captionLabel = new AdvancedLabel();
        protected AdvancedPanel panelControl = new AdvancedPanel();
        protected IResourceManager resourceManager;
        private readonly List<Control> _autoHideStaticControls = new List<Control>();

        /// <summary>How the container is shown when its data object's state asks for it (as the parameter controls' ParameterStateVisibility).</summary>
        public override ControlVisibility ParameterStateVisibility { get; set; }

        /// <summary>The container hides itself while its data object is not applicable (ParameterStateVisibility Hidden).</summary>
        public bool AutoHide
        {
            get { return ParameterStateVisibility == ControlVisibility.Hidden; }
            set { ParameterStateVisibility = value ? ControlVisibility.Hidden : ControlVisibility.READ_ONLY; }
        }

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

        /// <summary>
        /// Controls of the row that show no value of their own (state, icon): they are shown only
        /// while another control of the row's panel has something to show (an auto-hiding panel only
        /// while it holds controls).
        /// </summary>
        [Browsable(false)]
        public List<Control> AutoHideStaticControls
        {
            get { return _autoHideStaticControls; }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            if (_autoHideStaticControls.Count > 0)
            {
                bool hasValue = false;
                foreach (Control control in panelControl.Controls)
                {
                    AdvancedPanel panel = control as AdvancedPanel;
                    if (!_autoHideStaticControls.Contains(control) && (panel == null || !panel.AutoHide || panel.Controls.Count > 0))
                    {
                        hasValue = true;
                    }
                }
                foreach (Control control in _autoHideStaticControls)
                {
                    control.Visible = hasValue;
                }
            }
            base.OnLayout(e);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public override CaptionLabelOptions LabelSettings
        {
            get { return _labelSettings ?? (_labelSettings = DefaultLabelSettings); }
        }

        /// <summary>Where the caption stands beside a higher content.</summary>
        public override VerticalAlignment LineAlignment
        {
            get { return _lineAlignment ?? DefaultLineAlignment; }
            set
            {
                _lineAlignment = value;
                ApplyLabelSettings();
            }
        }

        protected virtual CaptionLabelOptions DefaultLabelSettings
        {
            get { return new CaptionLabelOptions(); }
        }

        protected virtual VerticalAlignment DefaultLineAlignment
        {
            get { return VerticalAlignment.Middle; }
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
            CaptionLabelOptions labelSettings = LabelSettings;
            captionLabel.Visible = labelSettings.Visible;
            captionLabel.Width = labelSettings.Size.Width + 8;
            string caption = labelSettings.FixedText ?? string.Empty;
            captionLabel.Text = labelSettings.ShowColon && caption.Length > 0 ? caption + ":" : caption;
            captionLabel.TextAlign = LineAlignment == VerticalAlignment.Top ? ContentAlignment.TopLeft
                : LineAlignment == VerticalAlignment.Bottom ? ContentAlignment.BottomLeft : ContentAlignment.MiddleLeft;
        }
    }
}
