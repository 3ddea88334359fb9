using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SmsWin.Tests
{
    /// <summary>
    /// Runs the real Main form on one UI thread, as the program does, and reads its controls.
    /// </summary>
    public static class Agent
    {
        public static readonly string Root = FindRoot();
        static Control ui;

        static string FindRoot()
        {
            // Main.cs appends "Rep/" to the base directory, which ends with a separator when the program runs;
            // in xunit's AppDomain under Mono it does not, so add it.
            var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(AppDomain.CurrentDomain);
            if (setup != null && !setup.ApplicationBase.EndsWith("/"))
                setup.ApplicationBase += "/";
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "SmsWin.sln")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        public static T OnUi<T>(Func<T> f)
        {
            lock (Root)
            {
                if (ui == null)
                {
                    var ready = new ManualResetEvent(false);
                    var t = new Thread(() => { ui = new Control(); ui.CreateControl(); ready.Set(); Application.Run(); });
                    t.SetApartmentState(ApartmentState.STA);
                    t.IsBackground = true;
                    t.Start();
                    ready.WaitOne();
                }
            }
            return (T)ui.Invoke(f);
        }

        public static void OnUi(Action a) => OnUi<object>(() => { a(); return null; });

        public static ApplicationSettingsBase Settings =>
            (ApplicationSettingsBase)typeof(Main).Assembly.GetType("SmsWin.Properties.Settings").GetProperty("Default").GetValue(null);

        /// <summary>Resets the settings to the given ones, then starts the agent.</summary>
        public static Main Start(string serverUrl = null, params (string name, object value)[] settings)
        {
            _ = Settings["token"]; // Mono's Reset keeps the saved values until they have been read once
            Settings.Reset();
            foreach (var (name, value) in settings)
                Settings[name] = value;
            Settings.Save();
            return Restart(serverUrl);
        }

        /// <summary>Writes config.txt and shows a new Main on the saved settings.</summary>
        public static Main Restart(string serverUrl = null)
        {
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.txt"), (serverUrl ?? StandIns.Url) + "\n");
            return OnUi(() => { var form = new Main(); form.Show(); return form; });
        }

        /// <summary>Finds a control by name and brings its tab to the front, as a user would.</summary>
        public static T Get<T>(Main form, string name) where T : Control => OnUi(() =>
        {
            var control = (T)form.Controls.Find(name, true)[0];
            for (Control c = control; c != null; c = c.Parent)
                if (c is TabPage page)
                    ((TabControl)page.Parent).SelectedTab = page;
            return control;
        });

        public static string Text(Main form, string name) => OnUi(() => Get<Control>(form, name).Text);

        public static bool Visible(Main form, string name) => OnUi(() => Get<Control>(form, name).Visible);

        public static void Click(Main form, string name) => OnUi(() => Get<Button>(form, name).PerformClick());

        /// <summary>Closes the form's print link and stops its timers, so it takes no more commands, then disposes it.</summary>
        public static void Dispose(Main form)
        {
            form.Connection?.Stop();
            OnUi(() => { Call(form, "stopAllBtn_Click", null, EventArgs.Empty); form.Dispose(); });
        }

        /// <summary>Saves the print token on the PRINT tab, as a user would; true once S1 has the link's pcconnect.</summary>
        public static bool Link(Main form, bool useFilePrinter = false)
        {
            OnUi(() => { Get<TextBox>(form, "print_token").Text = "print-token"; Get<CheckBox>(form, "cbUseFilePrinter").Checked = useFilePrinter; });
            Click(form, "save_print");
            return WaitFor(() => StandIns.Records("pcconnect").Any(r => (string)r["connectionId"] == form.Connection?.ConnectionId));
        }

        /// <summary>Clicks a button that shows a message box, and closes the box; returns its text.</summary>
        public static string ClickForMessage(Main form, string name)
        {
            ui.BeginInvoke(new Action(() => Get<Button>(form, name).PerformClick()));
            Form box = null;
            WaitFor(() => (box = OnUi(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox")))) != null);
            var text = OnUi(() => box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
            OnUi(() => box.Close());
            return (string)text;
        }

        public static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

        public static bool WaitFor(Func<bool> condition, int ms = 20000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                if (condition())
                    return true;
                Thread.Sleep(200);
            }
            return condition();
        }
    }
}
