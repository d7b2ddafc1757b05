using System;
using System.Runtime.ExceptionServices;
using NLog;
using Telbezo.Palplus.Integration.Driver.Direct;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Direct
{
    /// <summary>
    ///     The Driver Direct API Layer handling the Direct Access Mode
    ///     <para>In detach mode the <see cref="IPalPlusDriverService" /> of the <see cref="PalPlusDriver" /> are supported</para>
    /// </summary>
    internal class DirectApiLayer : BaseApiLayer
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The direct layer does no connection handling of its own; Connect, CheckConnect and
        /// Recover are intentionally empty.
        /// </summary>
        public DirectApiLayer(PalPlusDriver driver) : base(driver)
        {
        }

        internal PalPlusDriverDirectService DirectService { get; set; }

        #region Override/Implement BaseApiLayer

        /// <summary>
        ///     Attach to the service events to pass to the <see cref="PalPlusDriver" />
        /// </summary>
        internal void Attach()
        {
            // DirectService must be assigned before Attach, otherwise no status events would reach
            // the driver.
            if (DirectService == null)
            {
                throw new NullReferenceException("DirectService not assigned!");
            }
            DirectService.ExecutingStateChanged += DirectService_IsProcessing; 
        }

        /// <summary>
        /// Every change in the executing state is forwarded as a driver status change.
        /// </summary>
        private void DirectService_IsProcessing(object sender, EventArgs e)
        {
            Driver.FireOnDriverStatusChanged();
        }

        /// <summary>
        ///     Updates the Busy state of the <see cref="PalPlusDriver" />
        /// </summary>
        /// <param name="fireDriverStatusChanged">if set to <c>true</c> [fire driver status changed].</param>
        internal override void UpdateBusyState(bool fireDriverStatusChanged)
        {
        }

        /// <summary>
        ///     Gets a value indicating whether this instance is busy.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is busy; otherwise, <c>false</c>.
        /// </value>
        internal override bool IsBusy
        {
            // The direct layer never reports busy; activity is reported through IsProcessing
            // instead.
            get { return false; }
        }

        /// <summary>
        ///     Gets a value indicating whether this instance is processing.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is processing; otherwise, <c>false</c>.
        /// </value>
        internal override bool IsProcessing
        {
            // Reports false while no DirectService is assigned.
            get { return DirectService == null ? false : DirectService.IsExecutingActivities; }
        }

        /// <summary>
        ///     Determines whether to allow <see cref="PalPlusDriver" /> Maintenance access.
        /// </summary>
        /// <param name="verifyLock">if set to <c>true</c> [verify lock].</param>
        /// <returns>
        ///     <c>true</c> if [allow maintenance access]; otherwise, <c>false</c>.
        /// </returns>
        internal override bool AllowMaintenanceAccess(bool verifyLock)
        {
            // With verifyLock the Specialist lock is requested; otherwise only an existing lock is
            // checked.
            if (verifyLock)
            {
                // DirectService must be assigned here, as it is not null-checked.
                return DirectService.Lock(PalPlusResourceLockType.Specialist);    
            }
            return DirectService.HasLock(PalPlusResourceLockType.Specialist) ? true : false;
        }

        /// <summary>
        ///     Handle Recovery for the <see cref="PalPlusDriver" />.
        /// </summary>
        /// <param name="previousClientId">The previous client identifier.</param>
        internal override void Recover(Guid previousClientId)
        {
        }

        /// <summary>
        ///     Connects the <see cref="PalPlusDriver" /> to with the specified parameters.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="port">The port.</param>
        /// <param name="role">The role.</param>
        internal override void Connect(string host, int port, string role)
        {
        }

        /// <summary>
        ///     Check the <see cref="PalPlusDriver" /> connection
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="port">The port.</param>
        /// <param name="role">The role.</param>
        internal override void CheckConnect(string host, int port, string role)
        {
        }

        /// <summary>
        ///     Cleanly disconnects the <see cref="PalPlusDriver" />.
        /// </summary>
        internal override void Disconnect()
        {
            if (DirectService != null)
            {
                // Disconnect runs before unsubscribing so the state change it causes still reaches
                // the driver.
                DirectService.Disconnect(); 
                DirectService.ExecutingStateChanged -= DirectService_IsProcessing; 
            }
            // Runs even when no DirectService is assigned, and firing is requested so listeners
            // see the disconnected state.
            UpdateBusyState(true);
        }

        public override void Dispose()
        {
            if (DirectService != null)
            {
                // Unsubscribing after Dispose keeps the disposed service from holding this layer
                // alive.
                DirectService.Dispose(); 
                DirectService.ExecutingStateChanged -= DirectService_IsProcessing; 
            }
        }
        #endregion
    }
}
