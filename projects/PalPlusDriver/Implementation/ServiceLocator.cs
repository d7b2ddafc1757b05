/*
 * Keeps a name-keyed registry of services for one driver. Entries are registered and looked up
 * either by contract name or by a Type whose simple Name becomes the key. A stored Type is
 * instantiated on each lookup, while any other object is returned as the shared instance. Dispose
 * releases stored instances that implement IDisposable.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Integration.Driver.Exceptions;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    internal class ServiceLocator : IServiceLocator, IDisposable
    {
        private readonly IPalPlusDriver driver;
        private readonly Dictionary<string, object> services = new Dictionary<string, object>();

        internal ServiceLocator(IPalPlusDriver driver)
        {
            this.driver = driver;
        }

        /// <summary>
        /// Registration needs a non-null driver and a name not used before; a duplicate name throws
        /// instead of replacing the entry.
        /// </summary>
        internal void RegisterService(string serviceContractName, object serviceImplementation)
        {
            if (this.driver == null)
            {
                throw new DriverException("The Service Locator is not properly initialized. The Driver is null");
            }

            if (this.services.ContainsKey(serviceContractName))
            {
                throw new DriverException(string.Format("A Service with the name {0} is already registred!", serviceContractName));
            }

            this.services[serviceContractName] = serviceImplementation;
        }

        internal void RegisterService(Type serviceContract, object serviceImplementation)
        {
            // Only Type.Name is used, so two contracts with the same simple name in different
            // namespaces collide and the second registration throws.
            RegisterService(serviceContract.Name, serviceImplementation);
        }

        public object GetService(string serviceContractName)
        {
            object service = null;

            if (this.services.TryGetValue(serviceContractName, out service))
            {
                if (service is Type)
                {
                    // A Type registered as the implementation produces a new instance through its
                    // parameterless constructor on every call. The locator keeps no reference to
                    // that instance, so Dispose never reaches it.
                    service = Activator.CreateInstance((Type)service);
                }
                return service;
            }
            // Unknown names give null instead of throwing.
            return null;
        }

        public bool HasService(string serviceContractName)
        {
            return services.ContainsKey(serviceContractName);
        }

        public bool HasService(Type serviceContract)
        {
            return services.ContainsKey(serviceContract.Name);
        }

        public object GetService(Type serviceContract)
        {
            return GetService(serviceContract.Name);
        }

        public T GetService<T>()
        {
            return (T)GetService(typeof(T).Name);
        }

        public void Dispose()
        {
            foreach (KeyValuePair<string, object> pair in this.services)
            {
                IDisposable disposable = pair.Value as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

    }
}
