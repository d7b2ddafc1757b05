/*
 * Drives a workflow screen that shows one machine object's parameters and writes the user's edits
 * back through the machine data service. The constructor builds Next and Previous actions that are
 * blocked while a parameter is being edited or a utility activity runs. HandleScreenCreated links
 * a cancellation token to the controller's and loads the parameters, and HandleScreenActivated
 * makes the screen editable and raises the title and help-text notifications. The view calls
 * ParamEditModeChanged and SaveChangedParameter as the user edits, and the model answers through
 * string property notifications such as "Parameters" and "HelpText". IsInEditMode is the shared
 * state that gates navigation and the back, home and cancel buttons.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using NLog;

using SysTask = System.Threading.Tasks.Task;
using PalTask = Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens {
    /// <summary>
    /// Holds the edited module and the help text, and turns the view's edit events into saves.
    /// Derived screens can override Parameters, LoadParameter and the other virtual members to
    /// supply real content.
    /// </summary>
    public class SetupPalModulesScreenModel : WorkflowScreenModelBase
    {
        /// <summary>
        /// One logger shared by every instance, named after the full type name.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(SetupPalModulesScreenModel).FullName);

        /// <summary>
        /// Property name raised when the parameter list must be rebuilt. The view rebuilds its list
        /// when it receives this exact string.
        /// </summary>
        public const string ParametersChanged = "Parameters";
        /// <summary>
        /// Property name raised after helpText changes. The view then copies HelpText into its
        /// label.
        /// </summary>
        public const string HelpTextChanged = "HelpText";

        private IMachineObjectData module;

        /// <summary>
        /// Creates a new instance of the SetupPalModuleScreenModel.
        /// </summary>
        /// <param name="workflowBase">The <see cref="ApplicationWorkflowBase"/></param>
        /// <param name="palModule">The module that should be modified.</param>
        public SetupPalModulesScreenModel(ApplicationWorkflowBase workflowBase, IMachineObjectData palModule)
            : base(workflowBase)
        {
            // The module is required because TitleDescription, GetParameterDisplayName and
            // SaveChangedParameter dereference it without any null check.
            if(palModule == null)
            {
                throw new ArgumentNullException("palModule");
            }

            this.module = palModule;

            // Initialize user actions
            this.ActivateNextScreenUserAction = new GenericUserAction
            {
                Name = "Next",
                Text = TerminalResources.MenuItem_NextStep,
                ActionMethod = () => this.ExecuteNextPage(),
                IsAvailableMethod = () => true,
                IsExecutableMethod =
                    () => IsMachineIdleOrWaiting() && !this.IsUtilityActivityRunning && !this.IsInEditMode,
            };

            // Uses the same executability rule as Next: the machine must be idle or waiting, no
            // utility activity may be running, and no parameter may be in edit mode.
            this.ActivatePreviousScreenUserAction = new GenericUserAction(
                        "Previous",
                        TerminalResources.MenuItem_Back,
                        () => this.ExecutePreviousPage(),
                        () => true,
                        () => IsMachineIdleOrWaiting() && !this.IsUtilityActivityRunning && !this.IsInEditMode);
        }

        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
            // Nothing to do here
        }

        /// <summary>
        /// Runs once when the screen is built. Without a controller, it sets no token and loads
        /// nothing.
        /// </summary>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            TerminalController controller = this.Controller;
            if(controller == null)
            {
                return;
            }

            // The token is derived from the controller's token and is later cancelled by
            // HandleCancelEditingRequested through its Source.
            this.CancellationToken = PalTask.CancellationTokenSource.CreateLinkedTokenSource(controller.CancellationToken).Token;

            // LoadParameter runs only after the token exists, so any loading done there can
            // already use it.
            LoadParameter();
        } 

        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            // Nothing to do here
        }

        /// <summary>
        /// Each activation resets the info text and the default action, then enables editing. The
        /// view reacts to a "CanBeEdited" change by refreshing each item's read-only flag.
        /// </summary>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            if(this.Controller == null)
            {
                return;
            }

            this.InfoText = TerminalResources.InfoText_EditParameters;
            // The default action is read from the property at this moment, so SetAsLastPage must
            // be called before activation for the close action to become the default.
            this.DefaultUserAction = this.ActivateNextScreenUserAction;

            this.CanBeEdited = true;
            
            this.OnPropertyChanged(TitleChanged);
            this.OnPropertyChanged(HelpTextChanged);
        }

        public override void HandleBothFunctionButtonsPressed()
        {
            // Nothing to do here
        }

        /// <summary>
        /// Handles a cancel request in priority order. A running utility or an open message is
        /// cancelled through the token first; otherwise an edit in progress is cancelled; otherwise
        /// nothing happens.
        /// </summary>
        public override void HandleCancelEditingRequested() 
        {
            TerminalController controller = this.Controller;
            if (controller == null) {
                return;
            }

            // This check comes before the edit-mode check, so while a message is shown the cancel
            // request goes to the token and never to the editor.
            if (this.IsUtilityActivityRunning || controller.TerminalShell.IsShowingMessage) 
            {
                this.CancellationToken.Source.Cancel();
                return;
            }

            if (this.IsInEditMode) 
            {
                // cancel editing
                this.OnPropertyChanged(ParameterEditCancelled);
            }
        }

        /// <summary>
        /// Ignored while a utility runs or a message is shown. While editing it only cancels the
        /// edit. Otherwise it aborts the whole workflow, unlike the Previous action, which steps
        /// back one screen.
        /// </summary>
        public override void HandleBackButtonPressed() 
        {
            TerminalController controller = this.Controller;
            if (controller == null) {
                return;
            }

            if (this.IsUtilityActivityRunning || controller.TerminalShell.IsShowingMessage) 
            {
                return; 
            }

            if (this.IsInEditMode) 
            {
                this.OnPropertyChanged(ParameterEditCancelled);
                return;
            }

            controller.AbortWorkflow();
            
        }

        /// <summary>
        /// Follows the same order as the back button, but in the last step it returns to the home
        /// screen instead of aborting.
        /// </summary>
        public override void HandleHomeButtonPressed() 
        {
            TerminalController controller = this.Controller;
            if (controller == null) {
                return;
            }

            if (this.IsUtilityActivityRunning || controller.TerminalShell.IsShowingMessage) 
            {
                return; 
            }

            if (this.IsInEditMode) 
            {
                this.OnPropertyChanged(ParameterEditCancelled);
                return;
            }

            controller.ActivateHomeScreen();
        }

        /// <summary>
        /// Retrieves the screen's status text.
        /// </summary>
        public override string StatusText 
        {
            get 
            {
                return TerminalResources.StatusText_SetupModules;
            }
        }

        /// <summary>
        /// Retrieves the 'Activate next screen' User Action.
        /// </summary>
        public IUserAction ActivateNextScreenUserAction
        {
            get; private set;
        }

        /// <summary>
        /// Retrieves the 'Activate previous screen' User Action.
        /// </summary>
        public IUserAction ActivatePreviousScreenUserAction
        {
            get;
            private set;
        }

        /// <summary>
        /// Retrieves a list with all available User Actions.
        /// </summary>
        public override IEnumerable<IUserAction> UserActions
        {
            // Only Previous is listed here. Next is reached through ActivateNextScreenUserAction
            // and, after activation, through DefaultUserAction.
            get
            {
                // A new list is built on every read, so callers see a replaced Previous action
                // right away.
                return new List<IUserAction> { this.ActivatePreviousScreenUserAction  };
            }
        }

        /// <summary>
        /// Gets the module that is edited.
        /// </summary>
        public IMachineObjectData Module
        {
            get
            {
                return this.module;
            }

            // Protected, so only this class and derived screens can swap the edited module.
            protected set {
                this.module = value;
            }
        }

        /// <summary>
        /// Gets the description of the title
        /// </summary>
        public override string TitleDescription
        {
            get
            {
                // Shown by the view as the title label's text when the title changes.
                return this.Module.Name;
            }
        }

        /// <summary>
        /// Starts empty. It is rebuilt when a numeric parameter enters edit mode and emptied when
        /// edit mode ends.
        /// </summary>
        private string helpText = string.Empty;

        /// <summary>
        /// Gets the help text.
        /// </summary>
        public string HelpText
        {
            get
            {
                return this.helpText;
            }
        }

        /// <summary>
        /// Gets a list of the parameter.
        /// </summary>
        public virtual IEnumerable<IParameter> Parameters
        {
            get
            {
                // The base screen has no parameters and returns a new empty list on every read.
                // The view then shows no rows.
                return new List<IParameter>();
            }
        }

        /// <summary>
        /// Looks up the caption in the core machine-object resources first, then in the terminal
        /// resources, both keyed by the module's description name and the parameter name. If both
        /// lookups yield null, the raw parameter name is used. The chosen text is then trimmed with
        /// a limit of 20.
        /// </summary>
        internal virtual string GetParameterDisplayName(IParameter parameter) {
            return FormattingHelper.TrimString(ModelTranslations.ResolveText(
                                                                            Resources.CoreMachineObjectResources.ResourceManager,
                                                                            Module.DescriptionName,
                                                                            parameter.ParameterDescription.Name,
                                                                            null) ??
                                                ModelTranslations.ResolveText(
                                                                            Resources.TerminalResources.ResourceManager,
                                                                            Module.DescriptionName,
                                                                            parameter.ParameterDescription.Name,
                                                                            null) ??
                                                parameter.ParameterDescription.Name, 20);
        }
 
        /// <summary>
        /// Saves the changed value of a parameter and reloads the parameters.
        /// </summary>
        /// <param name="parameter">Parameter that was changed</param>
        /// <param name="value">New value of the parameter</param>
        internal virtual void SaveChangedParameter(IParameter parameter ,object value) {

            // Without a controller the new value is dropped silently.
            TerminalController controller = this.Controller;
            if(controller == null)
            {
                return;
            }

            try {

                // Only save the parameter if the value changed
                if(!Equals(value, parameter.Value)) {
                    // Save new parameter
                    IMachineObjectData modifiableObject = Module.CreateUpdateObject();
                    // The value is set on a fresh update object built from the module, looked up
                    // by the parameter's name, and not on the displayed parameter itself.
                    modifiableObject.SetValue(parameter.Name, value);
                    MachineServices.DataService.SaveMachineObject(modifiableObject);
                    controller.MachineServices.DataService.SaveMachineObject(modifiableObject);
                    // Reloading after the save lets derived screens refresh the list from the
                    // stored data.
                    LoadParameter();
                }

            } 
            catch(PalException ex) 
            {
                // On a save failure the error is logged, maintenance is stopped, and an error
                // dialog is shown. The displayed parameters are not reloaded.
                logger.ErrorException("Save changed parameter value(s) failed: ", ex);
                StopMaintenance();
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, TerminalResources.DialogTitle_EditParameter,
                                                ModelTranslations.FormatMessage(
                                                                                MessagesKeys.MessageSaveFailed));
            }
        }

        internal virtual void LoadParameter()
        {

        }

        /// <summary>
        /// Asks the data service for objects that fit the reference parameter's description and
        /// removes duplicates by ObjectName, keeping the first one met. If the query throws a
        /// PalException, the error is logged and the objects gathered so far are returned, which
        /// may be none. Dictionary order is not sorted, so the view sorts the result itself.
        /// </summary>
        internal virtual IEnumerable<MachineObjectReference> GetMatchingMachineObjects(Parameter<MachineObjectReference> parameter)
        {
            var foundObjects = new Dictionary<string, MachineObjectReference>();
            try
            {
                foreach (var match in this.MachineServices.DataService.GetMatchingObjects(this.Module.GetReference(), (ParameterDescription<MachineObjectReference>)parameter.Description))
                {
                    if (!foundObjects.ContainsKey(match.ObjectName))
                    {
                        foundObjects.Add(match.ObjectName, match);
                    }
                }
            }
            catch (PalException ex)
            {
                logger.ErrorException("Operation failed: ", ex);
            }
            return foundObjects.Values;
        }

        
        

        #region ParamEntry Functions

        /// <summary>
        /// Set the intern variables for the edit mode change and generates a help text to text variable.
        /// </summary>
        /// <param name="parameter">The parameter that is going to be changed.</param>
        /// <param name="isInEditMode">Is the value of a parameter in edit mode.</param>
        protected internal void ParamEditModeChanged(IParameter parameter, bool isInEditMode) 
        {

            // IsInEditMode is set before any help text is built, so the navigation actions are
            // blocked as soon as editing starts.
            this.IsInEditMode = isInEditMode;
            if(isInEditMode) 
            {

                if(parameter != null) 
                {
                    // Only double and int parameters get a range hint. For other types entering
                    // edit mode leaves helpText as it was, and it is emptied again when editing
                    // ends.
                    if(parameter.ParameterDescription.ValueType == typeof(double) || parameter.ParameterDescription.ValueType == typeof(int)) 
                    {
                        StringBuilder helpTextBuilder = new StringBuilder();

                        helpTextBuilder.Append(TerminalResources.HelpText_ValueRange);

                        // convert double with unit
                        if(parameter.ParameterDescription.ValueType == typeof(double) && parameter.ParameterDescription.HasUnit) 
                        {
                            string scaledMinString;
                            string unitString;

                            CustomControls.IValueFormatter format;
                            // Parameters flagged RelativePrecision use the relative formatter and
                            // all others use the absolute one. The view applies the same rule to
                            // its numeric rows, so the hint and the editor format alike.
                            if((parameter.ParameterDescription.Attributes & ParameterAttributes.RelativePrecision) == ParameterAttributes.RelativePrecision) 
                            {
                                format = new RelativePrecisionNumberFormatter();
                            } 
                            else 
                            {
                                format = new AbsolutePrecisionNumberFormatter();
                            }
                            // Formats MinValue against the full min..max range, the increment and
                            // the unit, and returns both the number text and the unit text. Range
                            // and increment come from the description through an invariant-culture
                            // conversion.
                            format.Format(Convert.ToDouble(parameter.ParameterDescription.MinValue, CultureInfo.InvariantCulture), Convert.ToDouble(parameter.ParameterDescription.MinValue, CultureInfo.InvariantCulture), Convert.ToDouble(parameter.ParameterDescription.MaxValue, CultureInfo.InvariantCulture), Convert.ToDouble(parameter.ParameterDescription.IncrementValue, CultureInfo.InvariantCulture), parameter.ParameterDescription.Unit, out scaledMinString, out unitString);
                            helpTextBuilder.Append(scaledMinString);
                            helpTextBuilder.Append(" ");
                            helpTextBuilder.Append(unitString);
                            // For a double with a unit the hint reads as the range prefix, then
                            // "min unit ... max unit".
                            helpTextBuilder.Append(" ... ");

                            string scaledMaxString;
                            // Formats MaxValue the same way and overwrites unitString with the
                            // unit chosen for the maximum, so each end of the range shows its own
                            // unit.
                            format.Format(Convert.ToDouble(parameter.ParameterDescription.MaxValue, CultureInfo.InvariantCulture), 
                                Convert.ToDouble(parameter.ParameterDescription.MinValue, CultureInfo.InvariantCulture), Convert.ToDouble(parameter.ParameterDescription.MaxValue, CultureInfo.InvariantCulture), 
                                Convert.ToDouble(parameter.ParameterDescription.IncrementValue, CultureInfo.InvariantCulture), 
                                parameter.ParameterDescription.Unit, out scaledMaxString, out unitString);
                            helpTextBuilder.Append(scaledMaxString);
                            helpTextBuilder.Append(" ");
                            helpTextBuilder.Append(unitString);

                        } 
                        else //convert int or double without unit
                        {
                            // This branch covers int values and double values without a unit. The
                            // unit is passed in but its text is never appended, so the hint reads
                            // as the range prefix, then "min ... max".
                            string scaledMinString;
                            string unitString;
                            var format = new NumberFormatter();
                            format.Format(Convert.ToDouble(parameter.ParameterDescription.MinValue, CultureInfo.InvariantCulture),
                                Convert.ToDouble(parameter.ParameterDescription.MinValue, CultureInfo.InvariantCulture),
                                Convert.ToDouble(parameter.ParameterDescription.MaxValue, CultureInfo.InvariantCulture), 
                                Convert.ToDouble(parameter.ParameterDescription.IncrementValue, CultureInfo.InvariantCulture), parameter.ParameterDescription.Unit,
                                out scaledMinString, out unitString);
                            helpTextBuilder.Append(scaledMinString);
                            helpTextBuilder.Append(" ... ");
                            
                            string scaledMaxString;
                            format.Format(Convert.ToDouble(parameter.ParameterDescription.MaxValue, CultureInfo.InvariantCulture), Convert.ToDouble(parameter.ParameterDescription.MinValue), Convert.ToDouble(parameter.ParameterDescription.MaxValue), Convert.ToDouble(parameter.ParameterDescription.IncrementValue), parameter.ParameterDescription.Unit, out scaledMaxString, out unitString);
                            helpTextBuilder.Append(scaledMaxString);
                        }
                        this.helpText = helpTextBuilder.ToString();
                    }
                }
            } 
            else 
            {
                this.helpText = string.Empty;
            }
            // Raised on every call, both entering and leaving edit mode, so the view's help label
            // always matches helpText.
            this.OnPropertyChanged(SetupPalModulesScreenModel.HelpTextChanged);
        }
        
        #endregion ParamEntry Functions

        /// <summary>
        /// Set the current page as the last page of the wizard
        /// UserAction 'next' is set as close flow (width label and function
        /// </summary> 
        public void SetAsLastPage() 
        {
            // Replaces the Next action with one that closes the workflow instead of moving
            // forward. It keeps the same name, text and executability rule.
            this.ActivateNextScreenUserAction = new GenericUserAction
            {
                Name = "Next",
                Text = TerminalResources.MenuItem_NextStep,
                ActionMethod = this.ExecuteCloseWorkflow,
                IsAvailableMethod = () => true,
                IsExecutableMethod =
                    () => IsMachineIdleOrWaiting() && !this.IsUtilityActivityRunning && !this.IsInEditMode,
            };
        }

        public virtual void ExecuteCloseWorkflow() {

            TerminalController controller = this.Controller;
            if(controller == null) {
                return;
            }

            // Closes the workflow with a task status marked as closed, passing false as the second
            // argument.
            controller.CloseWorkflow(new TaskListScreenModel.TaskStatus { IsClosed = true }, false);
        }

        /// <summary>
        /// Steps back one screen. Without a controller it does nothing.
        /// </summary>
        protected override void ExecutePreviousPage()
        {
            TerminalController controller = this.Controller;
            if(controller == null)
            {
                return;
            }

            controller.ActivatePreviousScreen();
        }
    }
}
