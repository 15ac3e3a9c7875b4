using System;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A progress bar that runs between Start and Stop: with an ExpectedTime (in seconds) it fills
    /// up over that time (and waits full until stopped), else a Marquee bar runs its block. Stop
    /// ends the run and empties the bar.
    /// </summary>
    public class AdvancedProgressBar : ProgressBar
    {
        private readonly Timer _timer = new Timer();
        private ProgressBarType _progressBarType;
        private DateTime _started;

        public AdvancedProgressBar()
        {
            _timer.Interval = 100;
            _timer.Tick += TimerTick;
        }

        public ProgressBarType ProgressBarType
        {
            get { return _progressBarType; }
            set
            {
                _progressBarType = value;
                if (!_timer.Enabled)
                {
                    Style = ProgressBarStyle.Continuous;
                }
            }
        }

        /// <summary>The seconds a run is expected to take (0: not known).</summary>
        public int ExpectedTime { get; set; }

        /// <summary>Whether the bar runs (between Start and Stop).</summary>
        public bool Running
        {
            get { return _timer.Enabled || Style == ProgressBarStyle.Marquee; }
        }

        public void Start()
        {
            Value = Minimum;
            _started = DateTime.Now;
            if (ExpectedTime > 0)
            {
                Style = ProgressBarStyle.Continuous;
                _timer.Start();
            }
            else if (_progressBarType == ProgressBarType.Marquee)
            {
                Style = ProgressBarStyle.Marquee;
                MarqueeAnimationSpeed = 50;
            }
        }

        public void Stop()
        {
            _timer.Stop();
            Style = ProgressBarStyle.Continuous;
            Value = Minimum;
        }

        private void TimerTick(object sender, EventArgs e)
        {
            double part = (DateTime.Now - _started).TotalSeconds / ExpectedTime;
            Value = Minimum + (int)Math.Min(Maximum - Minimum, part * (Maximum - Minimum));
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
