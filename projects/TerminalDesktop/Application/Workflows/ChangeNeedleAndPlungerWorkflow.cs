/*
 * Guides an operator through swapping the needle and plunger of a syringe tool on a robot arm, as
 * a sequence of wizard pages. The pages depend on the arm model passed in through RobotArmModel.
 * An RTC arm gets an extra park page only when it already holds this tool. An RSI arm always gets
 * unmount and mount pages. Starting the workflow takes maintenance mode and the arm lock, then
 * records the old plunger's product and serial numbers. Closing on the last page compares the
 * plunger now mounted with those numbers and, if it passes, asks the maintenance service to
 * exchange the needle and replace the plunger; every close ends the session and releases the lock
 * and maintenance mode.
 */
using System;
using System.Globalization;
using System.Linq;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
    /// <summary>
    /// A workflow to safely remove and insert the robot tool.
    /// </summary>
    public class ChangeNeedleAndPlungerWorkflow : ApplicationWorkflowBase, IAssignRobotResource
    {
        #region ------------- Public methods -------------
        /// <summary>
        /// Creates a new instance of the <see cref="ChangeNeedleAndPlungerWorkflow"/>
        /// and assigns its controller.
        /// </summary>
        /// <param name="controller">A <see cref="TerminalController"/> instance. Must not be <c>null</c>.</param>
        /// <param name="tool">A <see cref="IMachineObjectData"/> instance. Must not be <c>null</c>.</param>
        /// <exception cref="ArgumentNullException"> Thrown if controller or tool is <c>null</c>.</exception>
        public ChangeNeedleAndPlungerWorkflow(TerminalController controller, IMachineObjectData tool)
            : base(controller)
        {
            // These checks run after the base constructor has already received the controller.
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }
            if (tool == null)
            {
                throw new ArgumentNullException("tool");
            }
            // The tool is used for page models, for the smart syringe lookup at start, and as the
            // object ID in every maintenance service call at close.
            _tool = tool;
        }

        /// <summary>
        /// Allows to provide an <see cref="IRobotArmModel"/> instance to the workflow.
        /// </summary>
        public IRobotArmModel RobotArmModel
        {
            set
            {
                // Write-only; the arm set here decides which pages are built, which resource is
                // locked and which executor session is opened, so it has to be set before those
                // happen. If no arm is set, UpdatePages adds no pages.
                _robotArmModel = value;
            }
        }
        #endregion ------------- Public methods -------------

        #region ------------- ApplicationWorkflowBase -------------
        /// <summary>
        /// Creates all the pages for this workflow and adds them.
        /// </summary>
        protected override void UpdatePages()
        {
            var controller = Controller;
            IllustratedInstructionScreenModel screenModel;

            // Branches on the concrete model type. An arm that is neither RobotArmRtcModel nor
            // RobotArmRsiModel falls through both branches and gets no pages.
            if (_robotArmModel is RobotArmRtcModel)
            {
                // page count depends on tool mounting
                if (_robotArmModel.IsToolMounted && _robotArmModel.MountedTool.GetReference().Equals(_tool.GetReference()))
                {
                    // The arm holds exactly this tool (compared by reference), so it must first be
                    // parked: park, remove, replace, mount and finish make five pages.
                    // _totalPageCount is set before any title is formatted because every title
                    // embeds it; PageCount + 1 gives the number of the page about to be added.
                    _totalPageCount = 5;

                    var view = new ChangeToolScreenView();

                    // Tool is null on this page because nothing is to be picked; the instruction
                    // names the arm whose tool is being parked.
                    var model = new ChangeToolScreenModel(TerminalResources.StatusText_ChangeNeedleAndPlunger)
                    {
                        Title = String.Format(_culture,
                            TerminalResources.Title_WorkflowPage, PageCount + 1, _totalPageCount),
                        TitleDescription = TerminalResources.TitleDescription_UnmountTool,
                        InstructionText = String.Format(
                            _culture,
                            TerminalResources.InfoText_ParkTool,
                            _robotArmModel.GetRobotArm().Name),
                        Tool = null,
                        RobotArmModel = _robotArmModel,
                        NextNavigation = ChangeToolScreenModel.WorkflowNavigation.Next,
                        Workflow = this
                    };

                    AddPage(view, model);
                }
                else
                {
                    // No tool, or a different tool, is mounted, so the park page is skipped and
                    // the titles run out of four.
                    _totalPageCount = 4;
                }

                // ----

                var view1 = new IllustratedInstructionScreenView();
                // Each illustrated page is built the same way; only the title description, info
                // text and the image looked up by name differ.
                screenModel = new IllustratedInstructionScreenModel(
                    this,
                    TerminalResources.StatusText_ChangeNeedleAndPlunger,
                    TerminalResources.TitleDescription_RemoveNeedleAndPlunger)
                {
                    RobotArmModel = _robotArmModel,
                    Title =
                        String.Format(
                            _culture, TerminalResources.Title_WorkflowPage, PageCount + 1, _totalPageCount),
                    InfoText = TerminalResources.InfoText_RemoveNeedleAndPlunger,
                    Illustration = controller.ImageLocator.GetImageByName("RemoveNeedleAndPlunger")
                };

                // Each AddPage raises PageCount, which shifts the number shown in the next page's
                // title.
                AddPage(view1, screenModel);

                // ----

                var view2 = new IllustratedInstructionScreenView();
                screenModel = new IllustratedInstructionScreenModel(
                    this,
                    TerminalResources.StatusText_ChangeNeedleAndPlunger,
                    TerminalResources.TitleDescription_ReplaceNeedleAndPlunger)
                {
                    RobotArmModel = _robotArmModel,
                    Title =
                        String.Format(
                            _culture, TerminalResources.Title_WorkflowPage, PageCount + 1, _totalPageCount),
                    InfoText = TerminalResources.InfoText_ReplaceNeedleAndPlunger,
                    Illustration = controller.ImageLocator.GetImageByName("ReplaceNeedleAndPlunger")
                };

                AddPage(view2, screenModel);

                // ----

                var view3 = new ChangeToolScreenView();

                // Unlike the park page, this page carries the tool so the arm can pick the same
                // tool back up after the operator has serviced it.
                var model2 = new ChangeToolScreenModel(TerminalResources.StatusText_ChangeNeedleAndPlunger)
                {
                    Title = String.Format(_culture,
                        TerminalResources.Title_WorkflowPage, PageCount + 1, _totalPageCount),
                    TitleDescription = TerminalResources.TitleDescription_MountTool,
                    InstructionText = TerminalResources.InfoText_PickTool,
                    Tool = _tool,
                    RobotArmModel = _robotArmModel,
                    NextNavigation = ChangeToolScreenModel.WorkflowNavigation.Next,
                    Workflow = this
                };

                AddPage(view3, model2);

                // ----

                var view4 = new InstructionScreenViewBase();

                // The finish page is always the last page. CloseWorkflowInternal only runs the
                // exchange when the workflow is closed while this page is active.
                var model3 = new FinishChangePlungerScreenModel(
                    this,
                    TerminalResources.TitleDescription_WorkflowFinish,
                    TerminalResources.StatusText_ChangeNeedleAndPlunger)
                {
                    Title =
                        String.Format(
                            _culture, TerminalResources.Title_WorkflowPage, PageCount + 1, _totalPageCount),
                    Tool = _tool,
                    RobotArmModel = _robotArmModel
                };

                AddPage(view4, model3);

                // Returns so that the RSI branch below is not evaluated for an RTC arm.
                return;
            }

            // An RSI arm always gets five pages, whether or not a tool is mounted. The unmount and
            // mount pages share one screen model type and differ only by the MountUnmountTool
            // direction.
            if (_robotArmModel is RobotArmRsiModel)
            {
                _totalPageCount = 5;

                var view0 = new MountUnmountToolRsiScreenView();
                var model0 = new MountUnmountToolRsiScreenModel(this, MountUnmountTool.Unmount)
                {
                    Title =
                        String.Format(
                            _culture, TerminalResources.Title_WorkflowPage, PageCount + 1, _totalPageCount),
                    RobotArmModel = _robotArmModel
                };

                // Unmount comes first, so the operator works on the tool off the arm.
                AddPage(view0, model0);

                // ----

                var view1 = new IllustratedInstructionScreenView();
                screenModel = new IllustratedInstructionScreenModel(
                    this,
                    TerminalResources.StatusText_ChangeNeedleAndPlunger,
                    TerminalResources.TitleDescription_RemoveNeedleAndPlunger)
                {
                    RobotArmModel = _robotArmModel,
                    Title =
                        String.Format(
                            _culture, TerminalResources.Title_WorkflowPage, PageCount + 1, _totalPageCount),
                    InfoText = TerminalResources.InfoText_RemoveNeedleAndPlunger,
                    Illustration = controller.ImageLocator.GetImageByName("RemoveNeedleAndPlunger")
                };

                AddPage(view1, screenModel);

                // ----

                var view2 = new IllustratedInstructionScreenView();
                screenModel = new IllustratedInstructionScreenModel(
                    this,
                    TerminalResources.StatusText_ChangeNeedleAndPlunger,
                    TerminalResources.TitleDescription_ReplaceNeedleAndPlunger)
                {
                    RobotArmModel = _robotArmModel,
                    Title =
                        String.Format(
                            _culture, TerminalResources.Title_WorkflowPage, PageCount + 1, _totalPageCount),
                    InfoText = TerminalResources.InfoText_ReplaceNeedleAndPlunger,
                    Illustration = controller.ImageLocator.GetImageByName("ReplaceNeedleAndPlunger")
                };

                AddPage(view2, screenModel);

                // ----

                var view4 = new MountUnmountToolRsiScreenView();
                var model4 = new MountUnmountToolRsiScreenModel(this, MountUnmountTool.Mount)
                {
                    Title =
                        String.Format(
                            _culture, TerminalResources.Title_WorkflowPage, PageCount + 1, _totalPageCount),
                    RobotArmModel = _robotArmModel
                };

                // Mounting comes after both manual pages and before the finish page, matching the
                // RTC order.
                AddPage(view4, model4);

                // ----

                var view3 = new InstructionScreenViewBase();

                var model3 = new FinishChangePlungerScreenModel(
                    this,
                    TerminalResources.TitleDescription_WorkflowFinish,
                    TerminalResources.StatusText_ChangeNeedleAndPlunger)
                {
                    Title =
                        String.Format(
                            _culture, TerminalResources.Title_WorkflowPage, PageCount + 1, _totalPageCount),
                    Tool = _tool,
                    RobotArmModel = _robotArmModel
                };

                AddPage(view3, model3);
            }
        }

        #region Logger

        /// <summary>local Logger object</summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(ChangeNeedleAndPlungerWorkflow).FullName);

        #endregion Logger

        /// <summary>
        /// Navigates to the next page.
        /// </summary>
        /// <returns>An <see cref="NavigateAction"/> enumeration instance.</returns>
        public override NavigateAction NavigateNext()
        {
            // Adds nothing to the base navigation; it only delegates.
            return base.NavigateNext();
        }

        /// <summary>
        /// Navigates to the previous page.
        /// </summary>
        /// <returns>An <see cref="NavigateAction"/> enumeration instance.</returns>
        public override NavigateAction NavigatePrevious()
        {
            // Delegates to the base unchanged, like NavigateNext.
            return base.NavigatePrevious();
        }

        #endregion ------------- ApplicationWorkflowBase -------------

        #region ------------- Workflow -------------
        /// <summary>
        /// Gets the name of the workflow.
        /// </summary>
        /// <returns>A <see cref="String"/> instance.</returns>
        public override String Name
        {
            // This name is also passed to the executor as the session name when the workflow
            // starts.
            get { return "Change Needle and Plunger Workflow"; }
        }

        /// <summary>
        /// Starts this workflow.
        /// </summary>
        /// <returns><c>true</c> if workflow has been started successfully</returns>
        protected override bool StartWorkflowInternal()
        {
            var controller = Controller;
            // A missing controller fails the start before any mode or lock is taken.
            if (controller == null) return false;

            // Maintenance mode is acquired first. If it is refused, the robot is treated as busy
            // and nothing else needs undoing.
            if (!controller.StartMaintenanceMode())
            {
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                    ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            // If the lock fails, maintenance mode has already been taken, so it is ended here.
            // Otherwise it would stay active with no workflow running to release it.
            if (!controller.LockRoboterResources(new[] {_robotArmModel}))
            {
                //release maintenance mode
                controller.EndMaintenanceMode();
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                    ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            // Smart syringe data is pushed for the tool before the syringe child is read below.
            controller.MachineServices.MaintenanceService.PushSmartSyringeData(_tool.ObjectId);

            // The plunger's product and serial numbers are recorded now so that CheckNewPlunger
            // can compare them at close. If the tool has no smart interface, no child with that
            // description, or no smart syringe model, both fields stay null.
            var toolWithSmartInterface = _tool.ToModelObject<IToolWithSmartInterface>();
            if (toolWithSmartInterface != null)
            {
                var child = toolWithSmartInterface.Children.FirstOrDefault(
                    child1 => child1.DescriptionName.Equals("SmartSyringeDescription"));
                if (child != null)
                {
                    var machineObject = controller.MachineServices.DataService.GetMachineObject(child);
                    var smartSyringe = machineObject.ToModelObject<ISmartSyringe>();
                    if (smartSyringe != null)
                    {
                        _productNumber = smartSyringe.ProductNumber.ValueOrDefault;
                        _serialNumber = smartSyringe.SyringeSerialNumber.ValueOrDefault;
                    }
                }
            }

            // The executor session is opened last, only after mode and lock have both succeeded.
            var robotExecutor = controller.GetAppropriateExecutor(_robotArmModel);

            robotExecutor.StartSession(Name);

            return true;
        }

        /// <summary>
        /// Shuts this workflow down.
        /// </summary>
        protected override void CloseWorkflowInternal()
        {
            TerminalController controller = Controller;
            if (controller == null) return;

            // The exchange is persisted only when the workflow is closed on its final page, for
            // example page index 4 of 5. Closing earlier skips straight to the cleanup below.
            if (ActivePageIndex == _totalPageCount - 1)
            {
                // The arm is reloaded so that MountedTool reflects the tool actually on the arm
                // after the mount page.
                _robotArmModel.Reload();

                // The exchange is attempted only if the mounted syringe has the same product
                // number as the recorded one and a different serial number. CheckNewPlunger has
                // already shown the error dialog when it returns false.
                if (CheckNewPlunger(_robotArmModel.MountedTool.ToModelObject<IToolWithSmartInterface>()))
                {
                    try
                    {
                        // Uses the first candidate offered by the maintenance service. It throws
                        // if the controller is null or there are no candidates.
                        MachineObjectReference compatibleNeedle = GetCompatibleNeedleType();

                        // The needle is exchanged before the plunger is replaced. A failed needle
                        // exchange throws here, so no plunger replacement is attempted.
                        if (!controller.MachineServices.MaintenanceService.ExchangeNeedle(_tool.ObjectId, compatibleNeedle.ObjectId))
                        {
                            throw new PalOperationFailedException("Changing needle failed!");
                        }

                        if (!controller.MachineServices.MaintenanceService.ReplacePlunger(_tool.ObjectId))
                        {
                            throw new PalOperationFailedException(ModelTranslations.FormatMessage(MessagesKeys.ChangePlunger_Failed));
                        }
                    }
                    catch (PalInvalidFormatException ex)
                    {
                        // The format failure is handled apart from other PalExceptions so the
                        // dialog can show the incorrectly formatted data.
                        logger.ErrorException("Generating new product name not possible" , ex);
                        ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                            ModelTranslations.FormatMessage(MessagesKeys.MessageProductNumberInvalidFormat, ex.IncorrectlyFormattedData));
                    }
                    catch (PalException ex)
                    {
                        // Other PalExceptions from the exchange are logged and reported as a save
                        // failure. The workflow still closes normally afterwards.
                        logger.ErrorException("Persisting new needle/plunger failed.",ex);
                        ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                            ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed));
                    }
                }
            }

            // Cleanup runs on every close that reaches this point, whether the exchange was
            // skipped, succeeded or was caught above.
            var robotExecutor = controller.GetAppropriateExecutor(_robotArmModel);
            robotExecutor.EndSession();

            // Releases in the reverse order of StartWorkflowInternal: the session first, then the
            // resource lock, then maintenance mode.
            controller.UnlockRoboterResources();
            controller.EndMaintenanceMode();
        }
        #endregion ------------- Workflow -------------

        #region ------------- Utils ------------

        /// <summary>
        /// Checks if the new plunger is different from the old one.
        /// </summary>
        /// <param name="toolWithSmartInterface"></param>
        /// <returns></returns>
        private bool CheckNewPlunger(IToolWithSmartInterface toolWithSmartInterface)
        {
            // Returns true only for a plunger with the same product number and a new serial
            // number. With recorded product "A" and serial "1", a syringe reading "A"/"2" passes,
            // "B"/"2" is rejected as not compatible, and "A"/"1" is rejected as not changed.
            var controller = Controller;
            if (toolWithSmartInterface != null)
            {
                var child = toolWithSmartInterface.Children.FirstOrDefault(
                    candidate => candidate.DescriptionName.Equals("SmartSyringeDescription"));
                if (child != null)
                {
                    var machineObject = controller.MachineServices.DataService.GetMachineObject(child);
                    var smartSyringe = machineObject.ToModelObject<ISmartSyringe>();
                    if (smartSyringe != null)
                    {
                        // The static String.Equals treats two nulls as equal, so a product number
                        // that was never recorded matches a syringe that also reports none.
                        if (!String.Equals(_productNumber, smartSyringe.ProductNumber.ValueOrDefault))
                        {
                            ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                                ModelTranslations.FormatMessage(MessagesKeys.MessagePlungerNotCompatible));
                            return false;
                        }
                        // The same serial number means the plunger was not actually swapped.
                        if (String.Equals(_serialNumber, smartSyringe.SyringeSerialNumber.ValueOrDefault))
                        {
                            ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                                ModelTranslations.FormatMessage(MessagesKeys.MessagePlungerNotChanged));
                            return false;
                        }
                        return true;
                    }
                }
            }
            // If the tool has no smart interface, syringe child or smart syringe model, it returns
            // false without showing any dialog, and the exchange is skipped.
            return false;
        }

        /// <summary>
        /// Returns the UID of the compatible needles in list.
        /// </summary>
        /// <returns></returns>
        private MachineObjectReference GetCompatibleNeedleType()
        {
            // Picks the first needle type in the order the maintenance service returns them. The
            // exception below covers both a null controller and an empty candidate list.
            var controller = Controller;
            if (controller != null)
            {
                MachineObjectReference[] compatibleNeedleTypes =
                    controller.MachineServices.MaintenanceService.GetCandidatesForNeedleExchange(_tool.ObjectId).ToArray();
                if (compatibleNeedleTypes.Any())
                {
                    return compatibleNeedleTypes.First();
                }
            }

            throw new PalInvalidOperationException("Resolving compatible needle type failed!");
        }

        #endregion ------------- Utils ------------

        #region Fields
        /// <summary>the tool the scenario shall work with</summary>
        private readonly IMachineObjectData _tool;
        
        /// <summary> The serial number of the plunger in the selected tool. </summary>
        private String _serialNumber;

        /// <summary> The product number of the plunger in the selected tool. </summary>
        private String _productNumber;

        /// <summary>
        /// The <see cref="IRobotArmModel"/> to use.
        /// </summary>
        private IRobotArmModel _robotArmModel;

        /// <summary>
        /// The amount of pages within the scenario.
        /// </summary>
        private int _totalPageCount;

        /// <summary><see cref="CultureInfo"/></summary>
        private readonly CultureInfo _culture = CultureInfo.CurrentCulture;
        #endregion

    }
}
