using System;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    /// <summary>
    /// One access mode of the driver (scripted/scheduled or direct). The driver connects, polls and
    /// disconnects all its layers together and asks them whether they are busy or processing.
    /// </summary>
    internal abstract class BaseApiLayer : IDisposable
    {
        protected BaseApiLayer(PalPlusDriver driver)
        {
            if (driver == null)
            {
                throw new ArgumentNullException("driver");
            }
            this.Driver = driver;
        }

        /// <summary>
        /// The driver this layer belongs to.
        /// </summary>
        internal PalPlusDriver Driver { get; private set; }

        /// <summary>
        /// Refreshes the busy state from the robot (the driver's keep alive calls it); raises the
        /// driver's status change if asked to.
        /// </summary>
        internal abstract void UpdateBusyState(bool fireDriverStatusChanged);

        internal abstract bool IsBusy { get; }

        internal abstract bool IsProcessing { get; }

        internal abstract bool AllowMaintenanceAccess(bool verifyLock);

        /// <summary>
        /// Takes over what a previous client of the same identity left (its locks).
        /// </summary>
        internal abstract void Recover(Guid previousClientId);

        /// <summary>
        /// Checks the connect arguments before the driver connects; throws to refuse them.
        /// </summary>
        internal abstract void CheckConnect(string host, int port, string role);

        internal abstract void Connect(string host, int port, string role);

        internal abstract void Disconnect();

        public abstract void Dispose();
    }
}
