using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DataSystemHost;
using Dionex.Chromeleon.DDK;
using Dionex.Chromeleon.DDK.Implementation;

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
