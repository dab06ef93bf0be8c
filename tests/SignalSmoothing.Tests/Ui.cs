using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SignalSmoothing;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SignalSmoothing.Tests
{
    /// <summary>
    /// Runs the program's forms on one UI thread, with one frm_main for the whole run (its
    /// settings are static), and answers the modal forms that its handlers open.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        static readonly List<Tuple<Func<Form, bool>, Action<Form>>> answers = new List<Tuple<Func<Form, bool>, Action<Form>>>();
        static frm_main main;
        static Exception answerError;
        static Action retry;
        static Form shown;
        static DateTime shownAt;
        public static string StartTitle;

        static Ui()
        {
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => AnswerOpenForms();
                timer.Start();
                foreach (Action a in queue.GetConsumingEnumerable()) { a(); }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>Runs a on the UI thread; every answer it registered must have been used.</summary>
        public static void Run(Action a)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            queue.Add(() =>
            {
                try { a(); Application.DoEvents(); }
                catch (Exception ex) { error = ex is TargetInvocationException ? ex.InnerException : ex; }
                error = error ?? answerError;
                answerError = null;
                retry = null;
                if (error == null && answers.Count > 0) { error = new Exception(answers.Count + " form(s) expected but not shown"); }
                answers.Clear();
                done.Set();
            });
            if (!done.Wait(TimeSpan.FromSeconds(60)))
            {
                throw new TimeoutException("UI thread is stuck in " + string.Join(", ",
                    Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " " + f.Text + " " + f.DialogResult +
                        (f.GetType().Name == "DialogForm" ? " " + Get<ComboBox>(Get<FileDialog>(f, "owner"), "fileNameComboBox").Text : ""))));
            }
            if (error != null) { throw new Exception(error.Message, error); }
        }

        /// <summary>The program's main window, started once like Program.Main does.</summary>
        public static frm_main Main
        {
            get
            {
                if (main == null)
                {
                    File.Delete(Path.Combine(clsCommon.Get_AppPath(), "SignalSmoothing.ini"));
                    main = new frm_main();
                    main.Show();
                    Application.DoEvents();
                    StartTitle = main.Text;
                }
                return main;
            }
        }

        /// <summary>Calls a menu (or other event) handler of frm_main by name.</summary>
        public static void Call(string handler, EventArgs e = null)
        {
            typeof(frm_main).GetMethod(handler, Any).Invoke(Main, new object[] { Main, e ?? EventArgs.Empty });
        }

        public static T Get<T>(object owner, string field)
        {
            Type type = owner.GetType();
            while (type.GetField(field, Any) == null) { type = type.BaseType; }
            return (T)type.GetField(field, Any).GetValue(owner);
        }

        /// <summary>Answers the next shown form of type T.</summary>
        public static void Answer<T>(Action<T> act) where T : Form
        {
            Answer(f => f is T, f => act((T)f));
        }

        public static void Answer(Func<Form, bool> match, Action<Form> act)
        {
            answers.Add(Tuple.Create(match, act));
        }

        /// <summary>Clicks button1 (OK) or button2 (Cancel) of a dialog.</summary>
        public static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>Records the next message box's text in messages and closes it with button.</summary>
        public static void AnswerMessage(List<string> messages, DialogResult button = DialogResult.OK)
        {
            Answer(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                messages.Add(Get<string>(f, "msgbox_text"));
                f.DialogResult = button;
            });
        }

        /// <summary>Chooses path in the next open or save file dialog.</summary>
        public static void AnswerFile(string path)
        {
            Answer(f => f.GetType().Name == "DialogForm", f => ChooseFile(f, path));
        }

        static void ChooseFile(Form form, string path)
        {
            FileDialog dialog = Get<FileDialog>(form, "owner");
            Get<ListView>(dialog, "mwfFileView").SelectedItems.Clear();
            Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
            Get<Button>(dialog, "openSaveButton").PerformClick();
            // Mono's dialog may take the click for its folder list while it is still filling it:
            // the timer clicks again while the dialog stays open.
            retry = () => { if (form.Visible) { ChooseFile(form, path); } };
        }

        static void AnswerOpenForms()
        {
            Action again = retry;
            retry = null;
            if (again != null) { again(); }
            if (answers.Count == 0) { return; }
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && answers[0].Item1(f));
            if (form == null) { return; }
            // A form is answered once it has been shown for a while, as a person would.
            if (form != shown) { shown = form; shownAt = DateTime.Now; }
            if (DateTime.Now - shownAt < TimeSpan.FromMilliseconds(300)) { return; }
            Action<Form> act = answers[0].Item2;
            answers.RemoveAt(0);
            // Run outside the timer's tick, so that a modal form it opens gets answered as well.
            form.BeginInvoke((Action)(() =>
            {
                try { act(form); }
                catch (Exception ex) { answerError = answerError ?? ex; form.Close(); }
            }));
        }

        /// <summary>Writes "x,y" lines to a new file and opens it through 開く.</summary>
        public static string Open(Func<double, double> y, int count, double step = 1.0)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            File.WriteAllLines(path, Enumerable.Range(0, count).Select(i =>
                (i * step).ToString(System.Globalization.CultureInfo.InvariantCulture) + "," +
                y(i * step).ToString("R", System.Globalization.CultureInfo.InvariantCulture)));
            Run(() => { AnswerFile(path); Call("開くToolStripMenuItem_Click"); });
            return path;
        }
    }
}
