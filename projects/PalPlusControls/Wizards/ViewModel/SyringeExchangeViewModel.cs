using Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel;
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;
using Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem;
using Telbezo.Palplus.Resources;
using System;
using System.Collections.Generic;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusObjects.Activities;
using System.Linq;
using System.Waf.Applications;
using System.Windows.Threading;
using Telbezo.Palplus.Integration.Controls.ToolControls;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Implementation.Controls;

namespace Telbezo.Palplus.Integration.Controls.Wizards.ViewModel
{
    /// <summary>
    /// This ViewModel resolves the model of the syringe exchange wizard.
    /// </summary>
    public class SyringeExchangeViewModel : ControlViewModelBase<SyringeExchangeConfiguration>, IWizardViewModelBase
    {
        private Tool toolobj;
        private readonly List<NeedleGuideTypeOption> needleGuideTypes;
        private NeedleGuideTypeOption selectedNeedleGuideType;
        private WizardStepViewModelBase currentStep;
        /// <summary>
        /// -1 means no step has been shown yet; GetNextStep uses this together with a null
        /// CurrentStep to pick index 0.
        /// </summary>
        private int stepIndex = -1;
        bool isNeedleTypeChangeAvailableInFirmware;

        private DelegateCommand nextCommand;
        private DelegateCommand previousCommand;
        private DelegateCommand cancelCommand;
        private bool isBusy;
        private bool isCancelButtonEnabled;
        private bool isNextButtonEnabled;
        private bool isButtonEnabled;
        private bool closed;
        private bool isCancelled;
        private bool isNeedleChangeable;
        private readonly Dispatcher dispatcher;
        private bool _showUserDescription = true;
        private bool _hideSampleLeft;

        /// <summary>
        /// Standard constructor of the SyringeExchangeViewModel.
        /// </summary>
        public SyringeExchangeViewModel()
        {
            HasFinished = false;
            needleGuideTypes = new List<NeedleGuideTypeOption>();
            WizardSteps = new List<WizardStepViewModelBase>();

            nextCommand = new DelegateCommand(ActivateNextStep, CanActivateNextStep);
            previousCommand = new DelegateCommand(ActivatePreviousStep, CanActivatePreviousStep);
            cancelCommand = new DelegateCommand(ActivateCancelStep, CanActivateCancelStep);

            IsConnecting = false;
            IsBusy = false;
            IsNextButtonEnabled = true;
            IsCancelButtonEnabled = true;
            IsButtonEnabled = true;
            dispatcher = Dispatcher.CurrentDispatcher;
        }

