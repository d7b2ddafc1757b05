namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// How the machine is reserved by its clients.
    /// </summary>
    public enum AccessMode
    {
        /// <summary>
        /// All clients may use the machine.
        /// </summary>
        Shared = 0,
        /// <summary>
        /// One client has exclusive access.
        /// </summary>
        Exclusive
    }
}
