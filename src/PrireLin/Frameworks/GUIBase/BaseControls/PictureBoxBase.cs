/*
 * Shows a data object's value as a picture in a PictureBox inside the control, and describes that
 * value to accessibility clients as text. Value and SetImage put the image into the box and notify
 * those clients. PictureAccessibleObject then reads AccessibleValue, which joins the identifiers
 * from GetPictureValueAccessibleObjects with the values that subclasses return from
 * GetPictureValueAccessibleObject. OnLayout narrows the box to the width and side in
 * PictureboxOptions once a size is set; until then the box fills the control.
 */
using System.Collections.Specialized;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.StandardControls;

namespace PrireLin.Frameworks.GUIBase.BaseControls
{
    /// <summary>
    /// A parameter control that shows its data object's value as an image (SetImage). For
    /// accessibility clients it describes the value as identifier=value pairs (the identifiers
    /// from GetPictureValueAccessibleObjects, their values from GetPictureValueAccessibleObject).
    /// </summary>
    public abstract class PictureBoxBase : ManagedStandardControlBase
    {
        private readonly PictureBox _pictureBox = new PictureBox();
        private readonly PictureboxOptions _pictureboxOptions;

        protected PictureBoxBase()
        {
            // The options get this control as their owner. Until OnLayout finds a non-empty size,
            // the box fills the whole control, and CenterImage shows the image unscaled in its
            // middle.
            _pictureboxOptions = new PictureboxOptions(this);
            _pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            _pictureBox.Dock = DockStyle.Fill;
            Controls.Add(_pictureBox);
        }

        /// <summary>The picture's size and side (where a size is set, the picture keeps it at that side).</summary>
        public PictureboxOptions PictureboxOptions
        {
            get { return _pictureboxOptions; }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // the base constructor lays out before the options exist
            if (_pictureboxOptions != null && !_pictureboxOptions.Size.IsEmpty)
            {
                // Only Right docks right; any other alignment, Center included, docks left. For
                // example, Size 48x32 with Center gives a 48-pixel-wide box on the left.
                _pictureBox.Dock = _pictureboxOptions.Alignment == HorizontalAlignment.Right ? DockStyle.Right : DockStyle.Left;
                _pictureBox.Width = _pictureboxOptions.Size.Width;
            }
        }

        public override object Value
        {
            get { return _pictureBox.Image; }
            // A value that is not an Image, null included, clears the picture.
            set { SetImage(value as Image); }
        }

        protected void SetImage(Image image)
        {
            _pictureBox.Image = image;
            // Tells accessibility clients that the value changed, so they read it again through
            // PictureAccessibleObject.Value.
            AccessibilityNotifyClients(AccessibleEvents.ValueChange, -1);
        }

        protected virtual void GetPictureValueAccessibleObjects(StringCollection objectIdentifiers)
        {
            objectIdentifiers.Add("DataType");
            objectIdentifiers.Add("DataValue");
        }

        protected virtual object GetPictureValueAccessibleObject(string objectIdentifier)
        {
            // Null appends nothing, so by default AccessibleValue reads "DataType=;DataValue=".
            return null;
        }

        /// <summary>The value as accessibility clients read it.</summary>
        public string AccessibleValue
        {
            get
            {
                StringCollection identifiers = new StringCollection();
                GetPictureValueAccessibleObjects(identifiers);
                StringBuilder text = new StringBuilder();
                foreach (string identifier in identifiers)
                {
                    // The separator goes only between pairs: one identifier gives "A=x", and none
                    // gives an empty string.
                    if (text.Length > 0)
                    {
                        text.Append(';');
                    }
                    text.Append(identifier).Append('=').Append(GetPictureValueAccessibleObject(identifier));
                }
                return text.ToString();
            }
        }

        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new PictureAccessibleObject(this);
        }

        protected override Control GetEditControl()
        {
            return _pictureBox;
        }

        protected override ParameterControlType GetEditControlType()
        {
            return ParameterControlType.PICTURE;
        }

        protected override void ResetControl()
        {
            // Clears the picture directly rather than through SetImage, so no ValueChange
            // notification is sent.
            _pictureBox.Image = null;
        }

        private sealed class PictureAccessibleObject : ControlAccessibleObject
        {
            private readonly PictureBoxBase _owner;

            public PictureAccessibleObject(PictureBoxBase owner) : base(owner)
            {
                _owner = owner;
            }

            public override string Value
            {
                get { return _owner.AccessibleValue; }
                // Accessibility clients cannot change the picture: a set is ignored.
                set { }
            }
        }
    }
}
