namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using System;
    using System.Drawing;
    using System.Threading;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.Units;
    using Telbezo.Palplus.LocalTerminal.Application.Main;
    using Telbezo.Palplus.LocalTerminal.Application.Utilities;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.PalPlusApi.Task;
    using Telbezo.Palplus.PalPlusObjects;
    using Telbezo.Palplus.PalPlusObjects.MachineObjects;
    using Telbezo.Palplus.Resources;
    using Telbezo.Palplus.LocalTerminal.UIFramework;
    using NLog;

    using CancellationTokenSource = Telbezo.Palplus.PalPlusApi.Task.CancellationTokenSource;

    /// <summary>
    /// This is the ViewModel for the 'CheckNeedlePenetrationScreen'
    /// </summary>
    public class CheckNeedlePenetrationScreenModel : WorkflowScreenModelBase
    {
        #region Constants and logger

        /// <summary>
        /// The logger of this class
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(CheckNeedlePenetrationScreenModel).FullName);

        /// <summary>
        /// The default value by which the needle penetration depth can be adjusted
        /// </summary>
        private static readonly Quantity DefaultAdjustmentGranularity = new Quantity(0.5, "mm");

        /// <summary>
        /// Name of the 'PenetrationImageChanged' delegate.
        /// </summary>
        public const string PenetrationImageChanged = "ImageChanged";

        /// <summary>
        /// Name of the 'PenetrationDepthChanged' delegate.
        /// </summary>
        public const string PenetrationDepthChanged = "PenetrationDepth";

        #endregion

        #region Private Data Members

        /// <summary>
        /// Description of Penetration Depth.
        /// </summary>
        private IParameterDescription penetrationDepthDescription;

        /// <summary>
        /// The rack object model.
        /// </summary>
        private readonly Rack rack;

        /// <summary>
        /// Locks resources that are shared by multiple threads
        /// </summary>
        private readonly object syncObject;

        /// <summary>
        /// The image.
        /// </summary>
        private Image teachingImage;

        /// <summary>
        /// Provides collection of cross-screen-reusable methods for 
        /// screen-model commands execution
        /// </summary>
        private WorkflowAssistant workflowAssistant;
        
        /// <summary>
        /// Current z-position of the robot-arm
        /// </summary>
        private double checkPenetrationZPosition;
        
        /// <summary>
        /// Periodically moves the robot-arm to the adjusted penetration position
        /// </summary>
        private Timer retentionTimer;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckNeedlePenetrationScreenModel"/> class.
        /// </summary>
        /// <param name="workflowBase">
        /// One instance implementing a workflow
        /// </param>
        /// <param name="rack">
        /// The used rack.
        /// </param>
        public CheckNeedlePenetrationScreenModel(ApplicationWorkflowBase workflowBase, Rack rack)
            : base(workflowBase)
        {
            // The lock object is created first because the timer callbacks and
            // HandleScreenDeactivated all synchronise on it.
            syncObject = new object();
            PenetrationDepth = new Quantity(0.0d, "m");

            if (rack == null)
            {
                throw new ArgumentNullException("rack");
            }

            this.rack = rack;

            // This is a 0..10 cm placeholder range, so a description exists before activation.
            // HandleScreenActivated replaces it with tool- and vial-specific limits.
            PenetrationDepth = new Quantity(0, "m");
            var minDepth = new Quantity(0, "cm").ValueSI;
            var maxDepth = new Quantity(10, "cm").ValueSI;
            var increment = DefaultAdjustmentGranularity.ValueSI;

            CreateParameterDescription(minDepth, maxDepth, increment);

            // Initialize the activation and move to vial command button definition.
            MoveToVialUserAction = new GenericUserAction(
                "MoveToVial", // name of the action
                TerminalResources.MenuItem_Move, // text of the action item
                () => this.ExecuteMoveToVialAsync(), // action method
                () => true, // is available method
                () => IsMachineIdleOrWaiting() && !IsUtilityActivityRunning); // is executable method

            // Initialize the complete command button definition.
            ActivateNextScreenUserAction = new GenericUserAction
                {
                    Name = "Next", // name of the action
                    Text = TerminalResources.MenuItem_NextStep, // text of the action
                    ActionMethod = () => this.ExecuteNextPage(), // the action method itself
                    IsAvailableMethod = () => true, // is available method
                    IsExecutableMethod = () =>
                                             IsMachineIdleOrWaiting() && !IsUtilityActivityRunning
                                             && !IsInEditMode // is executable method
                };
        }

        #endregion

        #region IScreenActivationObserver implementation

        /// <summary>
        /// The handle screen deactivated.
        /// </summary>
        /// <param name="sender">
        /// The Sender.
        /// </param>
        /// <param name="e">
        /// The Event Args.
        /// </param>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
            if (retentionTimer != null)
            {
                // The timer is disposed and cleared under the lock the callbacks use, so a tick
                // cannot call Change on a timer whose disposal is in progress. A callback already
                // running may still find the timer null and then stops.
                lock (syncObject)
                {
                    retentionTimer.Dispose();
                    retentionTimer = null;
                }
            }
        }

        /// <summary>
        /// The handle screen created.
        /// </summary>
        /// <param name="sender">
        /// The Sender.
        /// </param>
        /// <param name="e">
        /// The Event Args.
        /// </param>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            var controller = Controller;
            if (controller == null)
            {
                return;
            }

            // The screen token is linked to the controller's token, so cancelling the controller
            // also cancels this screen's tasks, while HandleCancelEditingRequested can cancel the
            // screen's source without affecting the controller.
            CancellationToken = CancellationTokenSource.CreateLinkedTokenSource(controller.CancellationToken).Token;
            try
            {
                // Index queries the data service; any PalException falls back to showing "0".
                PenetrationItemIndex = Convert.ToString(Index);
            }
            catch (PalException ex)
            {
                logger.ErrorException("Could not retrieve PenetrationItemIndex", ex);
                PenetrationItemIndex = "0";
            }
        }

        /// <summary>
        /// The handle screen shown.
        /// </summary>
        /// <param name="sender">
        /// The Sender.
        /// </param>
        /// <param name="e">
        /// The Event Args.
        /// </param>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The handle screen activated.
        /// </summary>
        /// <param name="sender">
        /// The Sender.
        /// </param>
        /// <param name="e">
        /// The Event Args.
        /// </param>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            var controller = Controller;
            if (controller == null)
            {
                return;
            }

            InfoText = string.Format(TerminalResources.InfoText_AdjustPenetrationDepthScreen2, PenetrationItemIndex);

            this.workflowAssistant = new WorkflowAssistant(controller.MachineServices.DataService, this.RobotArmModel);

            // The image is cleared before it is reassigned, so a changed notification is raised
            // even when the same image object comes back.
            this.TeachingImage = null;
            this.DefaultUserAction = this.MoveToVialUserAction;
            this.TeachingImage = controller.ImageLocator.GetImageByName("NeedlePenetrationAdjustment");
            try
            {
                if (IsSPMEToolMounted)
                {
                    // For SPME tools the range starts at the tool's fiber minimum and ends at the
                    // smaller of the vial maximum and the fiber maximum. E.g. fiber minimum 15 mm,
                    // vial maximum 40 mm and fiber maximum 30 mm gives 15..30 mm in 0.5 mm steps.
                    this.CreateParameterDescription(this.FiberPenetrationDepthMin.ValueSI, (this.VialPenetrationDepthMax < this.FiberPenetrationDepthMax ? this.VialPenetrationDepthMax : this.FiberPenetrationDepthMax).ValueSI, DefaultAdjustmentGranularity.ValueSI);               
                    this.PenetrationDepth = this.FiberPenetrationDepthMin;
                }
                else 
                {
                    // For needles the range is 0 up to the smaller of the vial maximum and the
                    // needle maximum. If either maximum is unavailable it comes back as 0, and the
                    // range collapses to 0..0.
                    this.CreateParameterDescription(0, this.VialPenetrationDepthMax < this.NeedlePenetrationDepthMax ? this.VialPenetrationDepthMax.ValueSI : this.NeedlePenetrationDepthMax.ValueSI, DefaultAdjustmentGranularity.ValueSI);               
                    this.PenetrationDepth = new Quantity(0, "mm");
                }
            }
            catch (PalException ex)
            {
                logger.WarnException("'HandleScreenActivated' error occured", ex);
            }

            // Editing is only allowed again once a move to the vial has succeeded (see OnSucceed).
            CanBeEdited = false; // To avoid editing the teaching position when the user has changed to an other page and coming back again via "Back" button.

            OnPropertyChanged(TitleChanged);
        }

        #endregion

        #region IUserActions source interface

        /// <summary>
        /// Gets the complete action item.
        /// </summary>
        public IUserAction ActivateNextScreenUserAction
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the Rack to be modeled
        /// </summary>       
        public IMachineObjectData Rack
        {
            get { return rack; }
        }

        #endregion        

        #region Commands

        /// <summary>
        /// Get MoveToVialUserAction for workflow function buttons.
        /// </summary>
        public IUserAction MoveToVialUserAction
        {
            get;
            private set;
        }

        #endregion        

        #region Properties for Binding

        #region title and content

        /// <summary>
        /// Gets the text of the fieldname 'Penetration depth'
        /// </summary>
        public string PenetrationDepthFieldName
        {
            get
            {
                return penetrationDepthDescription.DisplayName;
            }
        }

        /// <summary>
        /// Gets or sets the PenetrationDepth
        /// </summary>
        internal Quantity PenetrationDepth
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the parameter description of the penetration depth
        /// </summary>
        public IParameterDescription PenetrationDepthDescription
        {
            get { return penetrationDepthDescription; }
        }

        /// <summary>
        /// Gets or sets the Image.
        /// </summary>
        public Image TeachingImage
        {
            get
            {
                return teachingImage;
            }

            private set
            {
                teachingImage = value;
                OnPropertyChanged(PenetrationImageChanged);
            }
        }

        #endregion

        #endregion

        #region Editing
        
        /// <summary>
        /// Read accessor for text to be displayed in status bar.
        /// </summary>
        public override string StatusText
        {
            get
            {
                return TerminalResources.StatusText_CheckPenetrationDepthScreen;
            }
        }
        
        /// <summary>
        /// Handle changes to editing started
        /// </summary>
        public void StartEditingPosition()
        {
            if (Controller == null)
            {
                return;
            }

            try
            {
                // The reference height is the current Z minus the current depth, so the retention
                // callback can add a changed depth back onto it. E.g. Z 0.095 m with depth 0.003 m
                // gives 0.092 m.
                checkPenetrationZPosition = ActualZPosition;
                checkPenetrationZPosition -= PenetrationDepth.ValueSI;
                
                OnPropertyChanged(PenetrationDepthChanged);
            }
            catch (PalException ex)
            {
                logger.Error("Error while starting to edit value. Exception: {0}", ex.Message);
                // ReSharper disable ExceptionNotDocumented
                ShowErrorMessage(MessagesKeys.MessageStartEditingPositionFailed);

                // ReSharper restore ExceptionNotDocumented
                EndEditingPosition(false);
            }
            finally
            {
                // Runs in every case, so button enablement is refreshed whether the start
                // succeeded or failed.
                OnActionsChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handle changes to editing completed
        /// </summary>
        /// <param name="save">
        /// Indicates if data is to be thrown away or saved
        /// </param>
        public void EndEditingPosition(bool save)
        {
            if (Controller == null)
            {
                return;
            }

            OnActionsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Creates or restarts the timer whose callback (re-)starts the needle-penetration-depth-check.
        /// </summary>
        internal void CheckNeedlePenetration()
        {
            var controller = Controller;
            if (controller == null)
            {
                return;
            }

            try
            {
                TimerCallback callback = null;

                if (IsSPMEToolMounted)
                {
                    callback = delegate
                    {
                        try
                        {
                            lock (syncObject)
                            {
                                // Stop the periodic timer while the move runs, so another tick
                                // cannot start a second move on the same arm. The SPME branch
                                // never re-arms it here, so after one tick it stays stopped until
                                // CheckNeedlePenetration is called again.
                                retentionTimer.Change(Timeout.Infinite, Timeout.Infinite);
                            }
                            
                            // Drive the fiber to the operator's depth, but only when it exceeds
                            // the tool minimum; otherwise use the minimum plus 0.001 mm. The
                            // resulting target is therefore always strictly above
                            // FiberPenetrationDepthMin, e.g. minimum 20 mm and requested 20 mm
                            // gives 20.001 mm.
                            var moveTask = this.workflowAssistant.CreateSpmeCheckFiberExposureTask(rack.GetReference(), Index,
                                this.PenetrationDepth > this.FiberPenetrationDepthMin ? this.PenetrationDepth : this.FiberPenetrationDepthMin + new Quantity(0.001, "mm"));
                           
                            if (AcquireResource(RobotArmModel))
                            {
                                var scheduler = GetAppropriateExecutor(RobotArmModel);
                                moveTask.Start(scheduler); 
                                moveTask.Wait();
                                if (moveTask.Failed)
                                {
                                    throw new PalOperationFailedException("Activity 'SpmeCheckFiberExposure' failed!");
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // No popup-message is shown here, because this callback is only an underlying task
                            // of the actually 'CheckNeedlePenetrationScreenModel'-screen and the worst
                            // thing that can happen here is an interruption of execution.
                            logger.ErrorException("Retention-timer callback: Error encountered!", e);
                        }
                    };
                }
                else
                {
                    callback = delegate
                    {
                        // Stop periodic position-setting-operations while this callback is performed:
                        lock (syncObject)
                        {
                            // Stop further ticks while this callback moves the arm; without this,
                            // a slow move could overlap with the next one-second tick.
                            if (retentionTimer == null)
                            {
                                return;
                            }
                            retentionTimer.Change(Timeout.Infinite, Timeout.Infinite);
                        }

                        // The target is the reference height captured in StartEditingPosition plus
                        // the current depth. E.g. reference 0.080 m and depth 0.012 m gives 0.092
                        // m in SI units.
                        var posToMove = new Quantity(checkPenetrationZPosition + PenetrationDepth.ValueSI, PenetrationDepth.Unit.SIUnit);
                        
                        try
                        {
                            // In the move-condition Teaching mode is required!
                            if (!EnterTeachingMode(TeachingMode.Position, RobotArmModel.GetRobotArm().GetReference())) 
                            {    
                                throw new PalOperationFailedException("Entering teaching-mode failed!");
                            }

                            // RTC arms get a move synchronized with the T axis; other arms move Z
                            // alone.
                            if (this.IsRtc)
                            {
                                controller.MachineServices.ExecutionService.MoveToPositionSynchronized(
                                    ClientId, RobotArmModel.GetRobotArm().GetReference(), RobotAxis.Z, RobotAxis.T, RobotPart.Tool, posToMove);
                            }
                            else
                            {
                                controller.MachineServices.ExecutionService.MoveToPosition(
                                    ClientId, RobotArmModel.GetRobotArm().GetReference(), RobotAxis.Z, RobotPart.Tool, posToMove, true);
                            }
                        }
                        catch (Exception e)
                        {
                            // No popup-message is shown here, because this callback is only an underlying task
                            // of the actually 'CheckNeedlePenetrationScreenModel'-screen and the worst
                            // thing that can happen here is an interruption of execution.
                            logger.ErrorException("Retention-timer callback: Error encountered!", e);
                        }
                        finally
                        {
                            // Teaching mode is left whether the move succeeded or failed, so the
                            // arm is not left in teaching mode after an exception.
                            LeaveTeachingMode(RobotArmModel.GetRobotArm().GetReference());
                        }

                        // The actual Z position is read after teaching mode has been left; the
                        // comparison below uses this reading.
                        double currentZPostion;
                        try
                        {
                            currentZPostion = ActualZPosition;
                        }
                        catch (Exception e)
                        {
                            logger.ErrorException("Retention-timer callback: Error encountered!", e);
                            return;
                        }

                        // check current z-position for compliance with original check-position.
                        // only start retention-task again, if z-positions of both are not accordant
                        // within adjustment-granularity.
                        if (Math.Abs(posToMove.ValueSI - currentZPostion) >= DefaultAdjustmentGranularity.ValueSI)
                        {
                            // restart periodic timer:
                            lock (syncObject)
                            {
                                if (retentionTimer != null)
                                {
                                    retentionTimer.Change(1000, 1000);
                                }
                            }
                        }
                    };
                }

                lock (syncObject)
                {
                    // The first call creates the timer. Later calls keep the existing timer, and
                    // with it the callback built on the first call; the callback created in this
                    // call is not installed.
                    if (retentionTimer == null)
                    {
                        retentionTimer = new Timer(callback, this, 1000, 1000);
                    }
                    else 
                    {
                        retentionTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    }

                    // Whether the timer is new or reused, it ends up ticking every 1000 ms, first
                    // tick after one second.
                    retentionTimer.Change(1000, 1000);
                }
            }
            catch (PalException ex)
            {
                // No popup-message is shown here, because this callback is only an underlying task
                // of the actually 'CheckNeedlePenetrationScreenModel'-screen and the worst
                // thing that can happen here is an interruption of execution.
                logger.ErrorException("An unexpected error occured: ", ex);
            }
        }
       
        /// <summary>
        /// Gets TitleDescription.
        /// </summary>
        /// <value>
        /// Description to be displayed in "ActualTitle" area. 
        /// </value>
        public override string TitleDescription
        {
            get
            {
                return TerminalResources.TitleDescription_CheckNeedlePenetration;
            }
        }      
        
        /// <summary>
        /// Gets or sets the item index of the vial where the menu entry has been called
        /// </summary>
        private string PenetrationItemIndex
        {
            get;
            set;
        }
               
        /// <summary>
        /// The create parameter description.
        /// </summary>
        /// <param name="minValue">
        /// The min value.
        /// </param>
        /// <param name="maxValue">
        /// The max value.
        /// </param>
        /// <param name="incrementValue">
        /// The increment value.
        /// </param>
        private void CreateParameterDescription(double minValue, double maxValue, double incrementValue)
        {
            var parameterFactory = new ParameterFactory<double>();
            parameterFactory.DisplayName = TerminalResources.FieldName_PenetrationDepth;
            // The depth is displayed in mm, and the 4 is passed to UnitPool.GetUnit. Minimum,
            // maximum and increment are passed as SI values (metres).
            parameterFactory.Unit = UnitPool.GetUnit("mm", 4);
            parameterFactory.IncrementValue = incrementValue;

            // The default value equals the minimum, so a reset starts at the lowest allowed depth.
            parameterFactory.DefaultValue = minValue;
            parameterFactory.MinValue = minValue;
            parameterFactory.MaxValue = maxValue;

            penetrationDepthDescription = parameterFactory.Create(PenetrationDepthChanged);
            
            OnPropertyChanged(PenetrationDepthChanged);
        }

        /// <summary>
        /// The execute move to vial.
        /// </summary>
        public void ExecuteMoveToVialAsync()
        {
            var controller = Controller;
            if (controller == null)
            {
                return;
            }

            try
            {
                var executor = GetAppropriateExecutor(RobotArmModel);
                var synchronizationContextScheduler = TaskScheduler.FromCurrentSynchronizationContext();

                Task<IActivityResultData> moveTask = null;
                if (IsSPMEToolMounted)
                {
                    // This uses the same clamp as the SPME retention callback: the depth never
                    // goes below the fiber minimum plus 0.001 mm.
                    moveTask = this.workflowAssistant.CreateSpmeCheckFiberExposureTask(rack.GetReference(), Index,
                        this.PenetrationDepth > this.FiberPenetrationDepthMin ? this.PenetrationDepth : this.FiberPenetrationDepthMin + new Quantity(0.001, "mm"));
                }
                else 
                {
                    // For needles the move goes to the stored check-penetration position of the
                    // rack; the depth offset is applied later by the retention timer.
                    moveTask = this.workflowAssistant.CreateCheckPenetrationPositionTask(this.Rack.GetReference());
                }

                moveTask.ContinueWith(
                    new Continuation<IActivityResultData>
                    {
                        OnFail = task =>
                            {
                                // notice: There is a 'Backward dependency' between Views & ViewModels. This is bad. 
                                //         It is necessary for this kind of messages box call. 
                                //         Once 'a better way' will be found for interaction between VM & V,
                                //         this should be changed.
                                string error = task.GetLocalizedRuntimeError();
                                if (error != null)
                                {
                                    ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, error);
                                }
                            },
                        
                        OnSucceed = task => 
                        {
                            InfoText = TerminalResources.InfoText_AdjustPenetrationDepthScreen1;

                            // After a successful move, "Next" becomes the default action and the
                            // depth may be edited.
                            this.DefaultUserAction = this.ActivateNextScreenUserAction;
                            CanBeEdited = true;  
                        }, 
                        
                        OnTerminate = task =>
                            {
                                // On a cancelled move the tool is withdrawn without closing the
                                // workflow, and editing is disabled.
                                if (CancellationToken.IsCancellationRequested)
                                {
                                    CanBeEdited = false;
                                    LeavePenetrationPosition();
                                }
                            }
                    }, synchronizationContextScheduler);

                // The task only starts if the robot arm resource could be acquired; if not, the
                // whole workflow is aborted.
                if (AcquireResource(RobotArmModel))
                {
                    moveTask.Start(executor);

                    OnActionsChanged(EventArgs.Empty);
                }
                else
                {
                    // ReSharper disable once ExceptionNotDocumented
                    // disabled reSharper, since it can not interpret the contract type exceptions correctly.
                    controller.AbortWorkflow();
                }
            }
            catch (PalException ex)
            {
                logger.ErrorException("An internal error occured: ", ex);
                // ReSharper disable once ExceptionNotDocumented
                // Disabled ReSharper, since it can not interpret the contract type exceptions correctly.
                controller.AbortWorkflow();
            }
        }

        /// <summary>
        /// Handles when the back button has been pressed.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            if (Controller == null)
            {
                return;
            }

            if (IsUtilityActivityRunning)
            {
                return;
            }

            // While a parameter is being edited, Back or Home only cancels the edit; a second
            // press is needed to leave the position.
            if (this.IsInEditMode)
            {
                this.OnPropertyChanged(ParameterEditCancelled);
                return;
            }

            LeavePenetrationPositionAndCloseWorkflow();
        }

        /// <summary>
        /// Handles when the home button has been pressed.
        /// </summary>
        public override void HandleHomeButtonPressed()
        {
            if (Controller == null)
            {
                return;
            }

            if (IsUtilityActivityRunning)
            {
                return;
            }

            if (this.IsInEditMode)
            {
                this.OnPropertyChanged(ParameterEditCancelled);
                return;
            }

            LeavePenetrationPositionAndCloseWorkflow();
        }

        /// <summary>
        /// Handles when both function buttons have been pressed.
        /// </summary>
        public override void HandleBothFunctionButtonsPressed()
        {
        }

        /// <summary>
        /// Handles clicked cancel-editing button.
        /// </summary>
        /// <remarks>
        /// Navigates as well to the Home screen. Prior the navigation it tries to move the 
        /// Needle Guide Drive synchronously to its home position.
        /// 
        /// NOTE: This method can not be implemented as triggered common action (in XML declaration 
        /// of terminal) because its executions blocks execution of the other entity with the same 
        /// CommandName! (UI hangs if user clicks cancel editing button)
        /// </remarks>
        public override void HandleCancelEditingRequested()
        {
            var controller = Controller;
            if (controller == null)
            {
                return;
            }

            // While an activity or a message dialog is active, this request only cancels the
            // screen's token; withdrawal happens through the OnTerminate handlers.
            if (IsUtilityActivityRunning || controller.IsMessageDialogActive)
            {
                CancellationToken.Source.Cancel();
                return;
            }

            // Abort currently running edit processings
            if (IsInEditMode)
            {
                OnPropertyChanged(ParameterEditCancelled);
            }

            LeavePenetrationPositionAndCloseWorkflow();
        }

        /// <summary>
        /// Leaves tooling or syringe and moves the robot to the first item of the rack
        /// if requested.
        /// </summary>
        private void LeavePenetrationPosition()
        {
            LeavePenetrationPositionAsync(false);
        }

        /// <summary>
        /// Leaves tooling or and moves the robot to the first item of the rack, 
        /// closes workflow and activates the home screen.
        /// </summary>
        private void LeavePenetrationPositionAndCloseWorkflow()
        {
            LeavePenetrationPositionAsync(true);
        }

        /// <summary>
        /// Creates and executes the LeaveTeachPosition workflow asynchronously.
        /// </summary>
        /// <param name="closeWorkflow">
        /// Indicates if the executed activity shall close the workflow or not.
        /// </param>
        private void LeavePenetrationPositionAsync(bool closeWorkflow)
        {
            var controller = Controller;
            if (controller == null)
            {
                return;  // This should not happen because this method is called from screen-model only
            }

            // For RSI, LSI and DSI arms without an SPME tool, Z is first moved back by the current
            // depth, before the leave task is started.
            if ((this.IsRsi || this.IsLsi || this.IsDsi) && !this.IsSPMEToolMounted)
            {
                try
                {
                    // In the move-condition Teaching mode is required!
                    if (!EnterTeachingMode(TeachingMode.Position, RobotArmModel.GetRobotArm().GetReference()))
                    {
                        throw new PalOperationFailedException("Entering teaching-mode failed!");
                    }

                    // The target is current Z minus depth. E.g. 0.092 m minus 0.012 m gives 0.080
                    // m.
                    var posToMove = new Quantity(this.ActualZPosition - this.PenetrationDepth.ValueSI, this.PenetrationDepth.Unit.SIUnit);
                    controller.MachineServices.ExecutionService.MoveToPosition(
                        ClientId, this.RobotArmModel.GetRobotArm().GetReference(), RobotAxis.Z, RobotPart.Tool, posToMove, true);
                }
                catch (PalException ex)
                {
                    logger.ErrorException("Internal error during 'MoveToPosition'.", ex);
                }
                finally
                {
                    LeaveTeachingMode(this.RobotArmModel.GetRobotArm().GetReference());
                }
            }

            try
            {
                var executor = GetAppropriateExecutor(RobotArmModel);
                var synchronizationContext = TaskScheduler.FromCurrentSynchronizationContext();

                // ReSharper disable once InconsistentNaming
                Task<IActivityResultData> LeaveTpTask;
                if (IsSPMEToolMounted)
                {
                    LeaveTpTask = this.workflowAssistant.CreateSpmeLeaveObjectTask();
                }
                else
                {
                    // The arguments are passed to CreateLeaveTeachPositionTask as they stand: the
                    // rack, item 0, and the flags true and false.
                    LeaveTpTask = workflowAssistant.CreateLeaveTeachPositionTask(this.rack.GetReference(), 0, true, false);
                }
                
                LeaveTpTask.ContinueWith(
                    new Continuation
                        {
                            OnTerminate = task => 
                                {
                                    // The workflow is only closed when requested. RTC arms home
                                    // the T-axis drive first, and other arms close directly.
                                    if (closeWorkflow)
                                    {
                                        if (IsRtc)
                                        {
                                            HomePalDriveAndCloseWorkflow();
                                        }
                                        else
                                        {
                                            CloseWorkflow();
                                        }
                                    }
                            }
                    }, 
                    synchronizationContext);

                if (AcquireResource(RobotArmModel))
                {
                    LeaveTpTask.Start(executor);
                    OnActionsChanged(EventArgs.Empty);
                }
                else
                {
                    // ReSharper disable once ExceptionNotDocumented
                    // disabled reSharper, since it can not interpret the contract type exceptions correctly.
                    controller.ActivateHomeScreen();
                }
            }
            catch (PalException ex)
            {
                logger.ErrorException("An internal error occured: ", ex);
            }
        }

        #endregion

        #region Private instance properties

        /// <summary>
        /// Gets the default-value of the maxPenetrationDepth of the mounted needle.
        /// </summary>
        private Quantity NeedlePenetrationDepthMax
        {
            get
            {
                IMachineObjectData syringeModel = RobotArmModel.MountedTool;

                try
                {
                    // Get mounted syringe
                    syringeModel = Controller.MachineServices.DataService.GetMachineObject(syringeModel.GetReference(), ParameterFragment.FullPopulation);

                    // Get syringe-type:
                    IParameter typeParameter = null;
                    try
                    {
                        typeParameter = syringeModel.GetParameter("SyringeType");
                    }
                    catch (PalResourceNotAvailableException)
                    {               
                        // Just catch exception here. Is handled below.
                    }

                    try
                    {
                        // The NeedleType parameter is only looked up when there is no SyringeType
                        // parameter, i.e. it was missing or threw a not-available exception.
                        typeParameter = typeParameter ?? syringeModel.GetParameter("NeedleType");
                    }
                    catch (PalResourceNotAvailableException)
                    {               
                        // Just catch exception here. Is handled below.
                    }

                    if (typeParameter != null)
                    {
                        if (typeParameter.Value == null) 
                        {
                            // Throwing here means the PalException handler below returns 0 mm.
                            throw new PalResourceNotAvailableException("Syringe- or needle-type not defined.");
                        }

                        var typeModel = Controller.MachineServices.DataService.GetMachineObject(typeParameter.Value as MachineObjectReference, ParameterFragment.OnlyReferences);

                        if (typeModel != null)
                        {
                            var maxDepthParameter = typeModel.GetParameter("PenDepthMax");
                            if (maxDepthParameter != null)
                            {
                                return maxDepthParameter.QuantityValue;
                            }
                        }
                    }
                }
                catch (PalException ex)
                {
                    logger.ErrorException("Could not retrieve 'NeedlePenetrationDepthMax'.", ex);
                }

                // Return zero because max-depth not available (e.g. without a needle mounted).
                return new Quantity(0, "mm");
            }
        }

        /// <summary>
        /// Gets the maximum value of the penetration depth deducted from the map type of the mounted rack.
        /// </summary>
        private Quantity VialPenetrationDepthMax
        {
            get
            {
                // The vial maximum is read from the rack's item type; if it cannot be converted to
                // a VialType, 0 mm is returned.
                VialType vialType = Controller.MachineServices.DataService.GetMachineObject(this.rack.RackItemType.Value, ParameterFragment.FullPopulation).ToModelObject<VialType>();
                if (vialType != null)
                {
                    return vialType.MaxNdlPenetrDepth.QuantityValue;
                }

                return new Quantity(0, "mm");
            }
        }

        /// <summary>
        /// Gets the index of the vial where the menu entry has been called 
        /// </summary>
        private int Index
        {
            get
            {
                RackTypeRectangle rackType = Controller.MachineServices.DataService.GetMachineObject(this.rack.RackType.Value, ParameterFragment.OnlyReferences).ToModelObject<RackTypeRectangle>();
                if (rackType != null)
                {
                   return rackType.PenetrationItemIndex.Value;
                }

                // If the rack type cannot be converted to RackTypeRectangle, -1 is returned.
                return -1;
            }
        }

        /// <summary>
        /// Gets the fiber item's minimum penetration depth deducted from the mounted tool.
        /// </summary>
        private Quantity FiberPenetrationDepthMin
        {
            get
            {
                IMachineObjectData toolModel = this.RobotArmModel.MountedTool;
                if (toolModel != null)
                {
                    ToolSPME2 spmeToolObject = Controller.MachineServices.DataService.GetMachineObject(toolModel.GetReference(), ParameterFragment.FullPopulation).ToModelObject<ToolSPME2>();
                    if (spmeToolObject != null)
                    {
                        // SPME2 tools are tried first; the stored depth value is interpreted as
                        // metres.
                        return new Quantity(spmeToolObject.NeedlePenetrationDepth.Value, "m");
                    }

                    ToolSPMEArrow spmeArrowObject = Controller.MachineServices.DataService.GetMachineObject(toolModel.GetReference(), ParameterFragment.FullPopulation).ToModelObject<ToolSPMEArrow>();
                    if (spmeArrowObject != null)
                    {
                        return new Quantity(spmeArrowObject.NeedlePenetrationDepth.Value, "m");
                    }
                }

                // If no tool is mounted, or the tool is of neither known SPME type, Quantity.Empty
                // is returned.
                return Quantity.Empty;
            }
        }

        /// <summary>
        /// Gets the fiber item's maximum penetration depth deducted from the syringe type of the mounted tool.
        /// </summary>
        private Quantity FiberPenetrationDepthMax
        {
            get
            {
                if (this.IsSpme2ToolMounted) 
                {
                    ToolSPME2 spmeToolObject = Controller.MachineServices.DataService.GetMachineObject(this.RobotArmModel.MountedTool.GetReference(), ParameterFragment.FullPopulation).ToModelObject<ToolSPME2>();
                    // The value comes from the syringe type referenced by the tool, interpreted as
                    // metres. A missing type reference is not guarded against here.
                    return new Quantity(Controller.MachineServices.DataService.GetMachineObject(spmeToolObject.SyringeType.Value, ParameterFragment.OnlyReferences).ToModelObject<SyringeTypeSPME2>().PenDepthMax.Value, "m");
                }

                if (this.IsSpmeArrowToolMounted) 
                {
                    ToolSPMEArrow spmeArrowObject = Controller.MachineServices.DataService.GetMachineObject(this.RobotArmModel.MountedTool.GetReference(), ParameterFragment.FullPopulation).ToModelObject<ToolSPMEArrow>();
                    return new Quantity(Controller.MachineServices.DataService.GetMachineObject(spmeArrowObject.SyringeType.Value, ParameterFragment.OnlyReferences).ToModelObject<SyringeTypeSPMEArrow>().PenDepthMax.Value, "m");
                }

                return Quantity.Empty;
            }
        }

        #endregion      

        #region Private instance methods
        
        /// <summary>
        /// Calls Home-Utility of needle-guide-drive and closes workflow after this.
        /// </summary>
        private void HomePalDriveAndCloseWorkflow()
        {
            var controller = Controller;
            if (controller == null)
            {
                return;  // This should not happen because closeWorkflow is set to 'false' by default
            }

            try
            {
                var palDriveModel = RobotArmModel.GetAxis(RobotAxis.T);

                var synchronizationContextScheduler = TaskScheduler.FromCurrentSynchronizationContext();
                var homeDriveTask = this.workflowAssistant.CreateHomeDriveUtilityTask(palDriveModel.GetReference());
                homeDriveTask.ContinueWith(new Continuation<IActivityResultData>
                                                                       { 
                                                                           OnTerminate = task => CloseWorkflow()
                                                                       },
                                                                       synchronizationContextScheduler);

                if (AcquireResource(RobotArmModel))
                {
                    homeDriveTask.Start(GetAppropriateExecutor(RobotArmModel));
                }
                else
                {
                    ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                    controller.ActivateHomeScreen();
                }
            }
            catch (PalException ex)
            {
                logger.ErrorException("Could not home needle guide drive.", ex);
            }
        }

        /// <summary>
        /// Closes this workflow
        /// </summary>
        private void CloseWorkflow()
        {
            var controller = Controller;
            if (controller != null)
            {    
                // Leave the workflow
                controller.CloseWorkflow(null, false);
                controller.ActivateHomeScreen();
            }
        }

        /// <summary>
        /// Executed when the function-button-one on the terminal is pressed.
        /// </summary>
        public override void ExecuteNextPage()
        {
            var controller = Controller;
            if (controller != null)
            {
                // The leave task starts asynchronously; the next screen is activated without
                // waiting for it to finish.
                LeavePenetrationPosition();
                controller.ActivateNextScreen();
            }
        }

        /// <summary>
        /// Gets current z-position of robot-arm
        /// </summary>
        private double ActualZPosition
        {
            get
            {
                return Controller.MachineServices.ExecutionService.GetPosition(this.RobotArmModel.GetRobotArm().GetReference(), RobotAxis.Z, RobotPart.Tool).ValueSI;
            }
        }

        /// <summary>
        /// Is any of robotic kind of RTC.
        /// </summary>
        private bool IsRtc
        {
            get
            {
                return this.RobotArmModel is RobotArmRtcModel;
            }
        } 

        /// <summary>
        /// Gets a value indicating whether the given model represents any kind of RSI.
        /// </summary>
        private bool IsRsi
        {
            get
            {
                return this.RobotArmModel is RobotArmRsiModel;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the given model represents any kind of DSI.
        /// </summary>
        private bool IsDsi
        {
            get
            {
                return this.RobotArmModel is RobotArmDsiModel;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the given model represents any kind of LSI-type robot arm.
        /// </summary>
        private bool IsLsi
        {
            get
            {
                return this.RobotArmModel is RobotArmLsiModel;
            }
        }

        /// <summary>
        /// Indicates whether an SPME tool is currently mounted.
        /// </summary>
        private bool IsSPMEToolMounted
        {
           // SPME detection uses the "IToolFiber" capability; the SPME2 and SPME-Arrow checks
           // below use the exact description names instead.
           get { return this.RobotArmModel.IsToolMounted && this.RobotArmModel.MountedTool.MachineObjectDescription.HasCapability("IToolFiber"); }
        }

        /// <summary>
        /// Indicates whether an SPME-ARROW tool is currently mounted.
        /// </summary>
        private bool IsSpmeArrowToolMounted
        {
           get { return this.RobotArmModel.IsToolMounted && this.RobotArmModel.MountedTool.MachineObjectDescription.DescriptionName.Equals("ToolSPMEArrowDescription"); }
        }

        /// <summary>
        /// Indicates whether an SPME2 tool is currently mounted.
        /// </summary>
        private bool IsSpme2ToolMounted
        {
           get { return this.RobotArmModel.IsToolMounted && this.RobotArmModel.MountedTool.MachineObjectDescription.DescriptionName.Equals("ToolSPME2Description"); }
        }

        #endregion
    }
}
