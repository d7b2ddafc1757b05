using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Brimerel.TriPlusII.Instrument;
using DataSystemHost;
using Dionex.Chromeleon.DDK;
using Dionex.Chromeleon.DDK.Implementation;
using Xunit;

namespace Brimerel.TriPlusII.Tests
{
    /// <summary>The stand-in host's steps as the tests take them.</summary>
    internal static class Host
    {
        /// <summary>Runs the host's steps on a UI thread of their own and returns what the host printed.</summary>
        internal static string Run(Action<StringWriter> steps)
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try { steps(output); } catch (Exception e) { failure = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            Console.SetOut(output);
            try { thread.Start(); thread.Join(); } finally { Console.SetOut(console); }
            if (failure != null) throw new Exception(output.ToString(), failure);
            return output.ToString();
        }

        /// <summary>The driver found by its id, configured for the stand-in and initialized with the kit.</summary>
        internal static IDriver InitDriver(DriverKit kit)
        {
            Program.CreateRegistryKeys();
            var driver = (IDriver)Activator.CreateInstance(Program.FindPlugin(typeof(IDriver)));
            driver.Configuration = Program.Configure(driver.Configuration, 64000);
            kit.Instruments[InstrumentID.IC_AUTOSAMPLER] = "HPLC";
            driver.Init(kit);
            return driver;
        }

        /// <summary>
        /// Behind the edition check: the driver's Connect is refused for the robot's edition; the test then does
        /// what the accepted branch of the instrument manager's Connect does (the robot connected with the role,
        /// its address and versions kept, the client configuration loaded) and what the service does after it
        /// (status read and polled, Ready, the first poll).
        /// </summary>
        internal static TriPlusIIInstrumentManager ConnectBehindTheEditionCheck(IDriver driver)
        {
            Assert.Contains("Unsupported Autosampler Edition", Record.Exception(() => driver.Connect()).Message);
            object service = Field(driver, "m_VirInst").GetValue(driver);
            var manager = (TriPlusIIInstrumentManager)Field(service, "m_instrument").GetValue(service);
            manager.m_remoteService.Connect("127.0.0.1", manager.LCName, (string)typeof(TriPlusIIInstrumentManager).GetMethod("RoleName", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { manager.LCName }));
            var system = manager.ConfigurationService.SystemInformation;
            Field(manager, "m_ipAddress").SetValue(manager, "127.0.0.1");
            Field(manager, "m_AutosamplerSoftwareVersion").SetValue(manager, system.AutosamplerSoftwareVersion.ToString());
            Field(manager, "m_AutosamplerProductVersion").SetValue(manager, system.AutosamplerProductVersion.ToString());
            manager.TriPlusIIVirInstData.Version.FWVersion = system.AutosamplerSoftwareVersion.ToString();
            manager.TriPlusIIVirInstData.Version.HWVersion = system.AutosamplerProductVersion.ToString();
            typeof(TriPlusIIInstrumentManager).GetMethod("LoadDriverInfosThreadMethod", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(manager, null);
            manager.GetStatus();
            ((System.Timers.Timer)Field(service, "m_timerCheckStatus").GetValue(service)).Enabled = true;
            manager.Initialize();
            manager.GetStatus();
            return manager;
        }

        private static FieldInfo Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        internal static IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandchild in Descendants(child)) yield return grandchild;
            }
        }
    }
}
