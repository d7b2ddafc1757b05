namespace Telbezo.Palplus.LocalTerminal.Application.Main.JobExecution
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.Session;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.SampleLibrary;
    using Telbezo.Palplus.Scheduler;
    using Telbezo.Palplus.Scheduler.Implementation;

    using NLog;

    /// <summary>
    /// Erstellt aus einen Satz von JobDaten mehrere SampleDescription-Objekte,
    /// die anschließend dem SampleExecutionService zur Durchführung übergeben werden können.
    /// </summary>
    internal class SampleListProcessor
    {
        #region Static Fields

        private static readonly Logger logger = LogManager.GetLogger(typeof(SampleListProcessor).FullName);
        #endregion

        #region Fields

        private readonly SampleCreator sampleCreator;

        /// <summary>
        ///  Die momentan laufenden Proben und ihr Status.
        /// </summary>
        private readonly Dictionary<string, SampleState> sampleStates;

        private string clientId;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The creator lives as long as this processor, so sample numbering continues across jobs.
        /// </summary>
        public SampleListProcessor()
        {
            this.sampleCreator = new SampleCreator();
            this.sampleStates = new Dictionary<string, SampleState>();
            // A Guid string is never empty, so the checks below never fire.
            this.clientId = Guid.NewGuid().ToString();
        }

        #endregion

        #region Public Properties

        public string ClientId
        {
            get
            {
                return this.clientId;
            }

            // A remote terminal runs its jobs as the client it is connected as.
            set
            {
                this.clientId = value;
            }
        }

        #endregion

        #region Public Methods

        public void OpenSession(IMachineLocalService machineLocalService, string connectionRole)
        {
            if (machineLocalService == null)
            {
                throw new ArgumentNullException("machineLocalService");
            }

            if (string.IsNullOrEmpty(this.clientId))
            {
                throw new ArgumentException("clientId");
            }


            // The client id string is parsed back into a Guid, so it must stay in Guid format.
            machineLocalService.OpenClientSession(new Guid(this.clientId), ClientLocation.Local, connectionRole, "Local Terminal");
        }

        public void CloseSession(IMachineLocalService machineLocalService)
        {
            if (machineLocalService == null)
            {
                throw new ArgumentNullException("machineLocalService");
            }

            if (string.IsNullOrEmpty(this.clientId))
            {
                throw new ArgumentException("clientId");
            }

            machineLocalService.CloseClientSession(new Guid(this.clientId));
        }

        public bool LockScheduler(ISchedulerAdministrationService schedulerAdministrationService)
        {
            // Checked first so that a lock held by another client gives a readable exception
            // rather than a false result from Lock.
            if (!schedulerAdministrationService.CanLock(this.clientId))
            {
                throw new PalResourceNotAvailableException("Cannot proceed.\nThe robot is already locked by another client.");
            }

            return schedulerAdministrationService.Lock(this.clientId, "GC1");
        }

        /// <summary>
        /// Reads the current settings and writes them back with these fields overwritten; any other
        /// field keeps its value.
        /// </summary>
        public void ResetSchedulerSettings(ISchedulerAdministrationService schedulerAdministrationService)
        {
            var ss = schedulerAdministrationService.ReadSchedulerSettings();
            
            ss.BufferTime = 30;
            ss.ResetRobotWhenGoingIdle = true;
            ss.AutomaticResetOnAbort = true;
            ss.AutomaticResetOnError = true;
            ss.ErrorReactionMode = ErrorReaction.StopRobot;
            ss.EnableDebugInExecutionLog = false;
            ss.AccessMode = SchedulerAccessMode.StaticPriority;

            schedulerAdministrationService.WriteSchedulerSettings(clientId, ss);
        }

        public void UnLockScheduler(ISchedulerAdministrationService schedulerAdministrationService)
        {
            schedulerAdministrationService.Unlock(this.clientId);
        }

        /// <summary>
        /// Erzeugt die Proben eines Jobs und übergibt sie zur Ausführung.
        /// </summary>
        /// <param name="sampleExecutionService">
        /// Der Dienst, der die Proben ausführt.
        /// </param>
        /// <param name="job">
        /// Die Daten des Jobs.
        /// </param>
        /// <returns>
        /// Die Ids der übergebenen Proben.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Tritt auf, wenn sampleExecutionService oder job null ist.
        /// </exception>
        public IEnumerable<string> StartSampleExecution(ISampleExecutionService sampleExecutionService, JobData job)
        {
            if (sampleExecutionService == null)
            {
                throw new ArgumentNullException("sampleExecutionService");
            }

            if (job == null)
            {
                throw new ArgumentNullException("job");
            }

            // Creating descriptions advances job.NextSampleIndex even when the service later
            // refuses execution.
            var sampleDescriptions = this.sampleCreator.CreateSampleDescriptions(job);
            var samples = this.sampleCreator.CreateSamples(sampleDescriptions);

            // Iterator method: nothing above runs until the caller enumerates the result. If
            // execution is refused, the result is empty and no sample numbers are used.
            if (sampleExecutionService.CanExecuteSample(this.clientId))
            {
                // Materialized once so the same samples are sent and returned; enumerating again
                // would create new numbers.
                var samplesToExecute = samples.ToList();
                logger.Debug("SampleList with {0} samples sent to robot.", samplesToExecute.Count());

                sampleExecutionService.ExecuteSamples(this.clientId, samplesToExecute, job.IsOverlappable);

                foreach (var sample in samplesToExecute)
                {
                    yield return sample.SampleId;
                }
            }
        }

        /// <summary>
        /// Gibt an, ob Proben ausgeführt werden können.
        /// </summary>
        /// <returns>
        /// True, falls keine Probe läuft.
        /// </returns>
        public bool CanExecuteSamples
        {
            get
            {
                return !this.IsRunnig;
            }
        }

        /// <summary>
        /// Gibt an, ob eine Probe aktuell läuft.
        /// </summary>
        public bool IsRunnig
        {
            get
            {
                // Empty while no sample is running; it only fills through status events, so it
                // stays empty until the first event arrives after submission.
                return this.sampleStates.Any();
            }
        }

        /// <summary>
        /// Aktualisiert das SampleState der laufenden Samples.
        /// </summary>
        /// <param name="e"></param>
        public void UpdateStatus(SampleStateChangedEventArgs e)
        {
            // Events from other clients are ignored.
            if (e.ClientId.Equals(this.clientId))
            {
                // The entry is written first and removed again below, so a final state for an
                // unknown sample leaves no entry behind.
                this.sampleStates[e.SampleId] = e.NewState;
                logger.Debug("SampleId: {0}  -  New Sample State: {1}", e.SampleId, e.NewState);

                // Only these four states count as running; any other state ends tracking of the
                // sample.
                if (e.NewState != SampleState.QueuedForExecution &&
                    e.NewState != SampleState.SelectedForExecution &&
                    e.NewState != SampleState.SampleExecutionReady &&
                    e.NewState != SampleState.SampleExecutionStarted)
                {
                    this.sampleStates.Remove(e.SampleId);
                    logger.Debug("SampleId: {0} removed from dictionary", e.SampleId);
                }
            }
        }

        #endregion
    }
}
