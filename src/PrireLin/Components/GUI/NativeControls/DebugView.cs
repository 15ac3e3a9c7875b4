using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A window of its own (on a thread of its own) that shows the program's trace output as it is
    /// written, for debugging a running program.
    /// </summary>
    public static class DebugView
    {
        private sealed class TextBoxListener : TraceListener
        {
            private readonly TextBox _textBox;

            public TextBoxListener(TextBox textBox)
            {
                _textBox = textBox;
            }

            public override void Write(string message)
            {
                if (_textBox.IsHandleCreated && !_textBox.IsDisposed)
                    _textBox.BeginInvoke((MethodInvoker)delegate { _textBox.AppendText(message); });
            }

            public override void WriteLine(string message)
            {
                Write(message + Environment.NewLine);
            }
        }

        /// <summary>
        /// Opens the window with the caption; it shows what is traced from now on until it is closed.
        /// </summary>
        public static void Start(string caption)
        {
            Thread thread = new Thread(delegate()
            {
                Form form = new Form { Text = caption, Width = 800, Height = 400 };
                TextBox textBox = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
                form.Controls.Add(textBox);
                TextBoxListener listener = new TextBoxListener(textBox);
                form.HandleCreated += delegate { Trace.Listeners.Add(listener); };
                form.FormClosed += delegate { Trace.Listeners.Remove(listener); };
                Application.Run(form);
            }) { IsBackground = true, Name = "DebugView" };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }
    }
}