        protected internal override void LoadModelFromControlConfiguration()
        {
            var toolConfig = base.ControlConfiguration.ToolConfiguration;
            var tool = ControlConfiguration.ToolConfiguration.ToolData;

            // Get robot from toolconfig
            Robot = ControlConfiguration.ToolConfiguration.Robot;
            if (Robot == null)
            {
                // Do not allow work without mounted tool, there needs to be a robot available (needed to operate on gui)
                {
                    // Without a robot the arm and tool handling cannot be resolved, so loading
                    // stops here.
                    throw new ArgumentNullException("No Robot Data given!");
                }
            }

            // Create and connect data source
            if (ControlConfiguration.IsOfflineSimulation)
            {
                DataSource = ((OfflineControlConfiguration)ControlConfiguration.ToolConfiguration).GetControlOfflineDataSource();
            }
            else
            {
                DataSource = new RemoteConnectionDataSource(ControlConfiguration.HostAddress.TransportProtocol) { Host = ControlConfiguration.HostAddress.Host, Port = ControlConfiguration.HostAddress.Port };
            }

            // Create new tool view model object
            Tool = new Tool(tool);
            // The left arm's handling is the default; it is replaced only when the right arm holds
            // the configured tool.
            ToolHandlingForChoosenArm = Robot.ToolHandlingLeft;

            // Check toolhandling for right arm
            if (Robot.RightArm != null && Robot.RightArm.ToolReference != null && Equals(Robot.RightArm.ToolReference.Address, ControlConfiguration.Tool))
            {
                ToolHandlingForChoosenArm = Robot.ToolHandlingRight;
            }

            // Get robot arm
            RobotArm = Robot.GetArmFromControllerOrMountedTool(Tool.MachineObject.ObjectId);

            // Offline and ReadTool use a single data step; Rsi and Lsi first move to the exchange
            // position and guide the manual change, then read the new tool data. Any other
            // handling adds no step, so StartNextStep finds no step and finalizes the wizard.
            if (ControlConfiguration.IsOfflineSimulation)
            {
                var stepChangeToolData = new ExchangeSyringeWizardChangeToolDataStepViewModel(this, toolConfig, ToolHandlingForChoosenArm, _showUserDescription, _hideSampleLeft, true);
                stepChangeToolData.ToolViewModel.ShowUserDescriptions = ShowUserDescription;
                stepChangeToolData.ToolViewModel.HideSamplesLeft = HideSamplesLeft;
                stepChangeToolData.ToolInfoUpdatedHandler += new EventHandler(StepChangeToolData_ToolInfoUpdatedHandler);
                stepChangeToolData.CanSaveHandler += new EventHandler(StepChangeToolData_CanSaveHandler);
                WizardSteps.Add(stepChangeToolData);
            }
            else if (ToolHandlingForChoosenArm.Equals(ToolHandlingBehavior.ReadTool))
            {
                var stepChangeToolData = new ExchangeSyringeWizardChangeToolDataStepViewModel(this, toolConfig, ToolHandlingForChoosenArm, _showUserDescription, _hideSampleLeft, false);
                stepChangeToolData.ToolInfoUpdatedHandler += new EventHandler(StepChangeToolData_ToolInfoUpdatedHandler);
                stepChangeToolData.CanSaveHandler += new EventHandler(StepChangeToolData_CanSaveHandler);
                WizardSteps.Add(stepChangeToolData);
            }
            else if (ToolHandlingForChoosenArm.Equals(ToolHandlingBehavior.Rsi))
            {
                WizardSteps.Add(new WizardMoveToExchangePositionStepViewModel(this));
                WizardSteps.Add(new WizardMountRsiToolStepViewModel(this, ControlsResources.ChangeNeedleTypeWizard_Label_ChangeTool, TerminalResources.InfoText_ChangeToolManuallyBasic, ControlsResources.ToolConfiguration_ButtonTextNext, string.Empty, ResourcesWpfMapper.ChangeToolRsi_Large, true, false, true));
                var stepChangeToolData = new ExchangeSyringeWizardChangeToolDataStepViewModel(this, toolConfig, ToolHandlingForChoosenArm, _showUserDescription, _hideSampleLeft, false);
                stepChangeToolData.ToolInfoUpdatedHandler += new EventHandler(StepChangeToolData_ToolInfoUpdatedHandler);
                stepChangeToolData.CanSaveHandler += new EventHandler(StepChangeToolData_CanSaveHandler);
                WizardSteps.Add(stepChangeToolData);
            }
            else if (ToolHandlingForChoosenArm.Equals(ToolHandlingBehavior.Lsi))
            {
                WizardSteps.Add(new WizardMoveToExchangePositionStepViewModel(this));
                WizardSteps.Add(new WizardMountRsiToolStepViewModel(this, ControlsResources.ChangeNeedleTypeWizard_Label_ChangeTool, TerminalResources.InfoText_ChangeToolManually, ControlsResources.ToolConfiguration_ButtonTextNext, string.Empty, ResourcesWpfMapper.ChangeSyringeLsi_Large, true, false, true));
                var stepChangeToolData = new ExchangeSyringeWizardChangeToolDataStepViewModel(this, toolConfig, ToolHandlingForChoosenArm, _showUserDescription, _hideSampleLeft, false);
                stepChangeToolData.ToolInfoUpdatedHandler += new EventHandler(StepChangeToolData_ToolInfoUpdatedHandler);
                stepChangeToolData.CanSaveHandler += new EventHandler(StepChangeToolData_CanSaveHandler);
                WizardSteps.Add(stepChangeToolData);
            }
            StartNextStep();
        }

