/*
 * Backs the information screen that tells the user whether passive modules are already configured.
 * The constructor chooses one of two texts by scanning every machine object once. An object counts
 * as passive when it is top-level, is a teach target, is neither a bus object nor automatically
 * created, and has no bus object anywhere among its descendants. When the screen is shown, the
 * model raises its text notifications. The OK action, back and home all return to the previous
 * screen with one shared task status, and OK also marks that status closed.
 */
using System;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Screen model for the screen which displays the status of configuration of passive modules.
    /// </summary>
    public class SetupPassiveModuleScreenModel : ApplicationScreenModelBase
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// machineDataService must be assigned before TestIfPassiveModulesConfigured runs, because
        /// the test reads it. The chosen text is fixed for the life of the model.
        /// </summary>
        public SetupPassiveModuleScreenModel(IMachineDataService machineDataService) 
        {
            this.machineDataService = machineDataService;
            InfoText = string.Empty;
            HelpText = string.Empty;
            SetupPassiveModuleInfoText = TestIfPassiveModulesConfigured()
                                  ? TerminalResources.SetupAdditionalPassiveModules
                                  : TerminalResources.SetupPassiveModulesInfoText;
        }
        
        /// <summary>
        /// Returns false when the data service returns no objects; a single passive object is
        /// enough to return true.
        /// </summary>
        protected internal bool TestIfPassiveModulesConfigured()
        {
            return machineDataService.GetMachineObjects(ParameterFragment.InstanceValueName, true).Any(IsPassiveMachineObject);
        }

        /// <summary>
        /// For example, a top-level teach target with no children is passive. The same object with
        /// a grandchild marked IPalBusObject is not, because IsPalBusObject searches the whole
        /// subtree.
        /// </summary>
        protected internal bool IsPassiveMachineObject(IMachineObjectData module)
        {
            bool isPassive = false;
            if (module.Parent == null && !module.MachineObjectDescription.HasCapability("IPalBusObject") &&
                !module.MachineObjectDescription.HasCapability("IAutomaticallyCreated"))
            {
                isPassive = module.MachineObjectDescription.HasCapability("ITeachTarget");
                if (isPassive)
                {
                    if (module.Children != null && module.Children.Any(IsPalBusObject))
                    {
                        // Any object having at least one sub-module which belongs to the
                        // PalBus is not considered passive.
                        isPassive = false;
                    }
                }
            }
            return isPassive;
        }

        /// <summary>
        /// Searches depth first through child references, looking up each one from the data
        /// service, and stops at the first bus object found.
        /// </summary>
        protected internal bool IsPalBusObject(MachineObjectReference machineObjectReference)
        {
            var machineObject = machineDataService.GetMachineObject(machineObjectReference);
            if (machineObject.MachineObjectDescription.HasCapability("IPalBusObject"))
            {
                return true;
            }
            return machineObject.Children != null && 
                machineObject.Children.Any(IsPalBusObject);
        }

        #region Property

        public override string StatusText
        {
            get { return TerminalResources.StatusText_SetupPassiveModules; }
        }


        public override IUserAction DefaultUserAction
        {
            get { return defaultAction; }
        }

        #endregion

        #region Event Handler

        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            // The OK action exists only after the screen is created, so DefaultUserAction is null
            // before that. Both of its conditions always return true.
            defaultAction = new GenericUserAction("okAction", TerminalResources.MenuItem_Ok, ExitSetupPassiveModuleInfoScreen, () => true, () => true);
        }

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            // Coming back from a structured-number screen marks the task closed, so the next
            // return to the previous screen reports it as done.
            if ((e as ScreenEventArgs)?.Result is AbstractStructuredNumberScreenModel.EnterStructuredNumberScreenResult) 
            {
                taskStatus.IsClosed = true;
            }
        }

        #endregion Event Handler

        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            // The notifications are raised again on every show, so the view refreshes all three
            // labels even though the texts never change.
            OnPropertyChanged(InfoTextChanged);
            OnPropertyChanged(HelpTextChanged);
            OnPropertyChanged(SetupPassiveModuleInfoTextChanged);
            OnActionsChanged(EventArgs.Empty);
        }

        public override void HandleBackButtonPressed()
        {
            // The task status is not marked closed here, unless an earlier step has already closed
            // it.
            Controller.ActivatePreviousScreen(taskStatus);
        }

        public override void HandleHomeButtonPressed()
        {
            HandleBackButtonPressed();
        }

        public override void HandleStopButtonPressed()
        {
            base.HandleStopButtonPressed();
        }

        public override void HandleBothFunctionButtonsPressed()
        {
            base.HandleBothFunctionButtonsPressed();
        }

        public override void HandleCancelEditingRequested()
        {
            OnPropertyChanged(EditingCancelled);
        }

        /// <summary>
        /// Closes the task status before activating the previous screen, so that screen receives it
        /// as closed. Nothing happens when there is no controller.
        /// </summary>
        internal void ExitSetupPassiveModuleInfoScreen()
        {
            TerminalController controller = Controller;
            if (controller == null)
                return;

            taskStatus.IsClosed = true;
            controller.ActivatePreviousScreen(taskStatus);
        }

        #region Properties to be delivered to the view

        public string SetupPassiveModuleInfoText { get; }

        public string InfoText { get; }

        public string HelpText { get; }

        #endregion
        /// <summary>
        /// The view compares incoming names with these constants. This one differs in case from the
        /// property name SetupPassiveModuleInfoText, so only the constant matches.
        /// </summary>
        internal const string SetupPassiveModuleInfoTextChanged = "setupPassiveModuleInfoText";
        internal const string InfoTextChanged = "InfoText";
        internal const string EditingCancelled = "EditingCancelled";
        internal const string HelpTextChanged = "HelpText";

        private IUserAction defaultAction;
        /// <summary>
        /// The same status object is passed on every return to the previous screen, so a closed
        /// flag, once set, stays set.
        /// </summary>
        private readonly TaskListScreenModel.TaskStatus taskStatus = new TaskListScreenModel.TaskStatus();
        private IMachineDataService machineDataService;
    }
}
