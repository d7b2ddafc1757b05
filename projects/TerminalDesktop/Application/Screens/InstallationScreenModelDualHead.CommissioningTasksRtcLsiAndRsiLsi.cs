using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Model for the commissioning of a dual head machine.
    /// </summary>
    public partial class InstallationScreenModelDualHead : InstallationScreenModelBase
    {
        internal partial class CommissioningTasksRtcLsi : CommissioningTasksBase
        {
            private bool AreToolsAvailable
            {
                get { return owner.GetToolsToBeCalibrated().Any(); }
            }

            private bool IsSyringeAdaterDefined
            {
                get
                {
                    // The LSI arm is the left arm when it is an LsiModel, otherwise the right arm
                    // is assumed. The adapter counts as defined once that arm reports a mounted
                    // tool.
                    var adapterControl = (leftRobotArm is RobotArmLsiModel) ? leftRobotArm : rightRobotArm;
                    return adapterControl.IsToolMounted;
                }
            }

            protected override bool CanCalibratePalDrives
            {
                get
                {
                    // For this arm pairing, drive calibration also needs a park station and at
                    // least one tool still to calibrate.
                    return owner.CanBeEdited && IsAcceessLevelAboveUser && HasParkStation && AreToolsAvailable;
                }
            }

            protected bool CanSetupSyringeAdapter
            {
                get { return owner.CanBeEdited && IsAcceessLevelAboveUser; }
            }

            protected bool CanTeachEjectPosition
            {
                get { return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed; }
            }

            protected override bool CanSetupFOR
            {
                get
                {
                    // The reference position needs the syringe adapter on the LSI arm, so
                    // SetupSyringeAdapter has to come first.
                    return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed && AreToolsAvailable && IsSyringeAdaterDefined;
                }
            }

            protected override bool CanTeachParkStation
            {
                get
                {
                    // The park station can be taught only after both arms share one frame of
                    // reference and a reference point exists, which is why it follows SetupFOR.
                    return owner.CanBeEdited && IsAcceessLevelAboveUser && HasParkStation && AreRobotArmsCalibrated && AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined;
                }
            }

            protected override bool CanCalibratePalTools
            {
                get
                {
                    var isAnyToolAvailable = owner.GetToolsToBeCalibrated().Any();
                    // This is the only step that also needs the park station to be taught.
                    return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined && parkStationModel.IsTaught && isAnyToolAvailable;
                }
            }

            protected override bool CanTeachPalModules
            {
                get
                {
                    var isAnyToolAvailable = owner.GetToolsToBeCalibrated().Any();
                    return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined && isAnyToolAvailable;
                }
            }

            protected override bool CanCheckTeachingPalModules
            {
                get
                {
                    var isAnyToolAvailable = owner.GetToolsToBeCalibrated().Any();
                    return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined && isAnyToolAvailable;
                }
            }

            protected bool CanExchangeSyringe
            {
                // Changing the syringe needs no reference point or tools, only calibrated, homed
                // arms in a common frame of reference.
                get { return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed && AreRobotArmsUsingSameFOR; }
            }

            protected override bool CanCalibrateDeCappers
            {
                get
                {
                    var isAnyToolAvailable = owner.GetToolsToBeCalibrated().Any();
                    return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined && isAnyToolAvailable;
                }
            }

            /// <summary>
            /// The step order follows the dependencies of the enable flags. Drives come first, then
            /// the reference position, then park station, tools and modules, and the backup comes
            /// last.
            /// </summary>
            protected override IEnumerable<TaskListScreenModel.TaskItem> Tasks
            {
                get
                {
                    // Region: Lab location
                    yield return SetupRegionalSettings();
                    yield return SetupDateTime();
                    yield return SetupPalRobotName();
                    yield return SetupNetwork();
                    yield return owner.CreateSetupPassiveModuleTaskItem();

                    // Region: Basic setup operations
                    yield return CalibratePalDrivesLH();            // Left Robot Arm
                    yield return CalibratePalDrivesRH();            // Right Robot Arm
                    // Service technicians always see the adapter step, even after an adapter has
                    // been defined.
                    if (IsSetupSyringeAdapterVisible || IsAcceessLevelServiceTechnician)
                    {
                        yield return SetupSyringeAdapter();
                    }
                    yield return TeachEjectPosition();
                    yield return SetupFOR();
                    // Without a park station the step is not listed at all. CanCalibratePalDrives
                    // also depends on it, so the drive steps stay disabled too.
                    if (HasParkStation)
                    {
                        yield return TeachParkStation();
                    }
                    // Tool calibration needs a taught park station. On machines without a park
                    // station this step is listed but can never be enabled.
                    yield return CalibratePalTools();
                    yield return SetupPalModules();

                    // Region: Additional PAL configuration
                    if (HasTeachableModules)
                    {
                        yield return TeachPalModules();
                        yield return CheckTeachingPalModules();
                    }
                    yield return ExchangeSyringe();
                    if (HasDeCappers)
                    {
                        yield return CalibrateDeCappers();
                    }

                    // Region: Backup
                    yield return Backup();
                }
            }

            protected override TaskListScreenModel.TaskItem CalibratePalTools()
            {
                var task = new TaskListScreenModel.TaskItem(
                    "Calibrate Tools"
                   , TerminalResources.Task_CalibrateTools
                   , new Action(delegate
                    {
                        // Get type of RobotArm
                        var robotArmLsi = (leftRobotArm is RobotArmLsiModel) ? leftRobotArm : rightRobotArm;
                        // The RTC arm is whichever arm is not the left LSI arm. If neither arm is
                        // an RtcModel, the right arm is used regardless of its type.
                        var robotArmRtc = (leftRobotArm is RobotArmRtcModel) ? leftRobotArm : rightRobotArm;

                        // Check if already a tool is mounted and than remove it out of the installation process
                        List<IMachineObjectData> allAvailableTools = new List<IMachineObjectData>(owner.GetToolsToBeCalibrated()
                                                                                                                 .Where(tool => (robotArmLsi.MountedTool == null || !robotArmLsi.MountedTool.GetReference().Equals(tool.GetReference()))));

                        // Start workflow for calibration with the RTC arm
                        var calibrateToolWorkflow = new CalibrateToolsWorkflow(controller, allAvailableTools) { RobotArmModel = robotArmRtc };
                        controller.StartWorkflow(calibrateToolWorkflow);
                    }),
                    null,
                    () => true,
                    () => CanCalibratePalTools);
                // The checks run in the same order as the enable conditions, so the first unmet
                // precondition is the message shown. The generic message covers the rest, such as
                // an untaught park station or no tools.
                task.GatherNotExecutableInfo = () =>
                {
                    if (!AreRobotArmsCalibrated)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                    }
                    if (!AreRobotArmsHomed)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed);
                    }
                    // A differing frame of reference and a missing reference point share one
                    // message.
                    if (!AreRobotArmsUsingSameFOR || !IsReferencePointDefined)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined);
                    }
                    // This is reached for conditions that have no dedicated message above,
                    // including editing rights and access level.
                    if (!CanCalibratePalTools)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                    }
                    return string.Empty;
                };
                return task;
            }

            protected override TaskListScreenModel.TaskItem TeachPalModules()
            {
                var task = new TaskListScreenModel.TaskItem(
                    "Teach Modules"
                    , TerminalResources.Task_TeachModules
                    , delegate
                    {
                        var workflowLeftArm = new TeachModulesWorkflow(controller, owner.GetTeachablePalModules()) { RobotArmModel = leftRobotArm };
                        var workflowRightArm = new TeachModulesWorkflow(controller, owner.GetTeachablePalModules()) { RobotArmModel = rightRobotArm };
                        // The right arm's workflow is queued only when the left one is accepted.
                        // If the left one is refused, neither arm is taught.
                        if (controller.StartWorkflow(workflowLeftArm))
                            controller.StartWorkflow(workflowRightArm);
                    }
                    , null
                    , () => true
                    , () => CanTeachPalModules);
                task.GatherNotExecutableInfo = () =>
                {
                    if (!AreRobotArmsCalibrated)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                    }
                    if (!AreRobotArmsHomed)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed);
                    }
                    if (!AreRobotArmsUsingSameFOR || !IsReferencePointDefined)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined);
                    }
                    // This check mirrors the tool condition in CanTeachPalModules, so the user
                    // sees why the step is disabled when no tools are left to install.
                    if (!owner.GetToolsToBeCalibrated().Any())
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation);
                    }
                    if (!CanTeachPalModules)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                    }
                    return string.Empty;
                };
                return task;
            }

            protected override TaskListScreenModel.TaskItem CheckTeachingPalModules()
            {
                var task = new TaskListScreenModel.TaskItem(
                    "Check Teaching"
                   , TerminalResources.Task_CheckTeachingModules
                   , new Action(delegate
                    {
                        // Get activated robot-arms which have a tool mounted
                        var modelWithMountedTool = controller.RobotArmModels.Where(model => (model is RobotArmRtcModel) || (model.IsToolMounted));

                        // If only one robot-arm is active get it and start the workflow directly
                        if (modelWithMountedTool.Count() == 1)
                        {
                            // This maps the model found back to the matching arm field by side, so
                            // the workflow receives this class's arm instance.
                            var activeRobotArm = modelWithMountedTool.First().IsLeftArm ? leftRobotArm : rightRobotArm;
                            var workflow = new CheckModulesWorkflow(controller, owner.GetTeachablePalModules()) { RobotArmModel = activeRobotArm };
                            controller.StartWorkflow(workflow);
                        }
                        else
                        {
                            // Otherwise select robot-arm to do the check with first
                            controller.ActivateNextScreen(new RobotResourcesSelectorView(),
                                                          new RobotResourcesSelectorViewModel(new CheckModulesWorkflow(controller, owner.GetTeachablePalModules()))
                                                          {
                                                              SelectorItems = new[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
                                                              DefaultSelection = 0
                                                          });

                        }
                    })
                   , null
                   , () => true
                   , () => CanCheckTeachingPalModules);
                task.GatherNotExecutableInfo = () =>
                {
                    if (!AreRobotArmsCalibrated)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                    }
                    if (!AreRobotArmsHomed)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed);
                    }
                    if (!AreRobotArmsUsingSameFOR || !IsReferencePointDefined)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined);
                    }
                    if (!owner.GetToolsToBeCalibrated().Any())
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation);
                    }
                    if (!CanCheckTeachingPalModules)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                    }
                    return string.Empty;
                };
                return task;
            }

            protected TaskListScreenModel.TaskItem ExchangeSyringe()
            {
                var task = new TaskListScreenModel.TaskItem(
                    "Change Syringe"
                   , TerminalResources.Task_ChangeSyringe
                   , delegate
                   {
                        // Get type of RobotArm
                        var robotArmLsi = (leftRobotArm is RobotArmLsiModel) ? leftRobotArm : rightRobotArm;

                        // Start workflow for changing the syringe on the LSI arm
                        var setSyringeWorkflow = new ChangeSyringeWorkflow(controller) { RobotArmModel = robotArmLsi };
                        controller.StartWorkflow(setSyringeWorkflow);
                   }
                   , null
                   , () => true
                   , () => CanExchangeSyringe);
                task.GatherNotExecutableInfo = () =>
                {
                    if (!AreRobotArmsCalibrated)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                    }
                    if (!AreRobotArmsHomed)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed);
                    }
                    // The enable flag does not require a reference point, but this message does. A
                    // missing reference point alone shows this text even though the task can run.
                    if (!AreRobotArmsUsingSameFOR || !IsReferencePointDefined)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined);
                    }
                    if (!CanExchangeSyringe)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                    }
                    return string.Empty;
                };
                return task;
            }
        }

        internal partial class CommissioningTasksRsiLsi : CommissioningTasksBase
        {
            #region Fields

            private bool? isSetupSyringeAdapterVisible;

            #endregion

            #region Properties

            private bool IsSetupSyringeAdapterVisible
            {
                get
                {
                    // First throws when no LSI arm model exists, so the null check after the cast
                    // never takes effect for a missing arm.
                    var robotArmLsi = (RobotArmLsiModel)controller.RobotArmModels.First(model => model is RobotArmLsiModel);
                    // The result is cached in the nullable field, so the step does not vanish from
                    // the list once the adapter has been defined in this session.
                    if (robotArmLsi != null && !isSetupSyringeAdapterVisible.HasValue)
                    {
                        // Decided once: visible only while no adapter has been defined
                        isSetupSyringeAdapterVisible = !robotArmLsi.AdapterControl.Children.Any();
                    }
                    // Comparing with true turns an unset cache into false.
                    return isSetupSyringeAdapterVisible == true;
                }
            }

            #endregion Properties

            #region Ctor

            public CommissioningTasksRsiLsi(InstallationScreenModelBase owner, TerminalController controller, ParkStationModel parkStationModel, IRobotArmModel leftRobotArm, IRobotArmModel rightRobotArm)
                : base(owner, controller, parkStationModel, leftRobotArm, rightRobotArm)
            {
            }

            #endregion Ctor

            #region Overridden Implementation

            #endregion Overridden Implementation

            #region Methods

            protected override TaskListScreenModel.TaskItem CalibratePalDrivesLH()
            {
                var task = base.CalibratePalDrivesLH();
                task.GatherNotExecutableInfo = () =>
                {
                    // A missing left arm is reported before the generic message, because
                    // CanCalibratePalDrives does not check which arms exist.
                    if (!controller.RobotResources.HasLeftRobotArm)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArmForInstallation);
                    }
                    if (!CanCalibratePalDrives)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                    }
                    return string.Empty;
                };
                return task;
            }

            protected override TaskListScreenModel.TaskItem CalibratePalDrivesRH()
            {
                var task = base.CalibratePalDrivesRH();
                task.GatherNotExecutableInfo = () =>
                {
                    if (!controller.RobotResources.HasRightRobotArm)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArmForInstallation);
                    }
                    if (!CanCalibratePalDrives)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                    }
                    return string.Empty;
                };
                return task;
            }

            protected TaskListScreenModel.TaskItem SetupSyringeAdapter()
            {
                var task = new TaskListScreenModel.TaskItem(
                        "Set Syringe Adapter",
                        TerminalResources.Task_SetSyringeAdapter,
                        delegate
                        {
                            // Get type of RobotArm
                            var robotArmLsi = (leftRobotArm is RobotArmLsiModel) ? leftRobotArm : rightRobotArm;

                            // Start workflow for setting the syringe adapter on the LSI arm
                            var setSyringeWorkflow = new SetSyringeAdapterWorkflow(controller) { RobotArmModel = robotArmLsi };
                            controller.StartWorkflow(setSyringeWorkflow);
                        },
                        null,
                        () => true,
                        () => CanSetupSyringeAdapter);
                task.GatherNotExecutableInfo = () =>
                {
                    if (!CanSetupSyringeAdapter)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                    }
                    return string.Empty;
                };
                return task;
            }

            protected TaskListScreenModel.TaskItem MountReferenceTool()
            {
                var currentTaskName = MountRefTool;
                var task = new TaskListScreenModel.TaskItem(
                        currentTaskName,
                        TerminalResources.Task_MountRefTool,
                        delegate
                        {
                            // Get type of RobotArm
                            var robotArmRsi = (leftRobotArm is RobotArmRsiModel) ? leftRobotArm : rightRobotArm;

                            // Start workflow for mounting the reference tool on the RSI arm
                            var changeToolWorkflow = new ChangeToolManuallyWorkflow(controller) { IsCommissioningTask = true, RobotArmModel = robotArmRsi };
                            controller.StartWorkflow(changeToolWorkflow);
                        },
                        null,
                        () => true,
                        () => CanMountReferenceTool);
                task.GatherNotExecutableInfo = () =>
                {
                    if (!AreRobotArmsCalibrated)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                    }
                    if (!AreRobotArmsHomed)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed);
                    }
                    if (!CanMountReferenceTool)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                    }
                    return string.Empty;
                };
                return task;
            }

            protected TaskListScreenModel.TaskItem TeachEjectPosition()
            {
                var task = new TaskListScreenModel.TaskItem(
                    "Teach Exchange Position"
                   , TerminalResources.Task_TeachExchangePosition
                   , new Action(delegate
                   {
                       // No arm is set here, because the selector screen passes the chosen arm to
                       // the workflow. It defaults to the left arm at index 0.
                       var teachPositionWorkflow = new TeachEjectPositionWorkflow(controller) { IsCommissioningTask = true };
                       controller.ActivateNextScreen(new RobotResourcesSelectorView(),
                                                     new RobotResourcesSelectorViewModel(teachPositionWorkflow)
                                                     {
                                                         SelectorItems = new[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
                                                         DefaultSelection = 0
                                                     });
                   }),
                   null,
                   () => true,
                   () => CanTeachEjectPosition);
                task.GatherNotExecutableInfo = () =>
                {
                    if (!AreRobotArmsCalibrated)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                    }
                    if (!AreRobotArmsHomed)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed);
                    }
                    if (!CanTeachEjectPosition)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                    }
                    return string.Empty;
                };
                return task;
            }

            protected override TaskListScreenModel.TaskItem SetupFOR()
            {
                var task = new TaskListScreenModel.TaskItem(
                        "Set Reference Position",
                        TerminalResources.Task_ReferenceToolDualHead,
                        delegate
                        {
                            var workflowLeftArm = new ReferenceToolWorkflow(controller, leftRobotArm, parkStationModel, null);
                            var workflowRightArm = new ReferenceToolWorkflow(controller, rightRobotArm, parkStationModel, null);
                            // Both arms get a reference position in left-then-right order. A
                            // refused left workflow also skips the right one.
                            if (controller.StartWorkflow(workflowLeftArm))
                                controller.StartWorkflow(workflowRightArm);
                        },
                        null,
                        () => true,
                        () => CanSetupFOR);
                task.GatherNotExecutableInfo = () =>
                {
                    if (!AreRobotArmsCalibrated)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                    }
                    if (!AreRobotArmsHomed)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed);
                    }
                    // The missing adapter is reported before the generic message, so the user is
                    // pointed to SetupSyringeAdapter, which may be hidden once the cache says an
                    // adapter exists.
                    if (!IsSyringeAdaterDefined)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageNotAllSyringeAdaptersDefined);
                    }
                    if (!CanSetupFOR)
                    {
                        return ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                    }
                    return string.Empty;
                };
                return task;
            }

            #endregion Methods
        }
    }
}
