using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.Resources;
using NLog;
using Image = System.Drawing.Image;
using Task = Telbezo.Palplus.PalPlusApi.Task;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Base Class (ViewModel) for a Teach Screen.
    /// </summary>
    /// <remarks>
    /// Layout of servces:
    /// Look at the properties <see cref="TeachScreenModelBase.StartTeachingUserAction"/>
    ///     <see cref="TeachScreenModelBase.PreviousScreenUserAction"/>
    ///     <see cref="TeachScreenModelBase.SkipUserAction"/>
    ///     <see cref="TeachScreenModelBase.ActivateNextScreenUserAction"/>.
    /// </remarks>
    public abstract class TeachScreenModelBase : WorkflowScreenModelBase
    {
        /// <summary>
        /// Event raised when teach point changed.
        /// </summary>
        public const string ActualTeachPointChanged = "ActualTeachPoint";

        /// <summary>
        /// Event raised when table header changed.
        /// </summary>
        public const string ColumnHeaderChanged = "ColumnHeader";

        /// <summary>
        /// Event raised when teaching image changed.
        /// </summary>
        public const string TeachingImageChanged = "TeachPicture";

        /// <summary>
        /// Logger for class <see cref="TeachScreenModelBase"/>.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(TeachScreenModelBase).FullName);

        /// <summary>
        /// Interval for a timer over currently used timer interval in milliseconds.
        /// </summary>
        private const int PositionTimerInterval = 200;

        /// <summary>
        /// Flag indicating, if this screen has been activated.
        /// </summary>
        private volatile bool activated;

        /// <summary>
        /// Stores the current teaching state.
        /// </summary>
        protected volatile TeachingState teachState;

        /// <summary>
        /// Timer used for the currently used teach point.
        /// </summary>
        private Timer updatePositionTimer;

        /// <summary>
        /// Instance of a <see cref="BlockingQueue{Task}"/> that object is used to queue up the pending moves.
        /// </summary>
        private BlockingQueue<Task.Task> pendingMoves;

        /// <summary>
        /// Instance of <see cref="Task.Task"/> that object is used as a background worker to execute the pending moves.
        /// </summary>
        private Task.Task backgroundWorkerTask;

        /// <summary>
        /// Instance of <see cref="Task.Task"/> that represents the pending move, which is currently being executed.
        /// </summary>
        private Task.Task pendingMove;

        /// <summary>
        /// User action instance for activate the next screen.
        /// </summary>
        private readonly IUserAction activateNextScreenUserAction;

        /// <summary>
        /// Object used to synchronize the access to the position timer.
        /// </summary>
        private readonly object syncObject = new object();

        /// <summary>
        /// Stores the teach point to be used.
        /// </summary>
        private Vector teachPoint = Vector.Zero;

        /// <summary>
        /// Stores the actual teach point to be used.
        /// </summary>
        private Vector actualTeachPoint = Vector.Zero;

        /// <summary>
        /// Initializes a new instance of the <see cref="TeachScreenModelBase"/> class.
        /// </summary>
        /// <param name="workflowBase">Base class of the workflow.</param>
        protected TeachScreenModelBase(TeachingWorkflowBase workflowBase)
            : base(workflowBase)
        {
            this.RestoreTeachPoint = Vector.Zero;

            this.StartTeachingUserAction = new GenericUserAction
            {
                Name = "Teach",
                Text = TerminalResources.MenuItem_StartTeaching,
                ActionMethod = () => this.StartTeachingByRobotArm(),
                IsExecutableMethod = () =>
                    this.IsMachineIdleOrWaiting() && !this.IsUtilityActivityRunning && this.TeachState != TeachingState.InRobotArmTeaching && !this.IsInEditMode
            };

            this.PreviousScreenUserAction = new GenericUserAction
            {
                Name = "Previous",
                Text = TerminalResources.MenuItem_Back,
                Group = 2,
                ActionMethod = () => this.ExecutePreviousPage(),
                IsExecutableMethod = () =>
                    this.IsMachineIdleOrWaiting() && !this.IsUtilityActivityRunning && this.TeachState != TeachingState.InRobotArmTeaching && !this.IsInEditMode
            };

            // Skip may be used during either teaching state, so ExecuteSkipPage ends the running
            // teaching itself.
            this.SkipUserAction = new GenericUserAction
            {
                Name = "Skip",
                Text = TerminalResources.MenuItem_Skip,
                Group = 2,
                ActionMethod = () => this.ExecuteSkipPage(),
                IsAvailableMethod = () => this.CanSkip,
                IsExecutableMethod = () =>
                    this.IsMachineIdleOrWaiting() && !this.IsUtilityActivityRunning && !this.IsInEditMode
            };

            // Next is blocked only during fine teaching, so it stays executable while teaching by
            // arm.
            this.activateNextScreenUserAction = new GenericUserAction
            {
                Name = "Next",
                Text = TerminalResources.MenuItem_NextStep,
                ActionMethod = () => this.ExecuteNextPage(),
                IsAvailableMethod = () => true,
                IsExecutableMethod = () =>
                    this.IsMachineIdleOrWaiting() && !this.IsUtilityActivityRunning && this.TeachState != TeachingState.InFineTeaching && !this.IsInEditMode
            };

            // default is false
            this.WaitForTermination = false;
        }

        /// <summary>
        /// Gets or sets the model of the parking station.
        /// </summary>
        /// <value>
        /// The model of the parking station.
        /// </value>
        public virtual ParkStationModel ParkstationModel { get; set; }

        #region Abstract Properties

        /// <summary>
        /// Gets or sets the image that shall be displayed within the teaching screen.
        /// </summary>
        public abstract System.Drawing.Image TeachingImage
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the teaching part which shall have teach point.
        /// </summary>
        public abstract RobotPart TeachingPart
        {
            get;
        }

        #endregion

        #region Abstract Methods

        /// <summary>
        /// Starts teaching with the robot's arm.
        /// </summary>
        public abstract void StartTeachingByRobotArm();

        /// <summary>
        /// Stops teaching with the robot's arm.
        /// </summary>
        /// <param name="save">Specifies whether teach point should be taken or not.</param>
        public abstract void StopTeachingByRobotArm(bool save);

        /// <summary>
        /// Start editing the currently used position.
        /// </summary>
        public abstract void StartEditingPosition();

        /// <summary>
        /// End editing the currently used position.
        /// </summary>
        /// <param name="save">Specifies whether edited position should be taken or not.</param>
        public abstract void EndEditingPosition(bool save);
        #endregion

        /// <summary>
        /// Gets the current teaching state.
        /// </summary>
        /// <value>
        /// The current teaching state.
        /// </value>
        public TeachingState TeachState
        {
            get
            {
                return this.teachState;
            }
        }

        #region VirtualProperties

        /// <summary>
        /// Gets a value indicating whether machine supports a skip action for teaching or not.
        /// </summary>
        protected virtual bool CanSkip
        {
            get { return this.Controller != null && Controller.RobotResources.IsDualHeadRobot; }
        }

        /// <summary>
        /// Gets or sets the value for the teach point to be used.
        /// </summary>
        /// <value>
        /// The teach point to be used.
        /// </value>
        public virtual Vector TeachPoint
        {
            get
            {
                return this.teachPoint;
            }

            set
            {
                // Changes within the vector epsilon are ignored, so 200 ms polling does not raise
                // a property change for sensor noise.
                if (!this.teachPoint.EpsilonEquals(value))
                {
                    this.teachPoint = value;

                    var controller = Controller;
                    if (controller != null)
                    {
                        // The setter can run on the timer or worker thread, so the notification is
                        // marshalled to the UI thread.
                        controller.TerminalShell.RunInUIThread(() => this.OnPropertyChanged(TeachPointChanged));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the value for the actual teach point to be used.
        /// </summary>
        /// <value>
        /// The teach point to be used.
        /// </value>
        public virtual Vector ActualTeachPoint
        {
            get
            {
                return this.actualTeachPoint;
            }

            set
            {
                if (!this.actualTeachPoint.EpsilonEquals(value))
                {
                    this.actualTeachPoint = value;

                    var controller = Controller;
                    if (controller != null)
                    {
                        controller.TerminalShell.RunInUIThread(() => this.OnPropertyChanged(ActualTeachPointChanged));
                    }
                }
            }
        }

        /// <summary>
        /// Gets the unit of the teach point.
        /// </summary>
        public virtual Unit TeachPointUnit
        {
            get { return UnitPool.GetUnit("m"); }
        }

        /// <summary>
        /// Gets or sets the value for the restore teach point.
        /// </summary>
        public virtual Vector RestoreTeachPoint { get; set; }

        /// <summary>
        /// Gets or sets the axis of the position that is currently in editing mode.
        /// </summary>
        public RobotAxis InEditingPositionAxis { get; set; }

        /// <summary>
        /// Gets a value to indicate if the user can execute action to start teaching by hand.
        /// </summary>
        public IUserAction StartTeachingUserAction { get; private set; }

        /// <summary>
        /// Gets a value to indicate if the user can execute action to go back to previous screen.
        /// </summary>
        public IUserAction PreviousScreenUserAction { get; private set; }

        /// <summary>
        /// Gets a value to indicate if the user can skip the current screen.
        /// </summary>
        public virtual IUserAction SkipUserAction { get; private set; }

        /// <summary>
        /// Gets an user action to activate the next screen.
        /// </summary>
        public override IUserAction ActivateNextScreenUserAction => this.activateNextScreenUserAction;

        /// <summary>
        /// Gets or sets a value indicating whether to wait for termination of background workers or not.
        /// </summary>
        protected bool WaitForTermination { get; set; }
        #endregion

        #region CreateUserAction Methods

        /// <summary>
        /// Gets a collection of <see cref="IUserAction"/> representing the actions valid for this screen model.
        /// </summary>
        /// <returns>A collection of <see cref="IUserAction"/>.</returns>
        public IEnumerable<IUserAction> CreateUserActions()
        {
            var actions = new List<IUserAction>();

            // Teach is put in group 1, apart from back and skip, which are in group 2.
            this.StartTeachingUserAction.Group = 1;
            actions.Add(this.StartTeachingUserAction);
            actions.Add(this.SkipUserAction);
            actions.Add(this.PreviousScreenUserAction);

            return actions;
        }
        #endregion

        #region Properties for labeling

        /// <summary>
        /// Gets the label for the column header position.
        /// </summary>
        public string ColumnHeaderPosition
        {
            get { return TerminalResources.ColumnHeader_Position; }
        }

        /// <summary>
        /// Gets the label for the table entry actual teach point.
        /// </summary>
        public string ColumnHeaderActualTeachPoint
        {
            get { return TerminalResources.ColumnHeader_ActualTeachPoint; }
        }

        /// <summary>
        /// Gets the label for the column header needle guide.
        /// </summary>
        public string ColumnHeaderNeedleGuide
        {
            get { return TerminalResources.ColumnHeader_NeedleGuide; }
        }
        #endregion

        /// <summary>
        /// Moves the robot arm to the inserted position.
        /// </summary>
        protected internal void MoveRobotArm()
        {
            var controller = Controller;
            if (controller != null)
            {
                // The axis and teach point are read when the task runs, not when it is created, so
                // a queued move uses the latest values.
                var pendingMove = new Task.Task(() =>
                    {
                        try
                        {
                            Quantity quantity;
                            switch (InEditingPositionAxis)
                            {
                                case RobotAxis.Arm1:
                                    quantity = new Quantity(this.TeachPoint.X, TeachPointUnit.SIUnit);
                                    break;
                                case RobotAxis.Arm2:
                                    quantity = new Quantity(this.TeachPoint.Y, TeachPointUnit.SIUnit);
                                    break;
                                case RobotAxis.Arm3:
                                    quantity = new Quantity(this.TeachPoint.Z, TeachPointUnit.SIUnit);
                                    break;
                                // Any axis other than Arm1 to Arm3, including no axis being
                                // edited, makes the move a no-op.
                                default:
                                    return;
                            }

                            var axis = InEditingPositionAxis;
                            controller.MachineServices.ExecutionService.MoveToPosition(
                                controller.ClientId,
                                RobotArmModel.GetRobotArm().GetReference(),
                                axis,
                                TeachingPart,
                                quantity,
                                true);
                        }
                        catch (PalException ex)
                        {
                            logger.ErrorException("MoveRobotArm failed: ", ex);
                        }
                    },
                    this);

                if (activated)
                {
                    if (WaitForTermination)
                    {
                        // clear queue and wait for last pending move to be finished
                        this.pendingMoves.Clear();
                        // Spin until the background worker reports no move in flight, so the
                        // synchronous move below cannot overlap a queued move still driving the
                        // arm.
                        while (this.pendingMove != null)
                        {
                            Thread.SpinWait(3);
                        }

                        // The move runs on the default scheduler and this call blocks until it
                        // ends, so when WaitForTermination is set the caller sees the arm settled
                        // before returning.
                        pendingMove.Start(TaskScheduler.Default);
                        pendingMove.Wait();
                    }
                    else
                    {
                        // Queued moves are picked up by the worker started in
                        // HandleScreenActivated; while the screen is inactive nothing is queued
                        // and the move is dropped.
                        this.pendingMoves.Enqueue(pendingMove);
                    }
                }
            }
        }

        #region HandlerHandling

        /// <summary>
        /// Handles the screen activated event.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            this.activated = true;

            // create Queue for pending moves which needs to be executed
            this.pendingMoves = new BlockingQueue<Task.Task>();

            this.backgroundWorkerTask = new Task.Task(() =>
                {
                    try
                    {
                        while (this.activated)
                        {
                            // Drain the queue and keep only the newest move: older pending moves
                            // are skipped, so a burst of fine steps sends the arm once to the last
                            // requested position.
                            do
                            {
                                this.pendingMove = this.pendingMoves.Dequeue();
                                // A null entry is the termination marker enqueued by
                                // HandleScreenDeactivated; it ends the worker even if real moves
                                // were queued before it.
                                if (this.pendingMove == null)
                                {
                                    return;
                                }
                            }
                            while (this.pendingMoves.Items.Any());

                            this.pendingMove.Start();
                            this.pendingMove.Wait();

                            // Clearing this field signals MoveRobotArm, which spins on it, that no
                            // move is executing any more.
                            this.pendingMove = null;
                        }
                    }
                    catch (ObjectDisposedException ex)
                    {
                        logger.ErrorException("Queue for pending moves already disposed.", ex);
                    }
                },
                this);

            this.backgroundWorkerTask.Start(TaskScheduler.Default);

            this.TriggerPropertiesChanged();
        }

        /// <summary>
        /// Triggers the properties changed events for all properties.
        /// </summary>
        protected virtual void TriggerPropertiesChanged()
        {
            this.OnPropertyChanged(ColumnHeaderChanged);
            this.OnPropertyChanged(TitleChanged);
            this.OnPropertyChanged(TeachPointChanged);
            this.OnPropertyChanged(TeachingImageChanged);
        }

        /// <summary>
        /// Handles the screen deactivated event.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
            this.activated = false;

            if (this.pendingMoves != null)
            {
                // Add Dummy-pendingMove to signal termination
                this.pendingMoves.Enqueue(null);

                // wait for termination, but at most 2.5 seconds.
                if (this.backgroundWorkerTask != null)
                {
                    // The wait is bounded so a long running move cannot hang deactivation; the
                    // queue is disposed afterwards even if the worker is still busy.
                    this.backgroundWorkerTask.Wait(TimeSpan.FromSeconds(2.5));
                }

                this.pendingMoves.Dispose();
            }
        }

        /// <summary>
        /// Handles the screen created event.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            var controller = Controller;
            if (controller != null)
            {
                if (this.ParkstationModel == null)
                {
                    this.ParkstationModel = controller.ParkStationModel;
                }

                if (RobotArmModel == null)
                {
                    // Single-head robots fall back to the default arm model; a dual-head robot
                    // must have a model assigned before the screen is created.
                    if (!controller.RobotResources.IsDualHeadRobot)
                    {
                        // reload default robot-arm model
                        this.RobotArmModel = controller.DefaultRobotArmModel;
                        this.RobotArmModel.Reload();
                    }
                    else
                    {
                        throw new PalInvalidOperationException(
                            string.Format(CultureInfo.InvariantCulture, "Class '{0}': No robot-arm model assigned!", this.GetType().Name));
                    }
                }

                this.RobotArmModel.RetrieveAxesLimits();
                // The linked token lets a controller-wide cancel also cancel this screen, while
                // cancelling this screen leaves the controller token untouched.
                this.CancellationToken = Task.CancellationTokenSource.CreateLinkedTokenSource(controller.CancellationToken).Token;
            }
        }

        /// <summary>
        /// Handles the event when the user selects cancel editing by key pad.
        /// </summary>
        public override void HandleCancelEditingRequested()
        {
            var controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            // A second cancel while one is pending is ignored.
            if (this.CancellationToken.IsCancellationRequested)
            {
                logger.Debug("Cancellation is pending.");
                return;
            }

            // End running robot arm teaching processes.
            if (this.TeachState == TeachingState.InRobotArmTeaching)
            {
                this.StopTeachingByRobotArm(false);
            }
            else if (this.TeachState == TeachingState.InFineTeaching)
            {
                // Fine teaching moves after this point run synchronously, so closing the workflow
                // does not overlap an arm move.
                this.WaitForTermination = true;
                this.OnPropertyChanged(ParameterEditCancelled);
            }

            // With an activity or message dialog running the workflow is not closed directly;
            // cancelling the token leaves the close to the running operation.
            if (!this.IsUtilityActivityRunning && !controller.IsMessageDialogActive)
            {
                this.CleanupAndCloseWorkflowAsync(true);
                this.OnActionsChanged(EventArgs.Empty);
            }
            else
            {
                this.CancellationToken.Source.Cancel();
            }
        }

        /// <summary>
        /// Handles the event when the user selects the back button.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            var controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            // Back is ignored while an activity runs or a cancel is pending, unlike cancel editing
            // which only checks the pending cancel.
            if (this.IsUtilityActivityRunning || this.CancellationToken.IsCancellationRequested)
            {
                logger.Debug("Activity is running: {0}. Cancellation is pending: {1}.", this.IsUtilityActivityRunning, this.CancellationToken.IsCancellationRequested);
                return;
            }

            if (this.TeachState == TeachingState.InFineTeaching)
            {
                this.WaitForTermination = true;
                this.OnPropertyChanged(ParameterEditCancelled);
            }
            else if (this.TeachState == TeachingState.InRobotArmTeaching)
            {
                this.StopTeachingByRobotArm(false);
            }
            else if (!controller.IsMessageDialogActive)
            {
                this.CleanupAndCloseWorkflowAsync(true);
            }
            else
            {
                this.CancellationToken.Source.Cancel();
            }

            this.OnActionsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Handles the event when the user selects the home button.
        /// </summary>
        public override void HandleHomeButtonPressed()
        {
            var controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            if (this.IsUtilityActivityRunning || this.CancellationToken.IsCancellationRequested)
            {
                logger.Debug("Activity is running: {0}. Cancellation is pending: {1}.", this.IsUtilityActivityRunning, this.CancellationToken.IsCancellationRequested);
                return;
            }

            // Unlike back, home does not set WaitForTermination during fine teaching.
            if (this.TeachState == TeachingState.InFineTeaching)
            {
                this.OnPropertyChanged(ParameterEditCancelled);
            }
            else if (this.TeachState == TeachingState.InRobotArmTeaching)
            {
                this.StopTeachingByRobotArm(false);
            }
            else if (!controller.IsMessageDialogActive)
            {
                // The cancel comes before the home move so running screen work stops before the
                // arm is sent home.
                this.CancellationToken.Source.Cancel();
                RunMoveToHomeAndShowHomeScreenAsync();
            }
            else
            {
                this.CancellationToken.Source.Cancel();
            }

            this.OnActionsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Aborts the current tasks.
        /// </summary>
        /// <example>
        /// Use this method for example, if the current program is to be stopped
        /// and the machine must retract to its 'home' position.
        /// </example>
        public override void AbortTasks()
        {
            if (this.Controller == null)
            {
                return;
            }

            logger.Info("Abort Task called in TeachScreenModelBase");

            if (this.TeachState == TeachingState.InFineTeaching)
            {
                logger.Info("Cancel Parameter edit.");
                this.OnPropertyChanged(ParameterEditCancelled);
            }
            else if (this.TeachState == TeachingState.InRobotArmTeaching)
            {
                logger.Info("disable robot arm teaching.");
                this.StopTeachingByRobotArm(false);
            }

            logger.Info("Abort Task finished in TeachScreenModelBase");
            base.AbortTasks();
        }

        /// <summary>
        /// Executes the action to skip page.
        /// </summary>
        protected virtual void ExecuteSkipPage()
        {
            // Leaving arm teaching discards the taught point; fine teaching only switches later
            // moves to synchronous.
            if (this.TeachState == TeachingState.InRobotArmTeaching)
            {
                this.StopTeachingByRobotArm(false);
            }
            else if (this.TeachState == TeachingState.InFineTeaching)
            {
                this.WaitForTermination = true;
            }

            var controller = this.Controller;
            if (controller != null)
            {
                controller.ActivateNextScreen();
            }
        }

        #endregion
        #region Methods
        /// <summary>
        /// Check if the position of the robot is within the limits of the axis.
        /// </summary>
        /// <param name="position">The position to be checked.</param>
        /// <param name="axis">The robot axis to be checked.</param>
        /// <returns>false if the position is out of the limit, otherwise true.</returns>
        protected bool CheckAxisLimit(Quantity position, RobotAxis axis)
        {
            // Both limits are inclusive: a position exactly on a limit passes.
            if (position.ValueSI > this.RobotArmModel.GetUpperAxisLimit(axis).ValueSI
                || position.ValueSI < this.RobotArmModel.GetLowerAxisLimit(axis).ValueSI)
            {
                // The message lists the upper limit before the lower one.
                string message = string.Format("CheckAxisLimit: Axis {0} position {1} out of range {2} - {3}", axis, position, this.RobotArmModel.GetUpperAxisLimit(axis), this.RobotArmModel.GetLowerAxisLimit(axis));
                logger.Warn(CultureInfo.InvariantCulture, message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Starts a timer to get the actual position of the robot.
        /// </summary>
        protected void StartPositionTimer()
        {
            lock (this.syncObject)
            {
                if (this.updatePositionTimer == null)
                {
                    this.updatePositionTimer = new Timer(
                        this.UpdateRobotArmPosition,
                        null,
                        PositionTimerInterval,
                        PositionTimerInterval);
                }
            }
        }

        /// <summary>
        /// Stops the timer which gets the actual position of the robot.
        /// </summary>
        protected void StopPositionTimer()
        {
            lock (this.syncObject)
            {
                if (this.updatePositionTimer != null)
                {
                    // Disabling the timer first stops further periodic callbacks; a callback
                    // already queued finds the field null under the lock and does nothing to the
                    // timer.
                    this.updatePositionTimer.Change(-1, -1);
                    this.updatePositionTimer.Dispose();
                    this.updatePositionTimer = null;
                }
            }
        }

        /// <summary>
        /// Updates the actual robot arm position using the current executor.
        /// </summary>
        /// <param name="sender">The sender object. Not used.</param>
        protected void UpdateRobotArmPosition(object sender)
        {
            lock (this.syncObject)
            {
                // Stop the timer while this callback runs so a slow position query cannot cause
                // overlapping callbacks; the finally block restarts it.
                if (this.updatePositionTimer != null)
                {
                    this.updatePositionTimer.Change(-1, -1);
                }

                try
                {
                    // Polling is suspended during fine teaching so the live position does not
                    // overwrite the value the user is stepping.
                    if (this.TeachState == TeachingState.InFineTeaching)
                    {
                        return;
                    }

                    this.UpdateCurrentPosition();
                }
                finally
                {
                    // The null check keeps a timer that StopPositionTimer disposed while the lock
                    // was held from being restarted.
                    if (this.updatePositionTimer != null)
                    {
                        this.updatePositionTimer.Change(PositionTimerInterval, PositionTimerInterval);
                    }
                }
            }
        }

        /// <summary>
        /// Update the point by current teaching type.
        /// </summary>
        protected virtual void UpdateCurrentPosition()
        {
            this.TeachPoint = this.GetCurrentPosition(this.TeachingPart);
        }

        /// <summary>
        /// Checks the height of the tool and maybe prompt the user to retract it before teaching.
        /// </summary>
        protected void CheckToolPosition()
        {
            if (this.Controller != null)
            {
                // The retract is done only once per workflow; after it completes the flag is set
                // and later calls go straight to teaching.
                if (!((TeachingWorkflowBase)this.Workflow).LoweredToMinRetrHeight)
                {
                    var z = this.GetCurrentPosition(RobotPart.ToolTip).QuantityZ;
                    // If the tool tip is below the minimum retraction height, teaching starts only
                    // after the asynchronous retract finishes, from its continuation.
                    if (z.ValueSI < this.RobotArmModel.MinRetractionHeight.ValueSI)
                    {
                        this.MoveToMinRetrHeightAsync(this.RobotArmModel.GetRobotArm().GetReference());
                        return;
                    }
                }

                this.StartTeachingByRobotArm();
            }
        }

        /// <summary>
        /// Gets the current position Vector of the robot arm.
        /// </summary>
        /// <param name="robotPart">The current activited robot part.</param>
        /// <returns>Gets the current position Vector of the robot arm if the execution service is up, otherwise a point with zero coords.</returns>
        protected Vector GetCurrentPosition(RobotPart robotPart)
        {
            var ret = Vector.Zero;

            var controller = this.Controller;
            if (controller != null)
            {
                try
                {
                    // Head, Tool and ToolTip have dedicated queries; any other part is assembled
                    // from the three arm axes.
                    if (robotPart == RobotPart.Head)
                    {
                        ret = controller.MachineServices.ExecutionService.GetHeadPosition(RobotArmModel.GetRobotArm().GetReference());
                    }
                    else if (robotPart == RobotPart.Tool)
                    {
                        ret = controller.MachineServices.ExecutionService.GetToolPosition(RobotArmModel.GetRobotArm().GetReference());
                    }
                    else if (robotPart == RobotPart.ToolTip)
                    {
                        ret = controller.MachineServices.ExecutionService.GetToolTipPosition(RobotArmModel.GetRobotArm().GetReference());
                    }
                    else
                    {
                        var x = controller.MachineServices.ExecutionService.GetPosition(RobotArmModel.GetRobotArm().GetReference(), RobotAxis.Arm1, robotPart);
                        var y = controller.MachineServices.ExecutionService.GetPosition(RobotArmModel.GetRobotArm().GetReference(), RobotAxis.Arm2, robotPart);
                        var z = controller.MachineServices.ExecutionService.GetPosition(RobotArmModel.GetRobotArm().GetReference(), RobotAxis.Arm3, robotPart);
                        ret = new Vector(x, y, z);
                    }
                }
                catch (PalException ex)
                {
                    logger.ErrorException("Couldn't retrieve current position. ", ex);
                }
            }

            return ret;
        }

        /// <summary>
        /// Moves to minimum retraction height.
        /// </summary>
        /// <param name="robotArmReference">The robot arm's reference.</param>
        protected void MoveToMinRetrHeightAsync(MachineObjectReference robotArmReference)
        {
            var controller = this.Controller;
            if (controller != null)
            {
                try
                {
                    // This throws when called from a thread without a synchronization context, so
                    // the method must be called from the UI thread for the continuation to run
                    // there.
                    TaskScheduler syncScheduler = TaskScheduler.FromCurrentSynchronizationContext();

                    var mvToMinRetrHeight = ActivityFactory.Create<MoveToMinRetrHeight>();
                    // The task body is empty; the work is the MoveToMinRetrHeight activity passed
                    // with it, run by the executor chosen below.
                    var task = new Task.Task(() => { }, mvToMinRetrHeight);

                    task.ContinueWith(
                        new Task.Continuation()
                        {
                            OnTerminate = (task1) =>
                            {
                                // A cancel requested while the arm was retracting closes the
                                // workflow instead of starting teaching.
                                if (this.CancellationToken.IsCancellationRequested)
                                {
                                    this.CleanupAndCloseWorkflowAsync(true);
                                    return;
                                }

                                // activies are finished. So we can start teaching
                                ((TeachingWorkflowBase)this.Workflow).LoweredToMinRetrHeight = true;
                                this.StartTeachingByRobotArm();
                            }
                        },
                        syncScheduler);

                    // If the robot arm resource cannot be acquired the task is never started, so
                    // the continuation and teaching never run.
                    if (this.AcquireResource(this.RobotArmModel))
                    {
                        task.Start(this.GetAppropriateExecutor(this.RobotArmModel));
                    }
                }
                catch (PalException ex)
                {
                    logger.ErrorException("MoveToMinRetrHeightAsync failed: ", ex);
                    ScreenHelper.ShowInfoDialog(
                        controller.TerminalShell, 
                        controller.DefaultDialogTitle,
                        ModelTranslations.FormatMessage("MessageNoRobotArm"));

                    // A failure here aborts the whole workflow after telling the user no robot arm
                    // is available.
                    controller.AbortWorkflow();
                }
            }
        }
        #endregion
        /// <summary>
        /// Represents the different teaching states.
        /// </summary>
        public enum TeachingState
        {
            /// <summary>
            /// Just started teaching.
            /// </summary>
            StartTeaching,

            /// <summary>
            /// Teaching by robot arm.
            /// </summary>
            InRobotArmTeaching,

            /// <summary>
            /// Teaching by increments/decrements.
            /// </summary>
            InFineTeaching,

            /// <summary>
            /// Teaching has finished.
            /// </summary>
            Finished,
        }
    }
}
