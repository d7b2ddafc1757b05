using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;
using NLog;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    /// <summary>
    /// Keeps the locks that the clients (data systems) reserve on the scheduler and the role each of them
    /// took with its lock (the description it gave, e.g. the name of its chromatography system). In the
    /// access mode <see cref="SchedulerAccessMode.Exclusive"/> only one client can hold a lock; in the other
    /// modes any number of clients can. A client that holds the operation lock of the robot (its
    /// <see cref="RobotResources.Syringe"/> resource) holds the scheduler as well.
    /// </summary>
    public sealed class LockAndRoleManager
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(LockAndRoleManager).FullName);

        private readonly object syncRoot = new object();

        /// <summary>
        /// The clients holding a lock, with the role (description) they gave, in the order they locked.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> locks = new List<KeyValuePair<string, string>>();

        private readonly ISchedulerSettingsProvider settingsProvider;

        private readonly IMachineControlService controlService;

        public LockAndRoleManager(ISchedulerSettingsProvider settingsProvider, IMachineControlService controlService)
        {
            if (settingsProvider == null)
            {
                throw new ArgumentNullException("settingsProvider");
            }

            if (controlService == null)
            {
                throw new ArgumentNullException("controlService");
            }

            this.settingsProvider = settingsProvider;
            this.controlService = controlService;
        }

        /// <summary>
        /// Gets the number of clients that hold a lock.
        /// </summary>
        public int NumberOfReservedLocks
        {
            get
            {
                lock (syncRoot)
                {
                    return locks.Count;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the client can lock: it holds the lock already, or nobody else holds
        /// one while the scheduler is in exclusive mode.
        /// </summary>
        public bool CanLock(string clientId)
        {
            CheckClientId(clientId);
            lock (syncRoot)
            {
                if (HasLock(clientId))
                {
                    return true;
                }

                return settingsProvider.ReadSettings().AccessMode != SchedulerAccessMode.Exclusive || locks.Count == 0;
            }
        }

        /// <summary>
        /// Locks the scheduler for the client, which takes the given description as its role. Locking again
        /// replaces the role. Returns false if the client cannot lock (see <see cref="CanLock"/>).
        /// </summary>
        public bool Lock(string clientId, string cdsDescription)
        {
            CheckClientId(clientId);
            lock (syncRoot)
            {
                if (!CanLock(clientId))
                {
                    logger.Info("Client {0} ({1}) cannot lock the scheduler: it is locked exclusively by {2}.", clientId, cdsDescription, locks[0].Key);
                    return false;
                }

                locks.RemoveAll(entry => entry.Key == clientId);
                locks.Add(new KeyValuePair<string, string>(clientId, cdsDescription ?? string.Empty));
                logger.Info("Client {0} ({1}) locked the scheduler.", clientId, cdsDescription);
                return true;
            }
        }

        /// <summary>
        /// Releases the lock of the client (nothing if it holds none).
        /// </summary>
        public void Unlock(string clientId)
        {
            CheckClientId(clientId);
            lock (syncRoot)
            {
                if (locks.RemoveAll(entry => entry.Key == clientId) > 0)
                {
                    logger.Info("Client {0} unlocked the scheduler.", clientId);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the client holds a lock, or the operation lock of the robot.
        /// </summary>
        public bool HasLock(string clientId)
        {
            lock (syncRoot)
            {
                return locks.Any(entry => entry.Key == clientId) || HoldsOperationLock(clientId);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the client holds the operation lock of the robot: it could lock the
        /// resource now, while another client could not.
        /// </summary>
        private bool HoldsOperationLock(string clientId)
        {
            Guid client;
            if (!Guid.TryParse(clientId, out client) || client == Guid.Empty)
            {
                return false;
            }

            return controlService.CanLockResource(client, RobotResources.Syringe) && !controlService.CanLockResource(Guid.Empty, RobotResources.Syringe);
        }

        /// <summary>
        /// Throws if the client holds no lock.
        /// </summary>
        /// <exception cref="PalAccessDeniedException">The client holds no lock.</exception>
        public void HasLockAndThrowExceptionIfNot(string clientId)
        {
            if (!HasLock(clientId))
            {
                throw new PalAccessDeniedException(string.Format(CultureInfo.InvariantCulture, "The client {0} has not locked the scheduler.", clientId));
            }
        }

        /// <summary>
        /// Throws if another client holds the scheduler exclusively, so the client may not use it.
        /// </summary>
        /// <exception cref="PalAccessDeniedException">Another client holds the scheduler exclusively.</exception>
        public void CheckAccess(string clientId)
        {
            lock (syncRoot)
            {
                if (settingsProvider.ReadSettings().AccessMode == SchedulerAccessMode.Exclusive && locks.Count > 0 && !HasLock(clientId))
                {
                    throw new PalAccessDeniedException(string.Format(CultureInfo.InvariantCulture, "The scheduler is locked exclusively by {0}.", locks[0].Value));
                }
            }
        }

        /// <summary>
        /// Gets the role the client took with its lock.
        /// </summary>
        public bool TryGetAssignedRole(string clientId, out string roleName)
        {
            lock (syncRoot)
            {
                foreach (var entry in locks.Where(entry => entry.Key == clientId))
                {
                    roleName = entry.Value;
                    return true;
                }
            }

            roleName = null;
            return false;
        }

        /// <summary>
        /// Gets the descriptions of the clients holding a lock.
        /// </summary>
        public IEnumerable<string> GetConnectedCds()
        {
            lock (syncRoot)
            {
                return locks.Select(entry => entry.Value).ToList();
            }
        }

        private static void CheckClientId(string clientId)
        {
            if (string.IsNullOrEmpty(clientId))
            {
                throw new ArgumentNullException("clientId");
            }
        }
    }
}
