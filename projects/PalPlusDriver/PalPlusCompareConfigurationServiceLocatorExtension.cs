/*
 * Lets callers fetch the compare-configuration service from any service locator with a single
 * extension call.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Configuration;

namespace Telbezo.Palplus.Integration.Driver
{
	public static class PalPlusCompareConfigurationServiceLocatorExtension
	{
		public static IPalPlusCompareConfigurationService GetCompareConfigurationService(this IServiceLocator locator)
		{
			// The locator's result is returned unchecked.
			return locator.GetService<IPalPlusCompareConfigurationService>();
		}
	}
}
