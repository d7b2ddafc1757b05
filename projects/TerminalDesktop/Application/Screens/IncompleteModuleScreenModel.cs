using System;

using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;
using NLog;
using System.Diagnostics.CodeAnalysis;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens {
  /// <summary>
  /// Screen model which indicates that an incomplete module is available.
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
  public class IncompleteModuleScreenModel : ApplicationScreenModelBase, IScreenModelRunningActivity {
    internal const string DeviceFunctionsListChanged = "DeviceFunctionsList";
    internal const string InfoTextChanged = "InfoText";
    internal const string HelpTextChanged = "HelpText";
    private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.IncompleteModuleScreenModel");
    private readonly TaskListScreenModel.TaskStatus taskStatus = new TaskListScreenModel.TaskStatus();
    private readonly MachineObjectReference incompleteMachineObject;

    private readonly Dictionary<string, MachineObjectReference> missingDeviceFunctionsList;
    private KeyValuePair<string, MachineObjectReference> selectedDeviceFunction;

    private string infoText;

    private bool isInEditMode;

    private List<IUserAction> userActions;

    /// <summary>
    /// Initialize incomplete module screen
    /// </summary>
    /// <param name="incompleteMachineObject">
    /// Machine object to indicate that it is incomplete
    /// </param>
    public IncompleteModuleScreenModel(MachineObjectReference incompleteMachineObject) {
      if (incompleteMachineObject == null) {
        throw new ArgumentNullException("incompleteMachineObject");
      }

      this.incompleteMachineObject = incompleteMachineObject;
      missingDeviceFunctionsList = new Dictionary<string, MachineObjectReference>();
      // This placeholder stands until the screen is shown and the real list is loaded.
      selectedDeviceFunction = new KeyValuePair<string, MachineObjectReference>("None", MachineObjectReference.FromObject("None", "None"));
      infoText = string.Format(CultureInfo.InvariantCulture, TerminalResources.InfoText_IncompleteModule, incompleteMachineObject.ObjectName);
      isInEditMode = false;

      // IgnoreAction
      IgnoreUserAction = new GenericUserAction {
        Name = "BackAction",
        Text = TerminalResources.MenuItem_Ignore,
        ActionMethod = () => HandleBackButtonPressed(),
        IsAvailableMethod = () => true,
        IsExecutableMethod = () => !IsUtilityActivityRunning &&
                                   !IsInEditMode
      };


      // Only Ignore is listed here. Save is offered through DefaultUserAction instead.
      userActions = new List<IUserAction> { IgnoreUserAction };

      SaveDeviceAssignmentsUserAction = new GenericUserAction {
        Name = "OK",
        Text = TerminalResources.MenuItem_Ok,
        ActionMethod = () => SaveDeviceAssignments(),
        IsAvailableMethod = () => true,
        IsExecutableMethod = () => CheckIsExecutable()
      };
    }

    /// <summary>
    /// Gets not supported device itemized as text.
    /// </summary>
    public override string StatusText {
      get {
        return TerminalResources.StatusText_IncompleteModule;
      }
    }

    /// <summary>
    /// Gets the instruction text which indicates what the user can do to avoid that message
    ///  (i.e. install device functions, change settings, etc.)
    /// </summary>
    public string HelpText {
      get {
        return TerminalResources.HelpText_IncompleteModule;
      }
    }

    #region IScreenModel Member

    /// <summary>
    /// Gets all available user actions on this screen.
    /// 
    /// </summary>
    public override IEnumerable<IUserAction> UserActions {
      get {
        return userActions;
      }
    }

    /// <summary>
    /// Gets action for canceling of the incomple message screen.
    /// </summary>
    public IUserAction IgnoreUserAction { get; private set; }

    /// <summary>
    /// Gets the action which will be executed when ok button is pressed.
    /// </summary>
    public IUserAction SaveDeviceAssignmentsUserAction { get; private set; }

    /// <summary>
    /// Gets the default action of the screen that's used when the OK Action button is pressed.
    /// </summary>
    public override IUserAction DefaultUserAction {
      get {
        return SaveDeviceAssignmentsUserAction;
      }
    }

    /// <summary>
    /// Gets or sets text which should be shown to the user for
    /// the Device functions missing string.
    /// </summary>
    public string InfoText {
      get {
        return infoText ?? string.Empty;
      }
      set {
        // The event is raised only on a real change, so setting the same text does not refresh the
        // view.
        if (infoText != value) {
          infoText = value;
          OnPropertyChanged(InfoTextChanged);
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether user is in edit mode.
    /// </summary>
    public bool IsInEditMode {
      get {
        return isInEditMode;
      }

      set {
        if (value != isInEditMode) {
          isInEditMode = value;
          // Edit mode affects whether OK and Ignore can be executed, so the actions must be
          // re-evaluated.
          OnActionsChanged(EventArgs.Empty);
        }
      }
    }
    #endregion

    #region IScreenModel
    /// <summary>
    /// Handler for a ScreenShown event.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    protected override void HandleScreenShown(object sender, EventArgs e) {
      try {
        // If a service call fails partway through, the dictionary keeps the functions added so far
        // and the screen shows that partial list.
        List<string> deviceFunctions = Controller.MachineServices.MaintenanceService.GetIncompleteDeviceFunctions(incompleteMachineObject).ToList();
        missingDeviceFunctionsList.Clear();
        foreach (string deviceFunction in deviceFunctions) {
          // GetCandidatesForDeviceFunction always yields the "None" entry last, so First() never
          // throws. Each function starts with its first real candidate, or with "None" when the
          // service offers none. A device function reported twice makes Add throw
          // ArgumentException, which none of the catches below handle.
          missingDeviceFunctionsList.Add(deviceFunction, GetCandidatesForDeviceFunction(deviceFunction).First());
        }
      } catch (PalOperationFailedException ex) {
        logger.ErrorException("Could not get incomplete device function.", ex);
      } catch (PalInvalidResourceException ex) {
        logger.ErrorException("Could not get candidates for incomplete device function.", ex);
      } catch (PalResourceNotAvailableException ex) {
        logger.ErrorException("Could not get candidates for incomplete device function.", ex);
      }

      // The first function is preselected. When nothing is missing or the lookup failed, a "None"
      // placeholder is used so the view's key comparison still has a value.
      selectedDeviceFunction = missingDeviceFunctionsList.DefaultIfEmpty(new KeyValuePair<string, MachineObjectReference>(
          "None",
          MachineObjectReference.FromObject("None", "None"))).First();

      // The list notification is raised after the selection is set, because the view uses the
      // selected key while rebuilding its items.
      OnPropertyChanged(HelpTextChanged);
      OnPropertyChanged(DeviceFunctionsListChanged);
      // This re-evaluates the OK and Ignore availability against the new list.
      OnActionsChanged(EventArgs.Empty);
    }

    /// <summary>
    /// Handler for a ScreenActivated event.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    protected override void HandleScreenActivated(object sender, EventArgs e) {
    }

    /// <summary>
    /// Handler for a ScreenDeactivated event.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    protected override void HandleScreenDeactivated(object sender, EventArgs e) {
    }

    /// <summary>
    /// Handler for a ScreenCreated event.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    protected override void HandleScreenCreated(object sender, EventArgs e) {
    }

    /// <summary>
    /// Saves chosen device assignments.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    public void SaveDeviceAssignments() {
      foreach (KeyValuePair<string, MachineObjectReference> futureChild in missingDeviceFunctionsList) {
        // Entries left at the "None" placeholder are skipped. Only the name is compared, so a real
        // device named "None" would also be skipped.
        if (!futureChild.Value.ObjectName.Equals("None")) {
          try {
            Controller.MachineServices.MaintenanceService.AddToComposite(incompleteMachineObject, futureChild.Value);
            // The restart flag is set only after an add succeeded. A later failure does not clear
            // it, because the earlier adds stay in place.
            Controller.IsRestartNeeded = true;
          } catch (PalException ex) {
            logger.ErrorException("Could not add child to incomplete device function.", ex);
            ScreenHelper.ShowErrorDialog(Controller.TerminalShell, TerminalResources.DialogTitle_SaveDeviceAssignements, ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed, new object[0]));
            // On the first failure the remaining assignments are not attempted, and the screen
            // stays open.
            return;
          }
        }
      }

      // This is reached only when every add succeeded, so the task ends as closed.
      taskStatus.IsClosed = true;
      Controller.ActivatePreviousScreen(taskStatus);
    }

    /// <summary>
    /// Handles the back button pressed-event.
    /// </summary>
    public override void HandleBackButtonPressed() {
      // The screen cannot be left while a utility activity runs.
      if (IsUtilityActivityRunning) {
        return;
      }

      base.HandleBackButtonPressed();
    }

    /// <summary>
    /// Handles the home button pressed-event.
    /// </summary>
    public override void HandleHomeButtonPressed() {
      // Home behaves exactly like Back, with the same activity check.
      HandleBackButtonPressed();
    }

    /// <summary>
    /// Handles the stop button pressed-event.
    /// </summary>
    public override void HandleStopButtonPressed() {
      // Stop is ignored while a candidate is being edited.
      if (IsInEditMode) {
        return;
      }

      base.HandleStopButtonPressed();
    }

    /// <summary>
    /// Handles the event of both function buttons being pressed.
    /// </summary>
    public override void HandleBothFunctionButtonsPressed() {
      // This combination is ignored during editing or while an activity runs, like Stop and Back.
      if (IsInEditMode || IsUtilityActivityRunning) {
        return;
      }

      base.HandleBothFunctionButtonsPressed();
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Gets all possible candidates for an incomplete device function.
    /// </summary>
    /// <param name="deviceFunction">
    /// The incomplete device function (static function).
    /// </param>
    /// <returns>All possible candidates.</returns>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "no need")]
    public IEnumerable<MachineObjectReference> GetCandidatesForDeviceFunction(string deviceFunction) {
      if (deviceFunction == null) {
        throw new ArgumentNullException("deviceFunction");
      }

      List<MachineObjectReference> candidates = new List<MachineObjectReference>();

      // This method is an iterator, so the service is queried only when the result is enumerated,
      // and again on every enumeration. The view enumerates it once per list item, so each rebuild
      // calls the service once per function. A failure here is only logged and leaves the
      // candidate list empty.
      try {
        candidates = Controller.MachineServices.MaintenanceService.GetCandidatesForDeviceFunction(
            incompleteMachineObject, deviceFunction).ToList();
      } catch (PalInvalidResourceException ex) {
        logger.ErrorException("Could not get candidates for missing device function.", ex);
      } catch (PalResourceNotAvailableException ex) {
        logger.ErrorException("Could not get candidates for missing device function.", ex);
      }

      foreach (MachineObjectReference candidate in candidates) {
        yield return candidate;
      }

      // This entry is always yielded, even when the service failed, so callers always get at least
      // one element. Its ObjectName "None" is the value that SaveDeviceAssignments and
      // CheckIsExecutable treat as "no device".
      yield return MachineObjectReference.FromObject("None", "None");
    }

    /// <summary>
    /// Checks a screenmodels action collections state and
    /// gives information if it can be executed.
    /// </summary>
    /// <returns>Value whether it can be executed or not.</returns>
    public bool CheckIsExecutable() {
      // There is no controller before the screen is attached, and the services are not reachable
      // then.
      if (Controller == null) {
        return false;
      }

      if (IsUtilityActivityRunning ||
          IsInEditMode) {
        return false;
      }

      // OK stays disabled unless at least one function has a real device. For an empty list All()
      // returns true, so saving is disabled then too.
      return !missingDeviceFunctionsList.All(function => function.Value.ObjectName.Equals("None"));
    }

    /// <summary>
    /// Gets missing device functions and choosen candidates for them.
    /// </summary>
    public IEnumerable<KeyValuePair<string, MachineObjectReference>> DeviceFunctionsList {
      get {
        return missingDeviceFunctionsList;
      }
    }

    /// <summary>
    /// Gets or sets current selected device function.
    /// </summary>
    public KeyValuePair<string, MachineObjectReference> SelectedDeviceFunction {
      get {
        return selectedDeviceFunction;
      }

      set {
        selectedDeviceFunction = value;
        if (CanBeEdited) {
          InfoText = string.Format(TerminalResources.InfoText_IncompleteModule, incompleteMachineObject.ObjectName);
        }

        // The selection change alone does not alter the list, but the actions are re-evaluated so
        // the buttons reflect the current state.
        OnActionsChanged(EventArgs.Empty);
      }
    }

    /// <summary>
    /// Chooses a replacement for an incomplete device function.
    /// </summary>
    /// <param name="deviceFunction">
    /// Incomplete device function.
    /// </param>
    /// <param name="replacement">
    /// New replacement.
    /// </param>
    public void SetReplacementForDeviceFunction(string deviceFunction, MachineObjectReference replacement) {
      // Removing and then adding replaces the choice and accepts functions that are not yet in the
      // list.
      if (missingDeviceFunctionsList.ContainsKey(deviceFunction)) {
        missingDeviceFunctionsList.Remove(deviceFunction);
      }

      missingDeviceFunctionsList.Add(deviceFunction, replacement);
      if (CanBeEdited) {
        InfoText = string.Format(TerminalResources.InfoText_IncompleteModule, incompleteMachineObject.ObjectName);
      }

      // A new choice can change whether any real device is selected, which decides whether OK can
      // be executed.
      OnActionsChanged(EventArgs.Empty);
    }
    #endregion
  }
}
