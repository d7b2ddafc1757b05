/*
 * Starts a machine host with the small configuration, connects a driver made by DirectFactory to
 * it over loopback, and checks that the configuration service lists two expected modules. The
 * module names are copied into a list before Disconnect, so the assertions only use data gathered
 * while the connection was open.
 */
using System.IO;
using System.Linq;
using Telbezo.Palplus.Integration.Driver;
using Xunit;

namespace PalMachine.Tests
{
    public class DriverTests
    {
        [Fact]
        public void TheDriverConnectsToTheRobotAndReadsItsModules()
        {
            using (var host = new PalMachineHost())
            {
                // The driver always connects to the robot's default port.
                host.Start(64000, Path.Combine(Path.GetDirectoryName(typeof(DriverTests).Assembly.Location), "PalMachine.small.config"));
                // The nested using blocks dispose the driver before the host that serves it.
                using (IPalPlusDriver driver = DirectFactory.CreateDriver("Test"))
                {
                    IRemoteService remote = driver.Services.GetService<IRemoteService>();
                    remote.Connect("127.0.0.1");
                    var names = driver.Services.GetService<IPalPlusConfigurationService>().QueryModules().Select(m => m.Name).ToList();
                    remote.Disconnect();

                    Assert.Contains("RobotArmLeft", names);
                    Assert.Contains("Agitator", names);
                }
            }
        }
    }
}
