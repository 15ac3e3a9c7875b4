using System;
using System.Drawing;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// A grouping section of a GUI: a caption with a line, and below it its parameter controls,
    /// PaddingInner away from its edges (the top below the caption). While auto-sized it grows
    /// in the direction(s) AutoSizeDirection names. Its data path, resolved against its root path
    /// provider, is the one its controls' relative paths are resolved against.
    /// </summary>
    public class ParameterSection : GroupingSection, IDataPathProvider
    {
        private bool _autoHide;

        /// <summary>Whether the control hides itself while none of the parameter controls in it shows an applicable data object.</summary>
        public override bool AutoHide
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

        private AutoSizeDirection _autoSizeDirection = AutoSizeDirection.BOTH_DIRECTIONS;
        private Padding _paddingInner;

        private DataPath _dataPath;
        private bool _dataPathValid;

        public DataPath DataPath
        {
            get { return _dataPath; }
            set
            {
                _dataPath = value;
                OnFullDataPathChanged();
            }
        }

        public bool DataPathValid
        {
            get { return _dataPathValid; }
            set
            {
                _dataPathValid = value;
                OnFullDataPathChanged();
            }
        }

        /// <summary>Raised when the data path or its validity is set.</summary>
        public event DataPathChangedEventHandler FullDataPathChanged;

        private void OnFullDataPathChanged()
        {
            DataPathChangedEventHandler handler = FullDataPathChanged;
            if (handler != null)
            {
                handler(this, new DataPathChangedEventArgs(FullDataPath, _dataPathValid));
            }
        }

        public IDataPathProvider RootPathProvider { get; set; }

        [System.ComponentModel.Browsable(false)]
        public DataPath FullDataPath
        {
            get
            {
                DataPath root = RootPathProvider == null ? null : RootPathProvider.FullDataPath;
                if (DataPath == null)
                {
                    return root;
                }
                return (root ?? new DataPath(string.Empty)).Append(DataPath);
            }
        }

        public AutoSizeDirection AutoSizeDirection
        {
            get { return _autoSizeDirection; }
            set
            {
                _autoSizeDirection = value;
                PerformLayout();
            }
        }

        /// <summary>The space between the section's edges (the caption, at the top) and its controls.</summary>
        public Padding PaddingInner
        {
            get { return _paddingInner; }
            set
            {
                _paddingInner = value;
                ApplyPadding();
            }
        }

        private int _headerMinimumHeight;

        /// <summary>The least height of the header (the caption's line, or its title bar); it is higher where the caption's font needs it.</summary>
        public int HeaderMinimumHeight
        {
            get { return _headerMinimumHeight; }
            set
            {
                _headerMinimumHeight = value;
                ApplyPadding();
            }
        }

        private void ApplyPadding()
        {
            Padding = new Padding(_paddingInner.Left, _paddingInner.Top + Math.Max(Font.Height + 2, _headerMinimumHeight), _paddingInner.Right, _paddingInner.Bottom);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size preferred = base.GetPreferredSize(proposedSize);
            switch (_autoSizeDirection)
            {
                case AutoSizeDirection.Vertical:
                    return new Size(Width, preferred.Height);
                case AutoSizeDirection.Horizontal:
                    return new Size(preferred.Width, Height);
                default:
                    return preferred;
            }
        }
    }
}
