using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Channels;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using TerminalResources = Telbezo.Palplus.Resources.TerminalResources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public partial class InstallationScreenModelDualHead : InstallationScreenModelBase
    {
        internal partial class CommissioningTasksLsiLsi: CommissioningTasksBase
        {
            /// <summary>
            /// Starts a teaching check on one arm if exactly one arm has a tool mounted; otherwise
            /// the user picks the arm, with the left arm preselected.
            /// </summary>
            protected override TaskListScreenModel.TaskItem CheckTeachingPalModules()
            {
                return new TaskListScreenModel.TaskItem("Check Teaching",
                    TerminalResources.Task_CheckTeachingModules,
                    () =>
                    {
                        var enabledRobotArms = controller.RobotArmModels.Where(model => model.IsToolMounted);
                        // With no tool on either arm, or tools on both, the count is not 1, so the
                        // selector screen is shown in both cases.
                        if (enabledRobotArms.Count() == 1)
                        {
                            // The choice of arm is taken from the mounted arm's IsLeftArm flag,
                            // and the workflow gets this class's own leftRobotArm or rightRobotArm
                            // field, not the filtered model itself.
                            var workflow = new CheckModulesWorkflow(controller, owner.GetTeachablePalModules()) {
                                RobotArmModel = enabledRobotArms.First().IsLeftArm ? leftRobotArm : rightRobotArm };
                            controller.StartWorkflow(workflow);
                        }
                        else
                        {
                            controller.ActivateNextScreen(
                                new RobotResourcesSelectorView(),
                                new RobotResourcesSelectorViewModel(new CheckModulesWorkflow(controller, owner.GetTeachablePalModules()))
                                {
                                    // The order of this array must match DefaultSelection: index 0
                                    // is the left arm.
                                    SelectorItems = new MachineObjectReference[]
                                    {
                                        controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm
                                    },
                                    DefaultSelection = 0
                                });
                        }
                    }, null, () => true, () => CanCheckTeachingPalModules)
                {
                    GatherNotExecutableInfo = () =>
                    {
                        // The reasons are checked in the same order as the conditions in
                        // CanCheckTeachingPalModules, so the user sees the first unmet
                        // prerequisite. An empty string means the task can run. The last branch
                        // only covers editability and access level.
                        return
                            !AreRobotArmsCalibrated
                                ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated)
                                : (!AreRobotArmsHomed
                                    ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed)
                                    : (!AreRobotArmsUsingSameFOR || !IsReferencePointDefined
                                        ? ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined)
                                        : (!CanCheckTeachingPalModules
                                            ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented)
                                            : string.Empty)));
                    }
                };
            }

            protected TaskListScreenModel.TaskItem ExchangeSyringe()
            {
                return new TaskListScreenModel.TaskItem("Change Syringe",
                    TerminalResources.Task_ChangeSyringe,
                    () =>
                    {
                        // Picks the left arm when its model is an RobotArmLsiModel, else the right
                        // arm. The cast to object allows the type test whatever the field's
                        // declared type is.
                        var workflow = new ChangeSyringeWorkflow(controller) {
                            RobotArmModel = (object)leftRobotArm is RobotArmLsiModel ? leftRobotArm : rightRobotArm };
                        controller.StartWorkflow(workflow);
                    }, null, () => true, () => CanExchangeSyringe)
                {
                    GatherNotExecutableInfo = () =>
                    {
                        // Follows the order of CanExchangeSyringe, but it also reports a missing
                        // reference point, which CanExchangeSyringe does not require. So while the
                        // task is enabled, this text can still show that message.
                        return
                            !AreRobotArmsCalibrated
                                ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated)
                                : (!AreRobotArmsHomed
                                    ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed)
                                    : (!AreRobotArmsUsingSameFOR || !IsReferencePointDefined
                                        ? ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined)
                                        : (!CanExchangeSyringe
                                            ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented)
                                            : string.Empty)));
                    }
                };
            }

            /// <summary>
            /// True only when every arm has a tool mounted. For an empty arm list, All returns
            /// true.
            /// </summary>
            private bool AreSyringeAdaptersDefined
            {
                get { return controller.RobotArmModels.All(model => model.IsToolMounted); }
            }

            protected override bool CanCalibratePalDrives
            {
                get { return owner.CanBeEdited && IsAcceessLevelAboveUser; }
            }

            protected bool CanSetupSyringeAdapter
            {
                get { return owner.CanBeEdited && IsAcceessLevelAboveUser; }
            }

            /// <summary>
            /// The eject position needs calibrated and homed drives, but no syringe adapters or
            /// common frame of reference.
            /// </summary>
            protected bool CanTeachEjectPosition
            {
                get { return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed; }
            }

            /// <summary>
            /// A frame of reference can only be set up after both arms carry a tool, on top of
            /// being calibrated and homed.
            /// </summary>
            protected override bool CanSetupFOR
            {
                get { return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed && AreSyringeAdaptersDefined; }
            }

            /// <summary>
            /// Teaching needs both arms to share one frame of reference with a defined reference
            /// point, so positions taught on one arm are valid for the other.
            /// </summary>
            protected override bool CanTeachPalModules
            {
                get { return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined; }
            }

            protected override bool CanCheckTeachingPalModules
            {
                get { return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined; }
            }

            protected bool CanExchangeSyringe
            {
                get { return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed && AreRobotArmsUsingSameFOR; }
            }

            /// <summary>
            /// The tool list is read on every call, before the other conditions are checked.
            /// </summary>
            protected override bool CanCalibrateDeCappers
            {
                get
                {
                    var hasTools = owner.GetToolsToBeCalibrated().Any();
                    return owner.CanBeEdited &&
                            IsAcceessLevelAboveUser &&
                            AreRobotArmsCalibrated &&
                            AreRobotArmsHomed &&
                            AreRobotArmsUsingSameFOR &&
                            IsReferencePointDefined &&
                            hasTools;
                }
            }
            /// <summary>
            /// Lazy sequence: it is rebuilt on every enumeration, so visibility checks such as
            /// HasTeachableModules and HasDeCappers are evaluated again each time. The order of
            /// yields is the order of tasks on screen, following the commissioning sequence.
            /// </summary>
            public IEnumerable<TaskListScreenModel.TaskItem> TaskItems
            {
                get
                {
                    yield return SetupRegionalSettings();
                    yield return SetupDateTime();
                    yield return SetupPalRobotName();
                    yield return SetupNetwork();
                    yield return owner.CreateSetupPassiveModuleTaskItem();
                    yield return CalibratePalDrivesLH();
                    yield return CalibratePalDrivesRH();
                    // Service technicians always see the syringe adapter task, even when it would
                    // otherwise be hidden.
                    if (IsSetupSyringeAdapterVisible || IsAcceessLevelServiceTechnician)
                    {
                        yield return SetupSyringeAdapter();
                    }
                    yield return TeachEjectPosition();
                    yield return SetupFOR();
                    yield return SetupPalModules();
                    // Teaching and checking only appear when teachable modules exist; they are
                    // added or left out together.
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
                    yield return Backup();
                }
            }
        }
    }
}
