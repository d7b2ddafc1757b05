/*
 * Drives a screen for teaching an SPME fiber tool on a robot arm: the fiber alignment and the
 * standby position offset. On creation it picks the left- or right-head values, builds the Next
 * action and the assistant that creates homing tasks. Each activation reloads the tool, takes the
 * start position and the two mutual bounds from it, and moves the arm to the minimum retraction
 * height. Editing runs StartEditingPosition, then MoveRobotArm while the alignment changes, then
 * EndEditingPosition to save or restore. Next, Back, Home and Cancel acquire the arm and chain
 * homing tasks whose continuations run on the UI scheduler and switch screens or abort the
 * workflow.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.PalPlusApi.Task;
using System.Drawing;
using Telbezo.Palplus.PalPlusObjects.Activities;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public  class ConfigureSpmeToolScreenModel : ConfigureToolParameterScreenModelBase
    {
        #region  A -  private Definitions
     
        // property names
        public const string SpmeImageChanged            = "ImageChanged";
        /// <summary>
        /// These are the strings raised through OnPropertyChanged, so a listener matches the string
        /// value rather than the constant name; SpmeImageChanged, for example, raises
        /// "ImageChanged".
        /// </summary>
        public const string FiberAlignmentChanged       = "FiberAlignment";
        public const string StandbyPositionChanged      = "StandbyPosition";
        public const string StandbyPositionMaximumChanged = "StandbyPositionMaximum";
        public const string FiberAlignmentMinimumChanged = "FiberAlignmentMinimum";
        
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(ConfigureSpmeToolScreenModel).FullName);

        /// <summary>
        /// Description for teaching fiber position.
        /// </summary>
        IParameterDescription fiberAlignmentDescription;

        /// <summary>
        /// Description for teaching fiber standby position.
        /// </summary>
        IParameterDescription standbyPositionOffsetDescription;

        /// <summary>
        /// Selected tool to configure.
        /// </summary>
        IToolFiber spmeTool;

        /// <summary>
        /// Minimum fiber alignment and maximum standby position offset.
        /// </summary>
        Quantity fiberAlignmentMinimum, standbyPositionOffsetMaximum;

        /// <summary>
        /// Current values for fiber alignment and standby position during teaching of SPME
        /// </summary>
        Quantity fiberAlignment, standbyPositionOffset;

        /// <summary>
        /// Used for restoring the saved fiber alignment and standby position values.
        /// </summary>
        Quantity restoreFiberAlignment, restoreStandbyPositionOffset;

        /// <summary>
        /// Absolutestart position of RobotArm where the fiber alignment values are measured from.
        /// </summary>
        Quantity absolutStartPosition;

        /// <summary>
        /// The image shows the movement, as confiure the standby position offset.
        /// </summary>
        Image teachingImage;

        /// <summary>
        /// Utility Assistant with functions to teach SPME's.
        /// </summary>
        private ToolWorkflowAssistant configureSpmeToolAssistant;

        /// <summary>
        /// Multi-language status text for the screen
        /// 
        /// </summary>
        string statusText = String.Empty;
        #endregion
        /// <summary>
        /// None means no parameter is being edited; the Next action and the Back and Home handlers
        /// check for it. Only FiberAlignment and StandbyPositionOffset have cases in the editing
        /// switches, so FiberType and None pass through them without changing the image, info text
        /// or arm.
        /// </summary>
        public enum SpmeParameterType { None = 0, FiberAlignment, StandbyPositionOffset, FiberType }

        #region B - Consructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="workflowBase">The controlling Workflow class.</param>
        /// <param name="spmeTool">Selected SPME tool.</param>
        /// <param name="statusText">Multi-language status text for screen </param>
        public ConfigureSpmeToolScreenModel(ApplicationWorkflowBase workflowBase, IMachineObjectData spmeTool, String statusText) : base(workflowBase, spmeTool) 
        {
            // The check covers only statusText; the value is stored as is and returned later by
            // StatusText.
            if (statusText == null)
            {
                throw new ArgumentNullException("statusText");
            }

            // The typed tool view is kept for its fiber-specific parameters; HandleScreenActivated
            // replaces it with a freshly loaded copy.
            this.spmeTool = spmeTool.ToModelObject<IToolFiber>();
            this.statusText = statusText;
        }

        #endregion

        #region C - methods for application flow (external)
        /// <summary>
        /// Nothing is released on deactivation, so the assistant, token and values from creation
        /// stay in place for the next activation.
        /// </summary>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
            //--do nothing
        }
        /// <summary>
        /// Runs once per screen creation and sets up state the other handlers rely on: the
        /// head-specific alignment, the parameter descriptions, the Next action, the assistant and
        /// the cancellation token. If there is no controller, none of these are set.
        /// </summary>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            TerminalController controller = base.Controller;
            if (controller != null)
            {
                #region Teach SPME: screen state: Created
                // Fiber alignment
                fiberAlignment = RobotArmModel.IsLeftArm ?
                                 spmeTool.FiberAlignmentLeftHead.QuantityValue :
                                 spmeTool.FiberAlignmentRightHead.QuantityValue;
                // The left or right head parameter is chosen by the arm side; the same choice is
                // made again on activation for the start position, so both values refer to the
                // same head.
                fiberAlignmentDescription = RobotArmModel.IsLeftArm ?
                                            spmeTool.FiberAlignmentLeftHead.ParameterDescription :
                                            spmeTool.FiberAlignmentRightHead.ParameterDescription;

                // Standby
                standbyPositionOffsetDescription = spmeTool.StandbyPositionOffset.ParameterDescription;

                // The Next action is always shown but only runs when the machine is idle or
                // waiting, no utility activity runs and CurrentEditedParameter is None, so it
                // cannot leave the screen in the middle of a teach.
                ConfigureNextSpmeUserAction = new GenericUserAction()
                {
                    Name = "Next",
                    Text = TerminalResources.MenuItem_NextStep,
                    ActionMethod = () =>
                    {
                        this.ExecuteNextScreenCommandAsync();
                    },
                    IsAvailableMethod = () =>
                    {
                        return true;
                    },
                    IsExecutableMethod = () =>
                    {
                        return IsMachineIdleOrWaiting() && !IsUtilityActivityRunning && CurrentEditedParameter == ConfigureSpmeToolScreenModel.SpmeParameterType.None;
                    }
                };

                InfoText = TerminalResources.InfoText_ConfigureSpmeTool;

                // The assistant is bound to the data service and this arm model; Cancel, Back,
                // Home and Next all use it to create their homing tasks, so those handlers need
                // this screen to have been created first.
                configureSpmeToolAssistant = new ToolWorkflowAssistant(controller.MachineServices.DataService, RobotArmModel);
                TeachingImage = null;

                // Set default action. 
                DefaultUserAction = ConfigureNextSpmeUserAction;

                #endregion

                // The token comes from a source linked to the controller's token, so a
                // cancellation on the controller also shows up here; MoveToMinRetrHeightAsync
                // checks it to decide whether to close the workflow.
                CancellationToken = CancellationTokenSource.CreateLinkedTokenSource(controller.CancellationToken).Token;
            }
        }
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            //--do nothing
        }
        /// <summary>
        /// Each activation reloads the tool with all parameters and derives the teaching reference
        /// values from the fresh data before any motion starts.
        /// </summary>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            TerminalController controller = base.Controller;
            if (controller != null)
            {
                try
                {
                    // Refresh spme tool
                    this.spmeTool = controller.MachineServices.DataService.GetMachineObject(base.Tool.GetReference(),ParameterFragment.AllParameters).ToModelObject<IToolFiber>();
                    try
                    {
                        // The stored alignment of the current head becomes the reference that
                        // MoveRobotArm subtracts from the taught value to get the stroke.
                        absolutStartPosition = RobotArmModel.IsLeftArm ?
                                              this.spmeTool.FiberAlignmentLeftHead.QuantityValue :
                                              this.spmeTool.FiberAlignmentRightHead.QuantityValue;

                        // The offset maximum is taken from the fiber alignment set at creation,
                        // and below the alignment minimum is taken from the offset. The two values
                        // bound each other: with an alignment of 5 cm and an offset of 2 cm, the
                        // offset may go up to 5 cm and the alignment down to 2 cm.
                        standbyPositionOffsetMaximum = this.FiberAlignment;
                    }
                    catch (PalException ex)
                    {
                        // Each inner handler logs which value failed and rethrows, so the outer
                        // handler still shows the dialog and aborts.
                        logger.ErrorException("could not get absoluteStartPosition. ", ex);
                        throw;
                    }
                    try
                    {
                        standbyPositionOffset = spmeTool.StandbyPositionOffset.QuantityValue;
                        fiberAlignmentMinimum = standbyPositionOffset;

                    }
                    catch (PalException ex)
                    {
                        logger.ErrorException("could not get standbyPositionOffset. ", ex);
				        throw;
                    }

                }

                catch (PalException ex)
                {
                    logger.ErrorException("could not get spme tool", ex);
                    string message = ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy);
                            ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, message);
                    // Without the reloaded tool the start position is unknown, so the workflow is
                    // aborted rather than moving the arm and opening editing.
                    controller.AbortWorkflow();
                    return;
                }

                
                //initial set values In TeachSpmeStandByPositionScreen
                OnPropertyChanged(TitleChanged);
                // Both notifications go out after the reload so the view reads the refreshed title
                // and alignment values.
                OnPropertyChanged(FiberAlignmentChanged);
                
                // The arm is moved to the minimum retraction height each time the screen is
                // activated and the tool was reloaded.
                MoveToMinRetrHeightAsync(RobotArmModel.GetRobotArm().GetReference());
                
            }

        }

       
        /// <summary>
        /// This method cancels the workflow and leaves the screen.
        /// </summary>
        public override void HandleCancelEditingRequested()
        {
            // Cancel stops any running utility activity or open message through the shared token,
            // then homes the plunger axis, then the arm, and only then aborts the workflow.
            TerminalController controller = base.Controller;
            if (controller == null)
                return;

            // Cancelling the linked token also makes a pending MoveToMinRetrHeightAsync
            // continuation close the workflow instead of enabling editing.
            if (IsUtilityActivityRunning || controller.TerminalShell.IsShowingMessage)
                CancellationToken.Source.Cancel();

            try
            {
                ActivityTaskScheduler activityScheduler = GetAppropriateExecutor(RobotArmModel);
                TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();

                var moveToHomePlngerAxisTask = configureSpmeToolAssistant.CreateHomePlungerAxisTask();

                var moveToHomeTask = configureSpmeToolAssistant.CreateMoveToHomeTask();

                // add continuation to move to home when setting home position is finished
                moveToHomePlngerAxisTask.ContinueWith(new Continuation()
                {
                    OnTerminate = (task) =>
                    {
                        // Start positioning as soon as homing was successful.
                        moveToHomeTask.Start(activityScheduler);

                        // The workflow is aborted only after the move-to-home task has terminated,
                        // so the screen does not close while the arm is still moving.
                        moveToHomeTask.ContinueWith(new Continuation() { OnTerminate = (t) => { controller.AbortWorkflow(); } }, uiScheduler);
                    }
                }, uiScheduler);


                // Both tasks start only after the arm resource is acquired; if it is busy, the
                // workflow is aborted at once without any homing.
                if (AcquireResource(RobotArmModel))
                {
                    moveToHomePlngerAxisTask.Start(activityScheduler);
                    // Editing is disabled while the homing chain runs so no teach can start on a
                    // screen that is about to close.
                    CanBeEdited = false;
                }
                else
                {
                    controller.AbortWorkflow();
                }

                OnActionsChanged(EventArgs.Empty);
            }
            catch (PalException ex)
            {
                logger.ErrorException("An internal error occured: ", ex);
                controller.AbortWorkflow();
            }
        }

        
        

        public override string StatusText
        {
            get { return statusText; }
        }

        /// <summary>
        /// This method handles the "HandleBackButtonPressed" event.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            // Back does nothing while a utility activity runs. During an edit it only cancels the
            // edit; otherwise it homes the plunger, then the arm, then aborts the workflow, like
            // Cancel but without cancelling the token.
            TerminalController controller = base.Controller;
            if (controller == null)
                return;

            if (IsUtilityActivityRunning)
                return;

            // Exit screen, when in edit mode
            // first set static center position, than screen exits automatically.
            if (CurrentEditedParameter != SpmeParameterType.None)
            {
                // Raising ParameterEditCancelled hands the cancel to the listener, and the return
                // keeps the arm from homing while a teach is open.
                OnPropertyChanged(ParameterEditCancelled);
                return;
            }

            try
            {
                ActivityTaskScheduler activityScheduler = GetAppropriateExecutor(RobotArmModel);
                TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
                
                var moveToHomePlngerAxisTask = configureSpmeToolAssistant.CreateHomePlungerAxisTask();

                var moveToHomeTask = configureSpmeToolAssistant.CreateMoveToHomeTask();

                // add continuation to move to home when setting home position is finished
                moveToHomePlngerAxisTask.ContinueWith(new Continuation()
                {
                    OnTerminate = (task) =>
                    {
                        // Start positioning as soon as homing was successful.
                        moveToHomeTask.Start(activityScheduler);

                        moveToHomeTask.ContinueWith(new Continuation() { OnTerminate = (t) => { controller.AbortWorkflow(); } }, uiScheduler);
                    }
                }, uiScheduler);


                if (AcquireResource(RobotArmModel))
                {
                    moveToHomePlngerAxisTask.Start(activityScheduler);
                    CanBeEdited = false;
                }
                else
                {
                    controller.AbortWorkflow();
                }

                OnActionsChanged(EventArgs.Empty);
            }
            catch (PalException ex)
            {
                logger.ErrorException("An internal error occured: ", ex);
                controller.AbortWorkflow();
            }
            OnActionsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// This method handles the "HandleHomeButtonPressed" event.
        /// </summary>
        public override void HandleHomeButtonPressed()
        {
            // Home follows the same checks and homing chain as Back, but the chain ends on the
            // home screen instead of aborting the workflow.
            TerminalController controller = base.Controller;
            if (controller == null)
                return;

            if (IsUtilityActivityRunning)
                return;

            // Exit screen, when in edit mode
            // first set static center position, than screen exits automatically.
            if (CurrentEditedParameter != SpmeParameterType.None)
            {
                OnPropertyChanged(ParameterEditCancelled);
                return;
            }

            try
            {
                ActivityTaskScheduler activityScheduler = GetAppropriateExecutor(RobotArmModel);
                TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();

                var moveToHomePlngerAxisTask = configureSpmeToolAssistant.CreateHomePlungerAxisTask();

                var moveToHomeTask = configureSpmeToolAssistant.CreateMoveToHomeTask();

                // add continuation to move to home when setting home position is finished
                moveToHomePlngerAxisTask.ContinueWith(new Continuation()
                {
                    OnTerminate = (task) =>
                    {
                        // Start positioning as soon as homing was successful.
                        moveToHomeTask.Start(activityScheduler);

                        moveToHomeTask.ContinueWith(new Continuation() { OnTerminate = (t) => { controller.ActivateHomeScreen(); } }, uiScheduler);
                    }
                }, uiScheduler);


                if (AcquireResource(RobotArmModel))
                {
                    moveToHomePlngerAxisTask.Start(activityScheduler);
                }
                else
                {
                    // When the arm cannot be acquired, the home screen is shown directly without
                    // homing; only an exception while building the chain aborts the workflow.
                    controller.ActivateHomeScreen();
                }

                OnActionsChanged(EventArgs.Empty);
            }
            catch (PalException ex)
            {
                logger.ErrorException("An internal error occured: ", ex);
                controller.AbortWorkflow();
            }
        }
        #endregion
        #region C - methods for application flow (internal)

        #endregion
        #region D - public properties
        /// <summary>
        /// property for SPME2 Tool Check
        /// </summary>
        private Boolean IsSpme2Tool
        {
            get
            {
                // SPME2 is recognised only by this exact description name; any other name uses the
                // standard SPME images.
                return base.Tool.MachineObjectDescription.DescriptionName.Equals("ToolSPME2Description");
            }
        }
        /// <summary>
        /// property for translation json-FieldName
        /// </summary>
        /// <value>The name of the jsonFieldName</value>
        public string FiberAlignmentFieldName
        {
            get
            {
                // The translated field name is looked up by tool description and parameter name;
                // if no translation resolves, the raw parameter name is shown.
                return ModelTranslations.ResolveText(CoreMachineObjectResources.ResourceManager,
                                                     base.Tool.DescriptionName,
                                                     FiberAlignmentDescription.Name) ?? FiberAlignmentDescription.Name;
            }
        }
        public Quantity FiberAlignment
        {
            get
            {
                return fiberAlignment;
            }
            set
            {
                // The field is only assigned and no change notification is raised; callers raise
                // FiberAlignmentChanged themselves, as StartEditingPosition does.
                if (fiberAlignment != value)
                {
                    fiberAlignment = value;
                }
            }
        }
        public IParameterDescription FiberAlignmentDescription
        {
            get
            {
                return fiberAlignmentDescription;
            }
        }
        public Unit FiberAlignmentUnit
        {
            get
            {
                // The unit is fetched from the pool by the value's SI symbol, so MoveRobotArm
                // works in SI units whatever unit the value was entered in.
                return UnitPool.GetUnit(fiberAlignment.Unit.SIUnitSymbol);
            }
        }
        /// <summary>
        /// Minimum fiber alignment values when configuring SPME.
        /// </summary>
        public Quantity FiberAlignmentMinimum
        {
            get
            {
                return this.fiberAlignmentMinimum;
            }
            private set
            {
                // Notification fires only when the SI values differ, so the same length in another
                // unit does not raise FiberAlignmentMinimumChanged.
                if (value.ValueSI != this.fiberAlignmentMinimum.ValueSI)
                {
                    this.fiberAlignmentMinimum = value;
                    OnPropertyChanged(FiberAlignmentMinimumChanged);
                }
            }
        }
        /// <summary>
        /// property for translation json-FieldName
        /// </summary>
        /// <value>The name of the jsonFieldName</value>
        public string StandbyPositionOffsetFieldName
        {
            get
            {
                return ModelTranslations.ResolveText(CoreMachineObjectResources.ResourceManager,
                                                     base.Tool.DescriptionName,
                                                     StandbyPositionOffsetDescription.Name) ?? StandbyPositionOffsetDescription.Name;
            }
        }
        public Quantity StandbyPositionOffset
        {
            get
            {
                return this.standbyPositionOffset;
            }
            set
            {
                // Like FiberAlignment, this only stores the value; on a save
                // FinishEditingTeachPoint reads it and writes it to the tool.
                if (standbyPositionOffset != value)
                {
                    standbyPositionOffset = value;
                }
            }
        }
        public IParameterDescription StandbyPositionOffsetDescription
        {
            get
            {
                return standbyPositionOffsetDescription;
            }
        }
        public Unit StandbyPositionUnit
        {
            get
            {
                return UnitPool.GetUnit(standbyPositionOffset.Unit.SIUnitSymbol);
            }
        }
        /// <summary>
        /// Maximum StandbyPositionOffset values when configuring SPME.
        /// </summary>
        public Quantity StandbyPositionOffsetMaximum
        {
            get
            {
                return standbyPositionOffsetMaximum;
                
            }
            private set
            {
                // A tolerance of 1e-7 in SI units keeps rounding noise from raising
                // StandbyPositionMaximumChanged, unlike the exact comparison used for the
                // alignment minimum.
                if (Math.Abs(value.ValueSI - standbyPositionOffsetMaximum.ValueSI) > 0.0000001)
                {
                    standbyPositionOffsetMaximum = value;
                    OnPropertyChanged(StandbyPositionMaximumChanged);
                }
            }
        }
        public IUserAction ConfigureNextSpmeUserAction { get; private set; }

        /// <summary>
        /// The step image
        /// </summary>
        public System.Drawing.Image TeachingImage
        {
            get
            {
                return this.teachingImage;
            }

            private set
            {
                // Every assignment raises the image notification, including null, which the view
                // uses to clear the image.
                this.teachingImage = value;

                this.OnPropertyChanged(SpmeImageChanged);
            }
        }
        /// <summary>
        /// Is configured SPME mounted?
        /// </summary>
        public bool IsSpmeToolMounted
        {
            get
            {
                // The tool counts as mounted only when the arm's mounted tool has the same object
                // id as the configured tool.
                return RobotArmModel.MountedTool.ObjectId == base.Tool.ObjectId;
            }
        }
        /// <summary>
        /// Current edited parameter.
        /// </summary>
        public SpmeParameterType CurrentEditedParameter
        {
            // Callers set this before StartEditingPosition, because the switch there picks the
            // image and info text from it; EndEditingPosition always resets it to None.
            get;
            set;
        }

        #endregion
        #region E - public methods
        /// <summary>
        ///   This method starts the edit mode for teach fiber position and 
        ///   start position into SPME tool.
        /// </summary>
        public void StartEditingPosition()
        {
            // Snapshots the values, enters position teaching for the arm and selects the info text
            // and image for the parameter being edited. On failure it ends editing without saving,
            // which restores the snapshot.
            TerminalController controller = base.Controller;
            if (controller == null)
                return;

            try
            {
                // The snapshot must come before any change, because cancelling an edit restores
                // exactly these two values.
                SaveValuesForUndo();

                // Enter into operation setup mode to avoid auto homing or other undesirable machine state now;
                // with teaching enabled for the arm, as the robot moves an arm by hand only then (MoveRobotArm).
                EnterTeachingMode(TeachingMode.Position, RobotArmModel.GetRobotArm().GetReference());

                // Select teach point image.
                switch (CurrentEditedParameter)
                {
                    case SpmeParameterType.FiberAlignment:

                        InfoText = TerminalResources.InfoText_ConfigureFiberAlignment;
                        if (IsSpme2Tool)
                        {
                            TeachingImage = controller.ImageLocator.GetImageByName("Spme2FiberAlignment");
                        }
                        else
                        {
                            TeachingImage = controller.ImageLocator.GetImageByName("SpmeFiberAlignment");
                        }
                        // Only the RTC arm model has its needle guide raised by 1 cm;
                        // FinishEditingTeachPoint lowers it back to 0 cm when this edit ends.
                        if (RobotArmModel is RobotArmRtcModel)
                        {
                            // Position needle guide up, to avoid collision during teaching fiber alignment.
                         MoveNeedleGuide(new Quantity(1, "cm"));
                        }
                        break;
                    case SpmeParameterType.StandbyPositionOffset:
                        InfoText = TerminalResources.InfoText_ConfigureStandbyOffset;
                        if (IsSpme2Tool)
                        {
                            TeachingImage = controller.ImageLocator.GetImageByName("Spme2StanbyPosition");
                        }
                        else
                        {
                            TeachingImage = controller.ImageLocator.GetImageByName("SpmeStanbyPosition");
                        }
                        break;
                }

                OnPropertyChanged(FiberAlignmentChanged);
            }
            catch (PalException ex)
            {
                logger.ErrorException("Error while start editing value.", ex);

                ShowErrorMessage(MessagesKeys.MessageStartEditingPositionFailed);
                // Ending with save=false restores the snapshot, leaves teaching mode and resets
                // CurrentEditedParameter, so a failed start leaves no partial edit.
                EndEditingPosition(false);
            }
            finally
            {
                OnActionsChanged(EventArgs.Empty);
            }

        }
        /// <summary>
        /// This method marks a unsaved, not stopped transaction as successful and finalizes the transaction.
        /// </summary>
        public void EndEditingPosition(bool save)
        {

            // Finishes the teach point, clears the image and leaves teaching mode. The finally
            // block resets the edited parameter even when saving fails, so the Next action becomes
            // usable again.
            TerminalController controller = base.Controller;
            if (controller == null)
                return;

            try
            {
                FinishEditingTeachPoint(save);
                // clear teach image.
                TeachingImage = null;
                LeaveTeachingMode(RobotArmModel.GetRobotArm().GetReference());
            }
            catch (PalException ex)
            {
                logger.ErrorException("Can not change machine state.", ex);

                ShowErrorMessage(MessagesKeys.MessageSaveFailed);
            }
            finally
            {
                //set back to initial
                CurrentEditedParameter = SpmeParameterType.None;
                OnActionsChanged(EventArgs.Empty);
            }
        }

        private void FinishEditingTeachPoint(bool save)
        {
            // The needle guide is lowered only for a fiber alignment edit on an RTC arm, matching
            // the raise in StartEditingPosition.
            switch (CurrentEditedParameter)
            {
                case SpmeParameterType.FiberAlignment:
                    // Move the needle guide back in safe position, if the process is still running.
                    if (RobotArmModel is RobotArmRtcModel)
                    {
                        MoveNeedleGuide(new Quantity(0, "cm"));
                    }
                    break;
            }

            if(save)
            {
                // The tool is written only when either value differs from the snapshot, so
                // confirming an unchanged edit makes no save call.
                if (!FiberAlignment.Equals(restoreFiberAlignment) || !StandbyPositionOffset.Equals(restoreStandbyPositionOffset))
                {
                    configureSpmeToolAssistant.SaveChangedStanbyPositionOffset(Tool, FiberAlignment, StandbyPositionOffset);
                    // After a save the bounds are recomputed from the new values: saving an
                    // alignment of 4 cm and an offset of 1.5 cm gives an alignment minimum of 1.5
                    // cm and an offset maximum of 4 cm.
                    FiberAlignmentMinimum = standbyPositionOffset;
                    StandbyPositionOffsetMaximum = FiberAlignment;
                }

            }
            else
            {
                // Discarding restores both values from the snapshot, whichever parameter was being
                // edited.
                FiberAlignment = restoreFiberAlignment;
                StandbyPositionOffset = restoreStandbyPositionOffset;
            }

            InfoText = TerminalResources.InfoText_ConfigureSpmeTool;
        }

        /// <summary>
        /// Move robot arm to the current taught position relative to the start position.
        /// This happens for showing the correct stroke of robot while teaching.
        /// </summary>
        public void MoveRobotArm() 
        {
            // Moves the arm only while the fiber alignment is being edited; other parameters cause
            // no motion, and errors are only logged so editing can go on.
            TerminalController controller = base.Controller;
            if (controller == null)
                return;


            try
            {
                // Difference between teached fiber alignment and absolute stored fiber alignment.
                switch (CurrentEditedParameter)
                {
                    case SpmeParameterType.FiberAlignment:
                        // The stroke is the taught alignment minus the stored start position, in
                        // SI units. For example, 0.03 m taught against a 0.02 m start gives 0.01
                        // m.
                        Quantity distance = new Quantity(fiberAlignment.ValueSI, FiberAlignmentUnit.SIUnit) - absolutStartPosition;
                        // The fiber exposure direction sets the sign, so with a value of -1 the
                        // 0.01 m stroke becomes -0.01 m on axis C.
                        distance *= spmeTool.FiberExposureDirection.Value;

                        controller.MachineServices.ExecutionService.MoveToPosition(ClientId, 
                                                                                   RobotArmModel.GetRobotArm().GetReference(), 
                                                                                   RobotAxis.C, 
                                                                                   RobotPart.Undefined,
                                                                                   distance, 
                                                                                   false);
                        break;
                }



            }
            catch (PalException ex)
            {
                logger.ErrorException("An internal error occured. ", ex);
            }
        }


        private void SaveValuesForUndo()
        {
            // Both values are copied together, so a discard always restores a matching pair even
            // if only one was edited.
            restoreFiberAlignment = fiberAlignment;
            restoreStandbyPositionOffset= standbyPositionOffset;

        }
        #endregion
       
        #region F - public overrides
        public override string TitleDescription
        {
            get
            {
                // The title is formatted in the screen culture and uses the tool's current name.
                return String.Format(Culture, TerminalResources.TitleDescription_ConfigureSpmeTool, base.Tool.Name);
            }

        }
        #endregion
        #region G - private methods 
        /// <summary>
        /// Moves the needle guide to install the SPME 2 tool
        /// </summary>
        /// <param name="retractionHeight">retractionHeight buttons.</param>
        private void MoveNeedleGuide(Quantity retractionHeight)
        {
            TerminalController controller = base.Controller;
            if (controller == null)
                return;

            try
            {
                // The height is passed to axis A of this arm; errors are only logged, so a failed
                // needle-guide move does not stop the teach.
                controller.MachineServices.ExecutionService.MoveToPosition(ClientId, 
                                                                           RobotArmModel.GetRobotArm().GetReference(), 
                                                                           RobotAxis.A, 
                                                                           RobotPart.Undefined, 
                                                                           retractionHeight, 
                                                                           true);
            }
            catch (PalException ex)
            {
                logger.ErrorException("An internal error occured. ", ex);
            }
        }

        /// <summary>
        /// This method executes the command and installs the tool
        /// </summary>
        public void ExecuteNextScreenCommandAsync()
        {
            // Homes only the plunger axis and then moves to the next screen on the UI scheduler.
            // If the arm is busy, it shows the busy message and aborts; if an exception occurs, it
            // shows the no-arm message and goes to the home screen.
            TerminalController terminalController = base.Controller;
            if (terminalController == null)
                return;
            try
            {

                TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();

                var moveToHomePlngerAxisTask = configureSpmeToolAssistant.CreateHomePlungerAxisTask();
                moveToHomePlngerAxisTask.ContinueWith(new Continuation()
                {
                    OnTerminate = (Task task) =>
                    {
                        terminalController.ActivateNextScreen();
                    }
                }, uiScheduler);

                if(AcquireResource(RobotArmModel))
                {
                    // The executor is chosen for this arm model, the same lookup the other homing
                    // handlers use.
                    moveToHomePlngerAxisTask.Start(GetAppropriateExecutor(RobotArmModel));
                    OnActionsChanged(EventArgs.Empty);
                }
                else
                {
                    ScreenHelper.ShowInfoDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                    terminalController.AbortWorkflow();
                }
            }
            catch (PalException ex)
            {
                logger.ErrorException("An internal error occured: ", ex);

                ScreenHelper.ShowInfoDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));
                terminalController.ActivateHomeScreen();
            }
        }

        /// <summary>
        /// Moves robot to min Retr Height position
        /// </summary>
        /// <param name="robotArmReference">robot arm reference</param>
        protected void MoveToMinRetrHeightAsync(MachineObjectReference robotArmReference)
        {
            // Runs the minimum-retraction-height activity as a task with an empty body. When the
            // task terminates, the continuation either closes the workflow, if the token was
            // cancelled, or enables editing.
            TerminalController controller = base.Controller;
            if (controller == null)
            {
                return;
            }

            try
            {

                TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
                var moveToAbsolutHomePosX = ActivityFactory.Create<MoveToMinRetrHeight>();
                var moveTask = new Task(() => { }, moveToAbsolutHomePosX);
                moveTask.ContinueWith(new Continuation
                {
                    OnTerminate = (task) =>
                    {
                        // A cancel from HandleCancelEditingRequested or from the linked controller
                        // token during the move closes the workflow instead of enabling editing.
                        if (CancellationToken.IsCancellationRequested)
                        {
                            CleanupAndCloseWorkflowAsync(true);
                        }
                        else
                        {
                            CanBeEdited = true;
                        }
                    }
                }, uiScheduler);

                // When the arm cannot be acquired, no move starts and CanBeEdited keeps its
                // current value, because the continuation never runs.
                if (AcquireResource(RobotArmModel))
                {
                    moveTask.Start(GetAppropriateExecutor(RobotArmModel));
                    CanBeEdited = false;
                }

            }
            catch (PalException ex)
            {
                logger.ErrorException("RunMoveToMinRetrHeightAsync failed: ", ex);
                // Any exception while building or starting the move shows the no-arm message and
                // aborts the workflow.
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));

                controller.AbortWorkflow();
            }
        }
        #endregion
    }
}
