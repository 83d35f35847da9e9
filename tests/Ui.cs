using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Every test drives the one program on the one UI thread, so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WorshipTime.Tests
{
    /// <summary>
    /// One UI thread for every test, running a message loop as Program.Main does; tests hand
    /// their work to it and wait for what the program shows.
    /// </summary>
    internal static class Ui
    {
        private static SynchronizationContext context;
        internal static readonly string Home = Path.Combine(Path.GetTempPath(), "WorshipTimeTests" + Process.GetCurrentProcess().Id);

        [System.Runtime.InteropServices.DllImport("libdl.so.2")]
        private static extern IntPtr dlopen(string file, int mode);

        static Ui()
        {
            // The test host is not the program, so Mono does not look beside WorshipTime.exe for
            // the user32 stand-in; loaded here, it is found by its name.
            dlopen(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libuser32.so"), 0x102);
            // Settings, song database and meeting file go to a folder of the test run's own.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, "data"));
            var ready = new ManualResetEvent(false);
            SynchronizationContext uiContext = null;
            // The thread touches no static member of this class, which is still being initialised.
            var thread = new Thread(() =>
            {
                Application.EnableVisualStyles();
                new Control().CreateControl();
                uiContext = SynchronizationContext.Current;
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            context = uiContext;
        }

        internal static T Run<T>(Func<T> work)
        {
            T result = default(T);
            Exception error = null;
            context.Send(_ => { try { result = work(); } catch (Exception e) { error = e; } }, null);
            if (error != null) throw new TargetInvocationException(error);
            return result;
        }

        internal static void Run(Action work) => Run(() => { work(); return true; });

        /// <summary>Starts work that may open a modal dialog, without waiting for it; the answer tells whether the work has returned.</summary>
        internal static Func<bool> Post(Action work)
        {
            bool returned = false;
            context.Post(_ => { work(); returned = true; }, null);
            return () => returned;
        }

        internal static void WaitFor(Func<bool> condition, string what, int milliseconds = 10000)
        {
            var clock = Stopwatch.StartNew();
            while (!Run(condition))
            {
                Assert.True(clock.ElapsedMilliseconds < milliseconds, "Timed out waiting for " + what);
                Thread.Sleep(50);
            }
        }

        /// <summary>Waits for an open dialog with the text, clicks its button and returns the dialog's text.</summary>
        internal static string Answer(string text, string button)
        {
            Form dialog = null;
            WaitFor(() => (dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && Texts(f).Contains(text) && Find<Button>(f, button) != null)) != null, "a dialog saying " + text);
            return Run(() => { string all = Texts(dialog); Find<Button>(dialog, button).PerformClick(); return all; });
        }

        // Mono's message box draws its text itself and keeps it in msgbox_text.
        private static string Texts(Control c) => c.Text + " " + c.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(c) +
                                                   " " + string.Join(" ", c.Controls.Cast<Control>().Select(Texts));

        internal static T Find<T>(Control parent, string text) where T : Control
            => parent.Controls.Cast<Control>().SelectMany(c => new[] { c as T }.Concat(new[] { Find<T>(c, text) }))
                     .FirstOrDefault(c => c != null && c.Text.Replace("&", "") == text);

        /// <summary>A private member of the program's object.</summary>
        internal static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        internal static object Call(object owner, string method, params object[] args)
            => owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);

        /// <summary>A new main window the way Program.Main makes it, with an empty meeting and song database.</summary>
        internal static Form1 StartProgram()
        {
            Run(() =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
                Directory.CreateDirectory(Path.Combine(Home, "config"));
                foreach (string db in Directory.GetFiles(Path.Combine(Home, "config"), "*.db", SearchOption.AllDirectories)) File.Delete(db);
            });
            return Run(() => { var form = new Form1(); form.Show(); return form; });
        }
    }
}
