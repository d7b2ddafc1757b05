/*
 * Drives the screen on which a robot arm's teach points for one machine module are taught, checked
 * and saved. The constructor builds the Save, Check and Retract Needle Guide actions, whose
 * executability depends on teach state, machine idleness and tool calibration. On activation in
 * the start state, an agitator or vortex mixer module is homed first and then the tool position is
 * checked. Teaching by moving the arm, or by fine editing, ends in SaveChangedTeachPoint, which
 * stores the point in the workflow's per-module collection and persists it through
 * TeachModuleAssistant. HandleScreenCreated creates that assistant, so it must run before any
 * action that saves, checks, leaves or retracts.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using NLog;
using TerminalResources = Telbezo.Palplus.Resources.TerminalResources;
using MessagesKeys = Telbezo.Palplus.Resources.MessagesKeys;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	/// <summary>
	/// Screen model for teaching one module; the robot motions it starts are tasks whose
	/// continuations run on the UI synchronization context, and each task is started only after
	/// AcquireResource succeeds for the robot arm.
	/// </summary>
	public class ModuleTeachScreenModel : TeachScreenModelBase
	{
		#region Fields

		private static readonly NLog.Logger logger = LogManager.GetLogger(typeof(ModuleTeachScreenModel).FullName);

		/// <summary>
		/// Refilled in HandleScreenCreated with Check, Retract and the base class actions, in that
		/// order; UserActions exposes this same list.
		/// </summary>
		private readonly List<IUserAction> userActions = new List<IUserAction>();
		private readonly CultureInfo culture = CultureInfo.CurrentCulture;
		/// <summary>
		/// Set from the module in the constructor; HandleScreenActivated homes the drive before the
		/// tool check only when this or agitator is non-null.
		/// </summary>
		private readonly IMachineObjectData vortexMixer;
		/// <summary>
		/// When non-null, HomePalDriveAsync homes the agitator instead of the vortex mixer.
		/// </summary>
		private readonly IMachineObjectData agitator;

		/// <summary>
		/// Null means the mode has not been worked out yet; the IsTwoPointTeachable and
		/// IsThreePointTeachable getters fill both fields together through setupTeachMode.
		/// </summary>
		private bool? isTwoPointTeachable;
		private bool? isThreePointTeachable;

		/// <summary>
		/// Set by the check task's continuation: true on success, false on failure.
		/// </summary>
		private bool checkSucceeded;
		/// <summary>
		/// Becomes true when the retract task succeeds and false when a leave-teach-position or
		/// check task succeeds; StartTeachingByRobotArm reads it to decide whether the arm must
		/// first leave the last position.
		/// </summary>
		private bool needleGuideRetracted;
		private Image teachingImage;
		private IMachineObjectData teachModule;
		/// <summary>
		/// Created in HandleScreenCreated and used to build every robot task on this screen.
		/// </summary>
		private TeachModuleAssistant workflowAssistant;
		/// <summary>
		/// Its integer value serves as the index into the module's teach point list and the image
		/// lookup, and as the teach point number passed to robot tasks.
		/// </summary>
		private TeachPoints selectedTeachPoint;

		#endregion

		#region Construction

		/// <summary>
		/// Throws ArgumentNullException for a null module and starts on the first teach point.
		/// </summary>
		public ModuleTeachScreenModel(TeachingWorkflowBase workflowBase, IMachineObjectData module) : base(workflowBase)
		{
			if (module == null)
			{
				throw new ArgumentNullException("module");
			}

			SelectedTeachPoint = TeachPoints.FirstTeachPoint;
			teachModule = module;
			agitator = module.ToModelObject<IAgitator>();
			vortexMixer = module.ToModelObject<VortexMixer>();

			// Executable only while the arm is being taught by hand and the machine is idle or
			// waiting; running it stops teaching and saves.
			SaveTeachPointUserAction = new GenericUserAction
			{
				Name = "Save",
				Text = TerminalResources.MenuItem_StopAndSaveTeaching,                
                ActionMethod = () => StopTeachingByRobotArm(true),
                IsAvailableMethod = () => true,
                IsExecutableMethod = () => IsMachineIdleOrWaiting() && TeachState == TeachingState.InRobotArmTeaching
			};

			// Enabled only with a calibrated mounted tool, at least one non-zero stored teach
			// point, no running utility activity and no fine teaching in progress.
			CheckTeachPosition = new GenericUserAction
			{
				Name = "Check",
				Text = TerminalResources.MenuItem_Check,
				ActionMethod = ExecuteCheckTeachPosition,
                IsAvailableMethod = () => true,
				IsExecutableMethod = () => (robotArmModel != null
                        && robotArmModel.IsMountedToolCalibrated
						&& ModuleIsTaught
						&& IsMachineIdleOrWaiting()
						&& !IsUtilityActivityRunning
						&& TeachState != TeachingState.InFineTeaching),
				Group = 1
			};

            // Shown only for an RTC robot arm model; runnable once teaching has finished, a
            // position has been saved or checked, the guide is not already retracted and the
            // mounted tool lacks the IToolPipette capability.
            RetractNeedleGuide = new GenericUserAction()
            {
                Name = "RetractNeedleGuide",
                Text = TerminalResources.MenuItem_RetractNeedleGuide,
                ActionMethod = ExecuteRetractNeedleGuideAsync,
                IsAvailableMethod = () => robotArmModel is RobotArmRtcModel,
                IsExecutableMethod = () => robotArmModel != null
                        && robotArmModel.IsMountedToolCalibrated
                        && IsMachineIdleOrWaiting()
                        && !IsUtilityActivityRunning
                        && TeachState == TeachingState.Finished
                        && !NeedleGuideRetracted
                        && Workflow.LastSavedOrCheckedMachineObject != null
                        && !robotArmModel.MountedTool.MachineObjectDescription.HasCapability("IToolPipette"),
                Group = 1
            };
		}

        #endregion

		#region Properties

        public IUserAction SaveTeachPointUserAction { get; private set; }

        public IUserAction CheckTeachPosition { get; private set; }

        public IUserAction RetractNeedleGuide { get; private set; }

        /// <summary>
        /// Setting this raises no notification and refreshes neither the image nor TeachPoint;
        /// SetTeachingImage has to be called for the picture to follow.
        /// </summary>
        public TeachPoints SelectedTeachPoint
        {
            get { return selectedTeachPoint; }
            set { selectedTeachPoint = value; }
        }
        
		public IMachineObjectData TeachModule
		{
			get { return teachModule; }
		}

		public override string TitleDescription
		{
			// Formats with the culture captured at construction and then appends the robot arm
			// suffix from the base class.
			get { return string.Format(culture, TerminalResources.TitleDescription_TeachModule, teachModule.Name) + RobotArmSuffix; }
		}

		public override IEnumerable<IUserAction> UserActions
		{
			get { return userActions; }
		}

		public override Image TeachingImage
		{
			get { return teachingImage; }
			set
			{
				// A change notification is raised only when a different image instance is
				// assigned.
				if (teachingImage != value)
				{
					teachingImage = value;
					OnPropertyChanged(TeachingImageChanged);
				}
			}
		}

		public override string StatusText
		{
			get { return TerminalResources.StatusText_TeachModules; }
		}

		public override Base.RobotPart TeachingPart
		{
			get { return Base.RobotPart.RobotArm; }
		}

		internal bool CheckSucceeded
		{
			get { return checkSucceeded; }
		}

		/// <summary>
		/// True when any left or right arm teach point differs from the zero vector in its own
		/// unit; for example, a module whose points are all zero yields false, which keeps the
		/// Check action disabled.
		/// </summary>
		internal bool ModuleIsTaught
		{
			get
			{
				return teachModule
					.GetTeachPoints(RobotResources.LeftArm)
					.Concat(teachModule.GetTeachPoints(RobotResources.RightArm))
					.Any(tp => tp != new Vector(Vector.Zero, tp.Unit));
			}
		}

		/// <summary>
		///     True, if Needle Guide is retracted, false otherwise.
		/// </summary>
		public bool NeedleGuideRetracted
		{
			get { return needleGuideRetracted; }
			// Notifies under CanBeEditedChanged, and only when the value actually flips, so
			// bindings that depend on the editing state re-evaluate.
			private set
			{
				if (value != needleGuideRetracted)
				{
					needleGuideRetracted = value;
					OnPropertyChanged(CanBeEditedChanged);
				}
			}
		}

		/// <summary>
		/// The first read computes and caches the mode; it can throw through setupTeachMode.
		/// </summary>
		private bool IsThreePointTeachable
		{
			get
			{
				if (!isThreePointTeachable.HasValue)
				{
					setupTeachMode();
				}

				return isThreePointTeachable.Value;
			}
		}

		private bool IsTwoPointTeachable
		{
			get
			{
				if (!isTwoPointTeachable.HasValue)
				{
					setupTeachMode();
				}
				return isTwoPointTeachable.Value;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Counts the entries the workflow holds for this module: 1 gives single-point mode, 2
		/// gives two-point mode and 3 gives three-point mode, while any other count throws. The
		/// result is cached, so later changes in the count are not seen.
		/// </summary>
		private void setupTeachMode()
		{
			// For example, two stored entries make IsTwoPointTeachable true, so
			// SaveChangedTeachPoint persists only when the second point is saved.
			switch (((TeachModulesWorkflow)Workflow).GetTeachPoints(teachModule).Count())
			{
				case 1:
					isTwoPointTeachable = isThreePointTeachable = false;
					break;

				case 2:
					isTwoPointTeachable = true;
					isThreePointTeachable = false;
					break;

				case 3:
					isTwoPointTeachable = false;
					isThreePointTeachable = true;
					break;
				default:
					throw new PalInvalidOperationException("");
			}
		}
        
		/// <summary>
		/// Does nothing without a controller; otherwise it looks up the picture for this module and
		/// the selected point's index.
		/// </summary>
		public void SetTeachingImage()
		{
            TerminalController terminalController = Controller;
            if (terminalController != null)
            {
				TeachingImage = terminalController.ImageLocator.GetMachineobjectImage(teachModule, (int) SelectedTeachPoint);
			}
		}

		/// <summary>
		/// Converts TeachPoint to SI units, rejects it if any axis is out of range, records it in
		/// the workflow's collection and persists according to the teach mode. Returns true on
		/// success; it returns false after an axis limit dialog, after a PalException, or when
		/// there is no controller.
		/// </summary>
		public bool SaveChangedTeachPoint()
		{
			TerminalController terminalController = Controller;
			if (terminalController != null)
			{
				try
				{
					Vector newTeachPoint = new Vector(TeachPoint, TeachPointUnit.SIUnit);

					// The checks short-circuit, so the first axis over its limit stops the others
					// and only one dialog is shown.
					if (!CheckAxisLimit(newTeachPoint.QuantityX, RobotAxis.X) ||
						!CheckAxisLimit(newTeachPoint.QuantityY, RobotAxis.Y) ||
						!CheckAxisLimit(newTeachPoint.QuantityZ, RobotAxis.Z))
					{
						ScreenHelper.ShowErrorDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, MessagesKeys.MessageAxisLimitExceeded.FormatMessage());
						return false;
					}

					TeachModulesWorkflow workflow = Workflow as TeachModulesWorkflow;

					// In three-point mode the first point is persisted alone only for a module
					// without a parent, the second is only kept in the collection, and the third
					// persists every collected value at once.
					if (IsThreePointTeachable)
					{
						// Add would throw on a key that is already present, so an existing point
						// is overwritten through the indexer instead.
						if (!workflow.GetTeachPoints(teachModule).ContainsKey(SelectedTeachPoint))
						{
							workflow.GetTeachPoints(teachModule).Add(SelectedTeachPoint, newTeachPoint);
						}
						else
						{
							workflow.GetTeachPoints(teachModule)[SelectedTeachPoint] = newTeachPoint;
						}

						if (SelectedTeachPoint == TeachPoints.FirstTeachPoint)
						{
							if (teachModule.Parent == null)
							{
								workflowAssistant.SaveTeachPoints(teachModule, new[] {newTeachPoint});
							}
						}
						else if (SelectedTeachPoint == TeachPoints.SecondTeachPoint)
						{
						}
						else if (SelectedTeachPoint == TeachPoints.ThirdTeachPoint)
						{
							workflowAssistant.SaveTeachPoints(teachModule, workflow.GetTeachPoints(teachModule).Values);
						}
					}
					else if(IsTwoPointTeachable)
					{
						// In two-point mode the first point is only collected, and saving the
						// second persists both.
						if (!workflow.GetTeachPoints(TeachModule).ContainsKey(SelectedTeachPoint))
						{
							workflow.GetTeachPoints(TeachModule).Add(SelectedTeachPoint, newTeachPoint);
						}
						else
						{
							workflow.GetTeachPoints(TeachModule)[SelectedTeachPoint] = newTeachPoint;
						}

						if (SelectedTeachPoint == TeachPoints.FirstTeachPoint)
						{ }
						else if (SelectedTeachPoint == TeachPoints.SecondTeachPoint)
						{
							workflowAssistant.SaveTeachPoints(teachModule, workflow.GetTeachPoints(TeachModule).Values);
						}
					}
					else
					{
						// A single-point module is persisted immediately with just this point.
						workflowAssistant.SaveTeachPoints(teachModule, new[] {newTeachPoint});
					}

				    // Recording the module and point lets later leave-teach-position tasks move
				    // the arm away from this exact position.
				    ActualTeachPoint = TeachPoint;
					Workflow.LastSavedOrCheckedMachineObject = teachModule;
					Workflow.LastSavedOrCheckedTeachPoint = (int)SelectedTeachPoint;

                    return true;
				}
				catch (PalException e)
				{
					logger.ErrorException("Internal Error during saving new teaching point(s).", e);
					// Prefers the exception's own localized text with its arguments and falls back
					// to the generic save-failed message.
					string errorMessage = e.IsLocalized() ? e.LocalizationKey.FormatMessage(e.LocalizationArguments) : MessagesKeys.MessageSaveFailed.FormatMessage();

					ScreenHelper.ShowErrorDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, errorMessage);
				}
			}

            return false;
		}

		/// <summary>
		/// Leaves the current teach position before moving to the next screen. If the robot
		/// resource cannot be acquired, or a PalException occurs, it advances at once without
		/// moving the arm.
		/// </summary>
		public override void ExecuteNextPage()
		{
			TerminalController terminalController = Controller;
			if (terminalController != null)
			{
				try
				{
				    // this could be passed as an option to leave teach point
                    var ackSkipTpSave = IsThreePointTeachable ? SelectedTeachPoint == TeachPoints.ThirdTeachPoint : (IsTwoPointTeachable ? SelectedTeachPoint == TeachPoints.SecondTeachPoint : true);

					// The flag argument is true when the selected point's integer value is above
					// zero.
					Task<IActivityResultData> task = workflowAssistant.CreateLeaveTeachPositionTask(teachModule.GetReference(), ((int)SelectedTeachPoint), ((int)SelectedTeachPoint > 0), false, ackSkipTpSave);
					// A successful leave clears the retracted flag, and termination advances the
					// screen on the UI thread.
					task.ContinueWith("continuation leaveTeachPosition",
						new Continuation
						{
							OnSucceed = t => NeedleGuideRetracted = false,
							OnTerminate = t => terminalController.ActivateNextScreen()
						}, TaskScheduler.FromCurrentSynchronizationContext());

					if (AcquireResource(RobotArmModel))
					{
						task.Start(GetAppropriateExecutor(RobotArmModel));
					}
					else
					{
						terminalController.ActivateNextScreen();
					}

					// Refreshes action executability, because the arm is now busy.
					OnActionsChanged(EventArgs.Empty);
				}
				catch (PalException e)
				{
					logger.ErrorException("An internal error occured: ", e);
					terminalController.ActivateNextScreen();
				}
			}
		}

		/// <summary>
		/// A running hand-teaching session is ended first, and nothing is checked if leaving
		/// teaching mode fails. If a position was saved or checked before, the arm leaves it before
		/// the new check; otherwise the check starts directly.
		/// </summary>
		private void ExecuteCheckTeachPosition()
		{
			if (Controller != null)
			{
				if (TeachState == TeachingState.InRobotArmTeaching)
				{
					StopPositionTimer();
					if (!LeaveTeachingMode(RobotArmModel.GetRobotArm().GetReference()))
					{
						return;
					}

					teachState = TeachingState.Finished;
				}

				if (Workflow.LastSavedOrCheckedMachineObject != null)
				{
					LeaveTeachPositionAndCheckAsync();
				}
				else
				{
					CheckTeachPositionAsync();
				}
			}
		}

		/// <summary>
		/// Retracts the needle guide for this module. A refusal or failure shows an error unless
		/// cancellation was requested, and success sets the flag that disables this action. If the
		/// robot cannot be acquired, the failure is only logged.
		/// </summary>
		private void ExecuteRetractNeedleGuideAsync()
		{
			if (Controller != null)
			{
				Task<IActivityResultData> task = workflowAssistant.CreateRetractNeedleGuideTask(teachModule.GetReference());
				Action<Task> retractFailed = task_ => { if (!CancellationToken.IsCancellationRequested) ShowErrorMessage(MessagesKeys.RetractNeedleGuide_RefusedOrFailed); };

				task.ContinueWith("continuation retractNeedleGuide",
					new Continuation
					{
						OnRefuse = retractFailed,
						OnFail = retractFailed,
						OnSucceed = t => NeedleGuideRetracted = true
					}, TaskScheduler.FromCurrentSynchronizationContext());

				if (AcquireResource(RobotArmModel))
				{
					task.Start(GetAppropriateExecutor(RobotArmModel));
				}
				else
				{
					logger.Error("Acquiring robot-resource failed!");
				}
			}
		}

		/// <summary>
		/// Reloads the module's basic parameters for three-point modules only, replacing
		/// teachModule so later reads see the stored points. A PalException is logged at debug
		/// level and the old object is kept.
		/// </summary>
		private void UpdateModuleProxy()
		{
			TerminalController terminalController = Controller;
			if (terminalController != null)
			{
                if (!IsThreePointTeachable)
                {
                    // teach module was taught so far only 2-Point mode (vials)
                    return;
                }

                try
                {
                    teachModule = terminalController.MachineServices.DataService.GetMachineObject(teachModule.GetReference(), ParameterFragment.Basic);
				}
				catch (PalException)
				{
					// don't fail
                    logger.Debug("update of teach point of machine object {0} failed", teachModule.Name);
				}
			}
		}

        /// <summary>
        /// Disables editing before closing the workflow, so no edit can start during the close.
        /// </summary>
        private void CancelWorkflow()
        {
            CanBeEdited = false;
            CleanupAndCloseWorkflowAsync(true);
        }

		/// <summary>
		/// Moves the arm to the selected teach point to check it. Success enables editing, reloads
		/// the module and syncs ActualTeachPoint. Termination either cancels the workflow or
		/// records the point as last checked and makes the next screen the default action.
		/// </summary>
		private void CheckTeachPositionAsync()
		{
			TerminalController terminalController = Controller;
			if (terminalController != null)
			{
				try
				{
					TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();
					var task = this.workflowAssistant.CreateCheckTeachPositionTask(TeachModule.GetReference(), (int)SelectedTeachPoint, true);
                    // Each handler tests the cancellation token, so a cancelled screen shows no
                    // dialogs and changes no state.
                    task.ContinueWith(new Continuation<IActivityResultData>
					{
						OnRefuse = t =>
						{
						    if (!CancellationToken.IsCancellationRequested)
							    this.ShowErrorMessage(MessagesKeys.MessageCommonCheckPositionFailure);
						},
						OnFail = t => 
						{
						    checkSucceeded = false;
						    if (!CancellationToken.IsCancellationRequested)
						    {
						        // A localized runtime error from the task is shown verbatim when
						        // present, otherwise a generic check failure message.
						        string localizedRuntimeError = t.GetLocalizedRuntimeError();
						        if (localizedRuntimeError != null)
						        {
						            ScreenHelper.ShowErrorDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, localizedRuntimeError);
						        }
						        else
						        {
						            this.ShowErrorMessage(MessagesKeys.MessageCommonCheckPositionFailure);
						        }
                            }
						},
						OnSucceed = t =>
						{
						    if (CancellationToken.IsCancellationRequested)
						    {
						        return;
						    }

                            checkSucceeded = true;
                            NeedleGuideRetracted = false;
							this.UpdateCurrentPosition();
							this.InfoText = TerminalResources.InfoText_TeachModule2;
							this.CanBeEdited = true;
							this.UpdateModuleProxy();
						    ActualTeachPoint = TeachPoint;
						},
						OnTerminate = t =>
						{
						    if (CancellationToken.IsCancellationRequested)
						    {
						        CancelWorkflow();
						        return;
						    }
						    Workflow.LastSavedOrCheckedMachineObject = teachModule;
						    Workflow.LastSavedOrCheckedTeachPoint = (int)SelectedTeachPoint;
                            this.UpdateCurrentPosition();
							this.DefaultUserAction = ActivateNextScreenUserAction;
							this.OnActionsChanged(EventArgs.Empty);
						}
					}, scheduler);

					// Without the robot, the user is told it is busy and sent to the home screen.
					if (AcquireResource(RobotArmModel))
					{
						task.Start(GetAppropriateExecutor(RobotArmModel));
					}
					else
					{
                        ScreenHelper.ShowInfoDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, MessagesKeys.MessageRobotBusy.FormatMessage());
                        terminalController.ActivateHomeScreen();
                    }
				}
				catch (PalException e)
				{
					logger.ErrorException("An internal error occured: ", e);
					// Unlike the other task starters, an internal error here aborts the whole
					// workflow.
					terminalController.AbortWorkflow();
				}
			}
		}

		/// <summary>
		/// Moves the arm away from the last saved or checked position, or from this module when
		/// none is recorded, and starts the check from the termination handler, so the check always
		/// follows the leave task.
		/// </summary>
		private void LeaveTeachPositionAndCheckAsync()
		{
			TerminalController terminalController = Controller;
			if (terminalController != null)
			{
				try
				{
					TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();


                    // skip TP0 save for vials
                    var motionmodule = Workflow.LastSavedOrCheckedMachineObject ?? TeachModule;
                    var ackSkipTpSave = !IsThreePointTeachable;

                    // Uses the recorded teach point number rather than the currently selected one,
                    // because the arm still sits at the recorded point.
                    var task = workflowAssistant.CreateLeaveTeachPositionTask(motionmodule.GetReference(), Workflow.LastSavedOrCheckedTeachPoint, Workflow.LastSavedOrCheckedTeachPoint > 0, false, ackSkipTpSave);
					task.ContinueWith(new Continuation
					{
						OnTerminate = t => CheckTeachPositionAsync()
					}, scheduler);

                    if (AcquireResource(RobotArmModel))
                    {
					    task.Start(GetAppropriateExecutor(RobotArmModel));
                    }
                    else
                    {
                        ScreenHelper.ShowInfoDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, MessagesKeys.MessageRobotBusy.FormatMessage());
                        terminalController.ActivateHomeScreen();
                    }
					OnActionsChanged(EventArgs.Empty);
				}
				catch (PalException e)
				{
					logger.ErrorException("An internal error occured: ", e);
					terminalController.ActivateHomeScreen();
				}
			}
		}

		/// <summary>
		/// Homes the agitator when the module has one, otherwise the vortex mixer, and then
		/// continues with CheckToolPosition from the termination handler. If building the task
		/// throws a PalException, homing is skipped and the tool check runs anyway.
		/// </summary>
		private void HomePalDriveAsync()
		{
			TerminalController terminalController = Controller;
			if (terminalController != null)
			{
				try
				{
					TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();
					var task = agitator != null ?
					           workflowAssistant.CreateHomeAgitatorTask() :
					           workflowAssistant.CreateHomeVortexMixerTask();

					task.ContinueWith(new Continuation<IActivityResultData>
					{
						OnFail = t => 
							{
							    if (CancellationToken.IsCancellationRequested)
							    {
							        return;
							    }
                                string localizedRuntimeError = t.GetLocalizedRuntimeError();
                                if (localizedRuntimeError != null)
                                {
                                    ScreenHelper.ShowErrorDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, localizedRuntimeError);
                                    return;
                                }

                                // Without a localized runtime error, the task exception's message
                                // fills the generic failure text.
                                this.ShowErrorMessage(MessagesKeys.MessageExecuteTaskFailedInfo, t.Exception.Message);
							},
						OnTerminate = t => 
						{
					        // On cancellation the workflow is closed instead of checking the tool.
					        if (CancellationToken.IsCancellationRequested)
					        {
                                CleanupAndCloseWorkflowAsync(true);
                                return;
                            }
                            CheckToolPosition();
						}
					}, scheduler);

					if (AcquireResource(RobotArmModel))
					{
						task.Start(GetAppropriateExecutor(RobotArmModel));
					}
					else
					{
					    ScreenHelper.ShowInfoDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, MessagesKeys.MessageRobotBusy.FormatMessage());
					    terminalController.ActivateHomeScreen();
					}
				}
				catch (PalException e)
				{
					logger.Info("Could not run HomeAgitator respectively HomeVortexMixer. Exception: " + e.Message);
					CheckToolPosition();
				}
			}
		}

		/// <summary>
		/// Does nothing, and does not call the base handler.
		/// </summary>
		protected override void HandleScreenShown(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Only in the StartTeaching state does activation disable editing and start homing or the
		/// tool check; the base handler runs in every case.
		/// </summary>
		protected override void HandleScreenActivated(object sender, EventArgs e)
		{
			if (TeachState == TeachingState.StartTeaching)
			{
				CanBeEdited = false;

				if (vortexMixer != null || agitator != null)
				{
					HomePalDriveAsync();
				}
				else
				{
					CheckToolPosition();
				}
			}

			base.HandleScreenActivated(sender, e);
		}

		protected override void HandleScreenDeactivated(object sender, EventArgs e)
		{
			// Resetting the state after the base handler makes the next activation repeat homing
			// and the tool check.
			base.HandleScreenDeactivated(sender, e);
			// in workflow mode, this is not allowed
			teachState = TeachingState.StartTeaching;
		}

		/// <summary>
		/// Rebuilds the actions, shows the image and reloads the module before reading TeachPoint,
		/// so the freshly stored values are used. It then creates the assistant and sets both
		/// ActualTeachPoint and RestoreTeachPoint to the same point, leaving no unsaved change.
		/// </summary>
		protected override void HandleScreenCreated(object sender, EventArgs e)
		{
			base.HandleScreenCreated(sender, e);

			TerminalController terminalController = Controller;
			if (terminalController != null)
			{
				userActions.Clear();
				userActions.Add(CheckTeachPosition);
                userActions.Add(RetractNeedleGuide);
				userActions.AddRange(CreateUserActions());

				InfoText = TerminalResources.InfoText_TeachModule;

				SetTeachingImage();
				UpdateModuleProxy();

				// Picks the arm's point list and indexes it by the selected point; for example, a
				// left arm with a point value of 1 takes the second left-arm point, and an index
				// past the list's end throws.
				TeachPoint = teachModule.GetTeachPoints(robotArmModel.IsLeftArm ? RobotResources.LeftArm : RobotResources.RightArm).ToArray()[(int) SelectedTeachPoint];

				workflowAssistant = new TeachModuleAssistant(terminalController.MachineServices.DataService, RobotArmModel);

                ActualTeachPoint = TeachPoint;
                RestoreTeachPoint = TeachPoint;
			}
		}

		/// <summary>
		/// Snapshots RestoreTeachPoint for a later discard and switches the machine into setup
		/// mode. A failure to switch is only logged, so editing still begins.
		/// </summary>
		public override void StartEditingPosition()
		{
			TerminalController terminalController = Controller;
			if (terminalController != null)
			{
				WaitForTermination = false;
				teachState = TeachingState.InFineTeaching;
				RestoreTeachPoint = TeachPoint;
				OnActionsChanged(EventArgs.Empty);

				try
				{
					terminalController.MachineServices.ControlService.EnterOperationSetupMode(terminalController.ClientId);
				}
				catch (PalException e)
				{
					logger.Error(Culture, "Could not enter operation mode to edit teach point: " + e.Message);
				}
			}
		}

		/// <summary>
		/// On save, the arm's actual position replaces TeachPoint when it differs beyond epsilon,
		/// and a point that differs exactly from RestoreTeachPoint is persisted. On discard the
		/// snapshot is restored. Both paths return the machine to activity execution mode and
		/// finish teaching.
		/// </summary>
		public override void EndEditingPosition(bool save)
		{
			TerminalController terminalController = Controller;
			if (terminalController != null)
			{
				WaitForTermination = true;

				if (save)
				{
					Vector tp = GetCurrentPosition(Base.RobotPart.RobotArm);
					if (!tp.EpsilonEquals(TeachPoint))
					{
						TeachPoint = tp;
						MoveRobotArm();
					}

					if (!TeachPoint.Equals(RestoreTeachPoint))
					{
						SaveChangedTeachPoint();
						// Cancellation during the save skips the mode switch and the state update
						// below.
						if (CancellationToken.IsCancellationRequested)
						{
							CancelWorkflow();
							return;
						}
						RestoreTeachPoint = TeachPoint;
					}
				}
				else
				{
					TeachPoint = RestoreTeachPoint;
				}

				try
				{
					terminalController.MachineServices.ControlService.EnterActivityExecutionMode(terminalController.ClientId);
				}
				catch (PalException e)
				{
					logger.Error(Culture, "Could not start activity mode after finishing edit teach point: " + e.Message);
				}

				teachState = TeachingState.Finished;
				OnActionsChanged(EventArgs.Empty);
				OnPropertyChanged(TeachPointChanged);
			}
		}

		/// <summary>
		/// With a retracted needle guide, the arm first leaves the last position, and gripper
		/// teaching mode is entered only in that task's success handler; otherwise the mode is
		/// entered at once. Either path cancels the workflow with a busy warning when entering the
		/// mode fails.
		/// </summary>
		public override void StartTeachingByRobotArm()
		{
		    TerminalController terminalController = Controller;
		    if (terminalController != null)
		    {
                // Entering teaching mode for module needs Needle-Guide of autoload-plates to be retracted as well, so do the same as with Check-Position Wizard as
                // workaround to achieve that.
			    if (needleGuideRetracted)
			    {
					TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();
					// skip TP0 save for vials

					var motionmodule = Workflow.LastSavedOrCheckedMachineObject ?? TeachModule;
					var ackSkipTpSave = !IsThreePointTeachable;

					var task = workflowAssistant.CreateLeaveTeachPositionTask(motionmodule.GetReference(), Workflow.LastSavedOrCheckedTeachPoint, Workflow.LastSavedOrCheckedTeachPoint > 0, false, ackSkipTpSave);
					task.ContinueWith(new Continuation
					{
						OnSucceed = t =>
						{
                            NeedleGuideRetracted = false;

                            // Only reached after a successful leave, so teaching never starts from
                            // the retracted state.
                            if (!EnterTeachingMode(TeachingMode.taGripper, RobotArmModel.GetRobotArm().GetReference()))
                            {
                                ScreenHelper.ShowWarningDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, MessagesKeys.MessageRobotBusy.FormatMessage());
                                CancelWorkflow();
                                return;
                            }

                            CanBeEdited = false;
                            InfoText = TerminalResources.InfoText_TeachModule;
                            DefaultUserAction = SaveTeachPointUserAction;
                            // The position timer runs while the arm is guided by hand;
                            // StopTeachingByRobotArm and ExecuteCheckTeachPosition stop it.
                            StartPositionTimer();
                            teachState = TeachingState.InRobotArmTeaching;

					        OnActionsChanged(EventArgs.Empty);
					    }
					}, scheduler);

                    if (AcquireResource(RobotArmModel))
                    {
					    task.Start(GetAppropriateExecutor(RobotArmModel));
                    }
                    else
                    {
                        ScreenHelper.ShowInfoDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, MessagesKeys.MessageRobotBusy.FormatMessage());
                        terminalController.ActivateHomeScreen();
                    }
			    }
                else
                {
					if (!EnterTeachingMode(TeachingMode.taGripper, RobotArmModel.GetRobotArm().GetReference()))
					{
						ScreenHelper.ShowWarningDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, MessagesKeys.MessageRobotBusy.FormatMessage());
					    CancelWorkflow();
						return;
					}

					CanBeEdited = false;
					InfoText = TerminalResources.InfoText_TeachModule;
					DefaultUserAction = SaveTeachPointUserAction;
					StartPositionTimer();
					teachState = TeachingState.InRobotArmTeaching;

					OnActionsChanged(EventArgs.Empty);
			    }
			}
		}

		/// <summary>
		/// Ends hand teaching, reads the arm's position and either saves it or reverts to
		/// RestoreTeachPoint. A failed save that was not cancelled re-enters teaching mode and
		/// restarts the timer; the state stays InRobotArmTeaching, so the user can correct the pose
		/// and save again.
		/// </summary>
		public override void StopTeachingByRobotArm(bool save)
		{
			TerminalController terminalController = Controller;
			if (terminalController != null)
			{
				StopPositionTimer();
				LeaveTeachingMode(RobotArmModel.GetRobotArm().GetReference());

				UpdateCurrentPosition();

				if (save)
				{
				    // SaveChangedTeachPoint has already shown its own dialog when it returns
				    // false.
				    if (!SaveChangedTeachPoint())
				    {
				        if (CancellationToken.IsCancellationRequested)
				        {
					        CancelWorkflow();
					        return;
				        }

				        // try again
						if (!EnterTeachingMode(TeachingMode.taGripper, RobotArmModel.GetRobotArm().GetReference()))
						{
							ScreenHelper.ShowWarningDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, MessagesKeys.MessageRobotBusy.FormatMessage());
							CancelWorkflow();
							return;
						}
						StartPositionTimer();
				        return;
				    }

					RestoreTeachPoint = TeachPoint;
					CanBeEdited = true;
				}
				else
				{
					TeachPoint = RestoreTeachPoint;
				}

				// Reached after a successful save and after a discard, finishing teaching and
				// offering the next screen.
				DefaultUserAction = ActivateNextScreenUserAction;
				teachState = TeachingState.Finished;
				InfoText = TerminalResources.InfoText_TeachModule2;
			}
		}

		#endregion

	}
}
