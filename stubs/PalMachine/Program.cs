// PalMachine: the plain stand-in for the robot controller (a device, not rebuilt here). It loads the robot's
// configuration file (PalMachine.config beside the program, or the file given), runs the product's simulated
// in-process services on it, and serves them as the robot's machine web service on 127.0.0.1, so that the
// terminal, the 3D viewer and the integration driver connect to it as to a robot:
//   http://127.0.0.1:<port>/PalPlusMachineWebservice        (TransportProtocol.Http / Wcf; port 64000 by default)
//   net.tcp://127.0.0.1:<port+1>/PalPlusMachineEvents       (the event channel)
//   net.tcp://127.0.0.1:<port+2>/PalPlusMachineWebservice   (TransportProtocol.Tcp)
// Usage: mono PalMachine.exe [port] [configuration file]
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace PalMachine
{
	internal static class Program
	{
		private const int DefaultPort = 64000;

		private static int Main(string[] args)
		{
			int port = DefaultPort;
			string configurationFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PalMachine.config");
			foreach (string arg in args)
			{
				int number;
				if (int.TryParse(arg, NumberStyles.None, CultureInfo.InvariantCulture, out number) && number > 0 && number < ushort.MaxValue - 2)
				{
					port = number;
				}
				else
				{
					configurationFile = arg;
				}
			}

			var host = new PalMachineHost();
			try
			{
				host.Start(port, configurationFile);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("PalMachine: cannot start: {0}", e.Message);
				host.Stop();
				return 1;
			}

			var stop = new ManualResetEvent(false);
			Console.CancelKeyPress += (sender, e) =>
			{
				e.Cancel = true;
				stop.Set();
			};
			Console.WriteLine("PalMachine ready: robot from {0} at {1}", host.ConfigurationFile, string.Join(", ", host.Endpoints.Select(u => u.ToString())));
			stop.WaitOne();
			host.Stop();
			return 0;
		}
	}
}
