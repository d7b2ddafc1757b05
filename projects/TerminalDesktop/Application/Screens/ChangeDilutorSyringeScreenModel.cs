/*
 * Runs a two-step dilutor syringe exchange from one screen. When the screen activates it shows a
 * move instruction and makes the move action the default. That action runs a ChangeDilutorSyringe
 * activity on the controller's executor; on success it switches the text to the exchange
 * instruction and makes the "Next" action the default. Next, Back, Home and cancel-editing all
 * lead to homing the plunger, and the workflow is closed from that activity's OnTerminate
 * continuation. A per-screen cancellation token, built when the screen is created, decides whether
 * the continuations report errors or advance the default action.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;

using NLog;

using Task = Telbezo.Palplus.PalPlusApi.Task.Task;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
  /// <summary>
  /// Model for the screen to move the Dilutor drive to a position where it's easy for the operator to disconnect the syringe.
  /// </summary>
  [SuppressMessage("Sonar", "S4136:Method overloads should be grouped together", Justification = "<Ausstehend>")]
  public class ChangeDilutorSyringeScreenModel : WorkflowScreenModelBase
  {
    /// <summary>
    /// Property name raised by the TeachingImage setter; the view compares against this constant to
    /// refresh its picture box.
    /// </summary>
    public const string TeachingImageChanged = "TeachPicture";

    private static readonly Logger logger = LogManager.GetLogger(typeof(ChangeDilutorSyringeScreenModel).FullName);
    private Image teachingImage;

    /// <summary>
    /// Initializes a new instance of the <see cref="ChangeDilutorSyringeScreenModel"/> class.
    /// </summary>
    /// <param name="workflowBase">The owning workflow that is responsible for calling the activity.</param>
    /// <param name="dilutor">The dilutor machine object to drive to home position.</param>
    public ChangeDilutorSyringeScreenModel(ApplicationWorkflowBase workflowBase, IDilutor dilutor)
      : base(workflowBase)
    {
      // Always available. It can be executed only while the machine is idle or waiting and no
      // utility activity is running.
      MoveToSyringeChangePosition = new GenericUserAction(
                       "MoveToSyringeChangePosition",
                                          TerminalResources.MenuItem_Move,
                                          MoveToSyringeChangePositionAsync,
                                          () => true,
                                          () => IsMachineIdleOrWaiting() && !IsUtilityActivityRunning);

      // Same gate as the move action, but also blocked while in edit mode. It becomes the default
      // action only after a successful move.
      ActivateNextScreenUserAction = new GenericUserAction {
                                                             Name = "Next",
                                                             Text = TerminalResources.MenuItem_NextStep,
                                                             ActionMethod = ExecuteNextPage,
                                                             IsAvailableMethod = () => true,
                                                             IsExecutableMethod = () => IsMachineIdleOrWaiting() && !IsUtilityActivityRunning && !IsInEditMode
                                                           };

      Dilutor = dilutor;
    }

    protected override void HandleScreenDeactivated(object sender, EventArgs e)
    {
    }

    protected override void HandleScreenCreated(object sender, EventArgs e)
    {
      var controller = Controller;
      if (controller == null)
      {
        return; // Workflow was terminated
      }

      // Links the screen's token to the controller's token. The continuations below check it, and
      // HandleCancelEditingRequested cancels it through its Source.
      CancellationToken = CancellationTokenSource.CreateLinkedTokenSource(
        controller.CancellationToken).Token;
    }

    /// <summary>
    /// Displays this screen.
    /// </summary>
    protected override void HandleScreenShown(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Begins with the screens work.
    /// </summary>
    protected override void HandleScreenActivated(object sender, EventArgs e)
    {
      var controller = Controller;
      if (controller == null)
      {
        return; // Workflow was terminated
      }

      InfoText = TerminalResources.InfoText_MoveDilutorPlunger;

      // initial status
      DefaultUserAction = MoveToSyringeChangePosition;

      CanBeEdited = false;

      // image
      TeachingImage = controller.ImageLocator.GetImageByName("Dilutor");

      // Raises the title notification so listeners re-read Title and TitleDescription, which is
      // the dilutor name.
      OnPropertyChanged(TitleChanged);
    }

    public override void HandleBothFunctionButtonsPressed()
    {
    }

    public override void HandleCancelEditingRequested()
    {
      var controller = Controller;
      if (controller == null)
      {
        return; // Workflow was terminated
      }

      // While an activity runs or a message dialog is open, only the screen token is cancelled, so
      // pending continuations stay silent. Otherwise the plunger is homed, and that activity's
      // termination closes the workflow.
      if (IsUtilityActivityRunning || controller.IsMessageDialogActive)
      {
        CancellationToken.Source.Cancel();
      }
      else
      {
        HomeDilutorPlungerDriveAsync();
      }
    }

    public IUserAction ActivateNextScreenUserAction { get; private set; }

    public override string StatusText
    {
      get
      {
        return TerminalResources.StatusText_ChangeDilutorSyringe;
      }
    }

    public override string TitleDescription
    {
      get
      {
        // Reads Dilutor.Name directly, so the dilutor passed to the constructor must not be null.
        return Dilutor.Name;
      }
    }

    public override void HandleBackButtonPressed()
    {
      if (Controller == null)
      {
        return; // Workflow was terminated
      }

      // Back is ignored while a utility activity runs; otherwise it homes the plunger like Home
      // and Next do.
      if (IsUtilityActivityRunning)
      {
        return;
      }

      HomeDilutorPlungerDriveAsync();
    }

    public override void HandleHomeButtonPressed()
    {
      if (Controller == null)
      {
        return; // Workflow was terminated
      }

      if (IsUtilityActivityRunning)
      {
        return;
      }

      HomeDilutorPlungerDriveAsync();
    }

    public IUserAction MoveToSyringeChangePosition { get; private set; }

    public IDilutor Dilutor { get; private set; }

    public Image TeachingImage
    {
      get
      {
        return teachingImage;
      }

      private set
      {
        teachingImage = value;
        // The view ignores a null image, so setting null leaves the previous picture on screen.
        OnPropertyChanged(TeachingImageChanged);
      }
    }

    /// <summary>
    /// No next screen is opened here; homing's OnTerminate continuation closes the workflow.
    /// </summary>
    public override void ExecuteNextPage()
    {
      // Home the dilutor drive
      HomeDilutorPlungerDriveAsync();
    }

    /// <summary>
    /// Moves the dilutor to the syringe change position
    /// </summary>
    public void MoveToSyringeChangePositionAsync()
    {
      var controller = Controller;
      if (controller == null)
      {
        return;
      }

      try
      {
        var activityScheduler = controller.GetAppropriateExecutor(null);
        // A null reference makes CreateChangeDilutorSyringeTask throw ArgumentNullException, which
        // is not a PalException and so is not caught below.
        var activityTask = CreateChangeDilutorSyringeTask(Dilutor.GetReference());
        activityTask.ContinueWith(
          new Continuation<IActivityResultData>
          {
            OnFail = (Task<IActivityResultData> task) =>
            {
              // A failure is reported only if the screen token is not cancelled and a localized
              // error exists. Unlike homing, there is no generic fallback message.
              if (!CancellationToken.IsCancellationRequested)
              {
                // Evaluate error and inform user
                var evaluationResult = task.GetLocalizedRuntimeError();
                if (evaluationResult != null)
                {
                  ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, evaluationResult);
                }
              }
            },
            OnSucceed = (Task<IActivityResultData> task) =>
            {
              // The info text changes even when cancelled; only the default-action switch is
              // gated. Example: success after cancel-editing shows the exchange text but the move
              // action stays the default.
              InfoText = TerminalResources.InfoText_ExchangeSyringe;
              OnPropertyChanged(InfoTextChanged);
              if (!CancellationToken.IsCancellationRequested)
              {
                // Update current screen status
                DefaultUserAction = ActivateNextScreenUserAction;
              }
            },
            OnTerminate = (Task<IActivityResultData> task) =>
            {
            }
          },
        TaskScheduler.FromCurrentSynchronizationContext());
        activityTask.Start(activityScheduler);

        // Lets listeners re-evaluate action availability now that the activity has been started.
        OnActionsChanged(EventArgs.Empty);
      }
      catch (PalException e)
      {
        logger.ErrorException("An internal error occured: ", e);
        // Here a PalException aborts the whole workflow, whereas homing shows a dialog and returns
        // to the home screen.
        controller.AbortWorkflow();
      }
    }

    /// <summary>
    /// Moves the plunger drive to its home position.
    /// </summary>
    public void HomeDilutorPlungerDriveAsync()
    {
      var controller = Controller;
      if (controller == null)
      {
        return;
      }

      CanBeEdited = false;

      try
      {
        var activityScheduler = controller.GetAppropriateExecutor(null);
        var activityTask = CreateHomeDilutorPlungerTask(Dilutor.GetReference());

        activityTask.ContinueWith(
          new Continuation<IActivityResultData>
          {
            OnFail = (task) =>
            {
              if (!CancellationToken.IsCancellationRequested)
              {
                // Evaluate error and inform user
                var evaluationResult = task.GetLocalizedRuntimeError();
                // Unlike the move failure handler, a missing localized error falls back to the
                // generic activity-execution message.
                if (evaluationResult == null)
                {
                  ShowErrorMessage(MessagesKeys.ActivityExecution_General);
                }
                else
                {
                  ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, evaluationResult);
                }
              }
            },
            OnTerminate = (Task<IActivityResultData> task) =>
            {
              // The workflow is closed only here, with a null result; this continuation sets no
              // OnSucceed handler.
              controller.CloseWorkflow(null);
            },
          },
        TaskScheduler.FromCurrentSynchronizationContext());
        activityTask.Start(activityScheduler);

        OnActionsChanged(EventArgs.Empty);
      }
      catch (PalException e)
      {
        logger.ErrorException("An internal error occured: ", e);
        ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, MessagesKeys.ActivityExecution_General);
        // After the info dialog, control returns to the home screen without closing this workflow
        // through CloseWorkflow.
        controller.ActivateHomeScreen();
      }
    }

    private Task<IActivityResultData> CreateChangeDilutorSyringeTask(MachineObjectReference machineObjectReference)
    {
      if (machineObjectReference == null)
      {
        throw new ArgumentNullException("machineObjectReference");
      }

      var activity = ActivityFactory.Create<ChangeDilutorSyringe>();
      activity.Dilutor.Value = machineObjectReference;

      // The task gets CancellationToken.None, not the screen token; the screen token is consulted
      // only inside the continuations.
      return ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
    }

    /// <summary>
    /// Moves the plunger drive to its home position
    /// </summary>
    private Task<IActivityResultData> CreateHomeDilutorPlungerTask(MachineObjectReference machineObjectReference)
    {
      if (machineObjectReference == null)
      {
        throw new ArgumentNullException("machineObjectReference");
      }

      var activity = ActivityFactory.Create<HomeDilutorPlunger>();
      // The home activity takes the dilutor through MachineObject, whereas the syringe activity
      // uses its Dilutor property.
      activity.MachineObject.Value = machineObjectReference;

      return ActivityTaskScheduler.CreateActivityTask(activity, CancellationToken.None, TaskCreationOptions.LongRunning);
    }
  }
}
