using System;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// Provides the services of a machine (data, control, execution, status, ...).
	/// </summary>
	public interface IServiceFactory
	{
		/// <summary>
		/// Gets the implementation of the service, or null if the factory does not provide it.
		/// </summary>
		/// <typeparam name="T">The service interface.</typeparam>
		T GetService<T>();

		/// <summary>
		/// Gets the implementation of the service, or null if the factory does not provide it.
		/// </summary>
		/// <param name="serviceType">The service interface.</param>
		object GetService(Type serviceType);
	}
}
