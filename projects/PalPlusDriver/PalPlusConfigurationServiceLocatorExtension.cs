using Telbezo.Palplus.Integration.Driver.Implementation.Configuration;

namespace Telbezo.Palplus.Integration.Driver
{
	/// <summary>
	/// Extension on IServiceLocator that resolves the IPalPlusConfigurationService.
	/// </summary>
	public static class PalPlusConfigurationServiceLocatorExtension
	{
		/// <summary>
		/// Gets a reference to the <see cref="IPalPlusConfigurationService"/> from the given <see cref="IServiceLocator"/>.
		/// </summary>
		/// <param name="locator">The <see cref="IServiceLocator"/> to query.</param>
		public static IPalPlusConfigurationService GetConfigurationService(this IServiceLocator locator)
		{
			return locator.GetService<IPalPlusConfigurationService>();
		}
	}
}