        void StepChangeToolData_CanSaveHandler(object sender, EventArgs e)
        {
            // A null EventArgs is the signal that the tool data cannot be saved; any instance,
            // including EventArgs.Empty, enables Next.
            if (e == null)
            {
                DisableNextButton();
            }
            else
            {
                EnableNextButton();
            }
        }

        void StepChangeToolData_ToolInfoUpdatedHandler(object sender, EventArgs e)
        {
            OnToolInfoUpdatedHandler(e);
        }

        protected internal override void SaveModelIntoControlConfiguration()
        {
        }

        #region Public Members

        /// <summary>
        /// Gets if the datasource is connected.
        /// </summary>
        public bool IsConnected
        {
            get { return DataSource != null && DataSource.IsConnected; }
        }

        /// <summary>
        /// Gets if the syringe exchange workflow has finished.
        /// </summary>
        public bool HasFinished { get; internal set; }

        /// <summary>
        /// Gets the connection going on.
        /// </summary>
        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                isBusy = value;

                // Runs on the UI thread because IsBusy can be set from worker threads and the
                // commands and CommandManager must be refreshed there.
                Invoke(() =>
                           {
                               CancelCommand.RaiseCanExecuteChanged();
                               NextCommand.RaiseCanExecuteChanged();
                               PreviousCommand.RaiseCanExecuteChanged();

                               System.Windows.Input.CommandManager.InvalidateRequerySuggested();

                               this.OnPropertyChanged("CurrentStep");
                           });

                OnPropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// True if the wizard is connecting.
        /// </summary>
        public bool IsConnecting { get; set; }

        /// <summary>
        /// Gets or sets a list of all existing wizard steps.
        /// </summary>
        public List<WizardStepViewModelBase> WizardSteps { get; set; }

        /// <summary>
        /// Starts the first step of the Wizard.
        /// </summary>
        public void StartNextStep()
        {
            if (this.GetNextStep() && this.CurrentStep != null)
            {
                // The field is set directly so IsBusy's setter and its dispatcher work are skipped
                // during the synchronous Activate.
                this.isBusy = true;
                this.CurrentStep.Activate();
                this.isBusy = false;
                this.OnPropertyChanged("CurrentStep");
            }
        }

        #endregion

        #region Implementation Interface IWizardViewModelBase

        /// <summary>
        /// Gets the next step by the order of the step list.
        /// </summary>
        /// <returns>True if there is a next step left.</returns>
        private bool GetNextStep()
        {
            // Advance when nothing has started yet, or when the current step shows Next and
            // another step follows; e.g. with 3 steps and stepIndex 2, 3 > 3 is false so the
            // wizard finishes.
            if (((this.CurrentStep == null) && (stepIndex == -1) && (this.WizardSteps.Count() > 0))
                || ((this.CurrentStep != null) && (this.CurrentStep.IsNextVisible) && (this.WizardSteps.Count() > stepIndex + 1)))
            {
                this.CurrentStep = this.WizardSteps[stepIndex + 1];
                stepIndex++;
                return true;
            }
            else
            {
                // Running out of steps is the normal end, reported to OnFinalStateDone as
                // finished.
                this.HasFinished = true;
                this.FinalStepCompleted();
                return false;
            }
        }

        /// <summary>
        /// Gets the previous step by the order of the step list.
        /// </summary>
        /// <returns>True if there is a previous step left.</returns>
        private bool GetPreviousStep()
        {
            // Index 0 has no predecessor, so stepIndex - 1 == -1 closes the wizard as not finished
            // instead of going back.
            if (this.CurrentStep != null && (this.CurrentStep.IsPreviousVisible) && (stepIndex - 1 != -1))
            {
                this.CurrentStep = this.WizardSteps[stepIndex - 1];
                stepIndex--;
                return true;
            }
            else
            {
                this.HasFinished = false;
                this.FinalStepCompleted();
                return false;
            }
        }

