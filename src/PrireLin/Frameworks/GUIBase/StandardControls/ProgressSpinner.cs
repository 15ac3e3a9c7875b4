/*
 * Draws twelve spokes around the centre of an inner panel, and a timer moves the darkest one on by
 * one spoke per tick, so the wheel turns clockwise. Value shows the panel and starts the timer
 * while true, and hides it and stops the timer while false. Only boolean values of the value
 * subscription reach Value, and ResetControl sets it to false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// A turning wheel shown while a boolean data object is true (work in progress), hidden
    /// while it is false. SpinnerSpeed is in turns a second.
    /// </summary>
    public class ProgressSpinner : ParameterControlBase
    {
        private const int Spokes = 12;

        private readonly Panel _wheel = new Panel();
        private readonly Timer _timer = new Timer();
        /// <summary>
        /// Index of the darkest spoke, from 0 to 11, wrapping after the last.
        /// </summary>
        private int _position;
        private bool _spinning;

        public ProgressSpinner()
        {
            SpinnerSpeed = 1f;
            _wheel.Dock = DockStyle.Fill;
            _wheel.Paint += WheelPaint;
            _timer.Tick += delegate
            {
                _position = (_position + 1) % Spokes;
                _wheel.Invalidate();
            };
            Controls.Add(_wheel);
        }

        public float SpinnerSpeed { get; set; }

        /// <summary>The spinner of a page-wide wait (32 pixels; else 16).</summary>
        public bool LargeSpinner
        {
            get { return _largeSpinner; }
            set
            {
                _largeSpinner = value;
                // Only the wheel's minimum size changes; the control's own size is left as it is.
                int size = value ? 32 : 16;
                _wheel.MinimumSize = new System.Drawing.Size(size, size);
            }
        }

        private bool _largeSpinner;

        public override object Value
        {
            get { return _spinning; }
            set
            {
                // Convert.ToBoolean turns null into false, so a null value hides the wheel.
                _spinning = Convert.ToBoolean(value);
                _wheel.Visible = _spinning;
                if (_spinning && SpinnerSpeed > 0)
                {
                    // One tick per spoke, so a turn takes Spokes ticks: speed 1 gives 1000 / 12 =
                    // 83 ms. A very high speed would give 0, which a Windows Forms timer rejects,
                    // hence the floor of 1.
                    _timer.Interval = Math.Max(1, (int)(1000 / (SpinnerSpeed * Spokes)));
                    _timer.Start();
                }
                else
                {
                    // Also reached while spinning with a speed of 0 or less, which leaves the
                    // wheel shown but standing still.
                    _timer.Stop();
                }
            }
        }

        private void WheelPaint(object sender, PaintEventArgs e)
        {
            int size = Math.Min(_wheel.Width, _wheel.Height);
            if (size <= 0)
            {
                return;
            }
            PointF centre = new PointF(_wheel.Width / 2f, _wheel.Height / 2f);
            for (int i = 0; i < Spokes; i++)
            {
                // the spoke at the current position is darkest, the ones behind it fade out
                int age = (_position - i + Spokes) % Spokes;
                // Alpha falls linearly with age: age 0 draws at 255, age 11 at 255 - 11 * 255 / 12
                // = 22. The width is a tenth of the wheel, at least one pixel.
                using (Pen pen = new Pen(Color.FromArgb(255 - age * 255 / Spokes, ForeColor), Math.Max(1f, size / 10f)))
                {
                    double angle = 2 * Math.PI * i / Spokes;
                    float cos = (float)Math.Cos(angle);
                    float sin = (float)Math.Sin(angle);
                    // Each spoke runs from a quarter to half of the smaller side out from the
                    // centre, filling the outer half of the wheel's radius.
                    e.Graphics.DrawLine(pen, centre.X + cos * size / 4f, centre.Y + sin * size / 4f, centre.X + cos * size / 2f, centre.Y + sin * size / 2f);
                }
            }
        }

        protected override Control GetEditControl()
        {
            return _wheel;
        }

        protected override ParameterControlType GetEditControlType()
        {
            return ParameterControlType.PICTURE;
        }

        protected override void ResetControl()
        {
            Value = false;
        }

        protected override void ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            validationParamaterChanged = false;
            if (updateEvent.ClientReference == ValueSubscriptionId && updateEvent.Value is BooleanValue)
            {
                Value = ((BooleanValue)updateEvent.Value).Value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
