using Telbezo.Palplus.Integration.Driver.Direct;

namespace Telbezo.Palplus.Integration.Driver
{
	/// <summary>
	/// Defines extension methods to IServiceLocator to resolve the IPalPlusDirectService
	/// </summary>
	public static class PalPlusDirectServiceExtension
	{
		/// <summary>
		/// Gets a reference to the <see cref="IPalPlusDirectService"/> from the given <see cref="IServiceLocator"/>.
		/// </summary>
		/// <param name="locator">The <see cref="IServiceLocator"/> to query.</param>
		public static IPalPlusDirectService GetDirectExecutionService(this IServiceLocator locator)
		{
			return locator.GetService<IPalPlusDirectService>();
		}
	}
}
