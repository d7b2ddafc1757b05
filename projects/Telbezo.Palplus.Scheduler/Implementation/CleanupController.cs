using System;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.SampleLibrary;
using NLog;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    /// <summary>
    /// Provides an interface for cleanup control to the Scheduler controllers.
    /// </summary>
    public class CleanupController : ICleanupControl
    {
        /// <summary>
        /// The lock is static, so cleanup calls from every controller instance run one at a time,
        /// not just calls on the same instance.
        /// </summary>
        private static readonly object syncObject = new object();
        private static readonly Logger logger = LogManager.GetLogger(typeof(CleanupController).FullName);

        private IMachineLayerAccess MachineAccess { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CleanupController"/> class.
        /// </summary>
        public CleanupController(IMachineLayerAccess machineLayerAccess)
        {
            this.MachineAccess = machineLayerAccess;
        }

        /// <summary>
        /// Performs activities for cleanup after a sample run.
        /// </summary>
        /// <param name="context">A <see cref="ISampleContext"/> object that contains information 
        /// about a sample for which the cleanup is being initiated.</param>
        public void ResetAfterSample(ISampleContext context)
        {
            // Holds the shared lock for the whole cleanup, including the centrifuge wait of up to
            // the 30 second timeout and the arm reset.
            lock (syncObject)
            {
                try
                {
                    // A context is cleaned up only once; the finally block sets this flag even
                    // when the cleanup failed, so a failed attempt is never retried through this
                    // method.
                    if (context.ResetAfterSampleDone)
                    {
                        return;
                    }

                    if (context.Environment.ActivitySession != null)
                    {
                        // The centrifuge must stop mechanically before its emergency shutdown is
                        // reset and the arms are moved.
                        this.WaitForCentrifugeMechanicalStop(context);

                        // The emergency shutdown reset is tried only when the run ended with error
                        // code 9112; any other error or none skips it.
                        if (context.Environment.OccurredException != null && context.Environment.OccurredException.ErrorCodeId == 9112 /* RobotNotSafe */)
                        {
                            this.ResetCentrifugeEmergencyShutdown(context);
                        }

                        // CleaningUp stays true only while the reset activity runs; the finally
                        // block clears it on every path.
                        context.Sample.Batch.CleaningUp = true;
                        this.MachineAccess.EmitStatusMessage(
                            MessagesKeys.Cleanup_ResetRobotArm,
                            context.ClientId,
                            context.ExecutionLogger);
                        logger.Debug(
                            string.Format(@"{0}.ResetAfterSample(): Batch.CleaningUp={1}, Calling MachineLayerAccess.ExecuteActiviy(<ResetAfterSample>)", 
                                context.Sample.SampleId, 
                                context.Sample.Batch.CleaningUp));
                        this.MachineAccess.ExecuteActivity<ResetAfterSample>(
                            context.Environment.ActivitySession);
                    }
                    else
                    {
                        logger.Error("Cannot call ResetAfterSample since Activity Session is null.");
                    }
                }
                catch (PalException palException)
                {
                    // PalExceptions are logged and swallowed, so callers cannot tell a failed
                    // cleanup from a successful one. Exceptions of other types still escape after
                    // the finally block runs.
                    this.HandleException(palException, "Cleanup", "ResetAfterSample", context.ExecutionLogger);
                }
                finally
                {
                    // Runs even when the session was null and nothing was executed, so the context
                    // is still marked as done.
                    context.Sample.Batch.CleaningUp = false;
                    context.ResetAfterSampleDone = true;
                    logger.Debug(
                        string.Format(@"{0}.ResetAfterSample(): Batch.CleaningUp={1}, MachineLayerAccess.ExecuteActiviy(<ResetAfterSample>) Finished", 
                            context.Sample.SampleId, 
                            context.Sample.Batch.CleaningUp));
                }
            }
        }

        private void WaitForCentrifugeMechanicalStop(ISampleContext context)
        {
            // Only the first machine object with the ICentrifuge capability is used; when there is
            // none, the wait is skipped without an error.
            var machineObject =
                MachineAccess.GetMachineObjects(
                    MachineObjectReference.FromCapability("ICentrifuge"),
                    ParameterFragment.AllPersistedParameter,
                    true).
                    FirstOrDefault();

            if (machineObject != null)
            {
                var activity =
                    MachineAccess.GetActivityDescription("WaitForCentrifugeMechanicalStop").Create();
                activity.SetValue("Target", machineObject.GetReference());
                // Timeout passed to the activity as a double, 30.0.
                activity.SetValue("Timeout", 30.0);

                this.MachineAccess.ExecuteActivity(context.Environment.ActivitySession, activity);
            }
        }

        /// <summary>
        /// reset centrifuge emergency shutdown if it is the case
        /// </summary>
        /// <param name="context">scheduling context</param>
        private void ResetCentrifugeEmergencyShutdown(ISampleContext context)
        {
            var machineObject =
                MachineAccess.GetMachineObjects(
                    MachineObjectReference.FromCapability("ICentrifuge"),
                    ParameterFragment.AllPersistedParameter,
                    true).
                    FirstOrDefault();

            if (machineObject != null)
            {
                var activity =
                    MachineAccess.GetActivityDescription("ResetCentrifugeEmergencyShutdownUtility").Create();
                // The parameter name here is "machineObject", while the wait activity uses
                // "Target"; each activity description defines its own names.
                activity.SetValue("machineObject", machineObject.GetReference());
                try
                {
                    this.MachineAccess.ExecuteActivity(context.Environment.ActivitySession, activity);
                }
                catch (PalException pException)
                {
                    //ignore exception if the centrifuge safety was not triggered
                    if (pException.ErrorCodeId != 9110 /*CancelCentrifugeSafetyNotTriggered*/)
                    {
                        throw;
                    }
                }
            }
        }


        /// <summary>
        /// Moves the robot arms to home. For cell controllers that have service chassis or a side entry arm, it also moves them to home. If chassis is present, the service chassis also must be in idle for this activity to succeed.
        /// </summary>
        /// <param name="context">A <see cref="ISampleContext"/> object that contains information 
        /// about a sample for which the cleanup is being initiated.</param>
        public void MoveRobotArmsToHome(ISampleContext context)
        {
            lock (syncObject)
            {
                try
                {
                    // Runs in the sample's existing session rather than opening a new one, so this
                    // needs a context whose ActivitySession is set.
                    this.MachineAccess.ExecuteActivity<MoveToHome>(context.Environment.ActivitySession);
                }
                catch (PalException palException)
                {
                    this.HandleException(palException, "Cleanup", "MoveToHome", context.ExecutionLogger);
                }
            }
        }

        /// <summary>
        /// Resets the robot to perform initial version of the Reset sequence described below. This activity exists to ensure backward compatibility.
        /// </summary>
        public void ResetRobot(ISampleBatch batch)
        {
            lock (syncObject)
            {
                try
                {
                    this.MachineAccess.EmitStatusMessage(MessagesKeys.Cleanup_Reset);
                    // The batch may be null; only the CleaningUp flag depends on it and the reset
                    // runs either way.
                    if (batch != null)
                    {
                        batch.CleaningUp = true;
                    }

                    // Opens its own session on Robot1 under the scheduler client id; the using
                    // block disposes it even when Reset throws.
                    using (var session = this.MachineAccess.BeginActivitySession(MachineAccessHelper.SchedulerClientId, RobotResources.Robot1, "Cleanup"))
                    {
                        logger.Debug(
                            string.Format(@"Reset(): Batch.CleaningUp={0}, MachineLayerAccess.ExecuteActiviy(<Reset>) Called", batch != null && batch.CleaningUp));
                        this.MachineAccess.ExecuteActivity<Reset>(session);
                    }
                }
                catch (PalException palException)
                {
                    // There is no sample context here, so messages go only to the class logger.
                    this.HandleException(palException, "Cleanup", "Reset", null);
                }
                finally
                {
                    if (batch != null)
                    {
                        batch.CleaningUp = false;
                    }

                    logger.Debug(
                        string.Format(@"Reset(): Batch.CleaningUp={0}, MachineLayerAccess.ExecuteActiviy(<Reset>) Finished", batch != null && batch.CleaningUp));
                }
            }
        }

        /// <summary>
        /// The handle exception.
        /// </summary>
        /// <param name="palException">
        /// The pal exception.
        /// </param>
        /// <param name="scopeName">
        /// The scope name.
        /// </param>
        /// <param name="activityName">
        /// The activity name.
        /// </param>
        /// <param name="executionLogger">
        /// The execution logger.
        /// </param>
        private void HandleException(PalException palException, string scopeName, string activityName, SampleLibrary.ILogger executionLogger)
        {
            string message;
            // A missing resource, such as an absent service chassis, is logged as a warning only,
            // and to one logger: the execution logger when given, otherwise the class logger.
            if (palException is PalInvalidResourceException)
            {
                // Some robotic systems do not have the service chassis as such activity might fail if chassis is not present
                message = string.Format(
                        CultureInfo.InvariantCulture,
                        "{0}: Activity '{1}' unavailable.",
                        scopeName,
                        activityName);

                if (executionLogger != null)
                {
                    executionLogger.Warn(message);
                }
                else
                {
                    logger.Warn(message);
                }
            }
            else if (palException is PalAbortActivityException)
            {
                // The activity was aborted; explain why
                message = palException is PalUserAbortActivityException
                    ? string.Format(CultureInfo.InvariantCulture, "{0}: Activity '{1}' aborted by user.", scopeName, activityName)
                    : string.Format(CultureInfo.InvariantCulture, "{0}: Activity '{1}' aborted due to an internal error.", scopeName, activityName);

                logger.ErrorException(message, palException);

                if (executionLogger != null)
                {
                    executionLogger.Error(message, palException);
                }
            }
            else
            {
                // The activity threw an exception and terminated, but we aren't sure how to handle it
                message = string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}: Unexpected PalException while executing activity '{1}'",
                    scopeName,
                    activityName);

                logger.ErrorException(message, palException);

                if (executionLogger != null)
                {
                    executionLogger.Error(message, palException);
                }
            }
        }
    }
}
