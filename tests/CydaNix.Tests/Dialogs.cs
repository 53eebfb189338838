using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace CydaNix.Tests
{
    /// <summary>
    /// Answers the message boxes that a test's code shows, as a user closing them would, and keeps
    /// their texts. Also reaches the private members of forms that the tests drive.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        public readonly List<string> Shown = new List<string>();
        private readonly System.Threading.Timer _timer;
        private readonly HashSet<Form> _answered = new HashSet<Form>();

        public Dialogs()
        {
            _timer = new System.Threading.Timer(state => CloseMessageBoxes(), null, 100, 100);
        }

        private void CloseMessageBoxes()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType().Name != "MessageBoxForm" || !form.IsHandleCreated || !form.Visible) continue;
                form.BeginInvoke(new Action(() =>
                {
                    lock (_answered)
                    {
                        if (_answered.Add(form))
                        {
                            var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                            Shown.Add(text == null ? form.Text : (string)text.GetValue(form));
                        }
                    }
                    form.Close();
                }));
            }
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }

        /// <summary>
        /// Stops a reader screen's polling and lets its first read (of the empty reader) end, so
        /// that a key the test touches next is handled by the test alone.
        /// </summary>
        public static void EndReading(Form form, string runField, string workerField)
        {
            Set(form, runField, false);
            WaitFor(form, workerField);
        }

        /// <summary>
        /// Lets the form's background worker finish and its completion be handled.
        /// </summary>
        public static void WaitFor(Form form, string workerField)
        {
            var worker = (System.ComponentModel.BackgroundWorker)form.GetType()
                .GetField(workerField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            while (worker.IsBusy) Application.DoEvents();
            Application.DoEvents();
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public void Dispose()
        {
            _timer.Dispose();
            Thread.Sleep(200);
        }
    }
}
