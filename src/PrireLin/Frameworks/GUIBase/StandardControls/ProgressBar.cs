using System;
using System.Windows.Forms;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// Shows a numeric data object as a progress bar (its value in percent, 0 to 100; values
    /// outside are held at the nearest end).
    /// </summary>
    public class ProgressBar : ParameterControlBase
    {
        private readonly System.Windows.Forms.ProgressBar _bar = new System.Windows.Forms.ProgressBar();

        public ProgressBar()
        {
            _bar.Minimum = 0;
            _bar.Maximum = 100;
            _bar.Dock = DockStyle.Fill;
            Controls.Add(_bar);
        }

        /// <summary>While the bar runs as a marquee (no known end), the values that arrive are not shown.</summary>
        public bool IgnoreValueOnMarquee { get; set; }

        public override object Value
        {
            get { return _bar.Value; }
            set
            {
                if (IgnoreValueOnMarquee && _bar.Style == ProgressBarStyle.Marquee)
                {
                    return;
                }
                _bar.Value = Math.Max(0, Math.Min(100, Convert.ToInt32(value)));
            }
        }

        protected override Control GetEditControl()
        {
            return _bar;
        }

        protected override ParameterControlType GetEditControlType()
        {
            return ParameterControlType.PICTURE;
        }

        protected override void ResetControl()
        {
            _bar.Value = 0;
        }

        protected override void ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            validationParamaterChanged = false;
            if (updateEvent.ClientReference == ValueSubscriptionId && updateEvent.Value != null)
            {
                Value = updateEvent.Value.BoxedValue;
            }
        }
    }
}
