using Telbezo.Palplus.Integration.Driver.Implementation.Configuration;

namespace Telbezo.Palplus.Integration.Driver
{
	/// <summary>
	/// Extension on IServiceLocator that resolves the offline configuration service.
	/// </summary>
	public static class PalPlusOfflineConfigurationServiceLocatorExtension
	{
		/// <summary>
		/// Gets a reference to the <see cref="IPalPlusOfflineConfigurationService"/> from the given <see cref="IServiceLocator"/>.
		/// </summary>
		/// <param name="locator">The <see cref="IServiceLocator"/> to query.</param>
		public static IPalPlusOfflineConfigurationService GetOfflineConfigurationService(this IServiceLocator locator)
		{
			return locator.GetService<IPalPlusOfflineConfigurationService>();
		}
	}
}