        /// <summary>
        /// Eventhandler for the process to deactivate the current step and start the next one.
        /// </summary>
        private void DoLongRunningDeactivationProcess()
        {
            if (CurrentStep.Deactivate(WizardButtonEnum.Next))
            {
                // The next step's Activate runs on the UI thread because it touches bound view
                // models.
                Invoke(() => StartNextStep());
            }
            // Buttons are re-enabled even when Deactivate returned false, so the user can retry or
            // cancel.
            EnableAllButtons();
        }

        /// <summary>
        /// Finalizes the wizard.
        /// </summary>
        private void FinalStepCompleted()
        {
            IsClosing = true;
            // IsCancelled Closed through GUI
            // HasFinished Closed through last Wizard Element
            // IsConnected Is not instanciated before
            if (!this.closed && this.OnFinalStateDone != null)
            {
                this.closed = true;
                this.OnFinalStateDone.Invoke(this.HasFinished);
            }

            if (this.IsConnected)
            {
                // Disconnect only if it has been connected once.
                this.Disconnect();
            }
        }

        /// <summary>
        /// Disconnects the wizard.
        /// </summary>
        private void Disconnect()
        {
            this.DataSource.Disconnect();
        }

        /// <summary>
        /// Eventhandler to make the Next command available.
        /// </summary>
        /// <param name="obj">active step.</param>
        private bool CanActivateNextStep(object obj)
        {
            return !this.IsBusy;
        }

        /// <summary>
        /// Method to activate the previous step.
        /// </summary>
        /// <param name="obj">active step.</param>
        private void ActivatePreviousStep(object obj)
        {
            this.GoToPreviousStep();
        }

        /// <summary>
        /// Eventhandler to make the Previous command available.
        /// </summary>
        /// <param name="obj">active step.</param>
        private bool CanActivatePreviousStep(object obj)
        {
            return this.CurrentStep != null && CurrentStep.IsPreviousVisible && !this.IsBusy;
        }

        /// <summary>
        /// Eventhandler to go to the next step.
        /// </summary>
        /// <param name="obj">active step.</param>
        private void ActivateNextStep(object obj)
        {
            DisableAllButtons();
            if (this.CurrentStep != null)
            {
                // Deactivate can block on robot motion, so it runs off the UI thread to keep the
                // window responsive.
                var thread = new System.Threading.Thread(DoLongRunningDeactivationProcess);
                thread.Start();
            }
        }

        /// <summary>
        /// Method to cancel the current step.
        /// </summary>
        /// <param name="obj">active step.</param>
        private void ActivateCancelStep(object obj)
        {
            DisableAllButtons();
            // Set before the worker starts so CanSave and IsWorkflowRunable report cancellation
            // right away.
            isCancelled = true;
            if (this.CurrentStep != null)
            {
                var thread = new System.Threading.Thread(DoLongRunningCancelOrCloseDeactivationProcess);
                thread.Start();
            }
        }

        /// <summary>
        /// Eventhandler to make the cancel command available.
        /// </summary>
        /// <param name="obj">active step.</param>
        private bool CanActivateCancelStep(object obj)
        {
            return this.CurrentStep != null && CurrentStep.IsCancelVisible && !this.IsBusy;
        }

        /// <summary>
        /// Eventhandler for the process to cancel the current step (while closing the application).
        /// </summary>
        private void DoLongRunningCancelOrCloseDeactivationProcess()
        {
            // If the reset fails, the wizard stays open and the buttons are enabled again.
            if (this.CurrentStep.Deactivate(WizardButtonEnum.CancelOrClose))
            {
                this.Invoke(() =>
                {
                    IsConnecting = true;
                    this.FinalStepCompleted();
                });
            }
            else
            {
                isCancelled = false;
                EnableAllButtons();
            }
        }

        /// <summary>
        /// Goes to the previous step by the order of the step list.
        /// </summary>
        private void GoToPreviousStep()
        {
            if (this.GetPreviousStep())
            {
                this.isBusy = true;
                this.CurrentStep.Activate();
                this.isBusy = false;
                this.OnPropertyChanged("CurrentStep");
            }
        }

