/*
 * Screen model for choosing a homing strategy. It loads the strategy from the default robot arm
 * and saves it to every robot arm. Activation loads the current strategy, and showing pushes the
 * info text and strategy to the view through property-change notifications. The Save action,
 * created with the screen, persists the strategy and returns to the previous screen with
 * taskStatus marked closed. While IsInEditMode is set, the back, home, stop and both-function
 * buttons are ignored, and a cancel-editing request is passed to the view as EditingCancelled.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    ///  Used to set/change the homing-strategy for (all) robot(s).
    /// </summary>
    public class SetHomingStrategyScreenModel : ApplicationScreenModelBase
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(SetHomingStrategyScreenModel).FullName);

        /// <summary>
        /// Notification names; InfoTextChanged and HomingStrategyChanged carry the property names
        /// "InfoText" and "HomingStrategy".
        /// </summary>
        internal const string InfoTextChanged = "InfoText";
        internal const string EditingCancelled = "EditingCancelled";
        internal const string HomingStrategyChanged = "HomingStrategy";
        /// <summary>
        ///  Represents the current state of the task.
        /// </summary>
        private readonly TaskListScreenModel.TaskStatus taskStatus = new TaskListScreenModel.TaskStatus();

        private HomingStrategy homingStrategy;
        private string infoText;
        private bool isInEditMode;

        /// <summary>
        /// Null until HandleScreenCreated runs, so DefaultUserAction returns null before the screen
        /// is created.
        /// </summary>
        private IUserAction defaultAction;

        public SetHomingStrategyScreenModel()
        {
            infoText = TerminalResources.InfoText_SelectHomingStrategy;
            isInEditMode = false;
        }

        #region Properties

        public override string StatusText
        {
            get { return TerminalResources.StatusText_SetHomingStrategy; }
        }

        public override IUserAction DefaultUserAction
        {
            get { return this.defaultAction; }
        }

        public string InfoText
        {
            // A null text reads as an empty string; the setter raises InfoTextChanged only when
            // the value actually changes.
            get { return infoText ?? string.Empty; }
            set
            {
                if (infoText != value)
                {
                    infoText = value;
                    OnPropertyChanged(InfoTextChanged);
                }
            }
        }

        public string FieldCaption
        {
            get { return TerminalResources.FieldCaption_HomingStrategy; }
        }

        public bool IsInEditMode
        {
            get { return isInEditMode; }
            set
            {
                if (value != isInEditMode)
                {
                   isInEditMode = value;
                   // Edit mode raises ActionsChanged rather than a property notification, so the
                   // offered actions can be refreshed when editing starts or ends.
                   OnActionsChanged(EventArgs.Empty);
                }
            }
        }

        public HomingStrategy HomingStrategy
        {
            get { return homingStrategy; }
            set
            {
                if (homingStrategy != value)
                {
                    homingStrategy = value;
                    OnPropertyChanged(HomingStrategyChanged);
                }
            }
        }
        #endregion

        #region Methods

        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            defaultAction = new GenericUserAction("saveAction",
                                                  TerminalResources.MenuItem_Save, SaveHomingStrategy,
                                                  () => true, () => true);
        }

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            // The strategy is reloaded on each activation, so a value changed but not saved is
            // replaced by the one stored on the default arm.
            LoadHomingStrategy();
            ScreenEventArgs screenEventArgs = e as ScreenEventArgs;
            if (screenEventArgs != null && screenEventArgs.Result != null)
            {
                // A non-null Result in the activation arguments marks the task closed, the same
                // flag SaveHomingStrategy sets.
                this.taskStatus.IsClosed = true;
            }
        }

        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            // Raised unconditionally so a freshly shown view receives the current values even when
            // they did not change.
            OnPropertyChanged(InfoTextChanged);
            OnPropertyChanged(HomingStrategyChanged);

            OnActionsChanged(EventArgs.Empty);
        }

        private void LoadHomingStrategy()
        {
            var controller = Controller;
            if (controller != null)
            {
                // Only the default arm is read, and only when it derives from RobotArmModelBase;
                // otherwise the previous strategy is kept.
                var robotArmModel = controller.DefaultRobotArmModel as RobotArmModelBase;
                if (robotArmModel != null)
                {
                    HomingStrategy = robotArmModel.HomingStrategy;
                }
            }
        }

        internal void SaveHomingStrategy()
        {
            var controller = Controller;
            if (controller != null)
            {
                if (CanBeEdited)
                {
                    // A PalException stops the loop at the failing arm, so arms before it keep the
                    // new strategy. The error is shown and the screen stays open, so the save can
                    // be repeated.
                    try
                    {
                        // Each arm in RobotArmModels is cast to RobotArmModelBase; an arm of
                        // another type throws InvalidCastException, which the catch below does not
                        // handle.
                        foreach (var robotArmModel in controller.RobotArmModels)
                        {
                            ((RobotArmModelBase) robotArmModel).PersistHomingStrategy(this.homingStrategy);
                        }
                    }
                    catch (PalException ex)
                    {
                        logger.ErrorException(
                            "Couldn't update property 'HomingStrategy' of robot-arm(s).", ex);
                        ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed));
                        return;
                    }
                }
                // The screen closes even when editing is not allowed.
                taskStatus.IsClosed = true;
                // The previous screen receives taskStatus with IsClosed set.
                controller.ActivatePreviousScreen(this.taskStatus);
            }
        }

        public override void HandleBackButtonPressed()
        {
            if (IsInEditMode)
            {
                return; // ignore
            }
            // Returns with taskStatus as it is; it is closed only if a save or an activation
            // result has set it.
            Controller.ActivatePreviousScreen(this.taskStatus);
        }

        public override void HandleHomeButtonPressed()
        {
            if (IsInEditMode)
            {
                return; // ignore
            }
            // Outside edit mode, home behaves exactly like back.
            HandleBackButtonPressed();
        }

        public override void HandleStopButtonPressed()
        {
            if (IsInEditMode)
            {
                return; // ignore
            }
            base.HandleStopButtonPressed();
        }

        public override void HandleBothFunctionButtonsPressed()
        {
            if (IsInEditMode)
            {
                return; // ignore
            }
            base.HandleBothFunctionButtonsPressed();
        }

        public override void HandleCancelEditingRequested()
        {
            // Outside edit mode the request is dropped and the view is not notified.
            if (this.isInEditMode)
            {
                OnPropertyChanged(EditingCancelled);
            }
        }
        #endregion
    }
}
