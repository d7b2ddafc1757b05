/*
 * Defines the commissioning task list for a dual-head system with one RTC and one RSI robot arm,
 * overriding the shared task items and their guards. Tasks yields the items in a fixed order and
 * adds park station, module teaching and decapper tasks only when the installation has them.
 * Several items build one workflow per arm and start the right-arm workflow only when
 * StartWorkflow returns true for the left one. The guards read the owner's tool list and the arm
 * state each time they are evaluated, so enablement follows the current system state.
 */
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public partial class InstallationScreenModelDualHead
    {
        /// <summary>
        /// Defines the DualHead tasks for a system with one RTC and one RSI robot arm.
        /// </summary>
        internal partial class CommissioningTasksRtcRsi : CommissioningTasksBase
        {
            #region Properties

            /// <summary>
            /// Same three conditions as the base guard: edit rights, access level above user and a
            /// park station.
            /// </summary>
            protected override bool CanCalibratePalDrives
            {
                get
                {
                    return owner.CanBeEdited && IsAcceessLevelAboveUser && HasParkStation;
                }
            }

            protected bool CanTeachEjectPosition
            {
                get
                {
                    // Needs only calibrated and homed arms, with no shared frame of reference or
                    // reference point, so it can run before SetupFOR in the task order.
                    return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated &&
                           AreRobotArmsHomed;
                }
            }

            protected override bool CanSetupFOR
            {
                get
                {
                    // Requires at least one pending tool on either arm but no reference point. The
                    // action, however, looks only at left-arm tools, so it can pass a null tool
                    // when every pending tool belongs to the right arm.
                    var toolsAvailable = owner.GetToolsToBeCalibrated().Any();
                    return (owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated &&
                            AreRobotArmsHomed) && toolsAvailable;
                }
            }

            protected override bool CanTeachParkStation
            {
                get
                {
                    // Same conditions as the base guard; in this task set the difference lies in
                    // which arm TeachParkStation hands to the workflow.
                    return owner.CanBeEdited && IsAcceessLevelAboveUser && HasParkStation && AreRobotArmsCalibrated &&
                           AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined;
                }
            }

            protected override bool CanCalibratePalTools
            {
                get
                {
                    var toolsAvailable = owner.GetToolsToBeCalibrated().Any();
                    // Adds parkStationModel.IsTaught to the base conditions, so tools can be
                    // calibrated only after the park station is taught. The message lambda has no
                    // entry for that case, so an untaught park station is reported as
                    // MessageNotImplemented.
                    return (owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated &&
                            AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined && parkStationModel.IsTaught) && toolsAvailable;
                }
            }

            protected override bool CanTeachPalModules
            {
                get
                {
                    var toolsAvailable = owner.GetToolsToBeCalibrated().Any();
                    // Same conditions as the base tool guard, without the park station requirement
                    // of CalibratePalTools.
                    return (owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated &&
                            AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined)  && toolsAvailable;
                }
            }

            protected override bool CanCheckTeachingPalModules
            {
                get
                {
                    var toolsAvailable = owner.GetToolsToBeCalibrated().Any();
                    // Identical to CanTeachPalModules, so checking can start as soon as teaching
                    // could.
                    return (owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated &&
                            AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined) && toolsAvailable;
                }
            }

            protected override bool CanCalibrateDeCappers
            {
                get
                {
                    var toolsAvailable = owner.GetToolsToBeCalibrated().Any();
                    // Same conditions again; the task is listed only when HasDeCappers is true.
                    return (owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated &&
                            AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined) && toolsAvailable;
                }
            }
            #endregion

            /// <summary>
            /// This is an iterator, so the Has checks run on each enumeration rather than once;
            /// enumerating after a configuration change can yield a different set of items.
            /// </summary>
            protected override System.Collections.Generic.IEnumerable<TaskListScreenModel.TaskItem> Tasks
            {
                get
                {
                    yield return SetupRegionalSettings();

                    yield return SetupDateTime();

                    yield return SetupPalRobotName();

                    yield return SetupNetwork();

                    // This item comes from the owner rather than this class and sits between
                    // network setup and drive calibration.
                    yield return owner.CreateSetupPassiveModuleTaskItem();

                    // Each arm's drives get their own item, left before right.
                    yield return CalibratePalDrivesLH();

                    yield return CalibratePalDrivesRH();

                    yield return TeachEjectPosition();

                    yield return SetupFOR();

                    // Park station teaching appears only when the system has one;
                    // CalibratePalTools further down stays disabled until the park station is
                    // taught.
                    if (HasParkStation)
                    {
                        yield return TeachParkStation();
                    }

                    yield return CalibratePalTools();

                    yield return SetupPalModules();

                    // Module teaching is listed only for teachable modules, but checking the
                    // teaching is always listed.
                    if (HasTeachableModules)
                    {
                        yield return TeachPalModules();
                    }

                    yield return CheckTeachingPalModules();

                    if (HasDeCappers)
                    {
                        yield return CalibrateDeCappers();
                    }

                    // Backup is always the last item.
                    yield return Backup();
                }
            }

            protected TaskListScreenModel.TaskItem TeachEjectPosition()
            {
                return new TaskListScreenModel.TaskItem(
                    "Teach Exchange Position",
                    TerminalResources.Task_TeachExchangePosition,
                    () => controller.StartWorkflow(new TeachEjectPositionWorkflow(controller)
                    {
                        IsCommissioningTask = true,
                        RobotArmModel = leftRobotArm is RobotArmRsiModel ? leftRobotArm : rightRobotArm,
                    }),
                    null,
                    () => true,
                    () => CanTeachEjectPosition)
                {
                    // The first failure wins; failing only the edit or access level check reports
                    // MessageNotImplemented.
                    GatherNotExecutableInfo =
                        () => !AreRobotArmsCalibrated ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated) :
                            !AreRobotArmsHomed ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed) :
                            !CanTeachEjectPosition ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                            string.Empty,
                };
            }

            protected override TaskListScreenModel.TaskItem SetupFOR()
            {
                return new TaskListScreenModel.TaskItem(
                    "Set Reference Position",
                    TerminalResources.Task_ReferenceToolDualHead,
                    () =>
                    {
                        // Prefers the tool already mounted on the left arm, otherwise the first
                        // pending left-arm tool, which is null when there is none.
                        var mountedTool = leftRobotArm.MountedTool ?? owner.GetToolsToBeCalibrated(RobotResources.Left).FirstOrDefault();
                        ReferenceToolWorkflow refToolWFLH = new ReferenceToolWorkflow(controller, leftRobotArm, parkStationModel, mountedTool);
                        // Both workflows are built before either starts, and the right-arm one is
                        // given no tool.
                        ReferenceToolWorkflow refToolWFRH = new ReferenceToolWorkflow(controller, rightRobotArm, parkStationModel, null);
                        // The right-arm workflow starts only when StartWorkflow returns true for
                        // the left one.
                        if(controller.StartWorkflow(refToolWFLH))
                        {
                            controller.StartWorkflow(refToolWFRH);
                        }
                    },
                    null,
                    () => true,
                    () => CanSetupFOR)
                {
                    // Checks for pending tools where other messages check the reference point,
                    // matching CanSetupFOR, which requires tools but no reference point.
                    GatherNotExecutableInfo =
                        () => !AreRobotArmsCalibrated ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated) :
                            !AreRobotArmsHomed ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed) :
                            !owner.GetToolsToBeCalibrated().Any() ? ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation) :
                            !CanSetupFOR ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                            string.Empty,
                };
            }

            /// <summary>
            /// Replaces the base choice of arm: here the RTC arm teaches the park station, meaning
            /// the left arm when it is a RobotArmRtcModel, otherwise the right.
            /// </summary>
            protected override TaskListScreenModel.TaskItem TeachParkStation()
            {
                return new TaskListScreenModel.TaskItem(
                    "Teach Parkstation",
                    TerminalResources.Task_TeachParkstation,
                    () => controller.StartWorkflow(new TeachParkstationWorkflow(controller, parkStationModel)
                    {
                        RobotArmModel = leftRobotArm is RobotArmRtcModel ? leftRobotArm : rightRobotArm,
                    }),
                    null,
                    () => true,
                    () => CanTeachParkStation)
                {
                    GatherNotExecutableInfo =
                        () => !AreRobotArmsCalibrated ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated) :
                            !AreRobotArmsHomed ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed) :
                            (!AreRobotArmsUsingSameFOR || !IsReferencePointDefined)
                            ? ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined) :
                            !CanTeachParkStation ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                            string.Empty,
                };
            }

            protected override TaskListScreenModel.TaskItem CalibratePalTools()
            {
                return new TaskListScreenModel.TaskItem(
                    "Calibrate Tools",
                    TerminalResources.Task_CalibrateTools,
                    () =>
                    {
                        // Copied into one list before either workflow is built; when both arms are
                        // RTC, both workflows get the same list instance.
                        var toolsToBeCalibrated = new System.Collections.Generic.List<IMachineObjectData>(owner.GetToolsToBeCalibrated());
                        // Each arm gets the workflow for its type: the tool-list workflow for an
                        // RTC arm, otherwise the RSI workflow, which takes no tool list. The cast
                        // gives both branches of the conditional a common type.
                        IScreenWorkflow wfLH = leftRobotArm is RobotArmRtcModel ?
                            new CalibrateToolsWorkflow(controller, toolsToBeCalibrated) { RobotArmModel = leftRobotArm } :
                            (IScreenWorkflow)new CalibrateToolsRsiWorkflow(controller, leftRobotArm);
                        IScreenWorkflow wfRH = rightRobotArm is RobotArmRtcModel ?
                            new CalibrateToolsWorkflow(controller, toolsToBeCalibrated) { RobotArmModel = rightRobotArm } :
                            (IScreenWorkflow)new CalibrateToolsRsiWorkflow(controller, rightRobotArm);
                        // The right arm runs only when StartWorkflow returns true for the left
                        // arm.
                        if(controller.StartWorkflow(wfLH))
                        {
                            controller.StartWorkflow(wfRH);
                        }
                    },
                    null,
                    () => true,
                    () => CanCalibratePalTools)
                {
                    // An untaught park station passes every named check here and ends at
                    // MessageNotImplemented through CanCalibratePalTools.
                    GatherNotExecutableInfo =
                        () => !AreRobotArmsCalibrated ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated) :
                            !AreRobotArmsHomed ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed) :
                            (!AreRobotArmsUsingSameFOR || !IsReferencePointDefined)
                            ? ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined) :
                            !CanCalibratePalTools ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                            string.Empty,
                };
            }

            protected override TaskListScreenModel.TaskItem TeachPalModules()
            {
                return new TaskListScreenModel.TaskItem(
                    "Teach Modules",
                    TerminalResources.Task_TeachModules,
                    () =>
                    {
                        // Each arm's workflow gets its own call to GetTeachablePalModules rather
                        // than a shared list.
                        var wfLH = new TeachModulesWorkflow(controller, owner.GetTeachablePalModules())
                            { RobotArmModel = leftRobotArm };
                        var wfRH = new TeachModulesWorkflow(controller, owner.GetTeachablePalModules())
                            { RobotArmModel = rightRobotArm };
                        // Same left-then-right start order as the other dual workflows.
                        if(controller.StartWorkflow(wfLH))
                        {
                            controller.StartWorkflow(wfRH);
                        }
                    },
                    null,
                    () => true,
                    () => CanTeachPalModules)
                {
                    // Adds a missing-tool message after the reference point check, matching the
                    // tool requirement in CanTeachPalModules.
                    GatherNotExecutableInfo =
                        () => !AreRobotArmsCalibrated ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated) :
                            !AreRobotArmsHomed ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed) :
                            (!AreRobotArmsUsingSameFOR || !IsReferencePointDefined)
                            ? ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined) :
                            !owner.GetToolsToBeCalibrated().Any() ? ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation) :
                            !CanTeachPalModules ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                            string.Empty,
                };
            }

            protected override TaskListScreenModel.TaskItem CheckTeachingPalModules()
            {
                return new TaskListScreenModel.TaskItem(
                    "Check Teaching",
                    TerminalResources.Task_CheckTeachingModules,
                    () => {
                              // An RTC arm always counts, while an RSI arm counts only with a tool
                              // mounted. The query is deferred, so Count and First each run it
                              // again over RobotArmModels.
                              var robotArmsWithTools = controller.RobotArmModels.Where(model => model is RobotArmRtcModel || model.IsToolMounted);
                              // With exactly one candidate the selector is skipped: for example,
                              // an RSI arm without a tool leaves only the RTC arm. Zero or two
                              // candidates both go on to the selector.
                              if(robotArmsWithTools.Count() == 1)
                              {
                                  // Maps the found model back to leftRobotArm or rightRobotArm by
                                  // its IsLeftArm flag.
                                  var wfSingle = new CheckModulesWorkflow(controller, owner.GetTeachablePalModules()) { RobotArmModel = robotArmsWithTools.First().IsLeftArm ? leftRobotArm : rightRobotArm };
                                  controller.StartWorkflow(wfSingle);
                                  // Returns so the selector screen is not opened as well.
                                  return;
                              }
                              // Otherwise the user chooses between both arms, with the left
                              // preselected.
                              controller.ActivateNextScreen(new RobotResourcesSelectorView(), new RobotResourcesSelectorViewModel(new CheckModulesWorkflow(controller, owner.GetTeachablePalModules()))
                              {
                                  SelectorItems = new MachineObjectReference[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
                                  DefaultSelection = 0,
                              });
                          },
                    null,
                    () => true,
                    () => CanCheckTeachingPalModules)
                {
                    // Same order as the module teaching message; the final MessageNotImplemented
                    // covers only the edit and access level checks.
                    GatherNotExecutableInfo =
                        () => !AreRobotArmsCalibrated ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated) :
                            !AreRobotArmsHomed ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed) :
                            (!AreRobotArmsUsingSameFOR || !IsReferencePointDefined)
                            ? ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined) :
                            !owner.GetToolsToBeCalibrated().Any() ? ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation) :
                            !CanCheckTeachingPalModules ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                            string.Empty,
                };
            }
        }
    }
}