        /// <summary>
        /// Sets all buttons disabled.
        /// </summary>
        private void DisableAllButtons()
        {
            // BeginInvoke queues the change, so the buttons are not yet disabled when this
            // returns.
            this.Dispatcher.BeginInvoke((Action)delegate
            {
                this.IsNextButtonEnabled = false;
                this.IsCancelButtonEnabled = false;
                this.IsButtonEnabled = false;
            });
        }

        /// <summary>
        /// Sets all buttons enabled.
        /// </summary>
        private void EnableAllButtons()
        {
            this.Dispatcher.BeginInvoke((Action)delegate
            {
                this.IsNextButtonEnabled = true;
                this.IsCancelButtonEnabled = true;
                this.IsButtonEnabled = true;
            });
        }

        /// <summary>
        /// Sets only next button disabled.
        /// </summary>
        private void DisableNextButton()
        {
            this.Dispatcher.BeginInvoke((Action)delegate
            {
                this.IsNextButtonEnabled = false;
            });
        }

        /// <summary>
        /// Sets only next button enabled.
        /// </summary>
        private void EnableNextButton()
        {
            this.Dispatcher.BeginInvoke((Action)delegate
            {
                this.IsNextButtonEnabled = true;
            });
        }

        /// <summary>
        /// Gets or sets a delegate to activate a controls logic when the workflow finished.
        /// </summary>
        public Action<bool> OnFinalStateDone { get; set; }

        /// <summary>
        /// Gets if the control is currently State is completed state.
        /// </summary>
        public bool IsClosing { get; set; }

        /// <summary>
        /// Gets or sets the Tool.
        /// </summary>
        /// <remarks><b>MachineObject</b> has to be set.
        /// The MachineObject is used by sub steps, like the <see cref="WizardStepViewModelSpecialSyringeChange"/> to do gripping actions.</remarks>
        public Tool Tool
        {
            get { return this.toolobj; }
            set
            {
                this.toolobj = value;
                this.OnPropertyChanged(() => this.Tool);
            }
        }

        internal ToolHandlingBehavior ToolHandlingForChoosenArm { get; private set; }

        /// <summary>
        /// Gets or sets the current step of the workflow.
        /// </summary>
        public WizardStepViewModelBase CurrentStep
        {
            get { return this.currentStep; }
            set
            {
                currentStep = value;
                OnPropertyChanged("CurrentStep");
            }
        }

        /// <summary>
        /// Gets or sets the Robot.
        /// </summary>
        public Robot Robot { get; set; }

        /// <summary>
        /// Gets or sets the robot arm.
        /// </summary>
        public RobotArm RobotArm { get; set; }

        /// <summary>
        /// Gets or sets the datasource.
        /// </summary>
        public IControlDataSource DataSource { get; set; }

        /// <summary>
        /// Gets the dispatcher
        /// </summary>
        public Dispatcher Dispatcher
        {
            get { return dispatcher; }
        }
        #endregion

        #region Specific Members

        /// <summary>
        /// Gets the list of all available needle guides.
        /// </summary>
        public List<NeedleGuideTypeOption> NeedleGuideTypeOptions
        {
            get { return this.needleGuideTypes; }
        }

        /// <summary>
        /// Gets or sets the selected needle guide type.
        /// </summary>
        public NeedleGuideTypeOption SelectedNeedleGuideType
        {
            get { return this.selectedNeedleGuideType; }
            set
            {
                this.selectedNeedleGuideType = value;
                OnPropertyChanged(() => this.SelectedNeedleGuideType);
            }
        }

        /// <summary>
        /// Gets if the workflow is ready to start.
        /// </summary>
        public bool IsWorkflowRunable { get { return isNeedleChangeable && isNeedleTypeChangeAvailableInFirmware && !isCancelled; } }
        #endregion

        #region Dispatcher

