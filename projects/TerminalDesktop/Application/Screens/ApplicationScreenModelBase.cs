using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using NLog;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Base for terminal screen models. Wires the back, home, cancel-editing and stop buttons, and
    /// wraps controller calls for robot-arm locking, maintenance and teaching modes so that a
    /// missing controller gives false or no action rather than a call on null.
    /// </summary>
    public abstract class ApplicationScreenModelBase : AbstractScreenModel
    {
        #region Fields

        /// <summary>
        /// Property name raised with PropertyChanged when CanBeEdited changes; sub-screens raise
        /// the same name.
        /// </summary>
        public const string CanBeEditedChanged = "CanBeEdited";

        private static readonly Logger logger = LogManager.GetLogger(typeof(ApplicationScreenModelBase).FullName);      
      
        private bool canBeEdited = true;

        private ActivityFactory activityFactory;

        private IUserAction backUserAction;
        private IUserAction homeUserAction;
        private IUserAction cancelEditingUserAction;
        private IUserAction stopUserAction;
        #endregion

        #region Protected Methods1

        protected abstract void HandleScreenShown(object sender, EventArgs e);

        protected abstract void HandleScreenActivated(object sender, EventArgs e);

        protected abstract void HandleScreenDeactivated(object sender, EventArgs e);

        protected abstract void HandleScreenCreated(object sender, EventArgs e);

        #endregion

        #region Public Method

        /// <summary>
        /// Created on first read from the controller's data service and kept after that. It stays
        /// null while no controller is assigned.
        /// </summary>
        public ActivityFactory ActivityFactory
        {
            get
            {
                if (activityFactory == null && Controller != null)
                {
                    activityFactory = new ActivityFactory(Controller.MachineServices.DataService);
                }
                return activityFactory;
            }
        }

        /// <summary>
        /// Gets the current activity task scheduler used
        /// to execute the activity task on parallel.
        /// </summary>
        public virtual ActivityTaskScheduler GetAppropriateExecutor(IRobotArmModel robotArmModel)
        {            
            // Unlike most members here, this throws when there is no controller instead of
            // returning a default.
            if (Controller == null)
            {
                throw new PalIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Class '{0}': No Controller assigned!",
                    GetType().Name));
            }
            return Controller.GetAppropriateExecutor(robotArmModel);            
        }

        /// <summary>
        /// Determines whether is running utility actvity
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is utility activity running; otherwise, <c>false</c>.
        /// </value>
        public bool IsUtilityActivityRunning
        {
            get
            {
                var controller = Controller;
                return controller != null && controller.IsRunningActivities;
            }
        }

        /// <summary>
        /// Determines whether is running blocking actvity
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is blocking activity running; otherwise, <c>false</c>.
        /// </value>
        private bool IsRunningBlockingActivities
        {
            get
            {
                return false;
            }
        }

        public virtual void AbortTasks()
        {
        }              

        #endregion

        /// <summary>
        /// Gets the controller.
        /// </summary>
        /// <value>
        /// The controller.
        /// </value>
        public new TerminalController Controller
        {
            get
            {
                // Null when the assigned controller is not a TerminalController, so callers check
                // for null rather than for a failed cast.
                return base.Controller as TerminalController;
            }
            set
            {
                base.Controller = value;
            }
        }

        /// <summary>
        /// Binds to new controller
        /// </summary>
        /// <param name="oldController">Old controller</param>
        /// <param name="newController">New controller</param>
        protected override void BindController(ControllerBase oldController, ControllerBase newController)
        {
            // Rebinding the same controller must not create new user actions or touch the event
            // handlers.
            if (oldController == newController)
            {
                return;
            }

            if (newController != null)
            {
                this.ScreenCreated += HandleScreenCreated;
                this.ScreenActivated += HandleScreenActivated;
                this.ScreenShown += HandleScreenShown;
                this.ScreenDeactivated += HandleScreenDeactivated;
                // Each bind to a non-null controller replaces the four user actions with new
                // instances.
                this.backUserAction = new GenericUserAction("Back", "Back", this.HandleBackButtonPressed);
                this.homeUserAction = new GenericUserAction("Home", "Home", this.HandleHomeButtonPressed);
                this.cancelEditingUserAction = new GenericUserAction("Cancel", "Cancel", this.HandleCancelEditingRequested);
                this.stopUserAction = new GenericUserAction("Stop", "Stop", this.HandleStopButtonPressed);
            }
            if (oldController != null)
            {
                this.ScreenCreated -= HandleScreenCreated;
                this.ScreenActivated -= HandleScreenActivated;
                this.ScreenShown -= HandleScreenShown;
                this.ScreenDeactivated -= HandleScreenDeactivated;
            }
        }

        /// <summary>
        /// Gets the back user action.
        /// </summary>
        /// <value>The back user action.</value>
        public override IUserAction BackUserAction
        {
            get
            {
                return this.backUserAction;
            }
        }

        /// <summary>
        /// Gets the home user action.
        /// </summary>
        /// <value>The home user action.</value>
        public override IUserAction HomeUserAction
        {
            get
            {
                return this.homeUserAction;
            }
        }

        /// <summary>
        /// Gets the cancel editing user action.
        /// </summary>
        /// <value>The cancel editing user action.</value>
        public override IUserAction CancelEditingUserAction
        {
            get
            {
                return this.cancelEditingUserAction;
            }
        }

        /// <summary>
        /// Gets the stop user action.
        /// </summary>
        /// <value>The stop user action.</value>
        public override IUserAction StopUserAction
        {
            get
            {
                return this.stopUserAction;
            }
        }

        public PalMachineServices MachineServices
        {
            get
            {
                var controller = this.Controller;
                return controller == null ? null : controller.MachineServices;
            }
        }

        /// <summary>
        /// Handles the event when the back button is pressed. Shows the previous screen.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            if (this.CanExitScreen)
            {
                this.Controller.ActivatePreviousScreen();
            }
        }

        public virtual bool CanBeEdited
        {
            get
            {
                return this.canBeEdited;
            }
            set
            {
                // Events fire only on an actual change. OnActionsChanged lets the action bar
                // re-read which buttons are enabled.
                if (this.canBeEdited != value)
                {
                    this.canBeEdited = value;
                    this.OnPropertyChanged(CanBeEditedChanged);
                    this.OnActionsChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Determine if the screen can be exited or not
        /// </summary>
        protected bool CanExitScreen
        {
            get
            {
                return !this.IsRunningBlockingActivities;
            }
        }

        /// <summary>
        /// Handles the event when the home button is pressed. Shows the home screen.
        /// </summary>
        public override void HandleHomeButtonPressed()
        {
            // Order matters: close open actions and cancel editing, release the arms, leave
            // exclusive access, release maintenance, then navigate. Home is shown even if leaving
            // exclusive access fails; those errors are only logged.
            var controller = this.Controller;
            if (controller != null)
            {
                if (!this.CanExitScreen)
                {
                    return;
                }
                
                controller.TerminalShell.CloseActions();
                this.HandleCancelEditingRequested();


                controller.UnlockRoboterResources();           
                //
                // If the user has entered the exclusive mode leave it
                // and set shared access to terminal.                 
                //
                if (controller.MachineState.IsExclusiveAccess)
                {
                    try
                    {
                        // set the activity execution mode ...
                        this.MachineServices.ControlService.EnterActivityExecutionMode(controller.ClientId);
                        this.MachineServices.ControlService.SetSharedAccess(controller.ClientId);                    
                    }
                    catch (PalAccessDeniedException ex)
                    {
                        logger.Error(CultureInfo.InvariantCulture, "Access denied: " + ex.Message);
                    }
                    catch (PalOperationFailedException ex)
                    {
                        logger.Error(CultureInfo.InvariantCulture, "Operation failed: " + ex.Message);
                    }
                    catch (PalInvalidOperationException ex)
                    {
                        logger.Error(CultureInfo.InvariantCulture, "Invalid operation: " + ex.Message);
                    }                                  
                }                                           

                // remove the maintenance resource ...
                controller.UnlockMaintenanceResource();           

                // activate home screen ...
                controller.ActivateHomeScreen();
            }
        }

        /// <summary>
        /// Handles the event when both function buttons are pressed together. Shows the change user role screen.
        /// </summary>
        public override void HandleBothFunctionButtonsPressed()
        {
            // Both function buttons together open the change-user-role screen through a user
            // action, not by activating it directly.
            var controller = this.Controller;
            if (controller != null)
            {
                var action = new GenericActivateScreenUserAction(controller,typeof(ChangeUserRoleScreenView),typeof(ChangeUserRoleScreenModel));
                controller.ExecuteUserAction(action);
            }
        }

        /// <summary>
        /// Handles the event when the edit state shall be cancelled.
        /// </summary>
        public override void HandleCancelEditingRequested() { }

        /// <summary>
        /// Handles the event when stop button is pressed. Aborts the active activites.
        /// </summary>
        public override void HandleStopButtonPressed()
        {
            // Three cases: stop is locked remotely, so only show an info dialog; the machine is
            // idle with no utility activity, so reset the modules; or activities are running, so
            // ask for confirmation and abort. Any other state does nothing.
            var controller = this.Controller;
            if (controller != null)
            {
                try
                {
                    var state = controller.MachineState;
                    // All StopAbort bits must be set for the stop to count as remotely
                    // deactivated.
                    if ((state.LockedResources & PalLockableResources.StopAbort) == PalLockableResources.StopAbort)
                    {
                        ScreenHelper.ShowInfoDialog(controller.TerminalShell,
                        TerminalResources.DialogTitle_RemoteControl,
                        ModelTranslations.FormatMessage(MessagesKeys.MessageStopDeactivated));
                        return;

                    }
                    if (controller.MachineState.IsMachineIdle && !this.IsUtilityActivityRunning)
                    {
                        // With no usable arms (headless) the reset still runs, though nothing
                        // could be locked.
                        if (this.LockRobotArms() || this.IsHeadless())
                        {
                            this.RunResetModulesActivityAndUnlockRobotArmsAsync();
                        }
                    }
                    else if (state.IsActivityExecution)
                    {
                        // Stop button has been pressed ...
                        // try to abort  ...
                        object stopPressed = new object();
                        MessageAction stopMessageAction = null;               
                        using (Timer t = new Timer())
                        {
                            // The dialog closes itself after 10000 ms = 10 s. Any answer other
                            // than Yes, including a null result, leaves the activities running.
                            t.Interval = 10000; // 10 seconds max ...
                            t.Tick += (x, y) =>
                            {
                                controller.TerminalShell.CloseDialog(stopPressed);                               
                            };
                            t.Enabled = true;
                            stopMessageAction = ScreenHelper.ShowConfirmationDialog(
                                         stopPressed,
                                         controller.TerminalShell,
                                         TerminalResources.DialogTitle_ConfirmStop,
                                         ModelTranslations.FormatMessage(MessagesKeys.MessageConfirmAbortActivity),
                                         false);    
                            // Turned off as soon as the dialog returns, so a late tick cannot
                            // close a later dialog with the same key.
                            t.Enabled = false;    
                        }                        
                        if(stopMessageAction != null && stopMessageAction.Action == MessageAction.Yes.Action)
                        {
                            try
                            {
                                // Activities are aborted through the local service; on a remote
                                // service a confirmed Yes aborts only this terminal's jobs.
                                if (controller.MachineServices.IsLocal)
                                {
                                    // stop time monitor to finish all running activity tasks gently...
                                    controller.JobExecutor.IsStopRequested = true;
                                       
                                    // IsStopRequested is set before the abort, so the job executor
                                    // already sees the stop when its tasks are cut off.
                                    controller.MachineServices.LocalService.AbortActivities();
                                }
                                else if (controller.JobExecutor.IsRunning)
                                {
                                    // A remote terminal has no local service: it aborts the samples
                                    // of its running jobs through the scheduler.
                                    controller.JobExecutor.IsStopRequested = true;
                                    controller.MachineServices.SampleExecutionService.AbortMySamples(controller.JobExecutor.ClientId);
                                }
                            }
                            catch (PalOperationFailedException ex)
                            {
                                logger.Error(CultureInfo.InvariantCulture, "Operation failed: " + ex.Message);
                            }
                            catch (PalInvalidOperationException ex)
                            {
                                logger.Error(CultureInfo.InvariantCulture, "Invalid operation: " + ex.Message);
                            }
                        }
                    }
                }
                catch (PalOperationFailedException ex)
                {
                    // Covers failures to read MachineState in any branch. Stop then does nothing
                    // beyond logging.
                    logger.ErrorException("Can not read state description", ex);
                }
            }
        }

        /// <summary>
        /// Set robot arm resource to use Stop button on settings dialogs ..
        /// </summary>
        private bool LockRobotArms()
        {
            // False when there are no arms or the first entry is null; then no lock is requested
            // at all.
            var controller = this.Controller;
            if (controller == null || controller.RobotArmModels == null ||
                !controller.RobotArmModels.Any() || controller.RobotArmModels.ElementAt(0) == null)
                return false;
            return controller.LockRoboterResources(controller.RobotArmModels.ToArray());
        }

        /// <summary>
        /// Circumstance when there are no active robot arm resources 
        /// </summary>
        private bool IsHeadless()
        {
            // True for an empty list as well as an all-null one, so an empty arm list still lets
            // the stop reset run.
            var controller = this.Controller;
            if (controller == null || controller.RobotArmModels == null)
                return false;
            return controller.RobotArmModels.All(m => m == null);
        }

        /// <summary>
        ///Run the reset modules activity in parallel to stop button ...
        /// </summary>
        private void RunResetModulesActivityAndUnlockRobotArmsAsync()
        {
            if (this.Controller == null)
                return;
            try
            {
                // The reset runs on an activity executor, not on the UI thread. Only the
                // continuations use the scheduler captured from the current context on the next
                // line.
                Task activityTask = (Task)ActivityTaskScheduler.CreateActivityTask(this.ActivityFactory.Create<ResetModules>(),
                    CancellationToken.None, TaskCreationOptions.LongRunning);
                
                TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();
                ActivityTaskScheduler executor = this.GetAppropriateExecutor(null);
                // The session must be open before the task starts so status messages have a
                // target. OnTerminate closes it again.
                executor.StartSession("Stop Button");
                activityTask.ContinueWith(new Continuation
                {
                    OnSucceed = task =>
                    {
                        // Status is emitted only while the session still exists.
                        if (executor.ActivitySession != null)
                            executor.ActivitySession.EmitStatusMessage(new StatusMessage(MessagesKeys.ResetModules_succeeded,
                                "Modules were reset due to Stop button"));                            
                    },
                    OnTerminate = task =>
                    {
                        this.EndSessionandAndUnlockRobotArms();
                    },
                    OnFail = task =>
                    {
                        if (executor.ActivitySession != null)
                            executor.ActivitySession.EmitStatusMessage(new StatusMessage(MessagesKeys.ResetModules_failed,
                           "Resetting modules (due to Stop button) failed."));                            
                    }
                }, scheduler);
                activityTask.Start(executor);
            }
            catch (PalException ex)
            {
                logger.ErrorException("An internal error occured: ", ex);
                // A failure before the task starts would otherwise leave the session open and the
                // arms locked.
                this.EndSessionandAndUnlockRobotArms();
            }
        }

        /// <summary>
        /// End session on the activity executer so the same executer can be used
        ///  to unlock the resources
        /// </summary>
        private void EndSessionandAndUnlockRobotArms()
        {
            if (this.Controller == null)
                return;
            try
            {
                // Same GetAppropriateExecutor(null) call as at session start, so the session ends
                // on that executor. It ends before the arms are released.
                this.GetAppropriateExecutor(null).EndSession();                
                this.UnlockRoboterResources();
            }
            catch (PalException ex)
            {
                logger.ErrorException("An internal error occured: ", ex);               
            }
        }

        /// <summary>
        /// Tries to unlock roboter arm resources.
        /// </summary>
        public void UnlockRoboterResources()
        {            
            var controller = this.Controller;
            if (controller != null) 
            {
                try
                {
                    // Lock errors are logged only; callers go on as if the unlock had run.
                    controller.UnlockRoboterResources();
                }
                catch (PalAccessDeniedException ex)
                {
                    logger.Error(CultureInfo.InvariantCulture, "Access denied: " + ex.Message);
                }
                catch (PalOperationFailedException ex)
                {
                    logger.Error(CultureInfo.InvariantCulture, "Operation failed: " + ex.Message);
                }
                catch (PalInvalidOperationException ex)
                {
                    logger.Error(CultureInfo.InvariantCulture, "Invalid operation: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Tries to acquire the maintenance resource.
        /// </summary>
        /// <returns>True, if successful. Otherwise false.</returns>
        public bool StartMaintenanceMode()
        {
            var terminalController = this.Controller;
            // False without a controller; otherwise the controller's result.
            return terminalController != null && terminalController.StartMaintenanceMode();
        }

        /// <summary>
        /// Ends the maintenance mode.
        /// </summary>
        public void EndMaintenanceMode()
        {
            var terminalController = this.Controller;
            if (terminalController != null)
            {
                terminalController.EndMaintenanceMode();
            }
        }              

        public Guid ClientId
        {
            get
            {
                return this.Controller.ClientId;
            }
        }

        /// <summary>
        /// Enable teaching mode in the machine.
        /// </summary>
        /// <returns>true, if successful. Otherwise false.</returns>
        public bool EnterTeachingMode(TeachingMode teachingMode, MachineObjectReference machineObjectReference)
        {
            if (machineObjectReference == null)
            {
                throw new ArgumentNullException("machineObjectReference");
            }
            var terminalController = this.Controller;
            if (terminalController != null)
            {
                try
                {
                    // Operation setup mode is entered first, then teaching is enabled for the
                    // given object. Any PalException is logged and reported as false.
                    terminalController.MachineServices.ControlService.EnterOperationSetupMode(terminalController.ClientId);                   
                    terminalController.MachineServices.ControlService.EnableTeaching(
                        terminalController.ClientId,
                        teachingMode,
                        machineObjectReference);
                    return true;
                }
                catch (PalException ex)
                {
                    logger.Error(CultureInfo.InvariantCulture, "Internal error while enabling teach mode. Exception: " + ex.Message);
                }
            }
            return false;
        }

        /// <summary>
        /// Disable teaching mode in the machine and return to the activity execution mode.
        /// </summary>
        /// <param name="machineObjectReference">The machine object reference which was passed to the EnableTeaching method before.</param>
        /// <returns>true, if successful. Otherwise false.</returns>
        public bool LeaveTeachingMode(MachineObjectReference machineObjectReference)
        {
            if (machineObjectReference == null)
            {
                throw new ArgumentNullException("machineObjectReference");
            }

            var terminalController = this.Controller;
            if (terminalController != null)
            {
                try
                {
                    // Reverse order of EnterTeachingMode: teaching is disabled first, then
                    // activity execution mode is restored.
                    terminalController.MachineServices.ControlService.DisableTeaching(terminalController.ClientId, 
                        machineObjectReference);
                    terminalController.MachineServices.ControlService.EnterActivityExecutionMode(terminalController.ClientId);                  

                    return true;
                }
                catch (PalException ex)
                {
                    logger.Error(CultureInfo.InvariantCulture, "Internal error while disabling teach mode. Exception: " + ex.Message);
                }              
            }
            return false;
        }

        /// <summary>
        /// Lock the robot arm resource to get the exclusive access rights
        /// for editing a hardware (teaching in operation mode)
        /// </summary>
        public bool AcquireResource(IRobotArmModel robotArmModel)
        {
            var terminalController = this.Controller;
            // Locks only the given arm, wrapped in a one-element array.
            return terminalController != null && terminalController.LockRoboterResources(new[] { robotArmModel });
        }

        /// <summary>
        /// Determines whether is machine idle or waiting(in wait state).
        /// </summary>
        public bool IsMachineIdleOrWaiting()
        {
            var terminalController = this.Controller;
            if (terminalController != null)
            {
                try
                {
                    // State read failures are logged and reported as "not idle or waiting".
                    return terminalController.MachineState.IsMachineIdleOrWaiting;
                }
                catch (PalOperationFailedException ex)
                {
                    logger.ErrorException("Can not read state description", ex);
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether is machine idle.
        /// </summary>
        public bool IsMachineIdle()
        {
            var terminalController = this.Controller;
            if (terminalController != null)
            {
                try
                {
                    // State read failures are logged and reported as "not idle".
                    return terminalController.MachineState.IsMachineIdle;
                }
                catch (PalOperationFailedException ex)
                {
                    logger.ErrorException("Can not read state description", ex);
                }
            }
            return false;
        }

        public bool CanChangeConfiguration()
        {
            var terminalController = this.Controller;
            return terminalController != null && terminalController.CheckMaintenanceAccess();
        }

        public bool LockResourceToAccessMachineObjects()
        {            
            var terminalController = this.Controller;
            if (terminalController != null)
            {
                //
                // For Debug versions we don't acquire resources but for release we have to get the 
                // maintenance resource ...
                // 
                if (terminalController.IsDebugVersion)
                    return true;
                return this.StartMaintenanceMode();
            }
            return false;
        }

        public void StopMaintenance()
        {           
            var terminalController = this.Controller;
            if (terminalController != null)
            {
                //
                // For Debug versions we don't acquire any resources so 
                // we don't need to stop the maintenance resource ...
                // 
                if (terminalController.IsDebugVersion)
                    return;                
                
                this.EndMaintenanceMode();
            }
        }

        public virtual void HandleActivityCompleted(object sender, ActivitiesFinishedEventArgs args)
        {
            // Finished activities make the screen editable again.
            this.CanBeEdited = true;
        }

        /// <summary>
        /// Gets the screen model cancellation token.
        /// </summary>
        public override CancellationToken CancellationToken
        {
            get
            {
                // Always None, so nothing this screen model hands out is ever cancelled through
                // this token.
                return CancellationToken.None;
            }
        }
    }
}
