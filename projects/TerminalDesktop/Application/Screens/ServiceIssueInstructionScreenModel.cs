/*
 * Presents the ways to resolve a service issue on one configured module, held in
 * ServiceIssueModule, and carries out the one the user picks. When the screen is created,
 * HandleScreenCreated queries the maintenance service through the private Can… properties (or
 * reads HasReplacementCandidates for modules without the IRobotArm capability) and fills
 * feasabilityOptions with option keys and localized captions. Activation then raises change
 * subjects so the view rebuilds its buttons from that dictionary. SolveIssue maps the clicked key
 * to closing the workflow, moving to the next screen, or one of three confirm-then-run actions.
 * Each action runs a maintenance call on a long-running task; the continuation runs on the UI
 * scheduler and either shows an error dialog or sets IsRestartNeeded and closes the workflow.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using Base;
    using Base.Exceptions;
    using Base.Messaging;
    using Base.ParameterFramework;
    using PalPlusApi;
    using PalPlusApi.Task;
    using Main;
    using NLog;
    using LocalTerminal.UIFramework;
    using Resources;
    using System.Collections.Generic;
    using System.Linq;
    using Utilities;

    /// <summary>
    /// Controller, MachineServices, IsUtilityActivityRunning, InfoTextChanged and TitleChanged are
    /// not declared here and come from WorkflowScreenModelBase.
    /// </summary>
    public class ServiceIssueInstructionScreenModel : WorkflowScreenModelBase
    {
        /// <summary>
        /// Capability checks log their failures here at Info level, because a failed check simply
        /// hides an option; the async actions log at Error level.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(ServiceIssueInstructionScreenModel).FullName);

        /// <summary>
        /// Event subject for <see cref="FeasabilityChanged"/>
        /// </summary>
        public const string FeasabilityChanged = "Feasability";

        /// <summary>
        /// Event subject for HelpText; the view compares against the same string "HelpText" to
        /// refresh its help label.
        /// </summary>
        public const string HelpTextChanged = "HelpText";

        /// <summary>
        /// The selectable options for further processing with service issue.
        /// </summary>
        private readonly Dictionary<string, string> feasabilityOptions = new Dictionary<string, string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceIssueInstructionScreenModel"/> class.
        /// </summary>
        /// <param name="applicationScreenWorkflowBase"></param>
        public ServiceIssueInstructionScreenModel(Application.Main.ApplicationWorkflowBase applicationScreenWorkflowBase)
            : base(applicationScreenWorkflowBase)
        {
        }

        #region implemented abstraction

        /// <summary>
        /// Handles the screen shown event.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        protected override void HandleScreenShown(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Handles the screen is activated event.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        protected override void HandleScreenActivated(object sender, System.EventArgs e)
        {
            // Each activation re-publishes all four subjects so the view re-reads its labels and,
            // for FeasabilityChanged, rebuilds its option buttons from the dictionary filled at
            // creation.
            OnPropertyChanged(InfoTextChanged);
            OnPropertyChanged(HelpTextChanged);
            OnPropertyChanged(TitleChanged);
            OnPropertyChanged(FeasabilityChanged);
        }

        /// <summary>
        /// Handles the screen is deactivated event.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        protected override void HandleScreenDeactivated(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Handles the screen is created event.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        protected override void HandleScreenCreated(object sender, System.EventArgs e)
        {
            // Controller is read once into a local so the null check and the later calls use the
            // same instance.
            var controller = this.Controller;
            // If there is no controller or no module, nothing is added and FeasabilityOptions
            // stays empty, so the view shows no buttons. The dictionary is never cleared, so a
            // second run on the same instance would call Add with existing keys and throw.
            if (controller != null && this.ServiceIssueModule != null)
            {
                // The module's description is fetched by DescriptionName only to test its
                // capabilities.
                var machineObject = controller.MachineServices.DataService.GetMachineObjectDescription(ServiceIssueModule.DescriptionName);
                // A robot arm gets at most one of Replace, ChangeRobotType or Rebrand, tried in
                // that order. For example, when CanReplaceRobotArm is true, the other two
                // properties are never evaluated and their maintenance queries never run.
                if(machineObject.HasCapability("IRobotArm"))
                {
                    if (CanReplaceRobotArm)
                    {
                        // FieldCaption_Replace is a format string that receives the module's
                        // object name.
                        feasabilityOptions.Add("Replace", string.Format(TerminalResources.FieldCaption_Replace, ServiceIssueModule.ObjectName));
                    }
                    else if (this.CanChangeRobotType)
                    {
                        feasabilityOptions.Add("ChangeRobotType", TerminalResources.FieldCaption_ChangeRobotType);
                    }
                    else if (this.CanRebrandRobotArm)
                    {
                        feasabilityOptions.Add("Rebrand", TerminalResources.FieldCaption_Rebrand);
                    }
                }
                else if (HasReplacementCandidates)
                {
                    // Modules that are not robot arms rely on the caller having set
                    // HasReplacementCandidates before creation.
                    feasabilityOptions.Add("Replace", string.Format(TerminalResources.FieldCaption_Replace, ServiceIssueModule.ObjectName));
                }

                // Remove and Back are appended after any replacement-type option whenever a
                // controller and module exist.
                feasabilityOptions.Add("Remove", string.Format(TerminalResources.FieldCaption_Remove, ServiceIssueModule.ObjectName));
                feasabilityOptions.Add("Back", TerminalResources.FieldCaption_BackWitoutChange);
            }
        }

        /// <summary>
        /// Handles the cancel editing request.
        /// </summary>
        public override void HandleCancelEditingRequested()
        {
            var controller = this.Controller;

            // Cancel does nothing without a controller.
            if (controller == null)
            {
                return;
            }

            // While a utility activity is running, cancel is ignored so the workflow cannot be
            // aborted mid-activity.
            if (IsUtilityActivityRunning)
            {
                return;
            }

            controller.AbortWorkflow();
        }

        /// <summary>
        /// Handles the back button.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            // The back button behaves exactly like cancel: same guards, then the workflow is
            // aborted.
            var controller = this.Controller;

            if (controller == null)
            {
                return;
            }

            if (IsUtilityActivityRunning)
            {
                return;
            }

            controller.AbortWorkflow();
        }

        /// <summary>
        /// Handles the home button.
        /// </summary>
        public override void HandleHomeButtonPressed()
        {
            var controller = this.Controller;

            if (controller == null)
            {
                return;
            }

            if (IsUtilityActivityRunning)
            {
                return;
            }

            // Unlike back and cancel, home leaves for the home screen rather than aborting the
            // workflow.
            controller.ActivateHomeScreen();
        }

        public override string StatusText
        {
            // Returns whatever the caller stored in StatusTextString, or null if nothing was set.
            get { return StatusTextString; }
        }

        /// <summary>
        /// Write-only from outside; StatusText is the only public way to read it.
        /// </summary>
        public string StatusTextString { private get; set; }

        /// <summary>
        /// Read only during HandleScreenCreated and only for modules without the IRobotArm
        /// capability, so changing it later has no effect on the options.
        /// </summary>
        public bool HasReplacementCandidates { private get; set; }

        /// <summary>
        /// Gets a descriptive title for current scren.
        /// </summary>
        public override string TitleDescription
        {
            get
            {
                // There is no null check here, so a title refresh needs ServiceIssueModule to be
                // set.
                return this.ServiceIssueModule.ObjectName;
            }
        }

        /// <summary>
        /// Gets or sets a more detailed instruction what to do in service issue case.
        /// </summary>
        public string HelpText { get; set;}

        /// <summary>
        /// The module under service; every capability query and action below is keyed on its
        /// ObjectName or DescriptionName.
        /// </summary>
        public MachineObjectReference ServiceIssueModule { get; set; }

        #endregion implemented abstraction

        /// <summary>
        /// True when the DriveX/DriveZ devices on both robot arm modules fit one of the accepted
        /// layouts. With one DriveX, the right arm must carry a DriveZ device. With two DriveX, one
        /// DriveZ is enough; two DriveZ need exactly one entry in RobotArmModels. For example, 2
        /// DriveX plus 2 DriveZ with two models gives false. Any other DriveX count gives false.
        /// </summary>
        private bool CanRebrandRobotArm
        {
            get
            {
                var controller = this.Controller;
                if (controller == null)
                {
                    return false;
                }

                try
                {
                    // ToArray takes one snapshot so the DriveX and DriveZ counts below are taken
                    // over the same device list.
                    var palBusDevices = controller.MachineServices.MaintenanceService.SelectPalBusDevices(deviceIdentification =>
                                               deviceIdentification.ModuleIdentification == "RobotArmLeft" || deviceIdentification.ModuleIdentification == "RobotArmRight")
                                                .ToArray();

                    if(palBusDevices.Count(palBusDevice => palBusDevice.MachineObject.DescriptionName.Contains("DriveX")) == 1)
                    {
                        // This branch issues a fresh query limited to the right arm instead of
                        // reusing the snapshot.
                        return controller.MachineServices.MaintenanceService
                                        .SelectPalBusDevices(deviceIdentification =>
                                                             deviceIdentification.ModuleIdentification == "RobotArmRight")
                                        .Any(palBusDevice => palBusDevice.MachineObject.DescriptionName.Contains("DriveZ"));
                    }
                    else if (palBusDevices.Count(palBusDevice => palBusDevice.MachineObject.DescriptionName.Contains("DriveX")) == 2)
                    {
                        var driveZCount = palBusDevices.Count(palBusDevice => palBusDevice.MachineObject.DescriptionName.Contains("DriveZ"));
                        if(driveZCount == 1)
                        {
                            return true;
                        }
                        else if(driveZCount == 2)
                        {
                            return controller.RobotArmModels.Count() == 1;
                        }
                    }
                }
                catch (PalException exception)
                {
                    // A PalException is logged and treated as "not feasible", which falls through
                    // to false.
                    logger.InfoException("Context: CanRebrandRobotArm", exception);
                }

                return false;
            }
        }

        /// <summary>
        /// True when every incomplete device function of the module still has at least one free
        /// candidate. With no incomplete functions, All over an empty collection is true, so
        /// Replace is offered. For example, functions A with candidates {x, y} and B with {z}: if x
        /// and z already belong to this module's devices, B ends up empty and the result is false.
        /// </summary>
        private bool CanReplaceRobotArm
        {
            get
            {
                var controller = this.Controller;
                if (controller == null)
                {
                    return false;
                }

                try
                {
                    var incompleteFunctionNames = controller.MachineServices.MaintenanceService.GetIncompleteDeviceFunctions(this.ServiceIssueModule).ToArray();
                    // These are the devices already assigned to the module; any candidate whose
                    // ObjectId matches one of them counts as occupied.
                    var palbusDevicesByModuleId = controller.MachineServices.MaintenanceService.SelectPalBusDevices(deviceIdentification => deviceIdentification.ModuleIdentification == this.ServiceIssueModule.ObjectName);
                    var deviceFunction2Candidates = new Dictionary<string, MachineObjectReference[]>();
                    foreach (var incompleteFunctionName in incompleteFunctionNames)
                    {
                        IEnumerable<MachineObjectReference> candidates = controller.MachineServices.MaintenanceService.GetCandidatesForDeviceFunction(this.ServiceIssueModule, incompleteFunctionName);

                        // filter candidates that are already occupied
                        candidates =
                            candidates.Where(
                                candidate => !palbusDevicesByModuleId.Any(palbusDevice => palbusDevice.MachineObject.ObjectId == candidate.ObjectId));

                        // ToArray runs the occupied filter here, inside the try. A function name
                        // returned twice would make Add throw ArgumentException, which the
                        // PalException handler does not catch.
                        deviceFunction2Candidates.Add(incompleteFunctionName, candidates.ToArray());
                    }

                    Dictionary<string, MachineObjectReference[]>.ValueCollection values = deviceFunction2Candidates.Values;

                    // all functions must have possible replacements
                    return values.All(candidates => candidates.Any());
                }
                catch (PalException exception)
                {
                    logger.InfoException("Context: CanReplaceRobotArm", exception);
                }

                return false;
            }
        }

        /// <summary>
        /// Only when the module has more than two devices does this compare them with the devices
        /// whose ModuleClass equals DescriptionName with "Description" removed. It is true when the
        /// counts differ, i.e. some device has another class. Example: 3 devices with 2 matching
        /// gives true; 3 with 3 matching gives false; 2 or fewer gives false.
        /// </summary>
        private bool CanChangeRobotType
        {
            get
            {
                var controller = this.Controller;
                if (controller == null)
                {
                    return false;
                }

                try
                {
                    var allPalbusDevicesInArray = controller.MachineServices.MaintenanceService.SelectPalBusDevices(deviceIdentification => deviceIdentification.ModuleIdentification == this.ServiceIssueModule.ObjectName);

                    // detect more than two devices on robot arm (which would be the current number of devices on RDI PALhead) in the machine configuration.
                    // If so, then robot arm type has been already changed -> do not continue.
                    if (allPalbusDevicesInArray.Count() > 2)
                    {
                        var palbusDevicesMatchingType = controller.MachineServices.MaintenanceService.SelectPalBusDevices(deviceIdentification =>
                                                             deviceIdentification.ModuleIdentification == this.ServiceIssueModule.ObjectName &&
                                                             deviceIdentification.ModuleClass == this.ServiceIssueModule.DescriptionName.Replace("Description", string.Empty));

                        // Count() is called on both sequences separately; no snapshot is taken
                        // between the two queries.
                        return (allPalbusDevicesInArray.Count() != palbusDevicesMatchingType.Count());
                    }
                }
                catch (PalException exception)
                {
                    logger.InfoException("Context: CanChangeRobotType", exception);
                }

                return false;
            }
        }

        /// <summary>
        /// Returns the same dictionary instance HandleScreenCreated fills, not a copy.
        /// </summary>
        public Dictionary<string, string> FeasabilityOptions
        {
            get { return feasabilityOptions; }
        }

        /// <summary>
        /// Try resolve service issue according to user selection.
        /// </summary>
        /// <param name="selection">Selection the user has made.</param>
        public void SolveIssue(string selection)
        {
            var controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            // A null or empty key also closes the workflow without a status. The view passes a
            // null key when an item's DataObject is not a string pair. Keys not listed below are
            // ignored.
            if (string.IsNullOrEmpty(selection) || selection.Equals("Back"))
            {
                controller.CloseWorkflow(null, false);
            }
            else if (selection.Equals("Remove"))
            {
                this.RemoveModuleFromConfiguration();
            }
            else if (selection.Equals("Replace"))
            {
                // Replace performs no change here; it continues to the workflow's next screen.
                controller.ActivateNextScreen();
            }
            else if (selection.Equals("ChangeRobotType"))
            {
                ChangeRobotType();
            }
            else if (selection.Equals("Rebrand"))
            {
                RebrandPALHead();
            }
        }

        /// <summary>
        /// Remove module from PalObjects configuration.
        /// </summary>
        private void RemoveModuleFromConfiguration()
        {
            var controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            // The dialog blocks until answered; only an explicit Yes proceeds, and any other
            // answer leaves the screen as it was.
            var messageDialogResult = ScreenHelper.ShowConfirmationDialog(
                controller.TerminalShell,
                TerminalResources.DialogTitle_DeleteModule,
                ModelTranslations.FormatMessage(MessagesKeys.MessageServiceIssueRemoveModule, new object[] { this.ServiceIssueModule.ObjectName }),
                false);

            if (messageDialogResult.Action == MessageAction.Yes.Action)
            {
                this.PurgeMachineObjectAsync();
            }
        }

        /// <summary>
        /// Public entry with the same confirm-then-run pattern as removal, using its own dialog
        /// title and message.
        /// </summary>
        public void ChangeRobotType()
        {
            var controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            var messageDialogResult = ScreenHelper.ShowConfirmationDialog(
                controller.TerminalShell,
                TerminalResources.DialogTitle_ChangeRobotType,
                ModelTranslations.FormatMessage(MessagesKeys.MessageServiceIssueChangeRobotType, new object[] { this.ServiceIssueModule.ObjectName }),
                false);

            if (messageDialogResult.Action == MessageAction.Yes.Action)
            {
                this.ChangeRobotTypeAsync();
            }
        }

        /// <summary>
        /// Same confirm-then-run pattern, leading to RebrandPALHeadAsync.
        /// </summary>
        public void RebrandPALHead()
        {
            var controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            var messageDialogResult = ScreenHelper.ShowConfirmationDialog(
                controller.TerminalShell,
                TerminalResources.DialogTitle_RebrandPALHead,
                ModelTranslations.FormatMessage(MessagesKeys.MessageServiceIssueRebrandPALHead, new object[] { this.ServiceIssueModule.ObjectName }),
                false);

            if (messageDialogResult.Action == MessageAction.Yes.Action)
            {
                this.RebrandPALHeadAsync();
            }
        }

        /// <summary>
        /// Asynchronously update controller property of contained robot arm models and purge the module configured in service issue
        /// </summary>
        private void PurgeMachineObjectAsync()
        {
            var controller = Controller;

            if (controller == null)
            {
                return;
            }

            // The scheduler is captured from the caller's synchronization context before the work
            // starts, so the continuation's dialogs and workflow calls run on that context.
            var mainThreadScheduler = TaskScheduler.FromCurrentSynchronizationContext();

            var maintenanceServiceTask = new Telbezo.Palplus.PalPlusApi.Task.Task(() =>
            {
                try
                {
                    // The maintenance call runs off the UI context because the task is created
                    // LongRunning.
                    controller.MachineServices.MaintenanceService.PurgeMachineObject(this.ServiceIssueModule);
                }
                catch (Telbezo.Palplus.Base.Exceptions.PalResourceNotAvailableException)
                {
                    // this module has been deleted already for another reason (e.g. CleanWorkflow)
                    logger.Warn("Can't remove '{0}', because it can't be retrieved!", this.ServiceIssueModule.ObjectName);
                }
            }, null, TaskCreationOptions.LongRunning);

            maintenanceServiceTask.ContinueWith(new Continuation
            {
                OnFail = task =>
                {
                    // Runs on the captured scheduler, so showing a dialog from here is done on the
                    // calling context.
                    logger.ErrorException(string.Format("Couldn't remove {0} from configuration.", ServiceIssueModule.ObjectName), task.Exception);

                    // Only a PalException that carries a localization key gets its own translated
                    // text; anything else shows the generic save-failed message.
                    var localizedException = task.Exception as PalException;

                    if(localizedException != null && localizedException.IsLocalized())
                    {
                        var errorMessageText = ModelTranslations.FormatMessage(localizedException.LocalizationKey, localizedException.LocalizationArguments);
                        ScreenHelper.ShowErrorDialog(controller.TerminalShell, TerminalResources.DialogTitle_SaveReplacement, errorMessageText);
                    }
                    else
                    {
                        ScreenHelper.ShowErrorDialog(controller.TerminalShell, TerminalResources.DialogTitle_SaveReplacement, ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed, new object[0]));
                    }
                },
                OnSucceed = task =>
                {
                    // A successful purge marks the controller as needing a restart, then closes
                    // the workflow with a closed task status.
                    controller.IsRestartNeeded = true;
                    controller.CloseWorkflow(new TaskListScreenModel.TaskStatus
                    {
                        IsClosed = true
                    }, false);
                }
            }, mainThreadScheduler);

            // The continuation is registered before Start, so it is in place however quickly the
            // task finishes.
            maintenanceServiceTask.Start();
            // Listeners are told the available actions may have changed right after the work is
            // started, not when it completes.
            OnActionsChanged(System.EventArgs.Empty);
        }

        private void ChangeRobotTypeAsync()
        {
            var controller = Controller;

            if (controller == null)
            {
                return;
            }

            var mainThreadScheduler = TaskScheduler.FromCurrentSynchronizationContext();

            var maintenanceServiceTask = new Telbezo.Palplus.PalPlusApi.Task.Task(() =>
                {
                    // Any object name containing "Left" selects the left arm resource; every other
                    // name selects the right one.
                    var robotArmResource = ServiceIssueModule.ObjectName.Contains("Left") ? RobotResources.RobotArmLeft : RobotResources.RobotArmRight;

                    controller.MachineServices.MaintenanceService.ChangeRobotArmType(robotArmResource);
                }, null, TaskCreationOptions.LongRunning);

            maintenanceServiceTask.ContinueWith(new Continuation
            {
                OnFail = task =>
                {
                    logger.ErrorException(string.Format("Couldn't change robot type for {0}.", ServiceIssueModule.ObjectName), task.Exception);

                    var localizedException = task.Exception as PalException;

                    if(localizedException != null && localizedException.IsLocalized())
                    {
                        var errorMessageText = ModelTranslations.FormatMessage(localizedException.LocalizationKey, localizedException.LocalizationArguments);
                        ScreenHelper.ShowErrorDialog(controller.TerminalShell, TerminalResources.DialogTitle_SaveReplacement, errorMessageText);
                    }
                    else
                    {
                        ScreenHelper.ShowErrorDialog(controller.TerminalShell, TerminalResources.DialogTitle_SaveReplacement, ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed, new object[0]));
                    }
                },
                OnSucceed = task =>
                {
                    controller.IsRestartNeeded = true;
                    controller.CloseWorkflow(new TaskListScreenModel.TaskStatus
                    {
                        IsClosed = true
                    }, false);
                }
            }, mainThreadScheduler);

            maintenanceServiceTask.Start();
            OnActionsChanged(System.EventArgs.Empty);
        }

        private void RebrandPALHeadAsync()
        {
            var controller = Controller;

            if (controller == null)
            {
                return;
            }

            var mainThreadScheduler = TaskScheduler.FromCurrentSynchronizationContext();

            var maintenanceServiceTask = new Telbezo.Palplus.PalPlusApi.Task.Task(() =>
                {
                    var robotArmResource = ServiceIssueModule.ObjectName.Contains("Left") ? RobotResources.RobotArmLeft : RobotResources.RobotArmRight;

                    // The rebrand happens first; then the selected IRobotArm object with the
                    // module's name is purged. If no such object is found, only the rebrand is
                    // applied.
                    controller.MachineServices.MaintenanceService.RebrandModuleIdentification(robotArmResource);
                    var robotArm = this.MachineServices.DataService.GetMachineObjects(MachineObjectReference.FromCapability("IRobotArm"), ParameterFragment.Selected).FirstOrDefault(mo => mo.Name == this.ServiceIssueModule.ObjectName);
                    if (robotArm != null)
                    {
                        controller.MachineServices.MaintenanceService.PurgeMachineObject(robotArm.GetReference());
                    }
                }, null, TaskCreationOptions.LongRunning);

            maintenanceServiceTask.ContinueWith(new Continuation
            {
                OnFail = task =>
                {
                    logger.ErrorException(string.Format("Couldn't rebrand PALhead to '{0}'!", ServiceIssueModule.ObjectName), task.Exception);

                    var localizedException = task.Exception as PalException;

                    if(localizedException != null && localizedException.IsLocalized())
                    {
                        var errorMessageText = ModelTranslations.FormatMessage(localizedException.LocalizationKey, localizedException.LocalizationArguments);
                        ScreenHelper.ShowErrorDialog(controller.TerminalShell, TerminalResources.DialogTitle_SaveReplacement, errorMessageText);
                    }
                    else
                    {
                        // Non-localized rebrand failures use a rebrand-specific message instead of
                        // the generic save-failed text used by the other two actions.
                        ScreenHelper.ShowErrorDialog(controller.TerminalShell, TerminalResources.DialogTitle_SaveReplacement, ModelTranslations.FormatMessage(MessagesKeys.MessageRebrandingModuleIdentificationFailed, new object[0]));
                    }
                },
                OnSucceed = task =>
                {
                    controller.IsRestartNeeded = true;
                    controller.CloseWorkflow(new TaskListScreenModel.TaskStatus
                    {
                        IsClosed = true
                    }, false);
                }
            }, mainThreadScheduler);

            maintenanceServiceTask.Start();
            OnActionsChanged(System.EventArgs.Empty);
        }
   }
}
