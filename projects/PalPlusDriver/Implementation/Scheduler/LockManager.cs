/*
 * Tracks which locks a driver client holds on the instrument and gets them through two attached
 * services. The machine control service locks the Syringe resource, and the scheduler
 * administration service takes a scheduler lock. AcquireLock maps the Operation type to the
 * Syringe resource lock and records it in maintenanceLock. It maps the Sample type to the
 * scheduler lock and records it in operationLock. ReleaseLock clears those two flags, and CanLock
 * and IsLocked read them. The public HasMaintenanceLock and HasOperationLock properties are
 * written separately by the lock helpers and by AssureLock, so the two pairs of flags can
 * disagree. Attach must run before CanLock or any lock attempt, because those paths use the
 * services without a null check.
 */
using System;
using System.ServiceModel;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Scheduler;
using Telbezo.Palplus.SampleLibrary;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    internal class LockManager
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(LockManager).FullName);
        /// <summary>
        /// Set by Attach and nulled by Detach; the release helpers return false while it is null.
        /// </summary>
        private IMachineControlService machineControlService;
        /// <summary>
        /// Set by Attach and nulled by Detach; the scheduler helpers skip the call while it is
        /// null.
        /// </summary>
        private ISchedulerAdministrationService schedulerAdministrationService;
        /// <summary>
        /// Holds the result of the last AcquireLock(Operation), so a failed attempt resets it to
        /// false; cleared only by a successful ReleaseLock(Operation).
        /// </summary>
        private bool maintenanceLock;
        /// <summary>
        /// Holds the result of the last AcquireLock(Sample); cleared only by a successful
        /// ReleaseLock(Sample).
        /// </summary>
        private bool operationLock;

        /// <summary>
        /// Written from the Syringe lock result by AcquireMaintenanceLock and AssureLock; no
        /// release path resets it.
        /// </summary>
        internal bool HasMaintenanceLock { get; private set; }

        /// <summary>
        /// Written from the scheduler lock result, and set to false once UnlockScheduler returns
        /// without throwing.
        /// </summary>
        internal bool HasOperationLock { get; private set; }

        // Locking methods:
        // Maintenance lock >= Allow StartCycle calls for actions directly at the resource; but not more;
        //                     No cooperation with Driver
        // Scheduler lock >= Allow SubmitSample; no other kinds of operations will be allowed
        //                   Cooperation with Driver as the driver could register as an observer
        internal void Attach(IMachineControlService machineControlService, ISchedulerAdministrationService schedulerAdministrationService)
        {
            // Both arguments are checked before either is stored, so a null argument leaves the
            // previously attached services unchanged.
            if (machineControlService == null)
            {
                throw new ArgumentNullException("machineControlService");
            }

            if (schedulerAdministrationService == null)
            {
                throw new ArgumentNullException("schedulerAdministrationService");
            }

            this.machineControlService = machineControlService;
            this.schedulerAdministrationService = schedulerAdministrationService;
        }

        /// <summary>
        /// Only drops the service references; the lock flags keep their values and no unlock is
        /// sent.
        /// </summary>
        internal void Detach()
        {
            machineControlService = null;
            schedulerAdministrationService = null;
        }

        // Indicates whether locking the specified object might be possible
        public bool CanLock(PalPlusLockType lockType)
        {
            // Answers from the local flags first and asks a service only when they decide nothing.
            // For example, Operation with maintenanceLock set returns true at once, while
            // Operation with no flags set asks whether ClientId can lock the Syringe.
            switch (lockType)
            {
                case PalPlusLockType.Maintenance:
                    {
                        // Maintenance locks are not allowed when we have a scheduler lock
                        if (operationLock)
                        {
                            return false;
                        }
                        if (maintenanceLock)
                        {
                            return false;
                        }
                        return true;
                    }
                case PalPlusLockType.Operation:
                    {
                        if (operationLock)
                        {
                            return false;
                        }
                        if (maintenanceLock)
                        {
                            return true; // Any implied operation lock is okay
                        }
                        // Requires Attach, because machineControlService is dereferenced without a
                        // null check.
                        return machineControlService.CanLockResource(ClientId, RobotResources.Syringe);
                    }
                case PalPlusLockType.Sample:
                    {
                        if (maintenanceLock)
                        {
                            return false;
                        }
                        if (operationLock)
                        {
                            return true;
                        }

                        // The scheduler service identifies the client by the string form of
                        // ClientId.
                        return schedulerAdministrationService.CanLock(ClientId.ToString());
                    }
                default:
                    // Any other lock type is reported as not lockable.
                    return false;
            }
        }

        // Acquires an exclusive lock (maintenance or operation)
        public bool AcquireLock(PalPlusLockType lockType)
        {
            // This early refusal applies while a conflicting lock is held; otherwise the request
            // goes on to the service.
            if (lockType == PalPlusLockType.Operation && operationLock || lockType == PalPlusLockType.Sample && maintenanceLock)
            {
                return false;
            }

            try
            {
                // Each case assigns the helper's result to its flag before returning it, so the
                // flag always mirrors the last attempt. Any other lock type falls out of the
                // switch and returns false.
                switch (lockType)
                {
                    case PalPlusLockType.Operation:
                        return maintenanceLock = AcquireMaintenanceLock();
                    case PalPlusLockType.Sample:
                        return operationLock = AcquireOperationLock();
                }
            }
            catch (PalException ex)
            {
                // A PalException is logged and turns into a false return; the flags keep their
                // earlier values because the assignment never completed.
                logger.ErrorException("Cannot acquire lock", ex);
            }
            catch (CommunicationException ex)
            {
                // Communication and timeout failures are not reported as false but rethrown as the
                // driver's own exception, keeping the inner exception.
                throw new Exceptions.DriverCommunicationException("Communication error.", ex);
            }
            catch (TimeoutException ex)
            {
                throw new Exceptions.DriverCommunicationException("Communication error.", ex);

            }
            return false;
        }

        /// <summary>
        /// Uses the same type-to-lock mapping as AcquireLock but writes only HasMaintenanceLock and
        /// HasOperationLock. The private flags read by CanLock and IsLocked stay untouched, and
        /// there is no early refusal.
        /// </summary>
        public bool AssureLock(PalPlusLockType lockType)
        {
            try
            {
                switch (lockType)
                {
                    case PalPlusLockType.Operation:
                        return HasMaintenanceLock = LockMaintenance();
                    case PalPlusLockType.Sample:
                        return HasOperationLock = LockScheduler();
                }
            }
            catch (PalException)
            {
                // Ignore
            }
            catch (CommunicationException ex)
            {
                throw new Exceptions.DriverCommunicationException("Communication error.", ex);
            }
            catch (TimeoutException ex)
            {
                throw new Exceptions.DriverCommunicationException("Communication error.", ex);
            }
            return false;
        }

        public bool ReleaseLock(PalPlusLockType lockObject)
        {
            // A release that returns false leaves the flag set, so IsLocked stays true; any other
            // lock type returns false.
            if (lockObject == PalPlusLockType.Operation)
            {
                // A successful release clears only the flag of the lock that was released.
                if (ReleaseMaintenanceLock())
                {
                    maintenanceLock = false;
                    return true;
                }
            }
            else if (lockObject == PalPlusLockType.Sample)
            {
                if (ReleaseOperationLock())
                {
                    operationLock = false;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The results are ignored, so a failed first release does not stop the second.
        /// </summary>
        public void ReleaseLocks()
        {
            // Operation is released before Sample.
            ReleaseLock(PalPlusLockType.Operation);
            ReleaseLock(PalPlusLockType.Sample);
        }

        //if the parameter is 1, always use schedule mode - otherwise use multi CD mode
        public bool LimitNumberOfAllowedCds(int newLimit)
        {
            // Zero or a negative limit throws. Otherwise 1 selects SingleCd, and 2 or more select
            // SingleCdAndRobot.
            if (newLimit < 1)
            {
                throw new ArgumentOutOfRangeException("newLimit");
            }

            try
            {
                schedulerAdministrationService.SetAccessMode(ClientId.ToString(), (newLimit <= 1) ? SchedulerAccessMode.SingleCd : SchedulerAccessMode.SingleCdAndRobot);
                return true;
            }
            catch (PalException)
            {
                // Only a PalException becomes false; other exceptions from the service propagate
                // to the caller.
                return false;
            }
        }

        /// <summary>
        /// LockMaintenance already catches PalException, so this catch only guards the property
        /// assignment path.
        /// </summary>
        private bool AcquireMaintenanceLock()
        {
            try
            {
                return HasMaintenanceLock = LockMaintenance();
            }
            catch (PalException ex)
            {
                logger.ErrorException("Internal error while acquiring a maintenance lock.", ex);
            }
            return false;
        }

        /// <summary>
        /// Returns the scheduler lock result and mirrors it into HasOperationLock.
        /// </summary>
        private bool AcquireOperationLock()
        {
            try
            {
                return HasOperationLock = LockScheduler();
            }
            catch (PalException)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false when detached; otherwise returns the service's answer for the Syringe
        /// resource held under ClientId.
        /// </summary>
        private bool ReleaseMaintenanceLock()
        {
            if (machineControlService == null)
            {
                return false;
            }

            try
            {
                return machineControlService.UnlockResource(ClientId, RobotResources.Syringe);
            }
            catch (PalException)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false when detached. Otherwise it returns the negation of HasOperationLock after
        /// the unlock attempt.
        /// </summary>
        private bool ReleaseOperationLock()
        {
            if (schedulerAdministrationService == null)
            {
                return false;
            }

            try
            {
                UnlockScheduler();
                HasOperationLock = false;
            }
            catch (PalException)
            {
                logger.Error("Unlock operation failed.");
            }
            return !HasOperationLock;
        }

        /// <summary>
        /// Reads only the private flags set through AcquireLock, not HasMaintenanceLock or
        /// HasOperationLock.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                return operationLock || maintenanceLock;
            }
        }

        /// <summary>
        /// Passed as a Guid to machine control calls and as its string form to scheduler calls, so
        /// both services see the same client.
        /// </summary>
        public Guid ClientId { get; set; }

        // Tries to takes an implicit scheduler operation lock
        private bool LockScheduler()
        {
            try
            {
                // The null check is inside the try, so a detached manager simply reports false.
                if (schedulerAdministrationService == null)
                {
                    return false;
                }
                // The lock owner label appends RoleName; a null RoleName leaves just the prefix.
                return schedulerAdministrationService.Lock(ClientId.ToString(), "PALplus Driver " + RoleName);
            }
            catch (CommunicationException ex)
            {
                // All three failure kinds are logged and turned into false, so they never reach
                // the catch blocks in AcquireLock or AssureLock.
                logger.ErrorException("Cannot acquire lock due to communication error.", ex);
            }
            catch (TimeoutException ex)
            {
                logger.ErrorException("Cannot acquire lock due to communication error.", ex);
            }
            catch (PalException ex)
            {
                logger.ErrorException("Lock operation failed.", ex);
            }
            return false;
        }

        // Tries to take an explicit maintenance operation lock
        private bool LockMaintenance()
        {
            try
            {
                // machineControlService is not null-checked here. Timeouts, communication failures
                // and PalExceptions all become false without logging.
                return machineControlService.LockResource(ClientId, RobotResources.Syringe);
            }
            catch (TimeoutException)
            {
                // Ignore
            }
            catch (CommunicationException)
            {
                // Ignore
            }
            catch (PalException)
            {
                // Ignore
            }
            return false;
        }

        /// <summary>
        /// Does nothing when detached and logs a PalException instead of rethrowing it.
        /// Communication and timeout exceptions propagate.
        /// </summary>
        private void UnlockScheduler()
        {
            try
            {
                if (schedulerAdministrationService == null)
                {
                    return;
                }
                schedulerAdministrationService.Unlock(ClientId.ToString());
            }
            catch (PalException ex)
            {
                logger.ErrorException("Unlock operation failed.", ex);
            }
        }

        private string _roleName;
        /// <summary>
        /// Used only to build the owner label sent with the scheduler lock.
        /// </summary>
        internal string RoleName
        {
            get { return _roleName; }
            set { _roleName = value; }
        }
    }
}
