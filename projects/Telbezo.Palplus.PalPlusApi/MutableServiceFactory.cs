using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// A service factory whose service implementations can be registered at runtime.
	/// </summary>
	public class MutableServiceFactory : ServiceFactoryBase
	{
		/// <summary>
		/// Initializes a new instance of the MutableServiceFactory class.
		/// </summary>
		public MutableServiceFactory()
		{
		}


		/// <summary>
		/// Initializes a new instance of the MutableServiceFactory class, and registers all services from the specified service factory.
		/// </summary>
		/// <param name="sourceFactory">The service factory providing the services to register.</param>
		public MutableServiceFactory(IServiceFactory sourceFactory)
		{
			// Copies all services of the source factory at construction time.
			RegisterFactory(sourceFactory);
		}

		/// <summary>
		/// Registers the specified service implementation for the specified service.
		/// </summary>
		/// <typeparam name="T">The type of service to register an implementation for.</typeparam>
		/// <param name="implementation">The type implementing the specified service.</param>
		public void RegisterService<T>(IService implementation)
		{
			// T is used only for its type; this gives the same result as the Type overload.
			base.RegisterService(typeof(T), implementation);
		}

		/// <summary>
		/// Registers the specified service implementation for the specified service.
		/// </summary>
		/// <param name="serviceType">The service to register an implementation for.</param>
		/// <param name="implementation">The type implementing the specified service.</param>
		public void RegisterService(Type serviceType, IService implementation)
		{
			base.RegisterService(serviceType, implementation);
		}
	}
}
