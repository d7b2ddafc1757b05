/*
 * Starts and stops the services for one instrument. StartServices builds an instrument manager
 * from the app environment and wraps it in a status service and a virtual-instrument service. When
 * named-pipe or TCP hosting is enabled, it also exposes the virtual-instrument service through one
 * or two WCF hosts. The setters take effect only if called before StartServices, which reads the
 * environment, hosting flags and timer interval only at that point. Any failure while starting
 * calls StopServices, which shuts the instrument down, closes the opened hosts and clears the
 * created objects, so a later StartServices begins afresh.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Brimerel.TriPlusII.Services;
using Brimerel.TriPlusII.DataObjects;
using Brimerel.TriPlusII.Utilities;
using Brimerel.TriPlusII.Instrument;
using Brimerel.TriPlusII.Definitions;

namespace Brimerel.TriPlusII.ServiceServer
{
    public class ServiceHostManager : IServiceHostManager
    {
        /// <summary>
        /// Holds the hosts created by the last StartServices; StopServices clears it so a restart
        /// neither reopens nor duplicates old hosts.
        /// </summary>
        private List<ServiceHost> m_hosts = new List<ServiceHost>();
        private ITriPlusIIStatusService m_instStatusService = null;
        private ITriPlusIIVirtualInstrument m_virInstService = null;
        /// <summary>
        /// Created in StartServices and set back to null in StopServices, so members that use it,
        /// such as SetAuditMessageCallback, need a started manager.
        /// </summary>
        private TriPlusIIInstrumentManager m_instrument = null;
        private AppEnvironment m_appEnvironmentData = null;
        /// <summary>
        /// Named pipes win over TCP when both flags are true; when both are false no host is opened
        /// and callers use the object from GetTriPlusIIVirtualInstrument in-process.
        /// </summary>
        private bool m_isUseNetService = true;
        private bool m_isUseTcpService = false;
        /// <summary>
        /// Handed only to the virtual-instrument service constructor, so a change after
        /// StartServices takes effect on the next start.
        /// </summary>
        private int m_statusTimerInterval = 1000;

        public ServiceHostManager() { }

        public ITriPlusIIVirtualInstrument GetTriPlusIIVirtualInstrument()
        {
            return m_virInstService;
        }

        public void SetAuditMessageCallback(Action<BrimerelLCTriPlusRSHAuditLevel, string> auditMessage)
        {
            // Fails with a null reference if called before StartServices or after StopServices,
            // because the instrument manager exists only between them.
            m_instrument.SetAuditMessageCallback(auditMessage);
        }

        public bool StartServices()
        {
            try
            {
                // A default environment is used when SetAppEnvironment was not called, so InstID
                // can be read below.
                if (m_appEnvironmentData == null)
                {
                    m_appEnvironmentData = new AppEnvironment();
                }

                LogUtility.LogMessage("InstID:" + m_appEnvironmentData.InstID.ToString() + " ServiceHostManager::StartServices()");

                m_instrument = new TriPlusIIInstrumentManager();
                m_instrument.AppEnvironment = m_appEnvironmentData;
                // Each instrument ID gets its own router port: InstID 2 gives 63002.
                m_instrument.RouterPort = 63000 + m_appEnvironmentData.InstID;
                m_instrument.Startup();

                m_instStatusService = new TriPlusIIStatusService(m_instrument);
                m_virInstService = new TriPlusIIVirInstService(m_instrument, m_statusTimerInterval);

                LogUtility.LogMessage("InstID:" + m_appEnvironmentData.InstID.ToString() + " ServiceHostManager::StartServices() - m_isUseNetService = " + m_isUseNetService.ToString() + " m_isUseTcpService = " + m_isUseTcpService.ToString());

                if (m_isUseNetService || m_isUseTcpService)
                {
                    //Standard service
                    string baseAddress = "";
                    string serverHost = "";
                    int tcpPort = 0;

                    if (m_isUseNetService)
                    {
                        // The pipe name ends with the instrument ID, so each instrument on the
                        // machine gets its own endpoint.
                        baseAddress = "net.pipe://localhost/Brimerel.Services.TriPlusII" + m_appEnvironmentData.InstID.ToString();
                    }
                    else
                    {
                        if (m_appEnvironmentData != null && !String.IsNullOrEmpty(m_appEnvironmentData.ServerHost))
                        {
                            serverHost = m_appEnvironmentData.ServerHost;
                        }
                        else
                        {
                            serverHost = Environment.MachineName;
                        }

                        // TCP ports follow the same per-instrument scheme, 1000 below the router
                        // port: InstID 2 gives 62002.
                        tcpPort = 62000 + m_appEnvironmentData.InstID;
                        baseAddress = "net.tcp://" + serverHost + ":" + tcpPort.ToString() + "/Brimerel.Services.TriPlusII";
                    }

                    LogUtility.LogMessage("InstID:" + m_appEnvironmentData.InstID.ToString() + " ServiceHostManager::StartServices() - baseAddress = " + baseAddress);

                    ServiceHost host = ServiceUtility.CreateServiceHost(m_virInstService, baseAddress, typeof(ITriPlusIIVirtualInstrument), "ITriPlusIIVirtualInstrument", m_isUseNetService, true);
                    m_hosts.Add(host);

                    // The second, unsecured TCP host shares the port and service object but uses a
                    // different path, so both can listen together. Mono cannot open two TCP hosts
                    // on one port (its secure endpoint is the unsecured one anyway): it skips it.
                    if (!m_isUseNetService && Type.GetType("Mono.Runtime") == null)
                    {
                        //Security none service for tcp binding
                        baseAddress = "net.tcp://" + serverHost + ":" + tcpPort.ToString() + "/Brimerel.Services.TriPlusII.SecurityNone";

                        LogUtility.LogMessage("InstID:" + m_appEnvironmentData.InstID.ToString() + " ServiceHostManager::StartServices() - baseAddress = " + baseAddress);

                        host = ServiceUtility.CreateServiceHost(m_virInstService, baseAddress, typeof(ITriPlusIIVirtualInstrument), "ITriPlusIIVirtualInstrument", m_isUseNetService, false);
                        m_hosts.Add(host);
                    }

                    //open service
                    foreach (ServiceHost serviceHost in m_hosts)
                    {
                        try
                        {
                            // If any host fails to open, StopServices closes the hosts already
                            // opened and shuts the instrument down before false is returned.
                            serviceHost.Open();
                        }
                        catch (Exception ex)
                        {
                            LogUtility.LogError(ex);

                            StopServices();
                            return false;
                        }
                    }
                }
                else
                {
                    // No endpoint is exposed; the service object stays reachable through
                    // GetTriPlusIIVirtualInstrument.
                    LogUtility.LogMessage("InstID:" + m_appEnvironmentData.InstID.ToString() + " ServiceHostManager::StartServices() - Use TriPlusIIVirInstService directly");
                }
            }
            catch (Exception ex)
            {
                // Errors from instrument startup or host creation end here and are handled the
                // same way as an open failure.
                LogUtility.LogError(ex);

                StopServices();
                return false;
            }

            return true;
        }

        public void StopServices()
        {
            LogUtility.LogMessage("InstID:" + m_appEnvironmentData.InstID.ToString() + " ServiceHostManager::StopServices()");

            if (m_instrument != null)
            {
                // The instrument is shut down before the hosts close, and all references are then
                // dropped, so GetTriPlusIIVirtualInstrument returns null until the next start.
                m_instrument.Shutdown();
            }
            foreach (ServiceHost serviceHost in m_hosts)
            {
                StopWCFService(serviceHost);
            }
            m_hosts.Clear();
            m_instrument = null;
            m_instStatusService = null;
            m_virInstService = null;
        }

        public void SetAppEnvironment(AppEnvironment value)
        {
            m_appEnvironmentData = value;
        }

        public void SetIsUseNetService(bool value)
        {
            m_isUseNetService = value;
        }

        public void SetIsUseTcpService(bool value)
        {
            m_isUseTcpService = value;
        }

        public void SetStatusTimerInterval(int value)
        {
            m_statusTimerInterval = value;
        }

        private void StopWCFService(ServiceHost serviceHost)
        {
            try
            {
                // Disposes the hosted service object when it supports IDisposable, then closes the
                // host only if it reached Opened; errors are logged, so one failing host does not
                // stop the loop in StopServices.
                if (serviceHost.SingletonInstance is IDisposable)
                {
                    (serviceHost.SingletonInstance as IDisposable).Dispose();
                }

                if (serviceHost != null && serviceHost.State == CommunicationState.Opened)
                {
                    serviceHost.Close();
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
        }
    }
}
