/*
 * Holds the scheduler settings of the offline scheduler service, which keeps one instance for its
 * lifetime, puts it into each sample context during timing calculation and copies client-written
 * values into it. The constructor fills the defaults, and the script syntax version and maximum
 * script size can only be set there.
 */
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Scheduler.Remote;

namespace Telbezo.Palplus.Scheduler.Remote
{
    internal class DefaultOfflineSchedulerSettings : ISchedulerSettings
    {
        public int BufferTime { get; set; }

        public SchedulerAccessMode AccessMode { get; set; }

        public bool ResetRobotWhenGoingIdle { get; set; }

        public bool TemporarySuppressResetRobot { get; set; }

        public bool AutomaticResetOnAbort { get; set; }

        public bool AutomaticResetOnError { get; set; }

        public ErrorReaction ErrorReactionMode { get; set; }

        public string ScriptSyntaxVersion { get; private set; }

        public long MaximumScriptSize { get; private set; }

        public bool EnableDebugInExecutionLog { get; set; }

        public bool DisableTerminalStopDuringRun { get; set; }

        internal DefaultOfflineSchedulerSettings()
        {
            this.BufferTime = 0;
            this.AccessMode = SchedulerAccessMode.Manual;
            this.ResetRobotWhenGoingIdle = true;
            this.AutomaticResetOnAbort = true;
            this.TemporarySuppressResetRobot = false;
            this.AutomaticResetOnError = true;
            this.ErrorReactionMode = ErrorReaction.StopExecution;
            this.ScriptSyntaxVersion = "0.1";
            // Reads the constant of OfflineSchedulerService, so changing that constant changes the
            // size reported through ReadSchedulerSettings.
            this.MaximumScriptSize = OfflineSchedulerService.MaximumScriptSizeOffline;
        }
    }
}
