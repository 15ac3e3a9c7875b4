/*
 * Keeps an IPv4 address in four digit-only text boxes docked in a row, with point labels between
 * them. Key presses are filtered per field, and a typed point or a full field hands the focus to
 * the next box. The IPAddress property joins the fields into an address, clamping each to 0..255,
 * and splits an address back into them.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// An entry for an IPv4 address: four fields of up to three digits, separated by points.
    /// A field takes digits only; typing a point (or the third digit) moves on to the next field.
    /// </summary>
    public class IPTextBox : UserControl
    {
        /// <summary>
        /// Index 0 holds the first (leftmost) octet; the handlers find a field's position by its
        /// place here.
        /// </summary>
        private readonly TextBox[] _fields = new TextBox[4];

        public IPTextBox()
        {
            BorderStyle = BorderStyle.Fixed3D;
            BackColor = SystemColors.Window;
            // Built from the last field back because left docking lays out the Controls collection
            // from its end. Field 0, added last, lands leftmost, and each point label, added after
            // its field, sits to that field's left.
            for (int i = _fields.Length - 1; i >= 0; i--)
            {
                TextBox field = new TextBox();
                field.BorderStyle = BorderStyle.None;
                field.MaxLength = 3;
                field.TextAlign = HorizontalAlignment.Center;
                field.Width = 36;
                field.Dock = DockStyle.Left;
                // Tab moves from the first octet to the fourth.
                field.TabIndex = i;
                field.KeyPress += FieldKeyPress;
                field.TextChanged += FieldTextChanged;
                _fields[i] = field;
                Controls.Add(field);
                if (i > 0)
                {
                    Label dot = new Label();
                    dot.Text = ".";
                    dot.AutoSize = false;
                    dot.Width = 8;
                    dot.TextAlign = ContentAlignment.MiddleCenter;
                    dot.Dock = DockStyle.Left;
                    Controls.Add(dot);
                }
            }
        }

        /// <summary>
        /// True while at least one of the four fields is empty.
        /// </summary>
        public bool IsAnyBlank
        {
            get
            {
                foreach (TextBox box in _fields)
                {
                    if (box.Text.Length == 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// The address entered (a blank field counts as 0, a number above 255 as 255); setting it
        /// fills the four fields.
        /// </summary>
        public IPAddress IPAddress
        {
            get
            {
                byte[] bytes = new byte[4];
                for (int i = 0; i < bytes.Length; i++)
                {
                    int value;
                    // A blank or unparsable field leaves value at 0.
                    int.TryParse(_fields[i].Text, out value);
                    // Clamps to a byte, e.g. "300" gives 255.
                    bytes[i] = (byte)Math.Min(255, Math.Max(0, value));
                }
                return new IPAddress(bytes);
            }
            set
            {
                // Null clears all four fields. Setting Text raises TextChanged, but its focus
                // check keeps this from jumping fields.
                byte[] bytes = value == null ? null : value.GetAddressBytes();
                for (int i = 0; i < _fields.Length; i++)
                {
                    _fields[i].Text = bytes == null ? string.Empty : bytes[i].ToString();
                }
            }
        }

        private void FieldKeyPress(object sender, KeyPressEventArgs e)
        {
            int index = Array.IndexOf(_fields, sender);
            if (e.KeyChar == '.')
            {
                // A point is never typed into a field; it only jumps, and not from the last or an
                // empty field.
                e.Handled = true;
                if (index < _fields.Length - 1 && _fields[index].Text.Length > 0)
                {
                    _fields[index + 1].Focus();
                    _fields[index + 1].SelectAll();
                }
            }
            else if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                // Control characters such as Backspace pass through; every other non-digit is
                // dropped.
                e.Handled = true;
            }
        }

        private void FieldTextChanged(object sender, EventArgs e)
        {
            TextBox field = (TextBox)sender;
            int index = Array.IndexOf(_fields, field);
            // Moves on only when the user fills a field with its third digit: the Focused check
            // skips text set from code, and the last field stays put.
            if (field.Focused && field.Text.Length == field.MaxLength && index < _fields.Length - 1)
            {
                _fields[index + 1].Focus();
                _fields[index + 1].SelectAll();
            }
        }
    }
}
