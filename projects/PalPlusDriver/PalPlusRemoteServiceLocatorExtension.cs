namespace Telbezo.Palplus.Integration.Driver
{
    /// <summary>
    /// An extension method for the ServiceLocator class that returns
    /// the IRemoteService object.
    /// </summary>
    public static class PalPlusRemoteServiceLocatorExtension
    {
        /// <summary>
        /// A convienence method for the ServiceLocater class that returns the loaded IRemoteService object.
        /// </summary>
        /// <returns>
        /// A reference to the loaded IRemoteService.
        /// </returns>
        public static IRemoteService GetRemoteService(this IServiceLocator locator)
        {
            // Returns whatever the locator's GetService gives for IRemoteService; this method adds
            // no check of its own.
            return locator.GetService<IRemoteService>();
        }
    }
}
