using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// A service factory that provides the services registered with it and, after them, the services of the
	/// factories registered with it (in the order of registration).
	/// </summary>
	public abstract class ServiceFactoryBase : IServiceFactory
	{
		private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
		private readonly List<IServiceFactory> factories = new List<IServiceFactory>();

		public T GetService<T>()
		{
			object service = GetService(typeof(T));
			return service == null ? default(T) : (T)service;
		}

		public object GetService(Type serviceType)
		{
			if (serviceType == null)
			{
				throw new ArgumentNullException("serviceType");
			}
			IServiceFactory[] innerFactories;
			lock (services)
			{
				object service;
				if (services.TryGetValue(serviceType, out service))
				{
					return service;
				}
				innerFactories = factories.ToArray();
			}
			foreach (var factory in innerFactories)
			{
				object service = factory.GetService(serviceType);
				if (service != null)
				{
					return service;
				}
			}
			return null;
		}

		/// <summary>
		/// Registers the implementation of a service; it replaces an implementation registered before and takes
		/// precedence over the services of the registered factories.
		/// </summary>
		/// <param name="serviceType">The service interface.</param>
		/// <param name="implementation">The object implementing the service.</param>
		protected void RegisterService(Type serviceType, object implementation)
		{
			if (serviceType == null)
			{
				throw new ArgumentNullException("serviceType");
			}
			if (implementation == null)
			{
				throw new ArgumentNullException("implementation");
			}
			if (!serviceType.IsInstanceOfType(implementation))
			{
				throw new ArgumentException(string.Format("The implementation does not implement {0}.", serviceType.Name), "implementation");
			}
			lock (services)
			{
				services[serviceType] = implementation;
			}
		}

		/// <summary>
		/// Registers a factory whose services are provided after the services registered with this factory.
		/// </summary>
		/// <param name="factory">The factory providing the services.</param>
		protected void RegisterFactory(IServiceFactory factory)
		{
			if (factory == null)
			{
				throw new ArgumentNullException("factory");
			}
			lock (services)
			{
				factories.Add(factory);
			}
		}
	}
}
