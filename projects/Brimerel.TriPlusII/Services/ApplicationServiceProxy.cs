/*
 * Forwards application-level commands (start and stop services, set the environment, exit) to an
 * IApplicationService endpoint. Each operation has two overloads: one takes a channel factory, and
 * a parameterless one delegates to it with m_ChannelFactory. That factory is built once per proxy
 * instance for ServiceDefinitions.ApplicationService_Address. Every call goes through
 * ServiceProxyUtility.UseChannelFactory with the same 300-second timeout and a lambda that invokes
 * the matching contract operation, so any service return value has to be carried out of the
 * lambda.
 */
using System;
using System.ServiceModel;
using Brimerel.TriPlusII.Utilities;

namespace Brimerel.TriPlusII.Services
{
    /// <summary>
    /// ApplicationServiceProxy
    /// </summary>
    public class ApplicationServiceProxy
    {
        /// <summary>
        /// ChannelFactory
        /// </summary>
        public ChannelFactory<IApplicationService> m_ChannelFactory =
            ServiceUtility.CreateChannelFactory<IApplicationService>(ServiceDefinitions.ApplicationService_Address, null, new TimeSpan(0, 0, 300), true, true);

        /// <summary>
        /// Timeout handed to every UseChannelFactory call; 300 seconds is five minutes, the same
        /// value used when m_ChannelFactory is created.
        /// </summary>
        private readonly TimeSpan m_TimeOut = new TimeSpan(0, 0, 300);

        private readonly ServiceProxyUtility ServiceProxyUtility = new ServiceProxyUtility();

        /// <summary>
        /// StartServices
        /// </summary>
        /// <returns>returns</returns>
        public bool StartServices(ChannelFactory<IApplicationService> channelFactory)
        {
            var retValue = false;
            // retValue is captured by the lambda, so it keeps its initial false if
            // UseChannelFactory never runs the delegate.
            ServiceProxyUtility.UseChannelFactory(channelFactory, m_TimeOut, service => { retValue = service.StartServices(); });
            return retValue;
        }

        /// <summary>
        /// StopServices
        /// </summary>
        public void StopServices(ChannelFactory<IApplicationService> channelFactory)
        {
            ServiceProxyUtility.UseChannelFactory(channelFactory, m_TimeOut, service => { service.StopServices(); });
        }

        /// <summary>
        /// SetAppEnvironment
        /// </summary>
        /// <param name="value">value</param>
        public void SetAppEnvironment(ChannelFactory<IApplicationService> channelFactory, DataObjects.AppEnvironment value, ref bool result)
        {
            // result takes the return value of UseChannelFactory, not anything from the service,
            // because the lambda keeps nothing from SetAppEnvironment.
            result = ServiceProxyUtility.UseChannelFactory(channelFactory, m_TimeOut, service => { service.SetAppEnvironment(value); });
        }

        /// <summary>
        /// Exit
        /// </summary>
        public void Exit(ChannelFactory<IApplicationService> channelFactory)
        {
            ServiceProxyUtility.UseChannelFactory(channelFactory, m_TimeOut, service => { service.Exit(); });
        }

        /// <summary>
        /// StartServices
        /// </summary>
        /// <returns>returns</returns>
        public bool StartServices()
        {
            return StartServices(m_ChannelFactory);
        }

        /// <summary>
        /// StopServices
        /// </summary>
        public void StopServices()
        {
            StopServices(m_ChannelFactory);
        }

        /// <summary>
        /// SetAppEnvironment
        /// </summary>
        /// <param name="value">value</param>
        public void SetAppEnvironment(DataObjects.AppEnvironment value, ref bool result)
        {
            SetAppEnvironment(m_ChannelFactory, value, ref result);
        }

        /// <summary>
        /// Exit
        /// </summary>
        public void Exit()
        {
            Exit(m_ChannelFactory);
        }
    }
}
