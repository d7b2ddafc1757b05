/*
 * Runs a position check for every taught target of the current robot arm, then moves the workflow
 * on to the next screen. `Targets` must be set before Check runs, because the check sorts that
 * list in place. The target list is built from two sources. Wash stations and two named station
 * descriptions are taken directly. Descendants of tray containers and stacks are taken only if
 * they have exactly three teach points for the arm. One check task per target is started and
 * waited on in turn, and refusals and failures are gathered into a list. Back, Home and Previous
 * all return to the home screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.Resources;
using NLog;


namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class CheckVialPositionsScreenModel : WorkflowScreenModelBase
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof (CheckVialPositionsScreenModel).FullName);
        /// <summary>
        /// Own copy made by the `Targets` setter; sorted in place by the check, so its order
        /// changes after the first run.
        /// </summary>
        private List<IMachineObjectData> targets;
        private readonly List<IUserAction> userActions = new List<IUserAction>();

        public CheckVialPositionsScreenModel(ApplicationWorkflowBase workflowBase)
            : base(workflowBase)
        {
            // Enabled only while the machine is idle or waiting and no utility activity runs; the
            // same condition guards Previous.
            CheckVialPositionsUserAction = new GenericUserAction("Check", TerminalResources.MenuItem_Check, () => CheckVialPositionsAndActivateNextScreen(), () => true,
                () => IsMachineIdleOrWaiting() && !IsUtilityActivityRunning);
            PreviousScreenUserAction = new GenericUserAction
            {
                Name = "Previous",
                Text = TerminalResources.MenuItem_Back,
                Group = 2,
                ActionMethod = () => ExecutePreviousPage(),
                IsExecutableMethod = () => IsMachineIdleOrWaiting() && !IsUtilityActivityRunning
            };
        }

        public IUserAction CheckVialPositionsUserAction { get; private set; }

        public virtual IUserAction PreviousScreenUserAction { get; private set; }

        public IList<IMachineObjectData> Targets
        {
            get { return targets; }
            // `ToList` copies the incoming list, so sorting here never reorders the caller's
            // collection; a null value throws `ArgumentNullException`.
            set { targets = value.ToList(); }
        }


        public override string TitleDescription
        {
            get { return TerminalResources.TitleDescription_CheckVialPositions; }
        }

        public override string StatusText
        {
            get { return TerminalResources.StatusText_CheckVialPositions; }
        }

        protected override void HandleScreenShown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each activation shows the instruction again and makes Check the default action, undoing
        /// the switch to the next-screen action made at the end of a check.
        /// </summary>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            OnPropertyChanged(TitleChanged);
            InfoText = TerminalResources.CheckVialPositionsScreenInstruction;
            DefaultUserAction = CheckVialPositionsUserAction;

            OnActionsChanged(EventArgs.Empty);
        }

        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
            // ignore
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            var controller = Controller;

            // Without a controller the action list keeps its previous contents and no cancellation
            // token is created.
            if (controller == null)
            {
                return;
            }

            // update user actions
            userActions.Clear();
            // Only Previous is listed among the screen's actions; Check is reached through
            // `DefaultUserAction` instead.
            userActions.Add(PreviousScreenUserAction);

            // Create a cancellation token linked to the controller's token.
            CancellationToken = CancellationTokenSource.CreateLinkedTokenSource(controller.CancellationToken).Token;
        }

        public override void HandleBackButtonPressed()
        {
            // Back is ignored while a utility activity runs, matching the enabled condition of the
            // actions.
            if (IsUtilityActivityRunning)
            {
                return;
            }

            RunMoveToHomeAndShowHomeScreenAsync();
            OnActionsChanged(EventArgs.Empty);
        }

        public override void HandleHomeButtonPressed()
        {
            if (IsUtilityActivityRunning)
            {
                return;
            }

            RunMoveToHomeAndShowHomeScreenAsync();
            OnActionsChanged(EventArgs.Empty);
        }

        public override IEnumerable<IUserAction> UserActions
        {
            get { return userActions; }
        }

        protected override void ExecutePreviousPage()
        {
            RunMoveToHomeAndShowHomeScreenAsync();
        }


        /// <summary>
        /// A target counts as taught when at least one teach point for the selected arm differs
        /// from the zero vector in that point's own unit; a target with no teach points is not
        /// taught.
        /// </summary>
        private bool IsTaught(IMachineObjectData currentTarget)
        {
            return
                currentTarget.GetTeachPoints(RobotArmModel.IsLeftArm ? RobotResources.Arm0 : RobotResources.Arm1)
                    .Any(tp => tp != new Base.Mathematics.Vector(Base.Mathematics.Vector.Zero, tp.Unit));
        }

        /// <summary>
        /// Lazy depth-first walk that yields the parent first, then its descendants. Children are
        /// pushed in order and popped in reverse, so a parent P with children A and B yields P, B,
        /// A, with B's subtree before A. The pre-sort at the call site fixes this ordering.
        /// </summary>
        private static IEnumerable<IMachineObjectData> Expand(IMachineObjectData parent, Func<IMachineObjectData, IEnumerable<IMachineObjectData>> childSelector)
        {
            var stack = new Stack<IMachineObjectData>();
            stack.Push(parent);
            while (stack.Any())
            {
                var currentNode = stack.Pop();
                yield return currentNode;

                foreach (var child in childSelector(currentNode))
                {
                    stack.Push(child);
                }
            }
        }

        private IEnumerable<IMachineObjectData> GetChildren(IMachineObjectData parent)
        {
            if(parent.Children.Any())
            {
                var controller = Controller;
                // Child entries are resolved to full objects through the data service; `ToList`
                // resolves them all before the stack pushes them.
                return parent.Children.Select(child => controller.MachineServices.DataService.GetMachineObject(child)).ToList();
            }

            return new IMachineObjectData[0];                        
        }

        private void CheckVialPositionsAndActivateNextScreen()
        {
            var controller = Controller;

            if (controller == null)
            {
                return;
            }

            var workflowAssistant = new WorkflowAssistant(controller.MachineServices.DataService, RobotArmModel);
            var allTargets = new List<IMachineObjectData>();

            // Ordinal comparison is case-sensitive and character-based, so "Tray10" sorts before
            // "Tray2".
            targets.Sort((a, b) => String.Compare(a.Name, b.Name, StringComparison.Ordinal));

            allTargets.AddRange(targets.Where(candidate => candidate.MachineObjectDescription.HasCapability("IWashStation")
                || candidate.MachineObjectDescription.Name == "Multiport9xDescription" || candidate.MachineObjectDescription.Name == "LargeVolumeSolventStationDescription"));

            foreach (IMachineObjectData targetWithChildren in targets.Where(candidate => candidate.MachineObjectDescription.HasCapability("TrayContainer") ||
                candidate.MachineObjectDescription.HasCapability("IStack")))
            {
                // The walk includes the container itself, so it is also a candidate if it has
                // exactly three teach points.
                var childrenTargets = Expand(targetWithChildren, GetChildren).ToList();

                childrenTargets.Sort((a, b) => String.Compare(a.Name, b.Name, StringComparison.Ordinal));

                // Children are sorted per container, so targets stay grouped by container, with
                // the containers in name order.
                allTargets.AddRange(childrenTargets.Where(child => child.GetTeachPoints(RobotArmModel.IsLeftArm ? RobotResources.Arm0 : RobotResources.Arm1).Count() == 3));
            }

            IMachineObjectData[] taughtTargets = allTargets.Where(target => IsTaught(target)).ToArray();
            IList<string> errorMessages = new List<string>();

            for (int i = 0; i < taughtTargets.Count(); i++)
            {
                try
                {
                    var target = taughtTargets[i];
                    // The running text names the current target; because each task is waited on,
                    // it changes once per target.
                    InfoText = string.Format(TerminalResources.CheckVialPositionsScreenInstructionRunning, target.Name);

                    Task<IActivityResultData> checkVialPositionsTask = workflowAssistant.CreateCheckVialPositionsTask(target.GetReference());


                    // Refusal adds the generic message key. Failure adds the task's localized
                    // error, or the generic key if there is none. Neither adds anything once
                    // cancellation is requested, so an aborted run reports no errors.
                    checkVialPositionsTask.ContinueWith(
                        "continuation checkVialPositions",
                        new Continuation<IActivityResultData>
                        {
                            OnRefuse = task =>
                            {
                                if (!CancellationToken.IsCancellationRequested)
                                {
                                    errorMessages.Add(MessagesKeys.MessageCommonCheckPositionFailure);
                                }
                            },
                            OnFail = task =>
                            {
                                if (!CancellationToken.IsCancellationRequested)
                                {
                                    var localizedError = task.GetLocalizedRuntimeError();
                                    if(localizedError != null)
                                    {
                                        errorMessages.Add(localizedError);
                                    }
                                    else
                                    {
                                        errorMessages.Add(MessagesKeys.MessageCommonCheckPositionFailure);
                                    }
                                }
                            },
                            OnSucceed = task =>
                            {
                            },
                            OnTerminate = task =>
                            {
                            }
                        },
                        TaskScheduler.Default);
                    
                    // If the arm resource cannot be acquired, the task is never started and the
                    // target is skipped without an error message.
                    if (AcquireResource(this.RobotArmModel))
                    {
                        checkVialPositionsTask.Start(GetAppropriateExecutor(RobotArmModel));
                        // `Wait` blocks this thread until the task ends, so the targets are
                        // checked strictly one after another.
                        checkVialPositionsTask.Wait();
                    }
                }

                catch (PalException e)
                {
                    // The workflow is aborted, but the loop still goes on with the remaining
                    // targets.
                    logger.ErrorException("An internal error occured: ", e);
                    controller.AbortWorkflow();
                }
            }

            if (errorMessages.Any())
            {
                // Only the first collected message is shown, however many targets failed.
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, errorMessages.First());
            }

            // Reached whether or not errors occurred: the default action becomes the next-screen
            // action, and the workflow advances.
            DefaultUserAction = ActivateNextScreenUserAction;
            OnActionsChanged(EventArgs.Empty);
            InfoText = TerminalResources.CheckVialPositionsScreenInstructionDone;
            controller.ActivateNextScreen();
        }
    }
}
