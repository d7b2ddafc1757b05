// Stand-in for the data system: a plain console host that loads the partner driver (018) and its
// configuration plug-in (016) as the data system does, and prints what happens. It creates the
// registry key the driver reads, finds the plug-ins by their DriverID attribute, hands the driver
// its configuration (the robot at 127.0.0.1:<port>), calls Init with the kit, Connect, shows the
// device's status, runs a sequence (batch preflight, ready check, sequence start, transfer to run,
// Position/Volume, Inject) and ends with Disconnect and Exit.
//
//   mono DataSystemHost.exe [port] [samples] [method]
//
// port: the robot's port (default 64000); samples: injections of the sequence (default 1);
// method: the robot method the sample's program names (default: the first one the robot offers
// that has the sample parameters sampleRack, sampleIndex and sampleVolume).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml;
using Brimerel.TriPlusII.DataObjects;
using Brimerel.TriPlusII.Managers;
using Brimerel.TriPlusII.Utilities;
using Dionex.Chromeleon.DDK;
using Dionex.Chromeleon.DDK.Implementation;
using Dionex.Chromeleon.Symbols;
using Microsoft.Win32;

namespace DataSystemHost
{
    internal static class Program
    {
        private const string DriverId = "Brimerel.LC.TriPlusRSH";
        private const string MethodBlobKey = "TriPlusII.Common.DataObjects2017.LcTriPlusII2017MethodData";

        private static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 64000;
            int sampleCount = args.Length > 1 ? int.Parse(args[1]) : 1;
            string methodName = args.Length > 2 ? args[2] : null;

            try
            {
                CreateRegistryKeys();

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

                Print("Connect");
                driver.Connect();
                Thread.Sleep(3000);
                PrintStatus(device);

                RunSequence(device, port, sampleCount, methodName);

                PrintStatus(device);
                Print("Disconnect");
                driver.Disconnect();
                Print("Exit");
                driver.Exit();
                Print("done; {0} audit entries, {1} errors", kit.AuditTrail.Count, kit.AuditTrail.Count(a => a.Level == AuditLevel.Error || a.Level == AuditLevel.Abort));
                return 0;
            }
            catch (Exception e)
            {
                Print("failed: {0}", e);
                return 1;
            }
        }

        /// <summary>The key whose value the driver's constructor reads (0: no debugger).</summary>
        private static void CreateRegistryKeys()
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
        private static Type FindPlugin(Type contract)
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
        private static string Configure(string configuration, int port)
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

        private static void PrintStatus(Device device)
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
        private static void RunSequence(Device device, int port, int sampleCount, string methodName)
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
                DateTime end = DateTime.Now.AddMinutes(2);
                while (device.DelayTermination && DateTime.Now < end)
                {
                    Thread.Sleep(200);
                }
                Print("sample {0}: the sampler is {1}", i + 1, device.DelayTermination ? "still busy" : "done");
                device.RaiseBroadcast(new BroadcastEventArgs(Broadcast.SampleDone));
            }
            device.RaiseSequenceEnd(new SequencePreflightEventArgs(sequence));
            Print("sequence end");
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
        private static VirtualInstrumentManager ConnectToDriverService(Device device)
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
        /// The method blob the method editor stores with the program: the robot's methods and the
        /// chosen method name, serialized as the driver reads it.
        /// </summary>
        private static byte[] CreateMethodBlob(Device device, ref string methodName)
        {
            VirtualInstrumentManager manager = ConnectToDriverService(device);
            var methodNames = manager.TriPlusIIVirtualInstrumentServiceProxy.GetMethodNames().ToList();
            Print("robot methods: {0}", string.Join(", ", methodNames));
            if (methodName == null)
            {
                methodName = methodNames.FirstOrDefault();
            }

            LcTriPlusII2017MethodData methodData = new LcTriPlusII2017MethodDataFactory().Create(manager.TriPlusIIVirtualInstrumentServiceProxy.GetOfflineClientConfigurationAsXml());
            methodData.MethodName = methodName;
            Print("method {0}", methodName);
            return MethodUtility.Serialize<LcTriPlusII2017MethodData>(methodData);
        }

        private static void Print(string format, params object[] args)
        {
            Console.WriteLine("[host] " + string.Format(format, args));
        }
    }
}
