// Stand-in for the data system: a plain console host that loads the partner driver (018), its
// configuration plug-in (016) and its panels (021) as the data system does, and prints what
// happens and what comes back. It creates the registry key the driver reads, finds the plug-ins by
// their DriverID attribute, hands the driver its configuration (the robot at 127.0.0.1:<port>),
// calls Init with the kit and Connect, and shows the device's status. When the robot is connected
// it runs a sequence (batch preflight, ready check, sequence start, transfer to run, Position/Volume,
// Inject); a refused Connect is printed and no sequence is run. Then, as the data system's windows
// do: a client of the driver's service over TCP (the service server), the panels (each given the
// additional information and clicked), the method editor (022's MethodEditorView: the user picks a
// working mode, edits and saves a template, which is read back), the status display and its monitor
// button, Disconnect and Exit; then the configuration plug-in on a
// driver that is loaded but not initialized (its dialog, the availability check, OK), and Init with
// the configuration it saved. Dialogs are answered by a stand-in user (under Xvfb).
//
//   mono DataSystemHost.exe [port] [samples] [method]
//
// port: the robot's port (default 64000); samples: injections of the sequence (default 1);
// method: the partner's method the sample's program names (default: the first of its LC methods).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Brimerel.TriPlusII.DataObjects;
using Brimerel.TriPlusII.Managers;
using Brimerel.TriPlusII.Utilities;
using Brimerel.TriPlusII.Views;
using Dionex.Chromeleon.DDK;
using Dionex.Chromeleon.DDK.Implementation;
using Dionex.Chromeleon.DDK.V2.Panels;
using Dionex.Chromeleon.Symbols;
using Microsoft.Win32;
using Telbezo.Palplus.Integration.Driver;
using TriPlusII.Common.Utilities;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Brimerel.TriPlusII.Tests")]

namespace DataSystemHost
{
    internal static class Program
    {
        private const string DriverId = "Brimerel.LC.TriPlusRSH";
        private const string MethodBlobKey = "TriPlusII.Common.DataObjects2017.LcTriPlusII2017MethodData";

        [STAThread]
        private static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 64000;
            int sampleCount = args.Length > 1 ? int.Parse(args[1]) : 1;
            string methodName = args.Length > 2 ? args[2] : null;

            try
            {
                CreateRegistryKeys();
                // The plug-ins report errors they catch only to their log (debug output).
                Trace.Listeners.Add(new ErrorLogListener());

                Type driverType = FindPlugin(typeof(IDriver));
                Type configType = FindPlugin(typeof(IConfigurationPlugin));
                Print("driver type {0} ({1}); configuration plug-in {2}", driverType.FullName, driverType.Assembly.GetName().Name, configType == null ? "none" : configType.FullName);

                var kit = new DriverKit(Console.Out);
                kit.Instruments[InstrumentID.IC_AUTOSAMPLER] = "HPLC";
                kit.DisconnectRequested += (s, e) => Print("the driver reported a lost connection");

                Print("creating the driver");
                var driver = (IDriver)Activator.CreateInstance(driverType);
                driver.Configuration = Configure(driver.Configuration, port);
                Print("configuration: {0}", driver.Configuration);

                Print("Init");
                driver.Init(kit);
                Device device = kit.Devices.Single();
                Print("device {0}: {1}", device.Name, string.Join(", ", device.Properties.Select(p => p.Name)));

                bool connected = Connect(driver);
                PrintStatus(device);

                if (connected)
                {
                    RunSequence(device, port, sampleCount, methodName);
                    PrintStatus(device);
                }
                else
                {
                    Print("the instrument is not connected: the data system runs no sequence on it");
                }

                using (var window = new Form { Text = "Data system", ShowInTaskbar = false, Size = new System.Drawing.Size(360, 600) })
                using (var user = new DialogUser(window, text => Print(text)))
                {
                    window.Show();
                    UseServiceServer(device);
                    ClickPanels(window, device, connected);
                    EditMethod(user, device);
                    ShowStatus(device);

                    Print("Disconnect");
                    driver.Disconnect();
                    Print("Exit");
                    driver.Exit();
                    Print("{0} audit entries, {1} errors", kit.AuditTrail.Count, kit.AuditTrail.Count(a => a.Level == AuditLevel.Error || a.Level == AuditLevel.Abort));

                    if (configType != null)
                    {
                        ConfigureWithPlugin(window, user, driverType, configType, driver.Configuration);
                    }
                }
                Print("done");
                return 0;
            }
            catch (Exception e)
            {
                Print("failed: {0}", e);
                return 1;
            }
        }

