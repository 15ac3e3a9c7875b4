using System.ComponentModel;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// A standard control's frame for any control put into it (such as a grid): a caption label
    /// (LabelSettings) on the left, the control beside it, aligned by LineAlignment. The controls
    /// in it may resolve their data paths against it (its own path under its root path provider;
    /// none while DataPathValid is false) and sum up their data states in it.
    /// </summary>
    public class StandardControlTemplate : StandardControlBase, ISupportInitialize, IDataPathProvider, IDataStateProvider
    {
        private bool _autoHide;

        /// <summary>Whether the template is enabled only while a parameter control in it shows an applicable data object.</summary>
        public bool ObserveSubControlsDataState { get; set; }

        /// <summary>How the template is shown when its data object's state asks for it (as the parameter controls' ParameterStateVisibility).</summary>
        public override ControlVisibility ParameterStateVisibility { get; set; }

        /// <summary>Whether the control hides itself while none of the parameter controls in it shows an applicable data object.</summary>
        public bool AutoHide
        {
            get { return _autoHide; }
            set
            {
                _autoHide = value;
                if (value)
                {
                    AutoHideController.Update(this);
                }
            }
        }

        private readonly AdvancedLabel _captionLabel = new AdvancedLabel();
        private readonly CaptionLabelOptions _labelSettings = new CaptionLabelOptions();

        public StandardControlTemplate()
        {
            _captionLabel.AutoSize = false;
            _captionLabel.Dock = DockStyle.Left;
            Controls.Add(_captionLabel);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public override CaptionLabelOptions LabelSettings
        {
            get { return _labelSettings; }
        }

        public override VerticalAlignment LineAlignment { get; set; }

        /// <summary>The control or component whose resource manager gives the caption's texts.</summary>
        public IComponent ResourceManagerProvider { get; set; }

        public DataPath DataPath { get; set; }

        public bool DataPathValid { get; set; }

        public IDataPathProvider RootPathProvider { get; set; }

        [Browsable(false)]
        public DataPath FullDataPath
        {
            get
            {
                if (!DataPathValid)
                {
                    return null;
                }
                DataPath root = RootPathProvider == null ? null : RootPathProvider.FullDataPath;
                if (DataPath == null)
                {
                    return root;
                }
                return (root ?? new DataPath(string.Empty)).Append(DataPath);
            }
        }

        public override string Text
        {
            get { return _captionLabel.Text; }
            set { _captionLabel.Text = value; }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            _captionLabel.Visible = _labelSettings.Visible;
            _captionLabel.Width = _labelSettings.Width;
            base.OnLayout(e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            PerformLayout();
        }
    }
}
