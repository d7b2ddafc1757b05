using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.Scheduler.Implementation;
using Telbezo.Palplus.Scheduler.Local;

// One terminal at a time: its key events and the scheduler's configuration are static.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TerminalDesktop.Tests
{
    /// <summary>
    /// The terminal as RemoteTerminalInitializer joins it once connected (the program's window, a TerminalShell on its
    /// terminal control, a started, activated and shown TerminalApplication), here on the in-process simulated robot
    /// loaded with the small test configuration, with the robot's local scheduler. Keys go the way the terminal's
    /// buttons send them: A, B, Escape (Back), F3 (Stop), Up/Down/Return (wheel).
    /// </summary>
    internal sealed class TerminalHarness : IDisposable
    {
        private static readonly MethodInfo onKeyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
        private readonly Queue<Keys> dialogKeys = new Queue<Keys>();
        private readonly System.Windows.Forms.Timer dialogTimer = new System.Windows.Forms.Timer { Interval = 100 };
        private DateTime? unansweredSince;

        public TerminalHarness(string configuration = "PalMachine.small.config")
        {
            string folder = UseProgramFolder();
            SchedulerConfiguration.Instance.StorageDirectory = Path.Combine(Path.GetTempPath(), "terminal-tests-" + Guid.NewGuid().ToString("N"));
            IServiceFactory robot = Machine = PalPlusMachineServiceFactory.CreateSimulatedOffline();
            using (var provider = new FilePalPlusDataProvider(Path.Combine(folder, configuration)))
            {
                robot.GetService<IMachineOfflineService>().ReadConfiguration(provider);
            }
            Robot = new LocalSchedulerServiceFactory(robot);
            Robot.GetService<Telbezo.Palplus.Base.IApplicationService>().Start();

            Window = new RemoteTerminalForm();
            Window.Show();
            Application = new TerminalApplication(Robot, new TerminalShell(Control, Control.TerminalControlHost), Control.SplashScreen);
            Application.Start();
            Application.Activate();
            Application.Show();
            dialogTimer.Tick += (sender, e) => AnswerDialog();
            dialogTimer.Start();
            Pump();
        }

        /// <summary>
        /// Makes the tests' folder the program's folder, from which the terminal reads Startup.config (the domain's base,
        /// the runner's under -noappdomain); returns it.
        /// </summary>
        public static string UseProgramFolder()
        {
            string folder = Path.GetDirectoryName(typeof(TerminalHarness).Assembly.Location);
            ((AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AppDomain.CurrentDomain)).ApplicationBase = folder;
            return folder;
        }

        /// <summary>
        /// A copy of the stand-in's configuration (PalMachine.config) edited (e.g. an arm of another type, a second arm;
        /// the edit gets the root, MachineConfiguration); returns the copy's path, which the harness takes as its configuration.
        /// </summary>
        public static string ConfigurationVariant(Action<XElement> edit)
        {
            XDocument configuration = XDocument.Load(Path.Combine(UseProgramFolder(), "PalMachine.config"));
            edit(configuration.Root);
            string path = Path.Combine(Path.GetTempPath(), "PalMachine-" + Guid.NewGuid().ToString("N") + ".config");
            configuration.Save(path);
            return path;
        }

        /// <summary>The robot's services (machine and scheduler), to read its state back.</summary>
        public IServiceFactory Robot { get; private set; }

        /// <summary>The simulated robot under the scheduler (its offline service writes the robot's configuration).</summary>
        public IServiceFactory Machine { get; private set; }

        public RemoteTerminalForm Window { get; private set; }

        public RemoteTerminalControl Control { get { return Window.RemoteTerminalControlHost; } }

        public TerminalApplication Application { get; private set; }

        public TerminalController Controller { get { return (TerminalController)Application.TerminalShell.ContentControl.ScreenModel.Controller; } }

        /// <summary>The model of the screen the terminal shows.</summary>
        public IScreenModel Screen { get { return Controller.CurrentScreen; } }

        /// <summary>The entries of the current screen's menu (key A), each as "sub menu > ... > entry".</summary>
        public IEnumerable<string> MenuEntries
        {
            get { return Screen.UserActions.Where(a => a != null && a.IsAvailable).Select(a => string.Join(" > ", MenuPath(a))); }
        }

        public T Service<T>() => Robot.GetService<T>();

        /// <summary>The robot's object of this name with its values, as the robot holds it now (null if it has none).</summary>
        public IMachineObjectData Module(string name)
            => Service<IMachineDataService>().GetMachineObjects(ParameterFragment.Values, true).FirstOrDefault(o => o.Name == name);

        /// <summary>Opens the object's screen as choosing it in a module list does; returns it (null for a custom screen).</summary>
        public ModuleScreenModel OpenModule(string name)
        {
            Controller.ExecuteUserAction(new ActivateModuleScreenUserAction(Controller, new string[0], Module(name)));
            Pump();
            return Screen as ModuleScreenModel;
        }

        /// <summary>Runs body with a new temporary folder as the terminal's storage device (PAL_USB_DISK), removed afterwards.</summary>
        public static void WithStorageDevice(Action<string> body)
        {
            string usb = Path.Combine(Path.GetTempPath(), "terminal-usb-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(usb);
            Environment.SetEnvironmentVariable("PAL_USB_DISK", usb);
            try
            {
                body(usb);
            }
            finally { Environment.SetEnvironmentVariable("PAL_USB_DISK", null); Directory.Delete(usb, true); }
        }

        /// <summary>The menu page open over the terminal (null when none is).</summary>
        public KeyPreviewForm MenuPage => System.Windows.Forms.Application.OpenForms.OfType<KeyPreviewForm>().LastOrDefault(f => f != Window && f.Visible && !(f is MessageDialog));

        /// <summary>Presses a key of the terminal: on an open menu page when there is one, else on the terminal.</summary>
        public void Press(params Keys[] keys)
        {
            foreach (Keys key in keys)
            {
                var e = new KeyEventArgs(key);
                KeyPreviewForm page = MenuPage;
                if (page != null)
                {
                    onKeyDown.Invoke(page.ActiveControl ?? page, new object[] { e });
                }
                else
                {
                    KeyPreviewForm.OnGlobalKeyDown(Control, e);
                    if (!e.Handled) onKeyDown.Invoke(Control, new object[] { e });
                }
                Pump();
            }
        }

        /// <summary>Runs the menu entry of the current screen (sub menu names, then the entry, as shown) as a click on it does.</summary>
        public void Menu(params string[] path)
        {
            IUserAction action = Screen.UserActions.FirstOrDefault(a => a != null && MenuPath(a).SequenceEqual(path));
            if (action == null || !action.IsAvailable || !action.IsExecutable)
            {
                throw new InvalidOperationException(string.Format("'{0}' is not an executable entry of {1}; entries: {2}", string.Join(" > ", path), Screen.GetType().Name, string.Join(", ", MenuEntries)));
            }
            Application.TerminalShell.UserActionManager.Execute(action);
            Pump();
        }

        /// <summary>Presses these keys, in order, on the message dialogs (modal, they wait for the user) as they open.</summary>
        public void AnswerDialogs(params Keys[] keys) => Array.ForEach(keys, dialogKeys.Enqueue);

        /// <summary>Answers each message dialog with Return as it shows, adding the texts on it to shown, until the result is disposed.</summary>
        public IDisposable RecordDialogs(List<string> shown)
        {
            var recorder = new System.Windows.Forms.Timer { Interval = 50 };
            recorder.Tick += (sender, e) => System.Windows.Forms.Application.OpenForms.OfType<MessageDialog>().Where(f => f.Visible).ToList().ForEach(f =>
            {
                shown.AddRange(f.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>().Concat(new[] { c })).Select(c => c.Text));
                AnswerDialogs(Keys.Return);
            });
            recorder.Start();
            return recorder;
        }

        /// <summary>Lets the terminal's window handle its pending work (what the message loop does).</summary>
        public void Pump() => System.Windows.Forms.Application.DoEvents();

        /// <summary>Pumps until the condition holds or the time is up; returns the condition.</summary>
        public bool WaitFor(Func<bool> condition, int milliseconds = 20000) => PumpUntil(condition, milliseconds);

        /// <summary>As <see cref="WaitFor"/>, for a terminal that the harness does not hold.</summary>
        public static bool PumpUntil(Func<bool> condition, int milliseconds)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.UtcNow < end)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }

        public void Dispose()
        {
            dialogTimer.Dispose();
            Application.Deactivate();
            Application.Dispose();
            Window.Dispose();
            Robot.GetService<Telbezo.Palplus.Base.IApplicationService>().Stop();
            Pump();
        }

        private static IEnumerable<string> MenuPath(IUserAction action) => (action.MenuPath ?? new string[0]).Concat(new[] { action.Text });

        private static T Find<T>(Control parent) where T : Control
            => parent.Controls.OfType<T>().FirstOrDefault() ?? parent.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(c => c != null);

        private void AnswerDialog()
        {
            MessageDialog dialog = System.Windows.Forms.Application.OpenForms.OfType<MessageDialog>().LastOrDefault(f => f.Visible);
            if (dialog != null && dialogKeys.Count > 0)
            {
                onKeyDown.Invoke(Find<MenuItemsControl>(dialog) ?? (Control)dialog, new object[] { new KeyEventArgs(dialogKeys.Dequeue()) });
            }
            else if (dialog != null && DateTime.UtcNow - (unansweredSince ?? (unansweredSince = DateTime.UtcNow)).Value > TimeSpan.FromSeconds(10))
            {
                // A dialog that no test answers would wait for ever: it is closed (its text on stderr), so the test fails instead.
                Console.Error.WriteLine("Unanswered dialog closed: " + string.Join(" | ", dialog.Controls.Cast<Control>().Select(c => c.Text)));
                dialog.Close();
            }
            if (dialog == null || dialogKeys.Count > 0)
            {
                unansweredSince = null;
            }
        }
    }
}
