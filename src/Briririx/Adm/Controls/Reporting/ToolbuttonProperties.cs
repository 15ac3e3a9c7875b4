/*
 * An immutable description of a toolbar button, built through one of three constructors. SetText
 * and SetImage record whether usable text or an image was actually supplied, so a consumer can
 * tell "nothing given" apart from a value.
 */
using System;
using System.Drawing;

namespace Briririx.Adm.Controls.Reporting
{
    public class ToolbuttonProperties
    {
        public ToolType Type { get; private set; }
        public bool Visible { get; private set; }
        public bool Enabled { get; private set; }

        public bool SetImage { get; private set; }
        public Image Image { get; private set; }

        public bool SetText { get; private set; }
        public string Text { get; private set; }

        public string ToolTipText { get; private set; }

        public ToolbuttonProperties(ToolType type, string text, Image image, bool visible = true, bool enabled = true)
        {
            Type = type;
            Text = text;
            // Both null and empty text leave SetText false.
            SetText = !string.IsNullOrEmpty(text);
            Image = image;
            SetImage = image != null;
            Visible = visible;
            Enabled = enabled;
            ToolTipText = null;
        }

        /// <summary>
        /// This tooltip-only form leaves Image and Text null and flags neither for setting.
        /// </summary>
        public ToolbuttonProperties(ToolType type, string toolTipText, bool visible = true, bool enabled = true)
        {
            Type = type;
            ToolTipText = toolTipText;
            Visible = visible;
            Enabled = enabled;
            SetImage = false;
            SetText = false;
        }

        /// <summary>
        /// This image-with-tooltip form leaves Text null. SetImage is still false when the image
        /// passed is null.
        /// </summary>
        public ToolbuttonProperties(ToolType type, Image image, string toolTipText, bool visible = true, bool enabled = true)
        {
            Type = type;
            Image = image;
            SetImage = image != null;
            ToolTipText = toolTipText;
            Visible = visible;
            Enabled = enabled;
            SetText = false;
        }
    }
}
