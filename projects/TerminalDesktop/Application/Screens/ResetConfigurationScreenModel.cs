/*
 * Drives the screen that resets the machine to one of the preset configurations offered by the
 * maintenance service. On creation the model loads the configuration names, sorts them, and
 * announces both the list and the changed actions. When shown, it enables editing and sets the
 * instruction text. The reset action asks for confirmation, resets to SelectedConfiguration and
 * reboots; the back action returns to the previous screen when the machine allows it. The reset
 * does nothing while SelectedConfiguration is null or empty, so something outside this class has
 * to set it.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Provides logic for the reset configuration dialog.
    /// </summary>
    public class ResetConfigurationScreenModel : ApplicationScreenModelBase
    {
        /// <summary>
        /// The instruction information changed property changed.
        /// </summary>
        public const string InstructionInfoChanged = "InstructionText";

        /// <summary>
        /// The preset configurations property changed.
        /// </summary>
        public const string PresetConfigurationsChanged = "PresetConfigurations";

        /// <summary>
        /// Starts as an empty string, so the first assignment of any other text raises
        /// InstructionInfoChanged.
        /// </summary>
        private string instructionText = String.Empty;
        /// <summary>
        /// Filled in HandleScreenCreated; being readonly, it is the same list that
        /// PresetConfigurations always exposes.
        /// </summary>
        private readonly List<string> presetConfigurations = new List<string>();
        private string selectedConfiguration;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResetConfigurationScreenModel"/> class.
        /// </summary>
        public ResetConfigurationScreenModel()
        {
            // Reset is always offered but can only run once at least one configuration name has
            // been loaded.
            ResetConfigurationUserAction = new GenericUserAction
                                       {
                                           Name = "ResetConfiguration",
                                           Text = TerminalResources.MenuItem_Ok,
                                           IsAvailableMethod = () =>
                                                               {
                                                                   return true;
                                                               },
                                           IsExecutableMethod = () => presetConfigurations.Count > 0,
                                           ActionMethod = ResetConfiguration
                                       };

            // Back is executable only while the machine is idle or waiting and no utility activity
            // is running; even then it moves only if CanExitScreen holds.
            PreviousScreenUserAction = new GenericUserAction
                                             {
                                                 Name = "Previous",
                                                 Text = TerminalResources.MenuItem_Back,
                                                 Group = (int)UserActionGroups.Utility,
                                                 ActionMethod = () =>
                                                                {
                                                                    ActivatePreviousPage();
                                                                },
                                                 IsExecutableMethod = () =>
                                                                      {
                                                                          return IsMachineIdleOrWaiting() &&
                                                                                 !IsUtilityActivityRunning;
                                                                      }
                                             };
        }

        /// <summary>
        /// Gets the status text which shall be displayed in the view.
        /// </summary>        
        public override string StatusText
        {
            get { return TerminalResources.StatusText_FactorySettings; }
        }
    
        /// <summary>
        /// Gets the default user action.
        /// </summary>
        public override IUserAction DefaultUserAction
        {
            // Running the default action triggers the reset.
            get { return ResetConfigurationUserAction; }
        }

        /// <summary>
        /// Gets the reset configuration user action.
        /// </summary>
        public IUserAction ResetConfigurationUserAction { get; private set; }

        /// <summary>
        /// Gets the previous screen user action.
        /// </summary>
        public IUserAction PreviousScreenUserAction { get; private set; }

        /// <summary>
        /// Gets the instruction info the view has to show.
        /// </summary>
        public string InstructionText
        {
            get
            {
                return instructionText;
            }
            protected set
            {
                // Notification fires only when the text actually changes, so assigning the same
                // text twice raises InstructionInfoChanged once; a null current value always
                // counts as a change.
                if (instructionText == null || !instructionText.Equals(value))
                {
                    instructionText = value;
                    OnPropertyChanged(InstructionInfoChanged);
                }
            }
        }

        /// <summary>
        /// The sequence yields only the back action; the reset action is reached through
        /// DefaultUserAction.
        /// </summary>
        private IEnumerable<IUserAction> CreateUserActions()
        {
            yield return PreviousScreenUserAction;
            yield break;
        }

        /// <summary>
        /// Gets the possible user actions of the screen
        /// </summary>
        public override IEnumerable<IUserAction> UserActions
        {
            get
            {
                return CreateUserActions();
            }
        }

        /// <summary>
        /// Gets a list of the name of the preset configurations.
        /// </summary>
        public IEnumerable<string> PresetConfigurations
        {
            get { return presetConfigurations; }
        }

        /// <summary>
        /// Gets or sets the selected configuration.
        /// </summary>
        /// <value>The configuration identifier.</value>
        public string SelectedConfiguration
        {
            get { return selectedConfiguration; }
            set { selectedConfiguration = value; }
        }

        /// <summary>
        /// Resets the configuration.
        /// </summary>
        public void ResetConfiguration()
        {
            var currentController = Controller;
            if (currentController == null)
            {
                return;
            }

            try
            {
                // A null or empty selection skips the whole reset silently: no dialog, no reset
                // and no reboot.
                if (!String.IsNullOrEmpty(SelectedConfiguration))
                {
                    var dialogResult = currentController.TerminalShell.
                        ShowConfirmationDialog(TerminalResources.DialogTitle_Warning,
                                               ModelTranslations.FormatMessage(MessagesKeys.MessageClearConfiguration) );
                    if (dialogResult == MessageAction.Yes)
                    {
                        // The reboot is requested only after ResetConfiguration returns. If either
                        // call throws a PalException, the error dialog shows the translated
                        // failure message followed directly by the exception message.
                        currentController.MachineServices.MaintenanceService.ResetConfiguration(SelectedConfiguration);
                        currentController.RebootSystem();
                    }
                }
            }
            catch (PalException e)
            {
                currentController.TerminalShell.ShowErrorDialog(TerminalResources.DialogTitle_Error,
                                                                ModelTranslations.FormatMessage(MessagesKeys.MessageClearConfigurationFailed) + e.Message);
            }
        }

        /// <summary>
        /// Handler for PalplusScreenActivated event.
        /// </summary>        
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            // Announcing the actions again on activation lets the UI re-read whether they are
            // executable, for example the back action once the machine is idle.
            OnActionsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Handler for PalplusScreenDeactivated event.
        /// </summary>        
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            var currentController = Controller;
            if (currentController == null)
            {
                return;
            }

            // Editing stays off until HandleScreenShown sets CanBeEdited back to true.
            CanBeEdited = false;

            try
            {
                // A PalException from the service is swallowed and the screen continues; with no
                // names loaded, the reset action stays not executable.
                presetConfigurations.AddRange(currentController.MachineServices.MaintenanceService.GetConfigurations());
            }
            catch (PalException)
            {
            }

            finally
            {
                // The finally block runs on success and failure alike, so the view is always told
                // about the sorted list (default string ordering) and the action states are
                // refreshed.
                presetConfigurations.Sort();
                OnPropertyChanged(PresetConfigurationsChanged);
                OnActionsChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handler for PalplusScreenShown event.
        /// </summary>     
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            CanBeEdited = true;

            SetInstructionInfo();
        }

        private void SetInstructionInfo()
        {
            InstructionText = TerminalResources.InfoText_ResetToFactorySettings;
        }

        /// <summary>
        /// Does nothing when CanExitScreen is false.
        /// </summary>
        private void ActivatePreviousPage()
        {
            var currentController = Controller;
            if (CanExitScreen)
            {
                currentController.ActivatePreviousScreen();
                return;
            }
        }
    }
}
