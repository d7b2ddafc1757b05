/*
 * Builds the commissioning task lists for two machine variants, CommissioningTasksRsiRsi and
 * CommissioningTasksRtcLsi, each of which overrides or adds task factories on
 * CommissioningTasksBase. Every factory returns a TaskListScreenModel.TaskItem with a start
 * action, a delegate over a Can... property that decides executability, and a
 * GatherNotExecutableInfo delegate that turns the first failed precondition into a translated
 * message. The Can... properties combine the owner's edit state and the access level with arm
 * state, in the order calibrated, homed, same FOR and reference point defined, and the message
 * chains follow that order. Start actions build workflows over the shared controller, arm models
 * and park station model and pass them to controller.StartWorkflow. In the RtcLsi variant,
 * arm-specific steps pick the arm by its model type, and the visibility of the syringe adapter
 * step is cached on first read.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Screens {
    using Base;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.LocalTerminal.Application.Main;
    using Telbezo.Palplus.LocalTerminal.Application.Utilities;
    using Telbezo.Palplus.LocalTerminal.Application.Workflows;
    using Telbezo.Palplus.LocalTerminal.UIFramework;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Resources;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    public partial class InstallationScreenModelDualHead : InstallationScreenModelBase {
        // ******************************************************************************************
        // ******************************************************************************************
        // ******************************************************************************************

        internal partial class CommissioningTasksRsiRsi : CommissioningTasksBase {

            /// <summary>
            /// Builds the reference-position task for both arms; executability follows CanSetupFOR,
            /// which also needs at least one tool to be calibrated. Example: arms calibrated and
            /// homed but no tool to calibrate makes CanSetupFOR false, so the message chain gets
            /// past both arm checks and reports MessageNotImplemented.
            /// </summary>
            protected override TaskListScreenModel.TaskItem SetupFOR() {
                // The last two delegates read their properties each time they are called, so the
                // task follows later changes in arm or tool state without being rebuilt.
                return new TaskListScreenModel.TaskItem("Set Reference Position",
                                                        TerminalResources.Task_ReferenceToolDualHead, () => {
                                                                                          // The left arm's mounted tool is used as the
                                                                                          // reference tool; when nothing is mounted, the first
                                                                                          // tool registered for calibration on the right arm
                                                                                          // is taken instead, and that may be null if there
                                                                                          // are none.
                                                                                          var referenceTool = leftRobotArm.MountedTool ?? owner.GetToolsToBeCalibrated(RobotResources.Right).FirstOrDefault();
                                                                                          // Only the left-hand workflow receives the chosen
                                                                                          // reference tool; both workflows share the same
                                                                                          // controller and parkStationModel.
                                                                                          var workflowLh = new ReferenceToolWorkflow(controller, leftRobotArm, parkStationModel, referenceTool);
                                                                                          // The right-hand workflow is built with null where
                                                                                          // the left one gets the reference tool.
                                                                                          var workflowRh = new ReferenceToolWorkflow(controller, rightRobotArm, parkStationModel, null);

                                                                                          // The right-hand workflow starts only when the
                                                                                          // left-hand one was accepted, so a refused start
                                                                                          // leaves both arms untouched instead of referencing
                                                                                          // just one.
                                                                                          if (controller.StartWorkflow(workflowLh))
                                                                                              controller.StartWorkflow(workflowRh);
                                                                                      },
                                                        null,
                                                        () => true, () => CanSetupFOR) {
                    // Messages are checked in the same order as the preconditions of CanSetupFOR,
                    // so the user sees the earliest missing step first; an empty string means the
                    // task can run.
                    GatherNotExecutableInfo = () => !AreRobotArmsCalibrated ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated) :
                                              !AreRobotArmsHomed ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed) :
                                              !CanSetupFOR ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                                              string.Empty
                }
                        ;
            }

            /// <summary>
            /// Parkstation teaching is shown on RSI/RSI machines but can never run, and always
            /// reports it as not implemented.
            /// </summary>
            protected override TaskListScreenModel.TaskItem TeachParkStation() {
                return new TaskListScreenModel.TaskItem("Teach Parkstation",

                                                        TerminalResources.Task_TeachParkstation, () => { }, null,
                                                        () => false, () => CanTeachParkStation) {
                    // The message is fixed rather than chained through the arm checks, so it reads
                    // the same whether or not the arms are calibrated or homed.
                    GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented)
                }
                        ;
            }

            /// <summary>
            /// Builds the tool calibration task, running one CalibrateToolsRsiWorkflow per arm;
            /// executability follows CanCalibratePalTools.
            /// </summary>
            protected override TaskListScreenModel.TaskItem CalibratePalTools() {
                return new TaskListScreenModel.TaskItem("Calibrate Tools", TerminalResources.Task_CalibrateTools,
                                                        () => {
                                                                // Both workflows are created before either starts,
                                                                // so when the left start is refused the right-hand
                                                                // workflow is simply dropped.
                                                                var workflowLh = new CalibrateToolsRsiWorkflow(controller, leftRobotArm);
                                                                var workflowRh = new CalibrateToolsRsiWorkflow(controller, rightRobotArm);

                                                                // Tools are calibrated per arm; the right arm
                                                                // follows only if the left workflow started.
                                                                if (controller.StartWorkflow(workflowLh))
                                                                    controller.StartWorkflow(workflowRh);
                                                            }, null,
                                                        () => true, () => CanCalibratePalTools) {
                    // Because || binds tighter than ?:, a failed shared-FOR check and a missing
                    // reference point give the same message. Example: arms calibrated and homed
                    // but not using the same FOR yields MessageReferencePointNotDefined, not the
                    // generic one.
                    GatherNotExecutableInfo = () => !AreRobotArmsCalibrated ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated) :
                                              !AreRobotArmsHomed ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed) :
                                              !AreRobotArmsUsingSameFOR ||
                                              !IsReferencePointDefined ? ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined) :
                                              !CanCalibratePalTools ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                                              string.Empty
                }
                        ;
            }

            /// <summary>
            /// Builds the module-teaching task; both arms teach the modules returned by the owner,
            /// each in its own TeachModulesWorkflow.
            /// </summary>
            protected override TaskListScreenModel.TaskItem TeachPalModules() {
                return new TaskListScreenModel.TaskItem("Teach Modules",
                                                        TerminalResources.Task_TeachModules, () => {
                                                                // Each arm gets its own workflow over the same
                                                                // teachable module list.
                                                                var workflowLh = new TeachModulesWorkflow(controller, owner.GetTeachablePalModules()) { RobotArmModel = leftRobotArm };
                                                                // GetTeachablePalModules is called once per
                                                                // workflow, so each workflow is built from its own
                                                                // call's result.
                                                                var workflowRh = new TeachModulesWorkflow(controller, owner.GetTeachablePalModules()) { RobotArmModel = rightRobotArm };

                                                                // The right-hand teaching starts only when the
                                                                // left-hand one was accepted.
                                                                if (controller.StartWorkflow(workflowLh))
                                                                    controller.StartWorkflow(workflowRh);
                                                            }, null,
                                                        () => true, () => CanTeachPalModules) {
                    // After the reference-point check the chain also asks whether any tool is to
                    // be calibrated at all, with no arm filter, before falling back to the generic
                    // message.
                    GatherNotExecutableInfo = () => !AreRobotArmsCalibrated ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated) :
                                              !AreRobotArmsHomed ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed) :
                                              !AreRobotArmsUsingSameFOR ||
                                              !IsReferencePointDefined ? ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined) :
                                              !owner.GetToolsToBeCalibrated().Any() ? ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation) :
                                              !CanTeachPalModules ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                                              string.Empty
                }
                        ;
            }

            /// <summary>
            /// Builds the module-check task; unlike teaching, it runs a single CheckModulesWorkflow
            /// on one arm instead of one per arm.
            /// </summary>
            protected override TaskListScreenModel.TaskItem CheckTeachingPalModules() {
                return new TaskListScreenModel.TaskItem("Check Teaching",
                                                        TerminalResources.Task_CheckTeachingModules, () => {
                                                                // Count() and First() enumerate this query again
                                                                // each time; exactly one arm with a tool picks that
                                                                // arm directly.
                                                                var armsWithAttachedTool = controller.RobotArmModels.Where(model => model.IsToolMounted);
                                                                // Example: only the right arm has a tool mounted, so
                                                                // Count() is 1, First().IsLeftArm is false and the
                                                                // workflow gets rightRobotArm.
                                                                if (armsWithAttachedTool.Count() == 1) {
                                                                    // start workflow for created model (link the RobotArmType to model)
                                                                    var workflow = new CheckModulesWorkflow(controller, owner.GetTeachablePalModules()) { RobotArmModel = armsWithAttachedTool.First().IsLeftArm ? leftRobotArm : rightRobotArm };
                                                                    controller.StartWorkflow(workflow);
                                                                } else {
                                                                    // ask which one 
                                                                    controller.ActivateNextScreen(new RobotResourcesSelectorView(), new RobotResourcesSelectorViewModel(new CheckModulesWorkflow(controller, owner.GetTeachablePalModules())) {
                                                                        // Reached with zero or two arms carrying a tool; the
                                                                        // selector lists the left arm first, index 0
                                                                        // preselects it, and the workflow is built here
                                                                        // without a RobotArmModel.
                                                                        SelectorItems = new[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
                                                                        DefaultSelection = 0
                                                                    });
                                                                }

                                                            }, null,
                                                        () => true, () => CanCheckTeachingPalModules) {
                    // Same precondition order as module teaching, so both tasks report the same
                    // reason for the same machine state.
                    GatherNotExecutableInfo = () => !AreRobotArmsCalibrated ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated) :
                                              !AreRobotArmsHomed ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed) :
                                              !AreRobotArmsUsingSameFOR ||
                                              !IsReferencePointDefined ? ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined) :
                                              !owner.GetToolsToBeCalibrated().Any() ? ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation) :
                                              !CanCheckTeachingPalModules ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                                              string.Empty
                }
                        ;
            }

            /// <summary>
            /// Drive calibration depends only on edit rights and access level, not on the arms' own
            /// state, because it is what brings the arms into a calibrated state.
            /// </summary>
            protected override bool CanCalibratePalDrives {
                get { return owner.CanBeEdited && IsAcceessLevelAboveUser; }
            }

            /// <summary>
            /// Needs only edit rights, an access level above user and calibrated, homed arms;
            /// unlike the later teaching steps it needs neither a shared FOR nor a reference point.
            /// </summary>
            protected bool CanTeachEjectPosition {
                get {
                    return
                        owner.CanBeEdited &&
                        IsAcceessLevelAboveUser &&
                        AreRobotArmsCalibrated &&
                        AreRobotArmsHomed;
                }
            }

            /// <summary>
            /// Same four conditions as CanTeachEjectPosition.
            /// </summary>
            protected bool CanMountReferenceTool {
                get {
                    return
                        owner.CanBeEdited &&
                        IsAcceessLevelAboveUser &&
                        AreRobotArmsCalibrated &&
                        AreRobotArmsHomed;
                }
            }

            /// <summary>
            /// Adds the presence of a tool to calibrate to the four base conditions.
            /// </summary>
            protected override bool CanSetupFOR {
                get {
                    // Any() stops at the first element, so only whether a tool exists matters, not
                    // how many there are; the query runs on every read, even when the conditions
                    // after it already fail.
                    var canPerformTask = owner.GetToolsToBeCalibrated().Any();
                    // With bool operands, & gives the logical AND, so the result is true only when
                    // the bracketed conditions and canPerformTask all hold.
                    return
                        (owner.CanBeEdited &&
                         IsAcceessLevelAboveUser &&
                         AreRobotArmsCalibrated &&
                         AreRobotArmsHomed)
                        & canPerformTask;
                }
            }

            /// <summary>
            /// Always false, so the RSI/RSI parkstation task is never executable.
            /// </summary>
            protected override bool CanTeachParkStation {
                get {
                    return false;
                }
            }

            /// <summary>
            /// Adds a shared FOR and a defined reference point to the four base conditions, in the
            /// same order the message chain in CalibratePalTools checks them.
            /// </summary>
            protected override bool CanCalibratePalTools {
                get {
                    return
                        owner.CanBeEdited &&
                        IsAcceessLevelAboveUser &&
                        AreRobotArmsCalibrated &&
                        AreRobotArmsHomed &&
                        AreRobotArmsUsingSameFOR &&
                        IsReferencePointDefined;
                }
            }

            /// <summary>
            /// Same six conditions as CanCalibratePalTools; the tool check seen in the
            /// TeachPalModules message is not part of it.
            /// </summary>
            protected override bool CanTeachPalModules {
                get {
                    return
                        owner.CanBeEdited &&
                        IsAcceessLevelAboveUser &&
                        AreRobotArmsCalibrated &&
                        AreRobotArmsHomed &&
                        AreRobotArmsUsingSameFOR &&
                        IsReferencePointDefined;
                }
            }

            /// <summary>
            /// Again the same six conditions; which arm carries a tool is not checked here but
            /// decided by the start action of CheckTeachingPalModules.
            /// </summary>
            protected override bool CanCheckTeachingPalModules {
                get {
                    return
                        owner.CanBeEdited &&
                        IsAcceessLevelAboveUser &&
                        AreRobotArmsCalibrated &&
                        AreRobotArmsHomed &&
                        AreRobotArmsUsingSameFOR &&
                        IsReferencePointDefined;
                }
            }

            /// <summary>
            /// The six conditions of the teaching steps plus at least one tool to calibrate,
            /// combined with &amp; as in CanSetupFOR.
            /// </summary>
            protected override bool CanCalibrateDeCappers {
                get {
                    var canPerformTask = owner.GetToolsToBeCalibrated().Any();
                    return
                        (owner.CanBeEdited &&
                         IsAcceessLevelAboveUser &&
                         AreRobotArmsCalibrated &&
                         AreRobotArmsHomed &&
                         AreRobotArmsUsingSameFOR &&
                         IsReferencePointDefined)
                        & canPerformTask;
                }
            }
        }

        // ******************************************************************************************
        // ******************************************************************************************
        // ******************************************************************************************

        internal partial class CommissioningTasksRtcLsi : CommissioningTasksBase {
            #region fields ************************************************************************

            /// <summary>
            /// Null until IsSetupSyringeAdapterVisible first finds an LSI arm model; from then on
            /// it holds the decision made on that read.
            /// </summary>
            private bool? isSetupSyringeAdapterVisible;

            #endregion

            #region constructor/destructor ********************************************************

            /// <summary>
            /// Hands the owner, controller, park station model and both arm models to the base,
            /// which the task factories below rely on through its members.
            /// </summary>
            public CommissioningTasksRtcLsi(InstallationScreenModelBase owner, TerminalController controller, ParkStationModel parkStationModel, IRobotArmModel leftRobotArm, IRobotArmModel rightRobotArm)
                : base(owner, controller, parkStationModel, leftRobotArm, rightRobotArm) {
                // An empty handler is attached on every construction; each new instance adds one
                // more subscription to the owner's hook.
                owner.ScreenActivatedHook += (sender, args) => { };
            }

            #endregion

            #region properties ********************************************************************

            /// <summary>
            /// Example: on the first read the LSI arm has no adapter children, so the cache becomes
            /// true; after two adapters are added, neither branch matches because the cache already
            /// has a value, and true is still returned.
            /// </summary>
            private bool IsSetupSyringeAdapterVisible {
                get {
                    // First(...) throws InvalidOperationException when no arm is an
                    // RobotArmLsiModel, so the null check below never catches a missing LSI arm;
                    // it only guards a null element in RobotArmModels.
                    var controlModelArm = (RobotArmLsiModel)controller.RobotArmModels.First(model => model is RobotArmLsiModel);
                    if (controlModelArm != null) {
                        // The visibility is decided once, on the first read, and cached: the step
                        // shows only if the LSI arm had no adapter children at that moment. Adding
                        // adapters later does not hide it again, so the step stays in the list
                        // while the user works through it.
                        if (controlModelArm.AdapterControl.Children.Any() && !this.isSetupSyringeAdapterVisible.HasValue) {
                            this.isSetupSyringeAdapterVisible = false;
                        } else if (!controlModelArm.AdapterControl.Children.Any() && !this.isSetupSyringeAdapterVisible.HasValue) {
                            this.isSetupSyringeAdapterVisible = true;
                        }
                    }

                    // A null cache (first read found no LSI model instance) yields false, so the
                    // syringe adapter step is left out.
                    return this.isSetupSyringeAdapterVisible.HasValue && this.isSetupSyringeAdapterVisible.Value;
                }
            }

            /// <summary>
            /// The base left-hand drive task is kept as is, action and executability included, and
            /// only its message delegate is swapped. Example: with a parkstation but no tool to
            /// calibrate, MessageNoToolForInstallation is shown whatever CanCalibratePalDrives
            /// returns, since the chain stops there.
            /// </summary>
            protected override TaskListScreenModel.TaskItem CalibratePalDrivesLH() {
                var task = base.CalibratePalDrivesLH();
                // The base message is replaced: the LSI/RTC arms need a parkstation and a tool to
                // calibrate before drive calibration, and these reasons are shown before the
                // generic one.
                task.GatherNotExecutableInfo = () =>
                                               !HasParkStation ? ModelTranslations.FormatMessage(MessagesKeys.MessageParkstationNeededForCalibration) :
                                               !owner.GetToolsToBeCalibrated().Any() ? ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation) :
                                               !CanCalibratePalDrives ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                                               string.Empty;

                return task;

            }

            /// <summary>
            /// Right-hand counterpart of CalibratePalDrivesLH; changing one message chain without
            /// the other would give the two arms different reasons for the same state.
            /// </summary>
            protected override TaskListScreenModel.TaskItem CalibratePalDrivesRH() {
                var task = base.CalibratePalDrivesRH();
                // Same reasons as for the left-hand drives, in the same order.
                task.GatherNotExecutableInfo = () =>
                                               !HasParkStation ? ModelTranslations.FormatMessage(MessagesKeys.MessageParkstationNeededForCalibration) :
                                               !owner.GetToolsToBeCalibrated().Any() ? ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation) :
                                               !CanCalibratePalDrives ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                                               string.Empty;

                return task;

            }

            /// <summary>
            /// Builds the syringe adapter task; its message only mirrors CanSetupSyringeAdapter and
            /// names no calibration or homing reason.
            /// </summary>
            protected TaskListScreenModel.TaskItem SetupSyringeAdapter() {
                return new TaskListScreenModel.TaskItem("Set Syringe Adapter",
                                                        TerminalResources.Task_SetSyringeAdapter, () => {

                                                            // The syringe adapter belongs to the LSI arm,
                                                            // whichever side it is mounted on.
                                                            var workflow = new SetSyringeAdapterWorkflow(controller) { RobotArmModel = leftRobotArm is RobotArmLsiModel ? leftRobotArm : rightRobotArm };
                                                            // Example: with an RTC model on the left arm the
                                                            // is-check fails and the workflow runs on
                                                            // rightRobotArm; any left arm that is not a
                                                            // RobotArmLsiModel sends it to the right.
                                                            controller.StartWorkflow(workflow);
                                                        }, null,
                                                        () => true, () => CanSetupSyringeAdapter) {
                    GatherNotExecutableInfo = () => !CanSetupSyringeAdapter ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) : string.Empty
                }
                        ;
            }

            /// <summary>
            /// Builds the exchange-position task on the LSI arm; it sets IsCommissioningTask on the
            /// workflow and needs calibrated, homed arms, but no shared FOR or reference point.
            /// </summary>
            protected TaskListScreenModel.TaskItem TeachEjectPosition() {
                return new TaskListScreenModel.TaskItem("Teach Exchange Position",
                                                        TerminalResources.Task_TeachExchangePosition, () => {
                                                            // The exchange position is taught with the LSI arm,
                                                            // whichever side it is on.
                                                            var workflow = new TeachEjectPositionWorkflow(controller) { IsCommissioningTask = true, RobotArmModel = leftRobotArm is RobotArmLsiModel ? leftRobotArm : rightRobotArm };
                                                            controller.StartWorkflow(workflow);
                                                        }, null,
                                                        () => true, () => CanTeachEjectPosition) {
                    // Only calibration and homing get their own messages; any other reason
                    // CanTeachEjectPosition is false is shown as MessageNotImplemented.
                    GatherNotExecutableInfo = () => !AreRobotArmsCalibrated ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated) :
                                              !AreRobotArmsHomed ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed) :
                                              !CanTeachEjectPosition ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                                              string.Empty
                }
                        ;
            }

            /// <summary>
            /// Same start action as the RsiRsi variant; only the message chain differs, naming a
            /// missing tool and undefined syringe adapters before the generic message.
            /// </summary>
            protected override TaskListScreenModel.TaskItem SetupFOR() {
                return new TaskListScreenModel.TaskItem("Set Reference Position",
                                                        TerminalResources.Task_ReferenceToolDualHead, () => {
                                                                                          // Same fallback as the RSI variant: mounted left
                                                                                          // tool first, else the first right-arm tool to be
                                                                                          // calibrated, possibly null.
                                                                                          var referenceTool = leftRobotArm.MountedTool ?? owner.GetToolsToBeCalibrated(RobotResources.Right).FirstOrDefault();
                                                                                          // The fallback tool is looked up among the tools to
                                                                                          // be calibrated for RobotResources.Right, even when
                                                                                          // the left arm is the one without a mounted tool.
                                                                                          var workflowLh = new ReferenceToolWorkflow(controller, leftRobotArm, parkStationModel, referenceTool);
                                                                                          var workflowRh = new ReferenceToolWorkflow(controller, rightRobotArm, parkStationModel, null);

                                                                                          // Right-hand referencing is chained on the left-hand
                                                                                          // start succeeding.
                                                                                          if (controller.StartWorkflow(workflowLh))
                                                                                              controller.StartWorkflow(workflowRh);
                                                                                      },
                                                        null,
                                                        () => true, () => CanSetupFOR) {
                    // Example: arms calibrated and homed and a tool to calibrate present, but
                    // IsSyringeAdaterDefined false, gives MessageNotAllSyringeAdaptersDefined.
                    GatherNotExecutableInfo = () => !AreRobotArmsCalibrated ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated) :
                                              !AreRobotArmsHomed ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed) :
                                              !owner.GetToolsToBeCalibrated().Any() ? ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation) :
                                              !IsSyringeAdaterDefined ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotAllSyringeAdaptersDefined) :
                                              !CanSetupFOR ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                                              string.Empty
                }
                        ;
            }

            /// <summary>
            /// Unlike the RsiRsi variant, this parkstation task does start a workflow, built on the
            /// RTC arm with the shared parkStationModel.
            /// </summary>
            protected override TaskListScreenModel.TaskItem TeachParkStation() {
                return new TaskListScreenModel.TaskItem("Teach Parkstation",
                                                        TerminalResources.Task_TeachParkstation, () => {
                                                            // The parkstation is taught with the RTC arm,
                                                            // whichever side it is on.
                                                            var workflow = new TeachParkstationWorkflow(controller, parkStationModel) { RobotArmModel = leftRobotArm is RobotArmRtcModel ? leftRobotArm : rightRobotArm };
                                                            controller.StartWorkflow(workflow);
                                                        }, null,
                                                        () => true, () => CanTeachParkStation) {
                    // Requires a shared FOR and a reference point like the later teaching steps;
                    // as elsewhere, both map to MessageReferencePointNotDefined.
                    GatherNotExecutableInfo = () => !AreRobotArmsCalibrated ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated) :
                                              !AreRobotArmsHomed ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed) :
                                              !AreRobotArmsUsingSameFOR ||
                                              !IsReferencePointDefined ? ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined) :
                                              !CanTeachParkStation ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                                              string.Empty
                }
                        ;
            }

            #endregion
        }
    }
}
