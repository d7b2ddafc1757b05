namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Visibility of descriptions, capabilities and parameters.
    /// </summary>
    /// <remarks>
    /// A level is the set of <see cref="VisibilityComponents"/> that may show the item
    /// (<see cref="VisibilityEnumFlagExtension.HasComponent"/>). Each level contains the components of
    /// the lower ones, so the numerically smaller of two levels is the more restrictive one.
    /// </remarks>
    public enum VisibilityLevels
    {
        /// <summary>
        /// Not visible anywhere.
        /// </summary>
        None = 0,
        /// <summary>
        /// Visible to the clients of the robot only (e.g. the terminal's service screens).
        /// </summary>
        Private = VisibilityComponents.Client,
        /// <summary>
        /// Visible to clients for usage and shared settings, not to the integration driver.
        /// </summary>
        Expert = VisibilityComponents.Client | VisibilityComponents.Usage | VisibilityComponents.Shared,
        /// <summary>
        /// Visible everywhere, including the integration driver.
        /// </summary>
        Public = VisibilityComponents.Client | VisibilityComponents.Usage | VisibilityComponents.Shared | VisibilityComponents.Driver
    }
}
