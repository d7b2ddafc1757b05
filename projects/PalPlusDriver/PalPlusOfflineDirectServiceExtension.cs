using Telbezo.Palplus.Integration.Driver.Direct;

namespace Telbezo.Palplus.Integration.Driver
{
	/// <summary>
	/// Defines extension methods to IServiceLocator to resolve the IPalPlusOfflineDirectService
	/// </summary>
	public static class PalPlusOfflineDirectServiceExtension
	{
		/// <summary>
		/// Gets a reference to the <see cref="IPalPlusOfflineDirectService"/> from the given <see cref="IServiceLocator"/>.
		/// </summary>
		/// <param name="locator">The <see cref="IServiceLocator"/> to query.</param>
		public static IPalPlusOfflineDirectService GetOfflineDirectExecutionService(this IServiceLocator locator)
		{
			// Returns whatever the locator yields for the offline direct service type.
			return locator.GetService<IPalPlusOfflineDirectService>();
		}
	}
}