        internal void Invoke(Action raise)
        {
            // Runs inline on the UI thread or when no dispatcher exists; otherwise it blocks the
            // calling worker until the UI thread has run the action.
            if (this.dispatcher != null && !this.dispatcher.CheckAccess())
            {
                this.dispatcher.Invoke(DispatcherPriority.Normal, raise);
            }
            else
            {
                raise();
            }
        }
        #endregion

        #region IsClosing

        /// <summary>
        /// Closes the wizard control.
        /// </summary>
        /// <param name="closed">Action invoked when everything could be be cancelled.</param>
        public void ProcessClosing(Action closed)
        {
            // FinalStepCompleted runs first, then the closed argument is invoked.
            this.BeginClosing(() =>
            {
                this.FinalStepCompleted();
                if (closed != null)
                    closed();
            });
        }

        private void BeginClosing(Action callback)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    DisableAllButtons();
                    // This runs on a pool thread and assumes a current step exists; the finally
                    // block still finalizes the wizard if it throws.
                    CurrentStep.Deactivate(WizardButtonEnum.CancelOrClose);
                }
                finally
                {
                    if (callback != null)
                        callback();
                }
            });
        }

        #endregion

        #region Command

        /// <summary>
        /// Gets the button Command.
        /// </summary>
        public DelegateCommand NextCommand
        {
            get { return this.nextCommand; }
        }

        /// <summary>
        /// Gets the button Command.
        /// </summary>
        public DelegateCommand PreviousCommand
        {
            get { return this.previousCommand; }
        }

        /// <summary>
        /// Gets the button Command.
        /// </summary>
        public DelegateCommand CancelCommand
        {
            get { return this.cancelCommand; }
        }

        public bool IsCancelButtonEnabled
        {
            get { return isCancelButtonEnabled; }
            set { isCancelButtonEnabled = value; OnPropertyChanged(() => this.IsCancelButtonEnabled); }
        }

        public bool IsNextButtonEnabled
        {
            get { return isNextButtonEnabled; }
            set { isNextButtonEnabled = value; OnPropertyChanged(() => this.IsNextButtonEnabled); }
        }

        public bool IsButtonEnabled
        {
            get { return isButtonEnabled; }
            set { isButtonEnabled = value; OnPropertyChanged(() => this.IsButtonEnabled); }
        }

        /// <summary>
        /// Gets or sets the HideSampleLeft.
        /// </summary>
        public bool HideSamplesLeft
        {
            get { return this._hideSampleLeft; }
            set
            {
                this._hideSampleLeft = value;
                // Only the first tool-data step gets the flag; the value is also stored for steps
                // created later.
                var toolDataStep = this.WizardSteps.FirstOrDefault(x => x is ExchangeSyringeWizardChangeToolDataStepViewModel);
                if (toolDataStep != null)
                {
                    ((ExchangeSyringeWizardChangeToolDataStepViewModel)toolDataStep).ToolViewModel.HideSamplesLeft = value;
                }
                OnPropertyChanged("HideSamplesLeft");
            }
        }


        /// <summary>
        /// Gets or sets the ShowUserDescription.
        /// </summary>
        public bool ShowUserDescription
        {
            get { return this._showUserDescription; }
            set
            {
                this._showUserDescription = value;
                var toolDataStep = this.WizardSteps.FirstOrDefault(x => x is ExchangeSyringeWizardChangeToolDataStepViewModel);
                if (toolDataStep != null)
                {
                    ((ExchangeSyringeWizardChangeToolDataStepViewModel)toolDataStep).ToolViewModel.ShowUserDescriptions = value;
                }
                OnPropertyChanged("ShowUserDescription");
            }
        }

        /// <summary>
        /// Gets the boolean if the tool data save is active.
        /// </summary>
        public bool CanSave
        {
            // The only condition for saving is that the user has not cancelled.
            get { return !this.isCancelled; }
        }

        public event EventHandler ToolInfoUpdatedHandler;

        protected virtual void OnToolInfoUpdatedHandler(EventArgs e)
        {
            EventHandler handler = this.ToolInfoUpdatedHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion
    }
}
