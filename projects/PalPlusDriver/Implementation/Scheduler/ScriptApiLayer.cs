using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Scheduler;
using Telbezo.Palplus.Scheduler.DtoImplementation;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    /// <summary>
    ///     The Driver Script API Layer handling the scripted (scheduled) access mode: the stored
    ///     methods, the locks and the jobs that run on the robot's scheduler.
    /// </summary>
    internal class ScriptApiLayer : BaseApiLayer
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private ISampleExecutionService executionService;
        private bool busy;

        public ScriptApiLayer(PalPlusDriver driver, IEnumerable<IScriptExtensionProvider> scriptExtensions) : base(driver)
        {
            ScriptExtensions = scriptExtensions == null ? new IScriptExtensionProvider[0] : scriptExtensions.Where(extension => extension != null).ToArray();
            MethodStore = new MethodStore();
            JobProcessor = new JobProcessor(driver);
            Locking = new LockManager();
        }

        /// <summary>
        /// The providers of the built-in method scripts.
        /// </summary>
        internal IEnumerable<IScriptExtensionProvider> ScriptExtensions { get; private set; }

        internal MethodStore MethodStore { get; private set; }

        internal JobProcessor JobProcessor { get; private set; }

        internal LockManager Locking { get; private set; }

        /// <summary>
        /// The scheduler service of the driver (assigned by the driver factory).
        /// </summary>
        internal PalPlusDriverScheduledService SchedulerService { get; set; }

        /// <summary>
        /// The given message. The driver keeps what it is handed until the robot emits another
        /// message, so no message that holds only for a while (such as a running sample) is made here.
        /// </summary>
        internal StatusMessage GetStatusMessage(StatusMessage current)
        {
            return current;
        }

        #region Override/Implement BaseApiLayer

        /// <summary>
        ///     Asks the scheduler whether samples of this client are running.
        /// </summary>
        internal override void UpdateBusyState(bool fireDriverStatusChanged)
        {
            var service = executionService;
            bool isBusy = false;
            if (service != null && Driver.IsConnected)
            {
                SampleExecutionStatus status = service.GetSampleExecutionStatus(Driver.ClientId.ToString());
                isBusy = status != null && status.IsRunning;
            }
            busy = isBusy;
            if (fireDriverStatusChanged)
            {
                Driver.FireOnDriverStatusChanged();
            }
        }

        /// <summary>
        ///     True while the scheduler runs samples of this client (as last asked).
        /// </summary>
        internal override bool IsBusy
        {
            get { return busy && executionService != null; }
        }

        /// <summary>
        ///     True while jobs this driver started have not terminated.
        /// </summary>
        internal override bool IsProcessing
        {
            get { return JobProcessor.HasSamplesRunning; }
        }

        /// <summary>
        ///     Maintenance needs the operation lock and no running jobs; with verifyLock the lock is
        ///     requested, otherwise only a held lock is checked.
        /// </summary>
        internal override bool AllowMaintenanceAccess(bool verifyLock)
        {
            if (SchedulerService == null || JobProcessor.HasSamplesRunning)
            {
                return false;
            }
            if (verifyLock)
            {
                return SchedulerService.Lock(PalPlusLockType.Operation);
            }
            return SchedulerService.IsLocked;
        }

        /// <summary>
        ///     Releases the locks a previous client of the same identity left on the robot and its
        ///     scheduler, and forgets its jobs.
        /// </summary>
        internal override void Recover(Guid previousClientId)
        {
            JobProcessor.RecoverState(previousClientId);
            if (previousClientId == Guid.Empty || previousClientId == Driver.ClientId)
            {
                return;
            }

            var previous = new LockManager { ClientId = previousClientId, RoleName = Locking.RoleName };
            try
            {
                previous.Attach(Driver.PalPlusServices.GetService<IMachineControlService>(),
                                Driver.PalPlusServices.GetService<ISchedulerAdministrationService>());
                previous.ReleaseLocks();
            }
            catch (PalException ex)
            {
                logger.Warn("Cannot release the locks of the previous client {0}: {1}", previousClientId, ex.Message);
            }
            catch (CommunicationException ex)
            {
                logger.Warn("Cannot release the locks of the previous client {0}: {1}", previousClientId, ex.Message);
            }
            finally
            {
                previous.Detach();
            }
        }

        /// <summary>
        ///     The script API needs the scheduler's services.
        /// </summary>
        internal override void CheckConnect(string host, int port, string role)
        {
            IServiceFactory services = Driver.PalPlusServices;
            if (services.GetService(typeof(ISampleExecutionService)) == null || services.GetService(typeof(ISchedulerAdministrationService)) == null)
            {
                throw new DriverResourceNotAvaiableException("The scheduler services are not available.");
            }
        }

        /// <summary>
        ///     Attaches the locks and the job processor to the robot's scheduler under this client's
        ///     id and the given role.
        /// </summary>
        internal override void Connect(string host, int port, string role)
        {
            IServiceFactory services = Driver.PalPlusServices;
            executionService = services.GetService<ISampleExecutionService>();

            Locking.ClientId = Driver.ClientId;
            Locking.RoleName = role;
            Locking.Attach(services.GetService<IMachineControlService>(), services.GetService<ISchedulerAdministrationService>());

            MethodStore.GCName = role;

            JobProcessor.ClientId = Driver.ClientId;
            JobProcessor.Role = role;
            JobProcessor.Attach(executionService, services.GetService(typeof(IMachineMaintenanceService)) as IMachineMaintenanceService);
        }

        /// <summary>
        ///     Releases the locks and detaches from the scheduler.
        /// </summary>
        internal override void Disconnect()
        {
            try
            {
                if (SchedulerService != null && SchedulerService.IsLocked && Driver.IsConnected)
                {
                    SchedulerService.Unlock();
                }
                else
                {
                    Locking.ReleaseLocks();
                }
            }
            catch (Exception ex)
            {
                logger.Warn("Cannot release the locks on disconnect: {0}", ex.Message);
            }
            finally
            {
                Locking.Detach();
                JobProcessor.Detach();
                executionService = null;
                busy = false;
            }
            Driver.FireOnDriverStatusChanged();
        }

        public override void Dispose()
        {
            Locking.Detach();
            JobProcessor.Detach();
            JobProcessor.Clear();
            executionService = null;
            if (SchedulerService != null)
            {
                SchedulerService.Dispose();
            }
        }

        #endregion
    }
}
