using System;
using System.Threading;
using System.Windows.Forms;
using CydaNix.Views.Interfaces;

namespace CydaNix.Views
{
    /// <summary>
    /// A small modal window with a progress bar, shown while a worker on another thread runs. The
    /// worker calls Begin and End through IProgressCallback; End closes the window once it is up.
    /// </summary>
    public class ProgressWindow : Form, IProgressCallback
    {
        private readonly ProgressBar _progressBar;
        private readonly ManualResetEvent _shown = new ManualResetEvent(false);

        public ProgressWindow()
        {
            _progressBar = new ProgressBar { Dock = DockStyle.Bottom, Style = ProgressBarStyle.Marquee, Height = 24 };
            Controls.Add(_progressBar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(320, 60);
            Shown += (sender, e) => _shown.Set();
        }

        public void Begin(int minimum, int maximum)
        {
            RunWhenShown(() =>
            {
                _progressBar.Minimum = minimum;
                _progressBar.Maximum = maximum;
            });
        }

        public void Begin()
        {
        }

        public void End()
        {
            RunWhenShown(Close);
        }

        private void RunWhenShown(Action action)
        {
            // On the window's own thread (a screen that loads there) there is nothing to wait for.
            if (IsHandleCreated && !InvokeRequired)
            {
                action();
                return;
            }
            _shown.WaitOne();
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }
    }
}
