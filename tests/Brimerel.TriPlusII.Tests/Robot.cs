using System;
using System.IO;
using PalMachine;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.PalPlusApi;

namespace Brimerel.TriPlusII.Tests
{
    /// <summary>The robot stand-in with its full configuration, on the driver's default port (tests run in their own network namespace).</summary>
    internal sealed class Robot : IDisposable
    {
        private readonly PalMachineHost m_Host = new PalMachineHost();
        private IPalPlusDriver m_Driver;

        public Robot()
        {
            m_Host.Start(64000, Path.Combine(Path.GetDirectoryName(typeof(Robot).Assembly.Location), "PalMachine.config"));
        }

        /// <summary>The robot's own services (what the stand-in serves).</summary>
        public IServiceFactory Machine
        {
            get { return m_Host.Robot; }
        }

        /// <summary>A Telbezo driver connected to the stand-in, as the partner's instrument manager creates it.</summary>
        public IPalPlusDriver ConnectDriver()
        {
            m_Driver = ScriptingFactory.CreateDriver("Brimerel.TriPlusII.Tests");
            m_Driver.Services.GetService<IRemoteService>().Connect("127.0.0.1", ClientRole.LC1);
            return m_Driver;
        }

        public void Dispose()
        {
            if (m_Driver != null)
            {
                m_Driver.Services.GetService<IRemoteService>().Disconnect();
                m_Driver.Dispose();
            }
            m_Host.Dispose();
        }
    }
}
