using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.Configurations;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.DataObjects.Status;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    partial class InstallationScreenModelDualHead : InstallationScreenModelBase
    {
        /// <summary>
        /// This is the shared commissioning logic for dual-head machines. Subclasses change the
        /// task order and the workflows for each arm kind. Both arm models must be non-null,
        /// because every gate reads them.
        /// </summary>
        internal abstract class CommissioningTasksBase : InstallationScreenModelBase.CommissioningTasks
        {
            protected IRobotArmModel leftRobotArm;
            protected IRobotArmModel rightRobotArm;

            #region Properties

            protected bool AreRobotArmsCalibrated
            {
                get
                {
                    // Both arms must report Ok. Any other status on either arm blocks every gated
                    // task.
                    return leftRobotArm.CalibrationStatus == CalibrationStatus.Ok &&
                           rightRobotArm.CalibrationStatus == CalibrationStatus.Ok;
                }
            }

            protected bool AreRobotArmsHomed
            {
                get
                {
                    return leftRobotArm.IsHomed &&
                           rightRobotArm.IsHomed;
                }
            }

            protected bool AreRobotArmsUsingSameFOR
            {
                get
                {
                    // The frame id must match and be positive. A value of 0 or less on both arms
                    // means no frame of reference is set, even though the ids are equal.
                    return leftRobotArm.FrameId == rightRobotArm.FrameId && leftRobotArm.FrameId > 0;
                }
            }
            #endregion

            public CommissioningTasksBase(InstallationScreenModelBase owner, TerminalController controller, ParkStationModel parkStationModel, IRobotArmModel leftRobotArm, IRobotArmModel rightRobotArm) : base(owner, controller, parkStationModel)
            {
                this.leftRobotArm = leftRobotArm;
                this.rightRobotArm = rightRobotArm;
            }

            /// <summary>
            /// This is the default order. Drives are calibrated first, then the frame of reference
            /// is set, then the park station, tools and modules follow.
            /// </summary>
            protected override IEnumerable<TaskListScreenModel.TaskItem> Tasks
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

                    yield return SetupFOR();

                    if (HasParkStation)
                    {
                        yield return TeachParkStation();
                    }

                    yield return CalibratePalTools();

                    yield return SetupPalModules();

                    if (HasTeachableModules)
                    {
                        yield return TeachPalModules();
                    }

                    yield return CheckTeachingPalModules();

                    if (HasDeCappers)
                    {
                        yield return CalibrateDeCappers();
                    }

                    yield return Backup();

                }
            }

            /// <summary>
            /// The left-drive reasons only check the gate's own conditions. Adding calibrated or
            /// homed reasons would make the task look blocked until it had already run.
            /// </summary>
            protected virtual TaskListScreenModel.TaskItem CalibratePalDrivesLH()
            {
                return new TaskListScreenModel.TaskItem(
                    "Calibrate Drives - LH",
                    TerminalResources.Task_CalibrateRobotArmLH,
                    () => controller.StartWorkflow(new RobotArmCalibrationWorkflow(controller)
                    {
                        RobotArmModel = leftRobotArm,
                        ParkStationModel = parkStationModel,
                        CommandTimeout = owner.CommandTimeout
                    }),
                    null,
                    () => true,
                    () => CanCalibratePalDrives)
                {
                    GatherNotExecutableInfo =
                        () => !owner.CanBeEdited || !IsAcceessLevelAboveUser || !HasParkStation
                            ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) : string.Empty,
                };
            }

            protected virtual TaskListScreenModel.TaskItem CalibratePalDrivesRH()
            {
                return new TaskListScreenModel.TaskItem(
                    "Calibrate Drives - RH",
                    TerminalResources.Task_CalibrateRobotArmRH,
                    () => controller.StartWorkflow(new RobotArmCalibrationWorkflow(controller)
                    {
                        RobotArmModel = rightRobotArm,
                        ParkStationModel = parkStationModel,
                        CommandTimeout = owner.CommandTimeout
                    }),
                    null,
                    () => true,
                    () => CanCalibratePalDrives)
                {
                    // The right drive reports not-calibrated and not-homed before its own gate.
                    // These reasons can appear even when the gate passes, because the gate does
                    // not check them.
                    GatherNotExecutableInfo =
                        () => !AreRobotArmsCalibrated ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated) :
                            !AreRobotArmsHomed ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed) :
                            !CanCalibratePalDrives ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                            string.Empty,
                };
            }

            /// <summary>
            /// One workflow covers both arms. The left arm is passed directly, the right arm
            /// through RobotArm2Model, and the user still picks a resource.
            /// </summary>
            protected override TaskListScreenModel.TaskItem SetupFOR()
            {
                return new TaskListScreenModel.TaskItem(
                    "Setup FOR",
                    TerminalResources.Task_ReferenceOffsetsDualHead,
                    () => controller.ActivateNextScreen(new RobotResourcesSelectorView(), new RobotResourcesSelectorViewModel(new ReferenceOffsetsWorkflow(controller, leftRobotArm, parkStationModel)
                    {
                        RobotArm2Model = rightRobotArm,
                        IsCommissioningTask = true,
                    })
                    {
                        SelectorItems = new MachineObjectReference[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
                        DefaultSelection = 0,
                    }),
                    null,
                    () => true,
                    () => CanSetupFOR)
                {
                    GatherNotExecutableInfo =
                        () => !AreRobotArmsCalibrated ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated) :
                            !AreRobotArmsHomed ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed) :
                            !owner.GetToolsToBeCalibrated().Any() ? ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation) :
                            !CanSetupFOR ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                            string.Empty,
                };
            }

            /// <summary>
            /// In the base class the RSI arm teaches the park station with the owner's command
            /// timeout. This is the opposite choice to the RTC/RSI variant.
            /// </summary>
            protected override TaskListScreenModel.TaskItem TeachParkStation()
            {
                return new TaskListScreenModel.TaskItem(
                    "Teach Parkstation",
                    TerminalResources.Task_TeachParkstation,
                    () => controller.StartWorkflow(new TeachParkstationWorkflow(controller, parkStationModel)
                    {
                        RobotArmModel = leftRobotArm is RobotArmRsiModel ? leftRobotArm : rightRobotArm,
                        CommandTimeout = owner.CommandTimeout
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

            /// <summary>
            /// The tool list is passed as returned and is not copied. The right arm goes in as the
            /// second model.
            /// </summary>
            protected override TaskListScreenModel.TaskItem CalibratePalTools()
            {
                return new TaskListScreenModel.TaskItem(
                    "Calibrate Tools",
                    TerminalResources.Task_CalibrateTools,
                    () => controller.ActivateNextScreen(new RobotResourcesSelectorView(), new RobotResourcesSelectorViewModel(new CalibrateToolsWorkflow(controller, owner.GetToolsToBeCalibrated())
                    {
                        RobotArm2Model = rightRobotArm,
                        CommandTimeout = owner.CommandTimeout
                    })
                    {
                        SelectorItems = new MachineObjectReference[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
                        DefaultSelection = 0,
                    }),
                    null,
                    () => true,
                    () => CanCalibratePalTools)
                {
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
                    () => controller.ActivateNextScreen(new RobotResourcesSelectorView(), new RobotResourcesSelectorViewModel(new TeachModulesWorkflow(controller, owner.GetTeachablePalModules())
                    {
                        RobotArm2Model = rightRobotArm
                    })
                    {
                        SelectorItems = new MachineObjectReference[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
                        DefaultSelection = 0,
                    }),
                    null,
                    () => true,
                    () => CanTeachPalModules)
                {
                    // The tool check here asks the controller for any tool object. The gate
                    // instead asks for tools to be calibrated, so the two can disagree.
                    GatherNotExecutableInfo =
                        () => !AreRobotArmsCalibrated ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated) :
                            !AreRobotArmsHomed ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed) :
                            (!AreRobotArmsUsingSameFOR || !IsReferencePointDefined)
                            ? ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined) :
                            !controller.GetMachineObjects(ResGroupType.Tool).Any() ? ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation) :
                            !CanTeachPalModules ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                            string.Empty,
                };
            }

            protected override TaskListScreenModel.TaskItem CheckTeachingPalModules()
            {
                return new TaskListScreenModel.TaskItem(
                    "Check Teaching",
                    TerminalResources.Task_CheckTeachingModules,
                    () => controller.ActivateNextScreen(new RobotResourcesSelectorView(), new RobotResourcesSelectorViewModel(new CheckModulesWorkflow(controller, owner.GetTeachablePalModules())
                    {
                        CommandTimeout = owner.CommandTimeout
                    })
                    {
                        SelectorItems = new MachineObjectReference[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
                        DefaultSelection = 0,
                    }),
                    null,
                    () => true,
                    () => CanCheckTeachingPalModules)
                {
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

            #region Implicit Action Hooks
            // To export all conditions to the status file for testing

            protected override bool CanCalibratePalDrives
            {
                // This set of gates is the default for every dual-head variant. The RTC/RSI
                // variant repeats it but adds the taught park station to tool calibration.
                get
                {
                    return owner.CanBeEdited && IsAcceessLevelAboveUser && HasParkStation;
                }
            }

            protected override bool CanSetupFOR
            {
                get
                {
                    var toolsAvailable = owner.GetToolsToBeCalibrated().Any();
                    return (owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated &&
                            AreRobotArmsHomed) && toolsAvailable;
                }
            }

            protected override bool CanTeachParkStation
            {
                get
                {
                    return owner.CanBeEdited && IsAcceessLevelAboveUser && HasParkStation && AreRobotArmsCalibrated &&
                           AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined;
                }
            }

            protected override bool CanCalibratePalTools
            {
                get
                {
                    var toolsAvailable = owner.GetToolsToBeCalibrated().Any();
                    return (owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated &&
                            AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined) && toolsAvailable ;
                }
            }

            protected override bool CanTeachPalModules
            {
                get
                {
                    var toolsAvailable = owner.GetToolsToBeCalibrated().Any();
                    return (owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated &&
                           AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined) && toolsAvailable;
                }
            }

            protected override bool CanCheckTeachingPalModules
            {
                get
                {
                    var toolsAvailable = owner.GetToolsToBeCalibrated().Any();
                    return (owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated &&
                            AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined) && toolsAvailable;
                }
            }

            protected override bool CanCalibrateDeCappers
            {
                get
                {
                    var toolsAvailable = owner.GetToolsToBeCalibrated().Any();
                    return (owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated &&
                            AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined) && toolsAvailable;
                }
            }
            #endregion
        }
    }
}