        /// <summary>Connect as the data system calls it: an exception is the driver's refusal, reported to the user.</summary>
        internal static bool Connect(IDriver driver)
        {
            Print("Connect");
            try
            {
                driver.Connect();
                Thread.Sleep(3000);
                Print("connected");
                return true;
            }
            catch (Exception e)
            {
                Print("Connect refused: {0}", e.Message);
                return false;
            }
        }

        /// <summary>
        /// The service server (020) as its clients use it: a proxy over TCP to the driver's
        /// virtual-instrument service (net.tcp, port 62000 + InstID).
        /// </summary>
        internal static void UseServiceServer(Device device)
        {
            Print("service server: client over TCP for \"{0}\"", device.AdditionalInformation);
            VirtualInstrumentManager manager = ConnectToDriverService(device);
            var proxy = manager.TriPlusIIVirtualInstrumentServiceProxy;
            Print("  IsConnected = {0}", proxy.IsConnected());
            Print("  GetStatus2 = {0}", proxy.GetStatus2());
            Print("  IsReadyForDirectCommand = \"{0}\"", proxy.IsReadyForDirectCommand());
            int min = 0, max = 0;
            proxy.GetMinMaxVial(ref min, ref max);
            Print("  GetMinMaxVial = {0}..{1}", min, max);
        }

        /// <summary>
        /// The panels of the instrument window: each is given the driver's additional information
        /// and the connected state, and its button is clicked. Commands need a connected robot; the
        /// host enables the buttons anyway to show what each answers.
        /// </summary>
        private static void ClickPanels(Form window, Device device, bool connected)
        {
            string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            Assembly panels = Assembly.LoadFrom(Path.Combine(folder, "JaldaTor.dll"));
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            window.Controls.Add(flow);
            foreach (Type type in panels.GetTypes().Where(t => typeof(IPanelControl).IsAssignableFrom(t) && t.Name != "BasePanelControl" && !t.IsAbstract).OrderBy(t => t.Name))
            {
                ClickPanel(flow, type, device, connected);
            }
        }

