// Stand-in for the Xceed Editors for .NET library (Xceed.Editors.WinTextBox), which cannot be had here:
// an editor control that edits a text in its TextBoxArea, laid out inside the TextPadding and the
// border; an optional drop-down button opens the DropDownControl below it (when AllowDropDown).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Editors
{
    public class WinTextBox : Control
    {
        private readonly TextBoxArea _textBoxArea = new TextBoxArea();
        private EnhancedBorderStyle _borderStyle = EnhancedBorderStyle.Fixed3D;
        private Margins _textPadding;
        private Button _dropDownButton;
        private ToolStripDropDown _dropDown;

        public WinTextBox()
            : this(EnhancedBorderStyle.Fixed3D)
        {
        }

        public WinTextBox(EnhancedBorderStyle borderStyle)
        {
            _borderStyle = borderStyle;
            _dropDownButton = new Button { Text = "v", Width = 16, Dock = DockStyle.Right, Visible = false };
            _dropDownButton.Click += (s, e) => ShowDropDown();
            Controls.Add(_textBoxArea);
            Controls.Add(_dropDownButton);
            _textBoxArea.TextChanged += (s, e) => OnTextChanged(e);
            DropDownControl = new Panel();
            AllowDropDown = true;
        }

        public TextBoxArea TextBoxArea { get { return _textBoxArea; } }
        public Control DropDownControl { get; set; }
        public bool AllowDropDown { get; set; }

        public Button DropDownButton
        {
            get { return _dropDownButton; }
            set
            {
                if (_dropDownButton != null) Controls.Remove(_dropDownButton);
                _dropDownButton = value;
                if (value != null) Controls.Add(value);
            }
        }

        public EnhancedBorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set { _borderStyle = value; PerformLayout(); Invalidate(); }
        }

        public Margins TextPadding
        {
            get { return _textPadding; }
            set { _textPadding = value; PerformLayout(); }
        }

        public override string Text
        {
            get { return _textBoxArea.Text; }
            set { _textBoxArea.Text = value; }
        }

        protected virtual void ShowDropDown()
        {
            if (!AllowDropDown || DropDownControl == null) return;
            if (_dropDown == null)
            {
                _dropDown = new ToolStripDropDown();
                _dropDown.Items.Add(new ToolStripControlHost(DropDownControl));
            }
            _dropDown.Show(this, new Point(0, Height));
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int border = _borderStyle == EnhancedBorderStyle.None ? 0 : 2;
            int right = _dropDownButton != null && _dropDownButton.Visible ? _dropDownButton.Width : 0;
            _textBoxArea.Bounds = new Rectangle(border + _textPadding.Left, border + _textPadding.Top,
                Math.Max(0, Width - 2 * border - _textPadding.Left - _textPadding.Right - right),
                Math.Max(0, Height - 2 * border - _textPadding.Top - _textPadding.Bottom));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_borderStyle == EnhancedBorderStyle.Fixed3D)
                ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle);
            else if (_borderStyle == EnhancedBorderStyle.FixedSingle)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.WindowFrame, ButtonBorderStyle.Solid);
        }
    }
}
