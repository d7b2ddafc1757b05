/*
 * Drives the workflow step where the operator picks which adapter is fitted to the robot arm's
 * adapter control. When the screen is created, it finds the adapter control of an LSI or DSI arm
 * model and loads the child descriptions the data service supports for it, keeping only those with
 * the Shared visibility component. It then preselects the description of the fitted adapter, or
 * the first offered one when nothing is fitted. The view writes the operator's choice back into
 * SelectedAdapterDescription. Next then deletes a differing fitted adapter, creates one for the
 * choice, resets teach data on the left arm and closes the workflow. Back, Home and cancel
 * requests are held back while a utility activity runs or a message shows, and they first end
 * parameter editing when it is active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class ConfigureAdapterControlScreenModel : WorkflowScreenModelBase
    {
        /// <summary>
        /// Property-change name raised on activation. The view compares it as the literal
        /// "ToolParameters" and rebuilds its adapter list when it arrives.
        /// </summary>
        public const string ToolParametersChanged = "ToolParameters";
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(ConfigureAdapterControlScreenModel).FullName);
        private WorkflowAssistant workflowAssistant;
        private List<IUserAction> userActions = new List<IUserAction>();
        /// <summary>
        /// Starts as an empty list so the view can enumerate it before HandleScreenCreated fills
        /// it. After that it holds a deferred Where query, so the Shared filter runs again on each
        /// enumeration.
        /// </summary>
        private IEnumerable<IMachineObjectDescriptionData> adapterDescriptions = new List<IMachineObjectDescriptionData>();

        public IUserAction ActivateNextScreenUserAction { get; private set; }

        public ConfigureAdapterControlScreenModel(ApplicationWorkflowBase workflowBase)
          : base(workflowBase)
        {
            this.InitializeInternal();
        }

        private void InitializeInternal()
        {
            // Next is always offered but can only run when the machine is idle or waiting, no
            // utility activity runs and no parameter is being edited. The dropdown must therefore
            // be closed, which commits the selection, before the change is applied.
            this.ActivateNextScreenUserAction = new GenericUserAction
            {
                Name = "Next",
                Text = TerminalResources.MenuItem_NextStep,
                ActionMethod = () => this.ExecuteNextPage(),
                IsAvailableMethod = () => true,
                IsExecutableMethod = () => this.IsMachineIdleOrWaiting() && !this.IsUtilityActivityRunning && !this.IsInEditMode
            };
        }

        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            // Token source linked to the controller's token. HandleCancelEditingRequested cancels
            // it through CancellationToken.Source.
            this.CancellationToken = Telbezo.Palplus.PalPlusApi.Task.CancellationTokenSource.CreateLinkedTokenSource(controller.CancellationToken).Token;
            // Only the Previous action is listed here. Next reaches the screen as
            // DefaultUserAction, which is set on activation.
            this.userActions = new List<IUserAction> { this.ActivatePreviousScreenUserAction };

            IMachineObjectData adapterControl = null;
            // Only the LSI and DSI arm models expose an adapter control. For any other model
            // adapterControl stays null, the description list stays empty and nothing is selected.
            if (this.RobotArmModel is RobotArmLsiModel)
            {
                adapterControl = ((RobotArmLsiModel)this.RobotArmModel).AdapterControl;
            }
            else if (this.RobotArmModel is RobotArmDsiModel)
            {
                adapterControl = ((RobotArmDsiModel)this.RobotArmModel).AdapterControl;
            }

            if (adapterControl != null)
            {
                try
                {
                    this.adapterDescriptions = this.MachineServices.DataService
                        .GetSupportedMachineObjectChildren(adapterControl.GetReference())
                        .Where(x => x.Visibility.HasComponent(VisibilityComponents.Shared));
                }
                catch (PalException exception)
                {
                    logger.ErrorException("could not get supported adapter childrens.", exception);
                    // Returning here leaves no selection, so Next then changes nothing.
                    return;
                }

                //Select current adapter for first time enter
                if (adapterControl.Children.Count() > 0)
                {
                    try
                    {
                        // Matches on the description name of the first fitted child. If no offered
                        // description has that name, FirstOrDefault leaves the selection null.
                        this.SelectedAdapterDescription = adapterDescriptions.FirstOrDefault(p => p.DescriptionName == adapterControl.Children.ElementAt(0).DescriptionName);
                    }
                    catch (PalException exception)
                    {
                        logger.ErrorException("could not get tool adapter.", exception);
                    }
                }
                else if (this.adapterDescriptions.Count() > 0)
                {
                    // With nothing fitted, the first offered description is preselected; for
                    // example, from [A, B] it picks A.
                    this.SelectedAdapterDescription = this.adapterDescriptions.ElementAt(0);
                }
            }
        }

        protected override void HandleScreenShown(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            this.InfoText = TerminalResources.InfoText_EditParameters;
            this.workflowAssistant = new ToolWorkflowAssistant(controller.MachineServices.DataService, this.RobotArmModel);

            this.DefaultUserAction = this.ActivateNextScreenUserAction;
            this.CanBeEdited = true;
            this.OnPropertyChanged(TitleChanged);
            // Makes the view rebuild its single row from AdapterDescriptions and
            // SelectedAdapterDescription, so the current choices and selection are shown.
            this.OnPropertyChanged(ToolParametersChanged);
        }

        public override void HandleBothFunctionButtonsPressed()
        {
        }

        public override void HandleCancelEditingRequested()
        {
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            // During an activity or message, cancel only cancels this screen's token and returns,
            // so leaving the workflow takes a second cancel.
            if (this.IsUtilityActivityRunning || controller.TerminalShell.IsShowingMessage)
            {
                this.CancellationToken.Source.Cancel();
                return;
            }

            // Unlike Back, cancel ends any open edit and still closes the workflow in the same
            // call.
            if (this.IsInEditMode)
            {
                this.OnPropertyChanged(ParameterEditCancelled);
            }

            this.CleanupAndCloseWorkflowAsync(true);
        }

        public override void HandleBackButtonPressed()
        {
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            // Back is ignored while an activity runs or a message shows.
            if (this.IsUtilityActivityRunning || controller.TerminalShell.IsShowingMessage)
            {
                return;
            }

            // While editing, Back only ends the edit, so a second press is needed to close the
            // workflow.
            if (this.IsInEditMode)
            {
                this.OnPropertyChanged(ParameterEditCancelled);
            }
            else
            {
                this.CleanupAndCloseWorkflowAsync(true);
            }
        }

        public override void HandleHomeButtonPressed()
        {
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            // Home is ignored under the same conditions as Back.
            if (this.IsUtilityActivityRunning || controller.TerminalShell.IsShowingMessage)
            {
                return;
            }

            if (this.IsInEditMode)
            {
                this.OnPropertyChanged(ParameterEditCancelled);
            }
            else
            {
                this.RunMoveToHomeAndShowHomeScreenAsync();
            }
        }

        public override string StatusText
        {
            get
            {
                return TerminalResources.StatusText_ChangeSyringe;
            }
        }

        public override string TitleDescription
        {
            get
            {
                return TerminalResources.TitleDescription_SetAdapterHolder + this.RobotArmSuffix;
            }
        }

        public override IEnumerable<IUserAction> UserActions
        {
            get
            {
                return this.userActions;
            }
        }

        public IEnumerable<IMachineObjectDescriptionData> AdapterDescriptions
        {
            get { return this.adapterDescriptions; }
        }
        
        public IMachineObjectDescriptionData SelectedAdapterDescription { get; set; }

        public void SaveChangedParameter(string parameterName, object value)
        {
        }
        
        public string AdapterDescriptionFieldName
        {
            get
            {
                return TerminalResources.FieldName_AdapterHolder;
            }
        }

        /// <summary>
        /// Replaces the fitted adapter only when the choice differs. An unchanged choice, or no
        /// choice, creates nothing and just closes the workflow. With no adapter fitted, a new one
        /// is created for the choice.
        /// </summary>
        public override void ExecuteNextPage()
        {
            // Repeats the lookup from HandleScreenCreated so that it reads the arm model as it is
            // at the time Next is pressed.
            IMachineObjectData adapterControl = null;
            if (this.RobotArmModel is RobotArmLsiModel)
            {
                adapterControl = ((RobotArmLsiModel)this.RobotArmModel).AdapterControl;
            }
            else if (this.RobotArmModel is RobotArmDsiModel)
            {
                adapterControl = ((RobotArmDsiModel)this.RobotArmModel).AdapterControl;
            }

            if (adapterControl != null && this.SelectedAdapterDescription != null)
            {
                bool hasChangedSyringeType = false;
                if (adapterControl.Children.Count() > 0)
                {
                    // Only the first child is compared with the selection.
                    MachineObjectReference children = adapterControl.Children.ElementAt(0);
                    if (children.DescriptionName != this.SelectedAdapterDescription.DescriptionName)
                    {
                        try
                        {
                            // Deletion comes before creation. If it throws, the method returns
                            // before CloseWorkflow, so the screen stays open.
                            this.DeleteMachineObjectChildren(children);
                            hasChangedSyringeType = true;

                            // The arm model is reloaded; adapterControl is the copy taken before and still
                            // lists the deleted child, so the check below also tests hasChangedSyringeType.
                            this.RobotArmModel.Reload();
                        }
                        catch (PalException ex)
                        {
                            logger.ErrorException("Delete MachineObjectChildren failed.", ex);
                            return;
                        }
                    }
                }

                // True when a differing adapter was removed or none was fitted. For example, with
                // X fitted and X selected both parts are false, nothing is created and the
                // workflow just closes.
                if (hasChangedSyringeType || adapterControl.Children.Count() == 0)
                {
                    try
                    {
                        // The reference is built from the selected description's Name.
                        // CreateMachineObjectChildren then uses its DescriptionName together with
                        // a generated object name.
                        this.CreateMachineObjectChildren(MachineObjectReference.FromDescription(this.SelectedAdapterDescription.Name), adapterControl.GetReference());
                        // Only on the left arm is the teaching reference set to a zero vector in
                        // metres. All teach points are reset only when an adapter was replaced,
                        // not when one is fitted for the first time.
                        if (this.RobotArmModel.IsLeftArm)
                        {
                            //Reset teach point for home/in-syringe position.
                            this.RobotArmModel.SetTeachingReference(new Vector(0, 0, 0, "m"));
                            
                            if (hasChangedSyringeType)
                            {
                                this.MachineServices.DataService.ResetTeachPoints();
                            }
                        }
            
                        // Reloads so the arm model sees the newly created child.
                        this.RobotArmModel.Reload();
                    }
                    catch (PalException ex)
                    {
                        logger.ErrorException("Create MachineObjectChildren failed.", ex);
                        // A failed creation returns without closing the workflow. By then any old
                        // adapter has already been deleted.
                        return;
                    }
                }
            }

            // Also reached when the arm has no adapter control or no adapter is selected, so Next
            // then just closes the workflow.
            this.Controller.CloseWorkflow(new TaskListScreenModel.TaskStatus { IsClosed = true }, false);
        }

        /// <summary>
        /// Without a controller this does nothing and throws nothing, so the caller still sets
        /// hasChangedSyringeType and reloads.
        /// </summary>
        private void DeleteMachineObjectChildren(MachineObjectReference children)
        {
            if (children == null) throw new ArgumentNullException("children");
            
            if (this.Controller != null)
            {
                this.Controller.MachineServices.DataService.DeleteMachineObject(children);
            }
        }

        /// <summary>
        /// Both references must be non-null. The data service generates an object name from the
        /// child reference, and the new object is created under parent with the child's description
        /// name and that object name. Without a controller nothing is created.
        /// </summary>
        public void CreateMachineObjectChildren(MachineObjectReference children, MachineObjectReference parent)
        {
            if (parent == null) throw new ArgumentNullException("parent");
            if (children == null) throw new ArgumentNullException("children");

            TerminalController controller = this.Controller;
            if (controller != null)
            {
                string objectName = controller.MachineServices.DataService.GenerateObjectName(children);
                controller.MachineServices.DataService.CreateMachineObject(
                    MachineObjectReference.FromObject(children.DescriptionName, objectName), parent);
            }
        }
    }
}
