/*
 * Checks, locks and unlocks robot resources through a machine control service, always on behalf of
 * the single client id given at construction. Lock and unlock requests are serialized on one
 * private object, while the checks run without it. CanAcquireAnyLock combines checks for the
 * resources that are not already flagged in CurrentLocks, a value that callers set. Checks turn a
 * PalException into false, but lock and unlock calls let such errors propagate.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Main
{
    using System;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.PalPlusApi;
    using NLog;

    internal class Locking
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(Locking).FullName);

        /// <summary>
        /// Passed with every service call, so the service attributes locks to this client.
        /// </summary>
        private readonly Guid clientId;

        private readonly IMachineControlService controlService;

        /// <summary>
        /// Synchronization object for lock and unlock requests.
        /// </summary>
        private readonly object syncHandle = new object();

        public Locking(Guid clientId, IMachineControlService controlService)
        {
            if (controlService == null)
            {
                throw new ArgumentNullException("controlService");
            }

            this.clientId = clientId;
            this.controlService = controlService;
        }

        /// <summary>
        /// Holds the resource flags that callers record as held; this class only reads it, in
        /// CanAcquireAnyLock.
        /// </summary>
        internal RobotResources CurrentLocks { get; set; }

        internal bool CheckMaintenanceAccess()
        {
            return this.CheckResourcesInternal(RobotResources.Maintenance);
        }

        internal bool CheckResources(RobotResources resources)
        {
            return this.CheckResourcesInternal(resources);
        }

        /// <summary>
        /// A PalException from the service is reported as "cannot lock" instead of being thrown.
        /// </summary>
        private bool CheckResourcesInternal(RobotResources resources)
        {
            try
            {
                return this.controlService.CanLockResource(this.clientId, resources);
            }
            catch (PalException)
            {
                return false;
            }
        }

        internal bool LockMaintenanceResource()
        {
            // Only one lock or unlock request from this instance reaches the service at a time.
            lock (this.syncHandle)
            {
                bool result = this.controlService.LockResource(this.clientId, RobotResources.Maintenance);
                logger.Trace("Lock Maintenace Mode : {0}", result);
                return result;
            }
        }

        internal bool LockRoboterResource(RobotResources robotResource)
        {
            lock (this.syncHandle)
            {
                bool result = this.controlService.LockResource(this.clientId, robotResource);
                logger.Trace("Lock resource {0} : {1}", robotResource, result);
                return result;
            }
        }

        internal bool UnlockRoboterResource(RobotResources robotResource)
        {
            lock (this.syncHandle)
            {
                bool result = this.controlService.UnlockResource(this.clientId, robotResource);
                logger.Trace("Unlock resource {0} : {1}", robotResource, result);
                return result;
            }
        }

        internal bool UnlockMaintenanceResource()
        {
            lock (this.syncHandle)
            {
                bool result = this.controlService.UnlockResource(this.clientId, RobotResources.Maintenance);
                logger.Trace("Unlock Maintenace Mode : {0}", result);
                return result;
            }
        }

        /// <summary>
        /// Returns true only when every one of Maintenance, RobotArm1 and RobotArm2 that is not
        /// flagged in CurrentLocks can be locked. For example, with CurrentLocks = RobotArm1, only
        /// Maintenance and RobotArm2 are checked. With all three flagged, it returns true without
        /// asking the service.
        /// </summary>
        internal bool CanAcquireAnyLock()
        {
            // The &= operator does not short-circuit, so every check runs even after one has
            // failed.
            bool retVal = true;

            if ((this.CurrentLocks & RobotResources.Maintenance) == 0)
            {
                retVal &= this.CheckMaintenanceAccess();
            }

            if ((this.CurrentLocks & RobotResources.RobotArm1) == 0)
            {
                retVal &= this.CheckResourcesInternal(RobotResources.RobotArm1);
            }

            if ((this.CurrentLocks & RobotResources.RobotArm2) == 0)
            {
                retVal &= this.CheckResourcesInternal(RobotResources.RobotArm2);
            }

            return retVal;
        }
    }
}
