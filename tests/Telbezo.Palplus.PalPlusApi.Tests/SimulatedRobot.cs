/*
 * Creates a simulated offline robot and loads it with PalMachine.small.config, which has to sit
 * beside the test assembly.
 */
using System.IO;
using Telbezo.Palplus.PalPlusApi.Offline;

namespace Telbezo.Palplus.PalPlusApi.Tests
{
    /// <summary>The simulated robot of the factory, loaded with the small test configuration.</summary>
    internal static class SimulatedRobot
    {
        /// <summary>
        /// Each call builds a new factory, so callers never share robot state.
        /// </summary>
        public static IServiceFactory Open()
        {
            IServiceFactory factory = PalPlusMachineServiceFactory.CreateSimulatedOffline();
            string path = Path.Combine(Path.GetDirectoryName(typeof(SimulatedRobot).Assembly.Location), "PalMachine.small.config");
            // The file provider is disposed as soon as the configuration has been read.
            using (var provider = new FilePalPlusDataProvider(path))
            {
                factory.GetService<IMachineOfflineService>().ReadConfiguration(provider);
            }
            return factory;
        }
    }
}
