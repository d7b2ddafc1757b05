using System;
using System.IO;
using System.Linq;
using System.Threading;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.Collectors;
using Telbezo.Palplus.Integration.Driver.DataExchange;
using Telbezo.Palplus.Integration.Driver.Implementation.Controls;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;

namespace PalPlusControls.Tests
{
    /// <summary>
    /// The simulated robot with the small test configuration, and the packets the driver hands a
    /// host for it.
    /// </summary>
    internal static class Robot
    {
        public static IServiceFactory Open(string configuration = "PalMachine.small.config")
        {
            IServiceFactory robot = PalPlusMachineServiceFactory.CreateSimulatedOffline();
            string path = Path.Combine(Path.GetDirectoryName(typeof(Robot).Assembly.Location), configuration);
            using (var provider = new FilePalPlusDataProvider(path))
            {
                robot.GetService<IMachineOfflineService>().ReadConfiguration(provider);
            }
            return robot;
        }

        /// <summary>
        /// As the driver's GetUserControlDataFor: the configuration with a copy of the robot's
        /// machine data, sent over the wire to the host.
        /// </summary>
        public static UserControlDataPacket Packet(IServiceFactory robot, OfflineControlConfiguration configuration)
        {
            var offline = PalPlusMachineServiceFactory.CreateOffline().GetService<IMachineOfflineService>();
            offline.SynchronizedParameterFragment = ParameterFragment.Configuration;
            offline.ReadConfiguration(robot.GetService<IMachineDataService>(), robot.GetService<IMachineMaintenanceService>());
            configuration.MachineData = OfflineControlConfiguration.SaveMachineDataToArray(offline);
            return Wire(new UserControlDataPacket(configuration) { ExchangeStateInternal = ExchangeMode.ResultRequest });
        }

        public static UserControlDataPacket Wire(UserControlDataPacket packet)
        {
            return UserControlDataPacket.FromByteArray(packet.ToByteArray());
        }

        /// <summary>
        /// A collector package of (key, data) rows as a collector's PackAndClear gives it to an
        /// in-process host.
        /// </summary>
        public static ControlCollectorDataPackage Collected(params object[] keysAndData)
        {
            var rows = Enumerable.Range(0, keysAndData.Length / 2).Select(i => new ControlDataCollectorRow(keysAndData[2 * i], keysAndData[2 * i + 1]));
            return new ControlCollectorDataPackage(rows);
        }

        /// <summary>
        /// Waits for the controls' collector processors, which work on a task of their own.
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
        }
    }
}
