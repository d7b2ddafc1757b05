/*
 * Presents one machine object on the terminal as an editable screen. It fetches the object from
 * the controller's data service and filters its parameters and children by the current user role
 * and usage visibility. Reload runs ReloadMachineObject, LoadParameter and LoadChildren in that
 * order, then raises ParametersChanged. Showing the screen, saving a value and creating, deleting
 * or unassigning a child all end in one of these reloads. Each write first takes the maintenance
 * lock through LockResourceToAccessMachineObjects and releases it with StopMaintenance, and
 * failures are reported in dialogs. Outside edit mode, subscription notifications patch the cached
 * ParameterContainer, and CreateUserActions builds the options menu from generic, extension, child
 * and utility actions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Extensions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;
using NLog;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Generic View-Model for CORE-MachineObjects.
    /// Parameters provided by the underlying MachineObject as readonly
    /// and the MachineObjects Children are loaded and added as Parameters.
    /// </summary>
    public class ModuleScreenModel : ParameterEditScreenModelBase, IScreenModelRunningActivity, ITaskObservingScreen,
        IDataLoggerObservingScreen
    {
        #region Fields

        /// <summary>
        /// Decimal places used when OnDataChanged compares Settings-topic updates. For example, a
        /// new value of 21.04 and a stored value of 21.0 both round to 21.0, so no update or
        /// refresh follows.
        /// </summary>
        private const int TemperatureSignificantDigits = 1;
        private static readonly Logger logger = LogManager.GetLogger(typeof (ModuleScreenModel).FullName);
        /// <summary>
        /// Filled only by LoadChildren, which clears and refills it on each load; Children returns
        /// it sorted by name without changing this list's own order.
        /// </summary>
        private readonly List<MachineObjectReference> visibleChildren = new List<MachineObjectReference>();
        /// <summary>
        /// Current snapshot of the machine object, replaced by ReloadMachineObject; when the
        /// service replies with null, the previous instance is kept.
        /// </summary>
        private IMachineObjectData machineObject;
        /// <summary>
        /// Fragment level at which machineObject was last fetched; asking ReloadMachineObject for a
        /// different level triggers a new fetch.
        /// </summary>
        private ParameterFragment machineObjectParameterFragment;
        /// <summary>
        /// Cleared and refilled by CreateUserActions; the UserActions property hands out this same
        /// list instance.
        /// </summary>
        private List<IUserAction> userActions; // store extension UserActions for use by UserActions

        // workaround dis/appeal of child in navigation according to capabilites or role, i.e. Module Parameter Editing
        private bool alreadyShown;
        /// <summary>
        /// Set by CreateUserActions when any usage-visible child description has ISelfNameProvider;
        /// HandleScreenShown then forces a service fetch even on the first showing.
        /// </summary>
        private bool selfNamingChild;

        #endregion

        #region Construction / Destruction

        /// <summary>
        /// Only public constructor for the module screen model.
        /// </summary>
        /// <param name="machineObject">the module machine object for this view model.</param>
        public ModuleScreenModel(IMachineObjectData machineObject) : base(machineObject)
        {
            // Starts editable; ReloadMachineObject later sets this from IsImmutable for
            // template-based objects.
            CanBeEdited = true;
            this.machineObject = machineObject;
            userActions = new List<IUserAction>();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The logical resource set that provides the resource manager for localization of the given screen.
        /// </summary>
        /// <returns>
        /// The <see cref="T:System.Resources.ResourceManager"/> that can be used to retrieve the localized resources
        /// of the instance.
        /// </returns>
        protected internal override ResourceManager GetLocalizationResources()
        {
            // Returns the same shared resource manager whichever machine object the screen shows.
            return CoreMachineObjectResources.ResourceManager;
        }

        protected internal override string ResourcePrefix
        {
            // Keyed on the description name, so all objects of one description share the same
            // prefix.
            get { return machineObject.DescriptionName; }
        }

        /// <summary>
        /// Asks the data service for objects matching the parameter's description, relative to this
        /// machine object. A missing controller or a caught exception gives an empty sequence
        /// instead of an error.
        /// </summary>
        public override IEnumerable<MachineObjectReference> GetMatchingMachineObjects(
            Parameter<MachineObjectReference> parameter)
        {
            // Empty default; it stays the result when no controller exists or the lookup throws,
            // because the assignment below happens only after the call returns.
            IEnumerable<MachineObjectReference> references = new MachineObjectReference[0];
            TerminalController tc = Controller;
            if (tc == null)
            {
                return references;
            }
            try
            {
                references = tc.MachineServices.DataService.GetMatchingObjects(machineObject.GetReference(),
                    parameter.Description);
            }
            catch (PalResourceNotAvailableException e)
            {
                // Logged separately from other errors of the same family; in both cases the empty
                // result is returned.
                logger.ErrorException("Machine-object not/no longer available!", e);
            }
            catch (PalException e)
            {
                logger.ErrorException("Unexpected PAL-Exception caught!", e);
            }
            return references;
        }

        public override string StatusText
        {
            get
            {
                // Formats with invariant culture. The name is cut to 20 characters by TrimString,
                // and an empty string is used when no object is assigned.
                return string.Format(CultureInfo.InvariantCulture, TerminalResources.StatusText_Module,
                    ((MachineObject != null) ? FormattingHelper.TrimString(MachineObject.Name, 20) : string.Empty));
            }
        }

        /// <summary>
        /// Returns the name of the parent of the machine object of this model or empty string.
        /// </summary>
        /// <param name="reference">Reference of machine object for whom name of parent is looked up.</param>
        protected internal override string TryResolveParentName(MachineObjectReference reference)
        {
            // The object fetched is the one for reference itself, and the name returned is that of
            // its parent. An object without a parent, a missing controller or an exception all
            // give an empty string.
            TerminalController tc = Controller;
            if (tc != null)
            {
                try
                {
                    IMachineObjectData parent = tc.MachineServices.DataService.GetMachineObject(reference);
                    if (parent.HasParent)
                    {
                        return parent.Parent.ObjectName;
                    }
                }
                catch (PalException e)
                {
                    logger.ErrorException("Could not resolve parent: ", e);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the user actions of the model
        /// </summary>
        public override IEnumerable<IUserAction> UserActions
        {
            get { return userActions; }
        }

        /// <summary>
        /// List of child objects.
        /// </summary>
        public IEnumerable<MachineObjectReference> MachineObjectChildren
        {
            get { return MachineObject.Children; }
        }

        /// <summary>
        /// MachineObject description
        /// </summary>
        public IMachineObjectDescriptionData MachineObjectDescription
        {
            get { return MachineObject.MachineObjectDescription; }
        }

        public bool IsTeachable
        {
            get
            {
                TerminalController tc = Controller;
                // True only when a controller and a description exist, the user role includes
                // ExpertUser or Service (any shared bit gives a positive result) and the
                // description has ITeachTarget.
                return (tc != null) && (MachineObjectDescription != null) &&
                       ((tc.UserRole & (AccessLevels.ExpertUser | AccessLevels.Service)) > 0) &&
                       MachineObjectDescription.HasCapability("ITeachTarget");
            }
        }

        public bool IsCheckTeachable
        {
            // Unlike IsTeachable there is no role check; it needs the ITeachTarget capability and
            // IsTaught.
            get { return ((Controller != null) && (MachineObjectDescription != null) && (MachineObjectDescription.HasCapability("ITeachTarget") && IsTaught)); }
        }

        public bool IsTaught
        {
            // Joins the teach points of both robot resources and is true when any point differs
            // from a zero vector in its own unit. With no teach points at all, Any yields false.
            get { return machineObject.GetTeachPoints(RobotResources.MachineCenterPoint).Concat(machineObject.GetTeachPoints(RobotResources.MachineZAxis)).Any(tp => tp != new Vector(Vector.Zero, tp.Unit)); }
        }

        /// <summary>
        /// List of child machine objects references, 
        /// that are visible for the current User.
        /// </summary>
        public IEnumerable<MachineObjectReference> Children
        {
            get
            {
                // Sorted by object name with MixedComparer on every read; callers get a new
                // ordered sequence each time.
                return visibleChildren.OrderBy(child => child.ObjectName,
                    new MixedComparer());
            }
        }

        /// <summary>
        /// Returns the assigned MachineObject 
        /// </summary>
        public IMachineObjectData MachineObject
        {
            get { return machineObject; }
        }

        #endregion

        #region Screen model functions and handler

        /// <summary>
        /// The back button has been pressed.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            // Navigation is ignored while a utility activity runs. In edit mode the press only
            // cancels editing and stays on the screen; a second press then leaves it.
            if (IsUtilityActivityRunning)
            {
                return;
            }
            if (IsInEditMode)
            {
                HandleCancelEditingRequested();
            }
            else
            {
                base.HandleBackButtonPressed();
            }
        }

        /// <summary>
        /// The home button has been pressed.
        /// </summary>
        public override void HandleHomeButtonPressed()
        {
            // Same rules as the back button: blocked during a utility activity, and in edit mode
            // it cancels editing instead of going home.
            if (IsUtilityActivityRunning)
            {
                return;
            }
            if (IsInEditMode)
            {
                HandleCancelEditingRequested();
            }
            else
            {
                base.HandleHomeButtonPressed();
            }
        }

        /// <summary>
        /// Editing of parameter was cancelled.
        /// </summary>
        public override void HandleCancelEditingRequested()
        {
            // Raises the cancel notification only in edit mode; otherwise the call has no effect.
            if (IsInEditMode)
            {
                OnPropertyChanged(ParameterEditCancelled);
            }
        }

        /// <summary>
        /// Both function buttons pressed.
        /// </summary>
        public override void HandleBothFunctionButtonsPressed()
        {
            // The base behaviour runs only when no utility activity runs and no parameter is being
            // edited.
            if (IsUtilityActivityRunning)
            {
                return;
            }
            if (!IsInEditMode)
            {
                base.HandleBothFunctionButtonsPressed();
            }
        }

        /// <summary>
        /// Shows the child machine object identified by the given reference.
        /// </summary>
        public void ShowChild(MachineObjectReference reference)
        {
            // Fetches the child's full data and opens a module screen for it through a user
            // action. A null result, a missing controller or an exception leaves the current
            // screen in place.
            TerminalController tc = Controller;
            if (tc != null)
            {
                try
                {
                    IMachineObjectData childData = tc.MachineServices.DataService.GetMachineObject(reference);
                    if (childData != null)
                    {
                        tc.ExecuteUserAction(new ActivateModuleScreenUserAction(tc, new string[0], childData));
                    }
                }
                catch (PalException e)
                {
                    logger.ErrorException("Couldn't show child: ", e);
                }
            }
        }

        /// <summary>
        /// Saves the current value of the changed parameter.
        /// Relaods screen data to display new values which might be changed as a result of this action. 
        /// </summary>
        public override void SaveChangedParameter(string parameterName, object value)
        {
            // Saves, then forces a service fetch so that values changed as a side effect appear,
            // then sets the info text from CanBeEdited, which the reload may have changed.
            SaveParameter(MachineObject, parameterName, value);
            Reload();
            InfoText = (CanBeEdited) ? TerminalResources.InfoText_Module : TerminalResources.InfoText_ModuleReadonly;
        }

        /// <summary>
        /// Saves a parameter if a value is changed. 
        /// Individual and containerized parameters can be saved.
        /// </summary>
        /// <param name="parameterContainer">A container with mutliple parameters.</param>
        /// <param name="parameterName">The name of the parameter.</param>
        /// <param name="value">The changed value of the parameter.</param>
        protected void SaveParameter(IMachineObjectData parameterContainer, string parameterName, object value)
        {
            TerminalController tc = Controller;
            if (tc == null)
            {
                return;
            }

            // The name is looked up in the given container. An unknown name throws before any of
            // the save checks below run, even when nothing would be saved.
            IParameter tempParam = parameterContainer.GetParameter(parameterName);

            if (tempParam == null)
            {
                throw new ArgumentException("The specified parameter name " + parameterName + " is invalid.");
            }

            // Writes only when the value differs from the stored one and the parameter is the one
            // currently selected; otherwise the call returns silently. The static object.Equals
            // counts null against null as unchanged.
            if (!Equals(value, tempParam.Value) && SelectedParameter != null &&
                SelectedParameter.Name == tempParam.Name)
            {
                // The maintenance lock must be held to write. Without it the user sees a busy
                // message and neither the selected parameter nor the service changes.
                if (LockResourceToAccessMachineObjects())
                {
                    try
                    {
                        // The new value goes onto the selected parameter object, which then
                        // becomes the only parameter in the data object sent below.
                        SelectedParameter.Value = value;
                        // Copies identity, name, children and parent from the container but
                        // carries only the one changed parameter and two empty vector arrays, so
                        // just that parameter is sent to the service.
                        IMachineObjectData data =
                            new MachineObjectData(parameterContainer.MachineObjectDescription,
                                parameterContainer.ObjectId,
                                parameterContainer.Name, new List<IParameter>(1) {SelectedParameter},
                                parameterContainer.Children, new Vector[0], new Vector[0], parameterContainer.Parent);
                        IMachineDataService dataService = tc.MachineServices.DataService;
                        dataService.SaveMachineObject(data);
                        if (data.ToModelObject<ITemplateBasedMachineObject>() == null)
                        {
                            // do not write back TemplateBasedObjects because they are derived from files, which will not be persisted
                            dataService.PersistMachineConfiguration();
                        }
                    }
                    catch (PalException e)
                    {
                        logger.ErrorException("Save changed parameter value(s) failed: ", e);
                        // A localized exception shows its own message with its arguments;
                        // otherwise the generic save-failed message is used.
                        string message = e.IsLocalized()
                            ? ModelTranslations.FormatMessage(e.LocalizationKey, e.LocalizationArguments)
                            : ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed);
                        ScreenHelper.ShowErrorDialog(tc.TerminalShell,
                            TerminalResources.DialogTitle_EditParameter, message);
                    }
                    finally
                    {
                        // Runs after both success and failure, so the lock taken above is always
                        // released before the dialog returns control.
                        StopMaintenance();
                    }
                }
                else
                {
                    logger.Info(CultureInfo.InvariantCulture,
                        "Could not obtain Maintenance Mode to change parameter value.");
                    ScreenHelper.ShowInfoDialog(tc.TerminalShell,
                        TerminalResources.DialogTitle_EditParameter,
                        ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                }
            }
        }


        /// <summary>
        /// Remove machine object child from this machine object.
        /// </summary>
        public void UnassignActiveChildMachineObject(MachineObjectReference child)
        {
            // A null child throws even before the controller check, so the argument is validated
            // in every state.
            if (child == null)
            {
                throw new ArgumentNullException("child");
            }
            TerminalController tc = Controller;
            if (tc == null)
            {
                return;
            }
            // Without the lock, nothing is removed; a busy dialog appears and the reload below
            // still runs.
            if (LockResourceToAccessMachineObjects())
            {
                try
                {
                    tc.MachineServices.MaintenanceService.RemoveFromComposite(child);
                    // The lock is released right after the call; there is no finally block, so the
                    // catch branch releases it separately.
                    StopMaintenance();
                    // A successful removal marks the controller as needing a restart; a failed one
                    // does not.
                    tc.IsRestartNeeded = true;
                }
                catch (PalException e)
                {
                    logger.ErrorException("Could not Unassign" + child.DescriptionName + ": ", e);
                    StopMaintenance();
                    ScreenHelper.ShowErrorDialog(tc.TerminalShell, TerminalResources.DialogTitle_UnassignActiveChild,
                        ModelTranslations.FormatMessage(MessagesKeys.MessageUnassignChildFailed));
                }
            }
            else
            {
                logger.Info(CultureInfo.InvariantCulture, "Could not unassign machine object {0}", child.ObjectName);
                ScreenHelper.ShowErrorDialog(tc.TerminalShell, TerminalResources.DialogTitle_UnassignActiveChild,
                    ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
            }
            // Reached on success, on failure and when the lock is refused, so the child list is
            // always refreshed.
            Reload();
        }

        /// <summary>
        /// Deletes passive child machine objects.
        /// </summary>
        public virtual void DeletePassiveChildMachineObject()
        {
            TerminalController tc = Controller;
            if (tc == null)
            {
                return;
            }

            // Only a selection that is a MachineObjectReference is deleted; any other selection,
            // or none, does nothing at all, not even a reload.
            MachineObjectReference childMachineObjectReference = null;
            if (SelectedItem != null)
            {
                childMachineObjectReference = SelectedItem as MachineObjectReference;
            }

            if (childMachineObjectReference != null)
            {
                if (LockResourceToAccessMachineObjects())
                {
                    try
                    {
                        tc.MachineServices.DataService.DeleteMachineObject(childMachineObjectReference);
                        // Released here on success and again in the catch on failure, since no
                        // finally block covers both.
                        StopMaintenance();
                    }
                    catch (PalException e)
                    {
                        logger.ErrorException("Could not delete passive child machineObject. ", e);
                        StopMaintenance();
                        ScreenHelper.ShowErrorDialog(tc.TerminalShell, TerminalResources.DialogTitle_DeleteSubcomponent,
                            ModelTranslations.FormatMessage(MessagesKeys.MessageRemoveChildFailed));
                    }
                }
                else
                {
                    logger.Info(CultureInfo.InvariantCulture,
                        "Could not delete {0}. Maintenance Lock not available.",
                        childMachineObjectReference.ObjectName);
                    ScreenHelper.ShowErrorDialog(tc.TerminalShell, TerminalResources.DialogTitle_DeleteSubcomponent,
                        ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                }
                // Clears the selection field directly; Reload then also sets SelectedItem to null
                // through the property before rebuilding.
                selectedItem = null;
                // refresh data
                Reload();
            }
        }

        /// <summary>
        /// Create a new passive child machine object of given description.
        /// </summary>
        public void CreateNewPassiveChildMachineObject(MachineObjectReference newChild)
        {
            TerminalController tc = Controller;
            if (tc == null)
            {
                return;
            }
            if (LockResourceToAccessMachineObjects())
            {
                try
                {
                    // Builds a fresh reference from the given description and object names and
                    // creates it against this machine object's reference.
                    tc.MachineServices.DataService.CreateMachineObject(
                        MachineObjectReference.FromObject(newChild.DescriptionName, newChild.ObjectName),
                        MachineObject.GetReference());
                    // The lock is released on success here and in the catch on failure.
                    StopMaintenance();
                }
                catch (PalException e)
                {
                    logger.ErrorException("Could not create a new  passiv Machine object. ", e);
                    StopMaintenance();
                    ScreenHelper.ShowErrorDialog(tc.TerminalShell, TerminalResources.DialogTitle_NewSubcomponent,
                        ModelTranslations.FormatMessage(MessagesKeys.MessageAddChildFailed));
                }
            }
            else
            {
                logger.Info(CultureInfo.InvariantCulture, "Could not create new passiv Machine object of type {0}",
                    newChild.ObjectName);
                ScreenHelper.ShowErrorDialog(tc.TerminalShell, TerminalResources.DialogTitle_NewSubcomponent,
                    ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
            }
            // Runs in every outcome, so the child list shows whatever the service now holds.
            Reload();
        }

        /// <summary>
        /// Retrieves/refreshes the MachineObject and extracts its parameters and children.
        /// </summary>
        public void Reload()
        {
            // The parameterless form always forces a fetch from the service.
            Reload(true);
        }

        /// <summary>
        /// Retrieves/refreshes the MachineObject from machine service if desired and extracts its parameters and children.
        /// </summary>
        public void Reload(bool forceReloadFromService)
        {
            // Without a controller nothing is reloaded and the screen keeps its current data.
            if (Controller == null)
            {
                return;
            }
            try
            {
                // Cleared first because the child list that the selection may point into is about
                // to be rebuilt.
                SelectedItem = null;
                // The order matters: LoadParameter and LoadChildren read the object fetched here,
                // and listeners are notified only after both have run.
                ReloadMachineObject(ParameterFragment.MaintenanceMode, forceReloadFromService);
                LoadParameter();
                LoadChildren();
                OnPropertyChanged(ParametersChanged);
            }
            catch (PalException e)
            {
                // An exception from any step skips the remaining steps and the notification, so
                // the screen can keep older parameters or children.
                logger.ErrorException("Reload Failed: ", e);
            }
        }

        /// <summary>
        /// Gets called when an error message has changed.
        /// </summary>
        public void OnErrorMessageChanged(string statusMessage)
        {
            // Error messages reach the info text for every user role.
            SetTaskProgressInfo(statusMessage);
        }

        /// <summary>
        /// Gets called when a status message has changed.
        /// </summary>
        public void OnStatusMessageChanged(string statusMessage)
        {
            TerminalController tc = Controller;
            if (tc != null)
            {
                // Status messages appear only for Service or ExpertUser roles; other users keep
                // the current info text.
                if ((tc.UserRole & (AccessLevels.Service | AccessLevels.ExpertUser)) > 0)
                {
                    SetTaskProgressInfo(statusMessage);
                }
            }
        }

        /// <summary>
        /// Ignored parameterless operational mode was set
        /// </summary>
        public void OnOperationModeChanged(StateDescription stateDescription)
        {
            // not supported by this model
        }

        private void SetTaskProgressInfo(string statusMessage)
        {
            InfoText = statusMessage;
        }

        /// <summary>
        /// Gets a value indicating whether notifications have to be delivered on the UI thread.
        /// </summary>
        /// <value>Always <c>false</c>.</value>
        public bool ExpectsUIThreadSynchronisation
        {
            // Notifications may arrive on any thread; UpdateParameter moves its own screen
            // notification to the UI thread through RunInUIThread.
            get { return false; }
        }

        /// <summary>
        /// Event-handler executed on data change
        /// </summary>
        /// <param name="objectId">object data that were changed.</param>
        /// <param name="parameterName">parameter that was changed</param>
        /// <param name="value">new parameter value</param>
        /// <param name="subscriptionTopics">Topics of the change notification.</param>
        public virtual void OnDataChanged(Guid objectId, string parameterName, object value,
            SubscriptionTopics subscriptionTopics)
        {
            // While editing, incoming changes are dropped and are not applied later; the next
            // reload brings current values.
            if (!IsInEditMode)
            {
                // The switch compares whole flag values. Settings alone is compared after rounding
                // to one digit, Settings combined with StateData is compared exactly, and any
                // other combination, including StateData alone, is ignored.
                switch (subscriptionTopics)
                {
                    case SubscriptionTopics.Settings:
                        UpdateParameter(objectId, parameterName, value, TemperatureSignificantDigits);
                        return; // don't update the screen, it is updated within UpdateParameter
                    case SubscriptionTopics.StateData | SubscriptionTopics.Settings:
                        break;

                    default:
                        return; // don't update the screen
                }
                // Reached only from the combined-flags case; zero digits skips rounding in
                // UpdateParameter.
                UpdateParameter(objectId, parameterName, value, 0);
            }
        }

        /// <summary>
        /// Patches the cached ParameterContainer instead of reloading the whole object, and
        /// notifies only when the value really differs.
        /// </summary>
        private void UpdateParameter(Guid objectId, string parameterName, object value, int significantDigits)
        {
            if (Controller == null)
            {
                return;
            }

            try
            {
                // Applies only when the id is this object or one of its listed children, and only
                // when MachineObject.IsSet accepts the parameter name.
                if (IsIdMatching(objectId) && MachineObject.IsSet(parameterName))
                {
                    object storedValue;
                    try
                    {
                        // A missing resource counts as no stored value, so any non-null incoming
                        // value is then applied.
                        storedValue = ParameterContainer.GetValue(parameterName);
                    }
                    catch (PalResourceNotAvailableException)
                    {
                        storedValue = null;
                    }

                    if (significantDigits > 0)
                    {
                        // Both sides are cast to double before rounding. For example, an incoming
                        // 20.96 and a stored 21.0 both become 21.0, so nothing is written.
                        value = Math.Round((double) value, significantDigits);
                        if (storedValue != null)
                        {
                            storedValue = Math.Round((double) storedValue, significantDigits);
                        }
                    }

                    // Equals is called on the incoming value, so it must not be null here. A
                    // difference writes into the container and raises ParametersChanged on the UI
                    // thread.
                    if (!value.Equals(storedValue))
                    {
                        ParameterContainer.SetValue(parameterName, value);
                        Controller.TerminalShell.RunInUIThread(() => OnPropertyChanged(ParametersChanged));
                    }
                }
            }
            catch (PalException e)
            {
                logger.ErrorException(@"Error while processing temperature update.", e);
            }
        }

        /// <summary>
        /// Returns <c>true</c> if the given object Id matches to this machine-object or one of its children.
        /// </summary>
        /// <param name="subscriptionObjectId">Change notification object id.</param>
        /// <returns> <c>true</c> if the given object Id matches. <c>false</c> if not.</returns>
        protected bool IsIdMatching(Guid subscriptionObjectId)
        {
            // Matches this object's own id or the id of any child reference in the current
            // snapshot. Deeper descendants do not match.
            return subscriptionObjectId.Equals(MachineObject.ObjectId) ||
                   MachineObjectChildren.Any(child => child.ObjectId.Equals(subscriptionObjectId));
        }

        /// <summary>
        /// Gets executed when the screen is deactivated.
        /// </summary>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Gets executed when the screen is created.
        /// </summary>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            // The base handler runs first. Then the object is fetched at maintenance level only if
            // it is not already held at that level; no fetch is forced here.
            base.HandleScreenCreated(sender, e);

            if (Controller == null)
            {
                return;
            }

            ReloadMachineObject(ParameterFragment.MaintenanceMode, false);


            // Reset before CreateUserActions sets it again from the child descriptions; if that
            // method throws earlier, the flag stays false.
            selfNamingChild = false;
            CreateUserActions();
        }

        private static bool CanCreate(IMachineObjectDescriptionData childMachineObjectDescription)
        {
            // True only for descriptions that have ICreatable and lack IPalBusObject; CanCopy
            // applies the same exclusion with ICopyable.
            if (!childMachineObjectDescription.HasCapability("IPalBusObject") &&
                childMachineObjectDescription.HasCapability("ICreatable"))
            {
                return true;
            }
            return false;
        }

        private static bool CanCopy(IMachineObjectDescriptionData childMachineObjectDescription)
        {
            return (!childMachineObjectDescription.HasCapability("IPalBusObject") &&
                    childMachineObjectDescription.HasCapability("ICopyable"));
        }

        /// <summary>
        /// Gets executed when the screen is activated.
        /// </summary>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            // Acts only when the activation carries a ScreenEventArgs whose Result is an activity
            // parameter screen result; any other activation does nothing.
            TerminalController tc = Controller;
            if (tc == null)
            {
                return;
            }
            ScreenEventArgs sea = e as ScreenEventArgs;
            if (sea == null)
            {
                return;
            }
            ActivityParameterScreenModel.ActivityParameterScreenResult screenResult =
                sea.Result as ActivityParameterScreenModel.ActivityParameterScreenResult;
            if (screenResult == null)
            {
                return;
            }
            IRobotArmModel robotArmModel;
            // The boolean result is ignored; robotArmModel stays null when no match is found.
            TryGetRobotArmModel(out robotArmModel);
            // Runs the activity with the arm's reference as robot resource, or null when there is
            // no model or the model has no arm.
            tc.ExecuteUserAction(new RunActivityUserAction(screenResult.ActivityData.ActivityName,
                this, new string[0], screenResult.ActivityData)
            {
                RobotResource = (robotArmModel != null) ? (robotArmModel.GetRobotArm() != null ? robotArmModel.GetRobotArm().GetReference() : null) : null
            });
        }

        /// <summary>
        /// Gets executed when the screen is shown.
        /// </summary>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            // Skipped entirely while a utility activity runs, so neither the selection nor the
            // data changes.
            if (IsUtilityActivityRunning)
            {
                return;
            }
            SelectedItem = null;
            // The first showing reuses the object fetched at creation; later showings, or any
            // showing when a child names itself, force a service fetch.
            var reload = alreadyShown;
            reload |= selfNamingChild; // workaround to reflect name change instantly in header label
            Reload(reload);

            // Workaround: sometimes (on first visit after application start) parameters were not loaded on screen/presenter creation 
            // this mess is neccessary because cross references (i.e. Module -> RobotArm -> CompoundWorkspace -> Module) are not handled on screen creation
            alreadyShown = true;
        }

        /// <summary>
        /// Updates the machine object representing <see cref="MachineObject"/> at level of <paramref name="parameterFragment"/>.
        /// </summary>
        protected void ReloadMachineObject(ParameterFragment parameterFragment, bool forceReloadFromService)
        {
            // Fetches only when nothing is loaded yet, the requested fragment level differs from
            // the last one, or a fetch is forced; otherwise the cached object stays.
            if ((machineObject == null) || (machineObjectParameterFragment != parameterFragment) || forceReloadFromService)
            {
                TerminalController tc = Controller;
                if (tc == null)
                {
                    return;
                }
                // Objects whose description has IChangeableParamSet ask for changed parameters
                // only; the very first fetch, with no object held yet, asks for the full set.
                bool onlyChangedParameters = (machineObject != null) &&
                                             (machineObject.MachineObjectDescription.HasCapability(
                                                 "IChangeableParamSet"));
                // The reference comes from the object currently held, and a null reply keeps that
                // object while the fragment level is still recorded below.
                machineObject = tc.MachineServices.DataService.GetMachineObject(MachineObject.GetReference(),
                    parameterFragment, onlyChangedParameters) ?? machineObject;
                machineObjectParameterFragment = parameterFragment;

                // Template-based objects take their editability from IsImmutable; for other
                // objects, IsImmutable and CanBeEdited keep their previous values.
                var moduleObject = MachineObject.ToModelObject<ITemplateBasedMachineObject>();
                if (moduleObject != null)
                {
                    IsImmutable = moduleObject.IsImmutable.Value;
                    CanBeEdited = !IsImmutable;
                }
            }
        }

        /// <summary>
        /// Reload all parameters for change of value representation (time is displayed different in whole screen / min is displayed different in some renditions) 
        /// or for change of value representation because of new unit (i.e. because of language change)
        /// </summary>
        protected override void ReloadParameters()
        {
            if (Controller == null)
            {
                return;
            }
            try
            {
                // Forces a fetch and rebuilds parameters only; the child list and the selection
                // are left as they are.
                ReloadMachineObject(ParameterFragment.MaintenanceMode, true);
                LoadParameter();
                OnPropertyChanged(ParametersChanged);
            }
            catch (PalException e)
            {
                logger.ErrorException("Reload Parameter Failed: ", e);
            }
        }

        /// <summary>
        /// Creates the UserActions.
        /// </summary>
        protected void CreateUserActions()
        {
            // Rebuilt from scratch on each call; if an exception is thrown partway, the list keeps
            // only the actions added before it.
            userActions.Clear();

            try
            {
                MachineObjectReference reference = machineObject.GetReference();

                // Only child descriptions with usage visibility count, both for selfNamingChild
                // and for the add and copy actions below.
                IMachineObjectDescriptionData[] childrenDescriptions =
                    Controller.MachineServices.DataService.GetSupportedMachineObjectChildren(MachineObject.GetReference()).
                        Where(x => x.Visibility.HasComponent(VisibilityComponents.Usage)).ToArray();

                // Any single self-naming child description is enough to make later showings force
                // a reload.
                selfNamingChild = childrenDescriptions.Any(c => c.HasCapability("ISelfNameProvider"));

                //generic actions
                userActions.Add(new SetParameterDefaultValueUserAction(reference, this, new string[0]));

                //hack for for installation teach mode 
                if (Controller.MachineServices.MaintenanceService.CanRename(reference) &&
                    MachineObject.HasParent)
                {
                    // Offered only when the maintenance service allows renaming this object and
                    // the object has a parent.
                    userActions.Add(new RenameModuleUserAction(MachineObject, new string[0],
                        Controller, true));
                }

                // Extensions that return null are dropped. The rest are sorted by Name with
                // string.CompareTo, which compares culture-sensitively, and come after the generic
                // action.
                List<IUserAction> extensionUserActions = Controller.ExtensionRegistry
                    .GetMachineObjectExtensions<ITerminalOptionsMenuExtension>(reference)
                    .Select(extension => extension.GetUserAction(reference, this))
                    .Where(extensionUserAction => extensionUserAction != null)
                    .ToList();
                extensionUserActions.Sort((a, b) => a.Name.CompareTo(b.Name));
                userActions.AddRange(extensionUserActions);

                //child actions
                if (CanBeEdited && !MachineObjectDescription.HasCapability("IEditChildrenProhibited"))
                {
                    // Each child description can add one create and one copy action; the single
                    // delete action follows whenever child editing is allowed, even with no child
                    // descriptions.
                    foreach (IMachineObjectDescriptionData childMachineObjectDescription in childrenDescriptions)
                    {
                        if (CanCreate(childMachineObjectDescription))
                        {
                            AddChildModuleUserAction addChildAction = new AddChildModuleUserAction(Controller, this,
                                childMachineObjectDescription, new string[0])
                            {
                                Group = (int) UserActionGroups.Edit
                            };
                            userActions.Add(addChildAction);
                        }
                        if (CanCopy(childMachineObjectDescription))
                        {
                            var copyChildAction = new CopyChildModuleUserAction(Controller, this,
                                childMachineObjectDescription, new string[0])
                            {
                                Group = (int) UserActionGroups.Edit
                            };
                            userActions.Add(copyChildAction);
                        }
                    }
                    DeleteChildModuleUserAction deleteChildAction = new DeleteChildModuleUserAction(this, new string[0])
                    {
                        Group = (int) UserActionGroups.Edit
                    };
                    userActions.Add(deleteChildAction);
                }
                //utility actions
                if (MachineObject != null)
                {
                    // Utility activities are filtered by usage visibility, the same way child
                    // descriptions are, and each one gets its own action in the Utility group.
                    IActivityDescriptionData[] utilityDescriptions =
                        Controller.MachineServices.DataService.GetUtilityActivities(MachineObject.GetReference()).
                            Where(x => x.Visibility.HasComponent(VisibilityComponents.Usage)).ToArray();
                    foreach (IActivityDescriptionData utilityActivityDescription in utilityDescriptions)
                    {
                        ExecuteUtilityActivityUserAction userAction = new ExecuteUtilityActivityUserAction(
                            utilityActivityDescription, this, new string[0], (int) UserActionGroups.Utility,
                            MachineObject);
                        userActions.Add(userAction);
                    }
                }

                // Only the first registered menu builder is used; it receives this model and
                // becomes the screen's menu builder. Without one, ScreenMenuBuilder keeps its
                // previous value.
                ITerminalMachineObjectMenuBuilder screenBuilder =
                    Controller.ExtensionRegistry.GetMachineObjectExtensions<ITerminalMachineObjectMenuBuilder>(
                        reference).FirstOrDefault();
                if (screenBuilder != null)
                {
                    screenBuilder.ScreenModel = this;
                    ScreenMenuBuilder = screenBuilder;
                }
            }
            catch (PalException e)
            {
                logger.ErrorException("Could not : ", e);
            }
        }

        #endregion

        /// <summary>
        /// Try to find matching IRobotArmModel for MachineObject of ModuleScreenModel  
        /// </summary>
        /// <param name="robotArmModel">reference to MachineObject receiving robotArmModel if found, <c>null</c> otherwise</param>
        /// <returns><c>true</c> if RobotArmModel could found, <c>false</c> if not</returns>
        protected bool TryGetRobotArmModel(out IRobotArmModel robotArmModel)
        {
            // Starts as null so that every false return leaves the out value null.
            robotArmModel = null;
            TerminalController tc = Controller;
            if (tc != null)
            {
                // On a single-head robot the default arm model is returned with true, without
                // looking at the machine object.
                if (!tc.RobotResources.IsDualHeadRobot)
                {
                    robotArmModel = tc.DefaultRobotArmModel;
                    return true;
                }
                if (machineObject != null)
                {
                    MachineObjectReference reference = machineObject.GetReference();
                    foreach (IRobotArmModel model in tc.RobotArmModels)
                    {
                        // A model matches when its arm is this object, when it reports the object
                        // as part of it, or when its mounted tool is this object; the first match
                        // in RobotArmModels order wins.
                        if (model.GetRobotArm().GetReference().Equals(reference) || model.IsPartOf(reference) ||
                            (model.IsToolMounted && model.MountedTool.GetReference().Equals(machineObject.GetReference())))
                        {
                            robotArmModel = model;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Responsible for loading the parameters.
        /// </summary>
        private void LoadParameter()
        {
            TerminalController tc = Controller;
            if (tc == null)
            {
                return;
            }
            if (MachineObject == null)
            {
                return;
            }
            // Keeps parameters whose description permits the current role and has usage
            // visibility. The Where query is deferred, so the filter runs when the container
            // enumerates it.
            var cParams = MachineObject.Parameters.Where(x =>
                x.ParameterDescription.HasPermission(tc.UserRole) && x.ParameterDescription.Visibility.HasComponent(VisibilityComponents.Usage));

            // create container for Settings and Params
            ParameterContainer = new MachineObjectData(MachineObject.MachineObjectDescription,
                MachineObject.ObjectId,
                MachineObject.Name, cParams,
                MachineObject.Children, MachineObject.Parent);
        }

        /// <summary>
        /// Loads the children of the MachineObject that are visible for the current user.
        /// </summary>
        private void LoadChildren()
        {
            TerminalController tc = Controller;
            if (tc == null)
            {
                return;
            }

            // Two passes: first drop children whose description has IVolatileVial, then keep those
            // with usage visibility whose access level shares a bit with the user role.
            List<MachineObjectReference> childsVisible = new List<MachineObjectReference>();
            try
            {
                // Cleared inside the try, so an exception midway leaves only the children added so
                // far and the rest of the screen is unaffected.
                visibleChildren.Clear();
                if (machineObject != null)
                {
                    childsVisible.AddRange(machineObject.Children.Where(child =>
                        !tc.MachineServices.DataService.GetMachineObjectDescription(child.DescriptionName).HasCapability("IVolatileVial")));
                }
                foreach (MachineObjectReference child in childsVisible)
                {
                    IMachineObjectDescriptionData childDescription =
                        tc.MachineServices.DataService.GetMachineObjectDescription(child.DescriptionName);
                    // A null description skips that child; otherwise both visibility and a shared
                    // role bit are required, so a child with access level zero is never shown.
                    if ((childDescription != null) && (childDescription.Visibility.HasComponent(VisibilityComponents.Usage))
                        && ((childDescription.AccessLevel & tc.UserRole) > 0))
                    {
                        visibleChildren.Add(child);
                    }
                }
            }
            catch (PalException e)
            {
                // Failures are only logged; Reload still raises ParametersChanged afterwards with
                // the partial child list.
                logger.ErrorException("Could not LoadChildren: ", e);
            }
        }
    }
}
