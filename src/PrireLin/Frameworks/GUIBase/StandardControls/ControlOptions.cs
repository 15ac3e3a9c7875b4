using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// The settings of the edit control inside a parameter control (its size).
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ControlOptions : PrireLin.Components.GUI.NativeControls.ControlPropertyClass
    {
        public ControlOptions(Control control)
            : base(control)
        {
        }

        private CaptionStyle _text;
        private string _fixedText;

        /// <summary>Where the control's text comes from: Static (Fixed) shows FixedText, Dynamic the data object's label.</summary>
        public CaptionStyle Text
        {
            get { return _text; }
            set
            {
                _text = value;
                ShowFixedText();
            }
        }

        /// <summary>The text shown while Text is Static (Fixed).</summary>
        public string FixedText
        {
            get { return _fixedText; }
            set
            {
                _fixedText = value;
                ShowFixedText();
            }
        }

        private void ShowFixedText()
        {
            if (_text == CaptionStyle.Static && Control != null)
            {
                Control.Text = _fixedText ?? string.Empty;
            }
        }

        /// <summary>The control's own Click (e.g. the button of a command button).</summary>
        /// <summary>The number of items the drop-down of a combo box shows.</summary>
        public int MaxDropDownItems
        {
            get { return Control is ComboBox ? ((ComboBox)Control).MaxDropDownItems : 8; }
            set
            {
                if (Control is ComboBox)
                {
                    ((ComboBox)Control).MaxDropDownItems = value;
                }
            }
        }

        /// <summary>The space between the items of a group of radio buttons.</summary>
        public int ItemSpacing
        {
            get { return Control is RadioButtonGroup ? ((RadioButtonGroup)Control).ItemSpacing : 0; }
            set
            {
                if (Control is RadioButtonGroup)
                {
                    ((RadioButtonGroup)Control).ItemSpacing = value;
                }
            }
        }

        /// <summary>Whether a text box takes several lines.</summary>
        public bool MultiLine
        {
            get { return Control is TextBoxBase && ((TextBoxBase)Control).Multiline; }
            set
            {
                if (Control is TextBoxBase)
                {
                    ((TextBoxBase)Control).Multiline = value;
                }
            }
        }

        /// <summary>The scroll bars of a (multi-line) text box.</summary>
        public ScrollBars Scrollbars
        {
            get { return Control is TextBox ? ((TextBox)Control).ScrollBars : ScrollBars.None; }
            set
            {
                if (Control is TextBox)
                {
                    ((TextBox)Control).ScrollBars = value;
                }
            }
        }

        public event EventHandler Click
        {
            add { Control.Click += value; }
            remove { Control.Click -= value; }
        }
    }
}
