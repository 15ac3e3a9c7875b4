/*
 * Animates an APNG by showing one frame at a time in the base picture box: setting Image shows the
 * first frame and starts a one-shot timer for its delay, and each tick advances to the next frame,
 * wrapping to the first, and restarts the timer with that frame's delay.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A picture box that shows an <see cref="APNG"/>, frame after frame, each for its delay.
    /// </summary>
    public class APNGPictureBox : PictureBox
    {
        private readonly Timer _timer = new Timer();
        private APNG _image;
        private int _frame;

        public APNGPictureBox()
        {
            _timer.Tick += TimerTick;
        }

        public new APNG Image
        {
            get { return _image; }
            set
            {
                _timer.Stop();
                _image = value;
                _frame = 0;
                base.Image = value == null || value.Frames.Count == 0 ? null : value.Frames[0];
                StartFrame();
            }
        }

        /// <summary>
        /// Starts the animation again from its first frame.
        /// </summary>
        public void Reset()
        {
            Image = _image;
        }

        private void StartFrame()
        {
            if (_image != null && _image.Frames.Count > 1)
            {
                // At least 10 ms, so a delay of 0 still gives a valid, non-zero interval.
                _timer.Interval = Math.Max(10, _image.Delays[_frame]);
                _timer.Start();
            }
        }

        private void TimerTick(object sender, EventArgs e)
        {
            // Stopped and restarted each tick because every frame may have its own delay.
            _timer.Stop();
            // With three frames, frame 2 wraps to 0.
            _frame = (_frame + 1) % _image.Frames.Count;
            base.Image = _image.Frames[_frame];
            StartFrame();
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
