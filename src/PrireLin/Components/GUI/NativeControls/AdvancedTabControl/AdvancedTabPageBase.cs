using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls.AdvancedTabControl
{
    /// <summary>
    /// A page of an <see cref="AdvancedTabControlBase"/>: a panel whose caption, image and additional
    /// text the tab strip shows. Only the selected page is visible. A fixed page has no close command;
    /// a hidden page (<see cref="TabVisible"/> false) has no tab.
    /// </summary>
    public class AdvancedTabPageBase : Panel
    {
        private Image _image;
        private string _additionalTabText = string.Empty;
        private bool _tabVisible = true;
        private bool _pinned;
        private bool _fixed = true;

        /// <summary>
        /// Raised before the page closes (by <see cref="Close"/> or the tab's close command); a
        /// handler may cancel it.
        /// </summary>
        public event TabPageCancelEventHandler Closing;

        public AdvancedTabPageBase()
        {
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// The tab control that holds the page, or null.
        /// </summary>
        public AdvancedTabControlBase TabControl
        {
            get { return Parent as AdvancedTabControlBase; }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                InvalidateStrip();
            }
        }

        /// <summary>
        /// Image shown in front of the caption.
        /// </summary>
        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                InvalidateStrip();
            }
        }

        /// <summary>
        /// Second line of the tab, below the caption.
        /// </summary>
        public string AdditionalTabText
        {
            get { return _additionalTabText; }
            set
            {
                _additionalTabText = value ?? string.Empty;
                InvalidateStrip();
            }
        }

        /// <summary>
        /// Whether the page has a tab in the strip; a hidden page that is selected gives way to the
        /// next visible one.
        /// </summary>
        public bool TabVisible
        {
            get { return _tabVisible; }
            set
            {
                if (_tabVisible == value)
                    return;
                _tabVisible = value;
                AdvancedTabControlBase owner = TabControl;
                if (owner != null)
                    owner.OnTabVisibleChanged(this);
            }
        }

        /// <summary>Whether the page's tab can be chosen; a disabled selected page gives way to the next one that can.</summary>
        public bool TabEnabled
        {
            get { return _tabEnabled; }
            set
            {
                if (_tabEnabled == value)
                    return;
                _tabEnabled = value;
                AdvancedTabControlBase owner = TabControl;
                if (owner != null)
                    owner.OnTabVisibleChanged(this);
            }
        }

        private bool _tabEnabled = true;

        /// <summary>
        /// Pinned pages keep their tab at the start of the strip.
        /// </summary>
        public bool Pinned
        {
            get { return _pinned; }
            set
            {
                _pinned = value;
                InvalidateStrip();
            }
        }

        /// <summary>
        /// A fixed page offers no close command in the tab strip.
        /// </summary>
        public bool Fixed
        {
            get { return _fixed; }
            set
            {
                _fixed = value;
                InvalidateStrip();
            }
        }

        /// <summary>
        /// Closes the page: raises <see cref="Closing"/> and the tab control's TabPageClosing; unless
        /// one cancels, the page leaves the tab control.
        /// </summary>
        /// <returns>True if the page was closed.</returns>
        public bool Close()
        {
            var args = new TabPageCancelEventArgs(this);
            TabPageCancelEventHandler handler = Closing;
            if (handler != null)
                handler(this, args);
            AdvancedTabControlBase owner = TabControl;
            if (!args.Cancel && owner != null)
                owner.OnTabPageClosing(args);
            if (args.Cancel)
                return false;
            if (owner != null)
                owner.TabPages.Remove(this);
            return true;
        }

        private void InvalidateStrip()
        {
            AdvancedTabControlBase owner = TabControl;
            if (owner != null)
                owner.Invalidate();
        }
    }
}
