using System;
using System.Drawing;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// Shows an enumeration data object as the image of its current entry (from the
    /// enumeration list; SubImageIdentifier picks the image's size variant, e.g. "32px"), with
    /// the entry's help as tooltip; with LabelOptions.Visible the entry's label stands beside the
    /// image. ValueChanged is raised whenever the value changes.
    /// </summary>
    public class EnumPicturebox : PictureBoxBase
    {
        private EnumerationListEntry[] _entries = new EnumerationListEntry[0];
        private int? _value;
        private readonly PrireLin.Components.GUI.NativeControls.AdvancedLabel _entryLabel = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
        private readonly LabelOptions _labelOptions;

        public EnumPicturebox()
        {
            _labelOptions = new LabelOptions(_entryLabel);
            _entryLabel.AutoSize = false;
            _entryLabel.Dock = DockStyle.Right;
            _entryLabel.Visible = false;
            Controls.Add(_entryLabel);
        }

        /// <summary>The label of the current entry beside the image (hidden unless made visible).</summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LabelOptions LabelOptions
        {
            get { return _labelOptions; }
        }

        public event EventHandler ValueChanged;

        /// <summary>The value of the entry shown (null until the data object publishes one).</summary>
        public override object Value
        {
            get { return _value; }
            set { _value = value == null ? (int?)null : Convert.ToInt32(value); ShowEntry(); }
        }

        /// <summary>Raised on every value the data object publishes (changed or not), after ValueChanged.</summary>
        public event EventHandler ValueUpdated;

        /// <summary>The size variant of the entries' images (null: the image as it is).</summary>
        public string SubImageIdentifier { get; set; }

        protected override void ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            validationParamaterChanged = false;
            if (updateEvent.ClientReference == EnumerationListSubscriptionId && updateEvent.Value is EnumerationListValue)
            {
                _entries = ((EnumerationListValue)updateEvent.Value).Value;
                ShowEntry();
            }
            else if (updateEvent.ClientReference == ValueSubscriptionId && updateEvent.Value != null)
            {
                int value = Convert.ToInt32(updateEvent.Value.BoxedValue);
                bool changed = _value != value;
                _value = value;
                ShowEntry();
                if (changed)
                {
                    EventHandler handler = ValueChanged;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
                EventHandler updated = ValueUpdated;
                if (updated != null)
                {
                    updated(this, EventArgs.Empty);
                }
            }
        }

        private void ShowEntry()
        {
            EnumerationListEntry entry = null;
            if (_value.HasValue && _entries != null)
            {
                foreach (EnumerationListEntry candidate in _entries)
                {
                    if (candidate.Value.Value == _value.Value)
                    {
                        entry = candidate;
                        break;
                    }
                }
            }
            _entryLabel.Text = entry == null ? string.Empty : TextOf(entry.Label);
            if (entry == null || entry.Image == null || resourceManager == null)
            {
                // an entry without image (the enumeration's own entries carry label and value only)
                SetImage(null);
                return;
            }
            Image image = SubImageIdentifier == null
                ? resourceManager.GetImage(entry.Image.Value)
                : resourceManager.GetImage(entry.Image.Value, SubImageIdentifier);
            SetImage(image);
            tooltipProxy.SetToolTip(this, TextOf(entry.Help));
        }
    }
}
