using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Collection.Tests
{
    /// <summary>
    /// Starts the program's form as its Main does, on a thread of its own, reaches the form's controls by
    /// their field names and answers the message boxes that the form shows.
    /// </summary>
    public sealed class FormDriver : IDisposable
    {
        private static readonly Type MessageBoxForm = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");
        private readonly List<string> messages = new List<string>();
        private readonly Dictionary<Form, DialogResult> answered = new Dictionary<Form, DialogResult>();
        private readonly Thread ui;
        private readonly System.Threading.Timer answerer;

        /// <summary>The program's form.</summary>
        public readonly Collection Form;

        /// <summary>How a message box is answered: OK unless a test says otherwise.</summary>
        public Func<string, DialogResult> Answer = text => DialogResult.OK;

        [DllImport("__Internal")]
        private static extern int mono_runtime_set_main_args(int argc, string[] argv);

        /// <summary>
        /// Under Mono, Application.StartupPath is the folder of the process's first argument: the
        /// test host's. Pointing it at the program's exe gives the program the folder it has when
        /// started, with config.mdb beside it.
        /// </summary>
        static FormDriver()
        {
            mono_runtime_set_main_args(1, new[] { typeof(Collection).Assembly.Location });
        }

        public FormDriver()
        {
            answerer = new System.Threading.Timer(state => AnswerMessageBoxes(), null, 50, 50);
            Application.ThreadException += Record;
            Collection form = null;
            ManualResetEvent loaded = new ManualResetEvent(false);
            ui = new Thread(() =>
            {
                form = new Collection();
                form.Load += (sender, e) => loaded.Set();
                Application.Run(form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            if (!loaded.WaitOne(30000))
                throw new TimeoutException("the form did not load");
            Form = form;
        }

        /// <summary>
        /// An exception that the program's code didn't catch, kept in place of the dialog that
        /// tells of it. Mono's Windows Forms now and then throws inside its own drawing when many
        /// forms open one after another in one process; those are left out.
        /// </summary>
        private void Record(object sender, ThreadExceptionEventArgs e)
        {
            if (("" + e.Exception.StackTrace).Contains("Collection.Collection."))
                lock (messages)
                    messages.Add(e.Exception.ToString());
        }

        /// <summary>A file beside the program's exe.</summary>
        public static string Beside(string name)
        {
            return Path.Combine(Application.StartupPath, name);
        }

        private void AnswerMessageBoxes()
        {
            Form[] open;
            try
            {
                open = new Form[Application.OpenForms.Count];
                ((System.Collections.ICollection)Application.OpenForms).CopyTo(open, 0);
            }
            catch (Exception)
            {
                return;
            }
            foreach (Form box in open)
            {
                if (box == null || box.GetType() != MessageBoxForm || !box.Visible)
                    continue;
                DialogResult answer;
                lock (messages)
                {
                    if (!answered.TryGetValue(box, out answer))
                    {
                        string text = (string)MessageBoxForm.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                        messages.Add(text);
                        answered[box] = answer = Answer(text);
                    }
                }
                // Given again while the box stays open: an answer that comes before its dialog
                // loop starts is lost.
                box.BeginInvoke(new MethodInvoker(() => box.DialogResult = answer));
            }
        }

        /// <summary>The texts of the message boxes shown so far.</summary>
        public string[] Messages
        {
            get { lock (messages) return messages.ToArray(); }
        }

        /// <summary>Waits for a message box with this text.</summary>
        public void WaitFor(string text)
        {
            Until(() => Array.IndexOf(Messages, text) >= 0 ? text : null);
        }

        public static T Until<T>(Func<T> found) where T : class
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (DateTime.Now < end)
            {
                T value = found();
                if (value != null)
                    return value;
                Thread.Sleep(50);
            }
            throw new TimeoutException("timed out");
        }

        public T Control<T>(string name) where T : Control
        {
            return (T)typeof(Collection).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public T On<T>(Func<T> read)
        {
            return (T)Form.Invoke(read);
        }

        public string this[string name]
        {
            get { return On(() => Control<Control>(name).Text); }
            set { On(() => Control<Control>(name).Text = value); }
        }

        /// <summary>Clicks a button as a user does, and waits until the click has been handled.</summary>
        public void Click(string name)
        {
            Form.Invoke(new MethodInvoker(() => Control<Button>(name).PerformClick()));
        }

        public bool Enabled(string name)
        {
            return On(() => Control<Control>(name).Enabled);
        }

        public bool Visible(string name)
        {
            return On(() => Control<Control>(name).Visible);
        }

        public void Dispose()
        {
            // A form with a message box still open over it doesn't close.
            Until(() =>
            {
                lock (messages)
                    return answered.Keys.All(box => box.IsDisposed || !box.Visible) ? "" : null;
            });
            answerer.Dispose();
            Application.ThreadException -= Record;
            Form.BeginInvoke(new MethodInvoker(Form.Close));
            if (!ui.Join(10000))
                throw new TimeoutException("the form did not close");
            // The closed form's drawing objects are finalized now, while no window draws:
            // libgdiplus breaks when they are freed on the finalizer's thread during a paint.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