        /// <summary>Loads one panel into the window, hands it the additional information and the connected state, and clicks it.</summary>
        internal static void ClickPanel(Control window, Type type, Device device, bool connected)
        {
            var panel = (Control)Activator.CreateInstance(type);
            var panelControl = (IPanelControl)panel;
            window.Controls.Add(panel);
            panelControl.SetAdditionalInformation(device.AdditionalInformation);
            panelControl.OnConnectedValueChanged(connected);
            Button button = panel.Controls.OfType<Button>().Single();
            Print("panel {0}: \"{1}\", connected = {2}, button enabled = {3}", type.Name, button.Text, connected, button.Enabled);
            if (!button.Enabled)
            {
                panelControl.OnConnectedValueChanged(true);
                Print("  (enabled by the host to click it)");
            }
            Print("  click");
            button.PerformClick();
            // Commands run on pool threads and report through message boxes: give them time.
            DateTime end = DateTime.Now.AddSeconds(3);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// The data system's method editor: 022's MethodEditorView in a window of its own, on the
        /// driver's instance, given the method data the robot's client configuration makes (read
        /// through a Telbezo driver connected to the robot). The stand-in user picks the other
        /// working mode, turns prep-ahead on with another wait time and saves the method as a
        /// template; the host reads the template back.
        /// </summary>
        internal static void EditMethod(DialogUser user, Device device)
        {
            string clientConfiguration;
            using (IPalPlusDriver telbezo = ScriptingFactory.CreateDriver("DataSystemHost"))
            {
                telbezo.Services.GetService<IRemoteService>().Connect("127.0.0.1", ClientRole.LC1);
                clientConfiguration = XmlUtility.XmlDocument2String(telbezo.Services.GetService<IPalPlusConfigurationService>().UserControls.GetClientConfiguration().ToXml());
                telbezo.Services.GetService<IRemoteService>().Disconnect();
            }
            LcTriPlusII2017MethodData method = new LcTriPlusII2017MethodDataFactory().Create(clientConfiguration);
            Print("method editor: method data of the robot's client configuration: {0} methods, working mode {1}", method.MethodNames.Count, method.WorkingMode);

            using (var window = new Form { Text = "Instrument method", ShowInTaskbar = false, Size = new System.Drawing.Size(700, 560) })
            {
                var view = new MethodEditorView();
                view.AppEnvironment.InstID = int.Parse(device.AdditionalInformation.Split('$')[1]);
                window.Controls.Add(view);
                window.Show();
                view.AddEditSamplerModuleCtrl();
                Step("SetData2017", () => view.SetData2017(method));
                Print("  shows: {0}", ShownTexts(view));

                RadioButton mode = FindControls(view).OfType<RadioButton>().Single(r => r.Name == "radioButtonLcmsPTool");
                Print("  user picks the working mode \"{0}\" and clicks \"{1}\"", mode.Text, FindControls(view).OfType<Button>().Single(b => b.Name == "buttonOK").Text);
                mode.Checked = true;
                Step("create the method", () => FindControls(view).OfType<Button>().Single(b => b.Name == "buttonOK").PerformClick());
                FindControls(view).OfType<CheckBox>().Single(c => c.Name == "checkBoxEnablePrepAhead").Checked = true;
                FindControls(view).OfType<TextBox>().Single(c => c.Name == "minimumWaitTimeAfterInjection").Text = 2.5.ToString("0.00");
                Print("  user turns prep-ahead on, wait 2.50 s; shows: {0}", ShownTexts(view));
                Print("  modified = {0}", view.IsModified2017());
                string error = null;
                Print("  CanbeSaved = {0} {1}", view.CanbeSaved(ref error), error);

                string file = Path.Combine(GenericUtilities.GetUserTemplatePath(method.WorkingMode.ToString()), "HostMethod" + GenericUtilities.TemplateExt);
                if (File.Exists(file)) File.Delete(file);
                user.Edit = form => FindControls(form).OfType<ComboBox>().First().Text = "HostMethod";
                Print("  user saves it as the template \"HostMethod\"");
                view.SaveMethodTemplate();
                user.Edit = null;
                if (!File.Exists(file))
                {
                    // The Parameters page is the Telbezo method-editor control, which hosts WPF.
                    Print("  no template was saved: the Parameters page does not run here (WPF); the host sets washCycles = 3 through the driver's offline client, as the page saves its values, and saves with the view");
                    using (var editor = new OfflineClientDriverHelper(method))
                    {
                        var parameters = editor.GetMethodParameters(method.GetMethodNameFromWorkingMode());
                        parameters.SetValue("washCycles", 3);
                        method.SetParameterCollection(parameters);
                    }
                    Print("  Save = {0}", view.Save(file, method));
                }
                bool loaded;
                LcTriPlusII2017MethodData saved = MethodUtility.Load<LcTriPlusII2017MethodData>(file, out loaded);
                Print("  read back {0} ({1}): working mode {2}, method {3}, prep-ahead {4}, wait {5} s, parameters: {6}", file, loaded ? "loaded" : "not loaded", saved.WorkingMode, saved.GetMethodNameFromWorkingMode(), saved.EnablePrepAhead, saved.MinimumWaitTimeAfterInjection, string.Join(", ", saved.GetMethodParameters().Select(p => p.Key + " = " + p.Value.Value)));
            }
        }

        /// <summary>
        /// The status display of the instrument window (022's StatusDisplayView) on the driver's
        /// instance, and its status monitor button.
        /// </summary>
        internal static void ShowStatus(Device device)
        {
            using (var window = new Form { Text = "Status", ShowInTaskbar = false, Size = new System.Drawing.Size(500, 300) })
            {
                var view = new StatusDisplayView { IsDirectAccessServer = true };
                view.AppEnvironment.InstID = int.Parse(device.AdditionalInformation.Split('$')[1]);
                view.VirtualInstrumentManager.ServerName = device.AdditionalInformation.Split('$')[0];
                // Over TCP: the named pipe does not work under Mono.
                view.VirtualInstrumentManager.IsUseNetService = false;
                window.Controls.Add(view);
                window.Show();
                view.Initialize();
                view.UpdateStatus();
                Print("status display: {0}", ShownTexts(view));
                foreach (ToolStripItem item in FindControls(view).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()))
                {
                    Print("  tool button \"{0}\": enabled = {1}", item.Text, item.Enabled);
                }
                ToolStripItem monitor = FindControls(view).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Name == "toolStripButtonStatusView");
                if (!monitor.Enabled)
                {
                    monitor.Enabled = true;
                    Print("  (\"{0}\" enabled by the host to click it)", monitor.Text);
                }
                Print("  click \"{0}\" (the status monitor)", monitor.Text);
                Step("status monitor", monitor.PerformClick);
                Application.DoEvents();
            }
        }

        /// <summary>A step of a view, its failure printed.</summary>
        private static void Step(string name, Action step)
        {
            try
            {
                step();
            }
            catch (Exception e)
            {
                Print("  {0} failed: {1}: {2}", name, e.GetType().Name, e.Message);
            }
        }

        /// <summary>The visible labels, boxes and tab pages of a view.</summary>
        private static string ShownTexts(Control view)
        {
            return string.Join("; ", FindControls(view).Where(c => c.Visible && (c is Label || c is TextBox || c is ButtonBase || c is TabPage || c is GroupBox) && !string.IsNullOrWhiteSpace(c.Text))
                .Select(c => c is CheckBox ? string.Format("{0} [{1}]", c.Text, ((CheckBox)c).Checked ? "x" : " ") : c is RadioButton ? string.Format("{0} ({1})", c.Text, ((RadioButton)c).Checked ? "o" : " ") : c.Text));
        }

        /// <summary>
        /// The configuration plug-in as the data system's configuration manager runs it: on a
        /// driver that is loaded but not initialized, its report, its dialog (availability check,
        /// then OK: Save and Disconnect to the driver), and the saved configuration then used by
        /// the driver's Init.
        /// </summary>
        internal static void ConfigureWithPlugin(Form window, DialogUser user, Type driverType, Type configType, string configuration)
        {
            Print("configuration plug-in {0}", configType.FullName);
            var plugin = (IConfigurationPlugin)Activator.CreateInstance(configType);
            plugin.Configuration = configuration;
            var descriptors = (IConfigurationDescriptors)plugin;
            Print("  ConnectInfo = {0}", descriptors.ConnectInfo);
            Print("  ConfigurationReport = {0}", plugin.ConfigurationReport);

            var kit = new DriverKit(Console.Out);
            kit.Instruments[InstrumentID.IC_AUTOSAMPLER] = "HPLC";
            var driver = (IDriver)Activator.CreateInstance(driverType);
            driver.Configuration = configuration;
            user.ClickFirst("ConfigurationDialog", "Check Availability");
            user.Edit = form =>
            {
                ComboBox errorMode = FindControls(form).OfType<ComboBox>().FirstOrDefault(c => c.Name == "comboBoxErrorMode");
                if (errorMode != null && errorMode.Items.Count > 1)
                {
                    errorMode.SelectedIndex = (errorMode.SelectedIndex + 1) % errorMode.Items.Count;
                    Print("  user sets the error mode to \"{0}\"", errorMode.Text);
                }
            };
            Print("ShowConfigurationDialog");
            bool saved = descriptors.ShowConfigurationDialog(new ConfigDriverExchange(window, (IDriverSendReceive)driver, kit));
            user.Edit = null;
            Print("ShowConfigurationDialog returned {0}", saved);
            Print("  ConnectInfo = {0}", descriptors.ConnectInfo);

            Print("Init with the saved configuration");
            var next = (IDriver)Activator.CreateInstance(driverType);
            next.Configuration = plugin.Configuration;
            var nextKit = new DriverKit(Console.Out);
            nextKit.Instruments[InstrumentID.IC_AUTOSAMPLER] = "HPLC";
            next.Init(nextKit);
            Print("  configuration the driver uses: {0}", next.Configuration);
            next.Exit();
        }

        private static IEnumerable<Control> FindControls(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (Control child in FindControls(control))
                {
                    yield return child;
                }
            }
        }

        /// <summary>Prints the errors the plug-ins write to their log.</summary>
        private sealed class ErrorLogListener : TraceListener
        {
            public override void Write(string message)
            {
            }

            public override void WriteLine(string message)
            {
                if (message != null && message.StartsWith("Error ", StringComparison.Ordinal))
                {
                    Print("plug-in log: {0}", message.Substring(6));
                }
            }
        }

        /// <summary>The key whose value the driver's constructor reads (0: no debugger).</summary>
        internal static void CreateRegistryKeys()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Brimerel\\Chromeleon"))
            {
                if (key.GetValue("LCTriPlusRSHAutosamplerDriver_System_Diagnostics_Debugger_Launch") == null)
                {
                    key.SetValue("LCTriPlusRSHAutosamplerDriver_System_Diagnostics_Debugger_Launch", 0, RegistryValueKind.DWord);
                }
                Print("registry HKLM\\SOFTWARE\\Brimerel\\Chromeleon: LCTriPlusRSHAutosamplerDriver_System_Diagnostics_Debugger_Launch = {0}", key.GetValue("LCTriPlusRSHAutosamplerDriver_System_Diagnostics_Debugger_Launch"));
            }
        }

        /// <summary>The class of the program's folder that carries the driver id and implements the interface.</summary>
        internal static Type FindPlugin(Type contract)
        {
            string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            foreach (string file in Directory.GetFiles(folder, "*.dll").OrderBy(f => f))
            {
                Assembly assembly;
                Type[] types;
                try
                {
                    assembly = Assembly.LoadFrom(file);
                    types = assembly.GetTypes();
                }
                catch (Exception)
                {
                    continue;
                }

                foreach (Type type in types)
                {
                    var id = type.GetCustomAttribute<DriverIDAttribute>();
                    if (id != null && id.DriverID == DriverId && contract.IsAssignableFrom(type))
                    {
                        Print("[DriverID(\"{0}\")] {1} in {2} implements {3}", id.DriverID, type.FullName, Path.GetFileName(file), contract.Name);
                        return type;
                    }
                }
            }
            if (contract == typeof(IDriver))
            {
                throw new InvalidOperationException("no driver with the id " + DriverId);
            }
            return null;
        }

        /// <summary>
        /// The instrument configuration as the data system stores it: the driver's configuration with
        /// the robot's address in its DataInfo parameter (what the configuration dialog saves).
        /// </summary>
        internal static string Configure(string configuration, int port)
        {
            var document = new XmlDocument();
            document.LoadXml(configuration);
            XmlNode dataInfoNode = document.SelectSingleNode("/Configuration/Driver/Device/Parameter[@name=\"DataInfo\"]");
            var dataInfo = (TriPlusIIConfigurationData)ValueObjectBase.Deserialize(typeof(TriPlusIIConfigurationData), dataInfoNode.InnerText);
            dataInfo.IPAddressString = "127.0.0.1";
            dataInfo.TCPPort = port;
            dataInfoNode.InnerText = dataInfo.ToString();
            return document.OuterXml;
        }

        internal static void PrintStatus(Device device)
        {
            foreach (Property property in device.Properties)
            {
                Print("  {0} = {1}", property.Name, property.ValueText);
            }
        }

        /// <summary>
        /// A sequence of samples with one program each (Position, Volume, Inject), checked and run as
        /// the data system does; the program carries the method blob the method editor stores.
        /// </summary>
        internal static void RunSequence(Device device, int port, int sampleCount, string methodName)
        {
            InjectHandler injectHandler = device.InjectHandler;
            byte[] blob = CreateMethodBlob(device, ref methodName);

            // The vials of the robot's trays, as the data system's sequence names them.
            VirtualInstrumentManager manager = ConnectToDriverService(device);
            var vials = new List<string>();
            manager.TriPlusIIVirtualInstrumentServiceProxy.GetVialStrings(1, sampleCount, ref vials);
            // The sequence names a vial as the tray description does ("TrayHolder_Slot1_1").
            vials = vials.Select(v => v.Replace(':', '_')).ToList();
            Print("vials: {0}", string.Join(", ", vials));

            var samples = new List<ISamplePreflight>();
            for (int i = 0; i < sampleCount; i++)
            {
                samples.Add(new SamplePreflight
                {
                    SampleType = SampleType.Unknown,
                    Position = vials[i],
                    InjectVolume = 1.0,
                    RunContext = CreateRunContext(injectHandler, blob, i + 1, 1.0, true),
                });
            }

            Print("batch preflight");
            var batch = new BatchPreflight(samples.Cast<IBatchEntryPreflight>());
            device.RaiseBatchPreflightBegin(new BatchPreflightEventArgs(batch));
            foreach (ISamplePreflight sample in samples)
            {
                device.RaiseBatchPreflightSample(new SamplePreflightEventArgs(sample));
            }
            device.RaiseBatchPreflightEnd(new BatchPreflightEventArgs(batch));

            Print("ready check");
            foreach (ISamplePreflight sample in samples)
            {
                device.RaisePreflightBegin(new PreflightEventArgs(sample.RunContext));
                injectHandler.PositionProperty.PreflightSet(vials.IndexOf(sample.Position) + 1, sample.RunContext);
                injectHandler.VolumeProperty.PreflightSet(sample.InjectVolume, sample.RunContext);
                device.RaisePreflightEnd(new PreflightEventArgs(sample.RunContext));
            }

            Print("sequence start");
            var sequence = new SequencePreflight(samples);
            device.RaiseSequenceStart(new SequencePreflightEventArgs(sequence));
            for (int i = 0; i < samples.Count; i++)
            {
                sequence.RunningIndex = i;
                IRunContext run = CreateRunContext(injectHandler, blob, i + 1, samples[i].InjectVolume, false);
                Print("sample {0}: {1}, {2} µl", i + 1, samples[i].Position, samples[i].InjectVolume);
                device.RaiseTransferPreflightToRun(new PreflightEventArgs(run));
                injectHandler.PositionProperty.Set(i + 1, run);
                injectHandler.VolumeProperty.Set(samples[i].InjectVolume, run);
                injectHandler.Inject();
                bool injected = injectHandler.WaitForInjectResponse(TimeSpan.FromMinutes(2));
                Print("sample {0}: {1}", i + 1, injected ? "injected" : "no inject response within 2 minutes");
                WaitWhile(() => device.DelayTermination);
                Print("sample {0}: the sampler is {1}", i + 1, device.DelayTermination ? "still busy" : "done");
                device.RaiseBroadcast(new BroadcastEventArgs(Broadcast.SampleDone));
            }
            // A real run records for minutes, long past the robot's last step; this host's runs end
            // at once, so the sequence ends only when the sampler is ready for a command again.
            WaitWhile(() => manager.TriPlusIIVirtualInstrumentServiceProxy.IsReadyForDirectCommand() != "");
            device.RaiseSequenceEnd(new SequencePreflightEventArgs(sequence));
            Print("sequence end");
        }

        /// <summary>Waits while busy holds, for two minutes at most.</summary>
        private static void WaitWhile(Func<bool> busy)
        {
            DateTime end = DateTime.Now.AddMinutes(2);
            while (busy() && DateTime.Now < end)
            {
                Thread.Sleep(200);
            }
        }

        /// <summary>The sample's program: Position and Volume assignments and the Inject command.</summary>
        private static IRunContext CreateRunContext(InjectHandler injectHandler, byte[] blob, int position, double volume, bool readyCheck)
        {
            var steps = new ProgramSteps();
            steps.Add(new PropertyAssignmentStep(injectHandler.PositionProperty, new IntPropertyValue(position)));
            steps.Add(new PropertyAssignmentStep(injectHandler.VolumeProperty, new DoublePropertyValue(volume)));
            steps.Add(new CommandStep(injectHandler.InjectCommand, new RetentionTime(0.0), null));
            return new RunContext
            {
                BlobData = new[] { new BlobFE(MethodBlobKey, blob) },
                ProgramSteps = steps,
                IsReadyCheck = readyCheck,
                IsSemanticCheck = readyCheck,
            };
        }

        /// <summary>The method editor's side of the data system: a client of the driver's service.</summary>
        internal static VirtualInstrumentManager ConnectToDriverService(Device device)
        {
            // The driver stores "host$InstID" for its panels and editors.
            string[] info = device.AdditionalInformation.Split('$');
            var manager = new VirtualInstrumentManager();
            manager.AppEnvironment.InstID = int.Parse(info[1]);
            manager.ServerName = info[0];
            manager.IsDirectAccessServer = true;
            manager.IsUseNetService = false;
            manager.Initialize();
            return manager;
        }

        /// <summary>
        /// The method blob the method editor stores with the program: the partner's methods, the
        /// chosen method (default: the first of its LC methods) and the modules the user picks for
        /// it (the syringe of the method's working mode, the LC injector and the LC, as the
        /// editor's module lists set them, and a standard wash station, as its Parameters page
        /// does), serialized as the driver reads it.
        /// </summary>
        private static byte[] CreateMethodBlob(Device device, ref string methodName)
        {
            VirtualInstrumentManager manager = ConnectToDriverService(device);
            LcTriPlusII2017MethodData methodData = new LcTriPlusII2017MethodDataFactory().Create(manager.TriPlusIIVirtualInstrumentServiceProxy.GetOfflineClientConfigurationAsXml());
            TriPlusIIInstrumentData modules = manager.TriPlusIIInstrumentData;
            using (var editor = new OfflineClientDriverHelper(methodData))
            {
                string name = methodName;
                KeyValuePair<eWorkingMode, string> method = editor.GetMethodNamesByWorkingMode().First(m => name == null || m.Value == name);
                methodName = methodData.MethodName = method.Value;
                methodData.WorkingMode = method.Key;
                methodData.Syringe_Module = modules.Syringes.First(s => s.Type == (method.Key == eWorkingMode.LCMS_P_Tool ? eSyringeType.Tool : eSyringeType.GCLiquid));
                methodData.Injector_Module = modules.Injectors.First(i => i.ID.StartsWith("LC", StringComparison.Ordinal));
                methodData.Chromatograph_Module = modules.Chromatographs.First(c => c.Type == eChromatographType.LC);
                ParameterCollection parameters = editor.GetMethodParameters(methodName);
                var choices = new Dictionary<string, string>
                {
                    { "tool", methodData.Syringe_Module.Address },
                    { "injector", methodData.Injector_Module.Address },
                    { "liquidChromatograph", methodData.Chromatograph_Module.Address },
                    { "washStation", modules.WashStations.First(w => w.Type == eModuleWashStationType.Standard).Address },
                }.Where(c => parameters.HasParameter(c.Key)).ToList();
                foreach (KeyValuePair<string, string> choice in choices)
                {
                    parameters.SetValue(choice.Key, new Uri(choice.Value));
                }
                methodData.SetParameterCollection(parameters);
                Print("method {0}: {1}", methodName, string.Join(", ", choices.Select(c => c.Key + " = " + c.Value)));
            }
            return MethodUtility.Serialize<LcTriPlusII2017MethodData>(methodData);
        }

        internal static void Print(string format, params object[] args)
        {
            Console.WriteLine("[host] " + string.Format(format, args));
        }
    }
}
