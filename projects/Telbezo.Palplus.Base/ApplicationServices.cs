using System.Collections.Generic;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// The application services of the process (<see cref="AppEnvironment.Services"/>).
    /// </summary>
    public sealed class ApplicationServices
    {
        private readonly List<IApplicationService> services = new List<IApplicationService>();

        internal ApplicationServices()
        {
        }

        /// <summary>
        /// Registers a service; registering it again has no effect.
        /// </summary>
        public void RegisterService(IApplicationService service)
        {
            lock (services)
            {
                if (!services.Contains(service))
                {
                    services.Add(service);
                }
            }
        }

        /// <summary>
        /// Removes a service from the registry; it is not stopped.
        /// </summary>
        public void UnregisterService(IApplicationService service)
        {
            lock (services)
            {
                services.Remove(service);
            }
        }

        /// <summary>
        /// Starts a service.
        /// </summary>
        public void Start(IApplicationService service)
        {
            service.Start();
        }

        /// <summary>
        /// Stops every registered service that is running, the last registered first.
        /// </summary>
        public void StopAll()
        {
            IApplicationService[] running;
            lock (services)
            {
                running = services.ToArray();
            }
            for (int i = running.Length - 1; i >= 0; i--)
            {
                if (running[i].State == ServiceState.Running)
                {
                    running[i].Stop();
                }
            }
        }
    }
}
