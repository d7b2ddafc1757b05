/*
 * Shows and edits the NeedleGuideType, SyringeType, NeedleType and AdapterType parameters of a
 * robot-arm tool whose values are kept in the tool eeprom. On activation it records whether eeprom
 * access was on, turns it on if needed and reloads the tool. It then keeps only the parameters the
 * tool has, each with a deduplicated list of allowed values. On deactivation access is turned off
 * again only if it was off before. SaveChangedParameter writes one changed value through an update
 * copy and then reloads the tool. The Next action either closes the workflow on the last page or
 * moves on through the base class. Cancel, back and home are limited while a utility activity or
 * message box is active.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Model for setting tool parameters.
    /// </summary>
	public class SetToolParameterScreenModel : ConfigureToolParameterScreenModelBase
	{
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(SetToolParameterScreenModel).FullName);

		/// <summary>
		/// Flag of this model definition.
		/// </summary>
		public const string ToolParametersChanged = "ToolParameters";

        /// <summary>
        /// Property help text of the this model definition.
        /// </summary>
        public const string HelpTextChanged = "HelpText";

        /// <summary>
        /// Null when the loaded tool has no parameter of this name; all four parameter fields are
        /// cleared at the start of every load.
        /// </summary>
        private IParameter needleGuideTypeParameter;

        private IParameter syringeTypeParameter;

        private IParameter needleTypeParameter;

        private IParameter adapterTypeParameter;

		private string statusText;

        /// <summary>
        /// Stores the initial tool eeprom access status.
        /// </summary>        
        private bool isToolEepromAccessEnabled;
        
        /// <summary>
        /// Decides both the text of the Next action and whether ExecuteNextPage closes the workflow
        /// or goes on to the next page.
        /// </summary>
        private readonly bool isLastPage;

        /// <summary>
        /// Each list stays null until LoadToolParameter finds the matching parameter. The matching
        /// sorted property must not be read while it is null, because the query is built over the
        /// field directly.
        /// </summary>
        private IList<MachineObjectReference> syringeTypes;
        private IList<MachineObjectReference> needleTypes;
        private IList<MachineObjectReference> adapterTypes;


	    /// <summary>
	    /// Constructor.
	    /// </summary>
	    /// <param name="workflowBase">The application workflow base.</param>
        /// <param name="statusText">The status text.</param>
	    /// <param name="tool">The tool.</param>
        /// /// <param name="isLastPage">The view is last page.</param>
		public SetToolParameterScreenModel(ApplicationWorkflowBase workflowBase, string statusText, IMachineObjectData tool, bool isLastPage)
        : base(workflowBase, tool)
	    {
		    // The base constructor has already run with the tool when this check throws.
		    if(statusText == null)
			    throw new ArgumentNullException("statusText");
            this.isLastPage = isLastPage;
            this.statusText = statusText;

            // On the last page the action reads OK; otherwise it reads as next step. It can run
            // only when the machine is idle or waiting and no utility activity or edit is in
            // progress.
            ActivateNextScreenUserAction = new GenericUserAction
            {
                Name = "Next",
                Text = isLastPage ? TerminalResources.MenuItem_Ok : TerminalResources.MenuItem_NextStep,
                ActionMethod = ExecuteNextPage,
                IsAvailableMethod = () => true,
                IsExecutableMethod = () => IsMachineIdleOrWaiting() && !IsUtilityActivityRunning && !IsInEditMode
            };
        }


        /// <inheritdoc/>
        public override string TitleDescription
        {
            get { return TerminalResources.TitleDescription_SetToolParameters + RobotArmSuffix; }
        }

        /// <inheritdoc/>
        public string HelpText
        {
            // Help text is shown only for tools that have a needle guide type parameter; otherwise
            // it is null.
            get { return NeedleGuideTypeParameter == null ? null : TerminalResources.HelpText_NeedleGuideType; }            
        }


        /// <summary>
        /// Save the new changed tool parameter value into tool eeprom.
        /// </summary>
        public void SaveChangedParameter(string parameterName, object value)
        {
            // With no controller the change is dropped silently.
            TerminalController controller = Controller;
            if (controller == null)
                return;

            IParameter parameter = Tool.GetParameter(parameterName);
            // An unknown parameter name throws, so callers must pass a name the current Tool has.
            if (parameter == null)
                throw new ArgumentException("The specified parameter name: " + parameterName + " is invalid.");

            // The static Equals also handles nulls; when the value is unchanged, nothing is saved
            // or reloaded.
            if (!Equals(value, parameter.Value))
            {
                //save the value of specific tool's parameter into eeprom
                try
                {
                    // The change is written to an update copy of the tool, and only that copy is
                    // saved; the displayed Tool is refreshed afterwards by LoadToolParameter.
                    IMachineObjectData toolCopy = Tool.CreateUpdateObject();
                    toolCopy.SetValue(parameterName, value);

                    controller.MachineServices.DataService.SaveMachineObject(toolCopy);
                }
                catch (PalException ex)
                {
                    logger.ErrorException("Changed tool parameter could not be saved.", ex);
                    controller.TerminalShell.ShowErrorDialog(controller.DefaultDialogTitle,
                                                             ModelTranslations.FormatMessage(
                                                                 MessagesKeys.MessageSaveFailed, new object[0]));
                    // After a failed save the workflow is closed only if cancellation was
                    // requested. Otherwise control falls through to the reload, so the screen goes
                    // back to the values still held by the tool.
                    if (CancellationToken.IsCancellationRequested)
                    {
                        CleanupAndCloseWorkflowAsync(true);
                        return;
                    }
                }
                    
                // to get the changed tool parameter from the xc
                LoadToolParameter();
            }
        }

        /// <inheritdoc/>
        public override void ExecuteNextPage()
        {
            // On the last page the workflow closes with a closed task status instead of moving on
            // to another page.
            if (isLastPage)
            {
                Controller.CloseWorkflow(new TaskListScreenModel.TaskStatus{IsClosed = true}, false);
                return;
            }
            base.ExecuteNextPage();
        }

	    /// <inheritdoc/>
        public override void HandleBothFunctionButtonsPressed()
        {
	        //ignore user busy task for now
        }

        /// <summary>
        /// When a utility activity or message box is active, only the screen token is cancelled.
        /// Otherwise any edit in progress is cancelled, and the workflow closes in either case.
        /// </summary>
        public override void HandleCancelEditingRequested()
        {
            TerminalController terminalController = Controller;
            if (terminalController == null)
                return;
            // only from utility activities and message boxes
            if (IsUtilityActivityRunning || terminalController.TerminalShell.IsShowingMessage)
            {
                // This token source comes from HandleScreenCreated, where it was linked to the
                // controller's token.
                CancellationToken.Source.Cancel();
            }
            else
            {
                if (IsInEditMode)
                {
                    OnPropertyChanged(ParameterEditCancelled);
                }
                CleanupAndCloseWorkflowAsync(true);            
            }
        }

        /// <inheritdoc/>
        public override void HandleBackButtonPressed()
        {
            // Unlike cancel, back never closes the workflow while an edit is open; it only ends
            // the edit, and a second press closes the screen.
            TerminalController terminalController = Controller;
            if (terminalController == null)
                return;
            // ignore back button pressed during busy task
            if (IsUtilityActivityRunning || terminalController.TerminalShell.IsShowingMessage)
            {
                return;
            }
            if (IsInEditMode)
            {
                OnPropertyChanged(ParameterEditCancelled);
            }
            else
            {
                CleanupAndCloseWorkflowAsync(true); 
            }
        }

        /// <inheritdoc/>
        public override void HandleHomeButtonPressed()
        {
            // Same rules as back, except that outside edit mode the arm is moved home and the home
            // screen is shown instead of closing.
            TerminalController terminalController = Controller;
            if (terminalController == null)
                return;
            // ignore home button pressed during busy task
            if (IsUtilityActivityRunning || terminalController.TerminalShell.IsShowingMessage)
            {
                return;
            }
            if (IsInEditMode)
            {
                OnPropertyChanged(ParameterEditCancelled);
            }
            else
            {
                RunMoveToHomeAndShowHomeScreenAsync();       
            }
        }

        /// <inheritdoc/>
		public override string StatusText 
		{
			get { return statusText; }
		}

		/// <summary>
		/// Gets the next page user action
		/// </summary>
		public IUserAction ActivateNextScreenUserAction { get; private set; }

        /// <inheritdoc/>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
            TerminalController controller = Controller;
            if (controller != null)
            {
                // Eeprom access is turned off only if it was off when the screen was activated and
                // is on now, which restores the state found at activation.
                if (!isToolEepromAccessEnabled && IsToolEepromAccessEnabled)
                {
                    // disable the tool eeprom if it is disable
                    MachineObjectReference robotArm = RobotArmModel.GetRobotArm().GetReference();
                    controller.MachineServices.ControlService.DisableToolEepromAccess(robotArm);
                }
            }
        }

        /// <inheritdoc />
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            TerminalController controller = Controller;
            if (null != controller)
            {
                // Because the token is linked to the controller's token, a cancel requested on the
                // controller also shows up on this screen's token.
                CancellationToken = CancellationTokenSource.CreateLinkedTokenSource(controller.CancellationToken).Token;
            }
        }

        /// <inheritdoc />
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
        }

        /// <inheritdoc/>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            TerminalController controller = Controller;
            if (controller != null)
            {
                InfoText = TerminalResources.InfoText_EditParameters;

                // The access state must be recorded before it is enabled below; otherwise
                // deactivation could not tell whether to turn it off again.
                isToolEepromAccessEnabled = IsToolEepromAccessEnabled;

                // enable eeprom access if it is disable and load the tool parameter from eeprom
                if (!isToolEepromAccessEnabled)
                {
                    MachineObjectReference robotArm = RobotArmModel.GetRobotArm().GetReference();
                    // The parameters are read from the eeprom, so access has to be on before
                    // LoadToolParameter runs.
                    controller.MachineServices.ControlService.EnableToolEepromAccess(robotArm);
                }

                DefaultUserAction = ActivateNextScreenUserAction;
                // Editing is enabled only after the parameters have been loaded, and the title and
                // help text are refreshed afterwards so they reflect the loaded tool.
                LoadToolParameter();
                // setting tool parameters could be changed
                CanBeEdited = true;

                OnPropertyChanged(TitleChanged);
                OnPropertyChanged(HelpTextChanged);
            }
        }

        /// <summary>
        /// Gets whether the tool eeprom access is enabled.
        /// </summary>
        private bool IsToolEepromAccessEnabled
        {
            get
            {
                // Queries the control service on each read rather than caching, and reports false
                // when there is no controller.
                TerminalController controller = Controller;
                if (controller != null)
                {
                    MachineObjectReference robotArm = RobotArmModel.GetRobotArm().GetReference();
                    return controller.MachineServices.ControlService.IsToolEepromAccessEnabled(robotArm);
                }
                return false;
            }
        }

        /// <summary>
        /// Loads and displays the tool parameters.
        /// </summary>
        private void LoadToolParameter()
        {
            TerminalController controller = Controller;
            if (controller == null)
                return;

            // The fields are reset first so that a parameter missing from the refreshed tool does
            // not keep showing its old value.
            needleGuideTypeParameter = null;
            syringeTypeParameter = null;
            needleTypeParameter = null;
            adapterTypeParameter = null;

            if (Tool != null)
            {
                // The tool is fetched again with its refinement fragment; if the fetch returns
                // null, Tool becomes null and all four parameters stay null.
                Tool = controller.MachineServices.DataService.GetMachineObject(Tool.GetReference(),
                                                                               ParameterFragment.Refinement);
                if (Tool != null)
                {
                    // Names are matched exactly and case-sensitively, and GetParameter is called
                    // only after the name is known to exist.
                    if (Tool.Parameters.Any(p => p.Name.Equals("NeedleGuideType")))
                    {
                        needleGuideTypeParameter = Tool.GetParameter("NeedleGuideType");
                    }

                    if (Tool.Parameters.Any(p => p.Name.Equals("SyringeType")))
                    {
                        syringeTypeParameter = Tool.GetParameter("SyringeType");
                        // The value list is rebuilt only when the parameter is present; otherwise
                        // the list from an earlier load stays as it was.
                        GetSyringeTypes();
                    }

                    if (Tool.Parameters.Any(p => p.Name.Equals("NeedleType")))
                    {
                        needleTypeParameter = Tool.GetParameter("NeedleType");
                        GetNeedleTypes();
                    }

                    if (Tool.Parameters.Any(p => p.Name.Equals("AdapterType")))
                    {
                        adapterTypeParameter = Tool.GetParameter("AdapterType");
                        GetAdapterTypes();
                    }
                }
            }

            // Raised whenever a controller exists, even if no tool or no parameters were found, so
            // the view always redraws after a load.
            OnPropertyChanged(ToolParametersChanged);
        }

        /// <summary>
        /// Fetches the objects that match the syringe type parameter's description and keeps one
        /// per ObjectName. For example, A, B and a second A give A and B, keeping the first A.
        /// </summary>
        private void GetSyringeTypes()
        {
            var list = new Dictionary<string, MachineObjectReference>();
            try
            {
                    // The parameter must be a Parameter<MachineObjectReference>, since the cast is
                    // outside the catch. Only PalException is caught here.
                    foreach (var val in MachineServices.DataService.GetMatchingObjects(Tool.GetReference(), ((Parameter<MachineObjectReference>)SyringeTypeParameter).Description))
                    {
                        if (!list.ContainsKey(val.ObjectName))
                        {
                            list.Add(val.ObjectName, val);
                        }
                    }

                // Dictionary order is not relied on; SyringeTypes sorts the values by name.
                syringeTypes = new List<MachineObjectReference>(list.Values);

            }
            catch (PalException ex)
            {
                // On failure the error is logged and the previous list is kept, which is null if
                // none was loaded yet.
                logger.ErrorException("Operation failed: ", ex);
            }
        }
        /// <summary>
        /// Same deduplication and error handling as GetSyringeTypes, applied to the needle type
        /// parameter.
        /// </summary>
        private void GetNeedleTypes()
        {
            var list = new Dictionary<string, MachineObjectReference>();
            try
            {
                foreach (var val in MachineServices.DataService.GetMatchingObjects(Tool.GetReference(), ((Parameter<MachineObjectReference>)NeedleTypeParameter).Description))
                {
                    if (!list.ContainsKey(val.ObjectName))
                    {
                        list.Add(val.ObjectName, val);
                    }
                }

                needleTypes = new List<MachineObjectReference>(list.Values);

            }
            catch (PalException ex)
            {
                logger.ErrorException("Operation failed: ", ex);
            }
        }
        /// <summary>
        /// Same deduplication and error handling as GetSyringeTypes, applied to the adapter type
        /// parameter.
        /// </summary>
        private void GetAdapterTypes()
        {
            var list = new Dictionary<string, MachineObjectReference>();
            try
            {
                foreach (var val in MachineServices.DataService.GetMatchingObjects(Tool.GetReference(), ((Parameter<MachineObjectReference>)AdapterTypeParameter).Description))
                {
                    if (!list.ContainsKey(val.ObjectName))
                    {
                        list.Add(val.ObjectName, val);
                    }
                }

                adapterTypes = new List<MachineObjectReference>(list.Values);

            }
            catch (PalException ex)
            {
                logger.ErrorException("Operation failed: ", ex);
            }
        }

        /// <summary>
        /// Gets needle guide type field name in Tool.
        /// </summary>
        public string NeedleGuideTypeFieldName
        {
            get
            {
                // Looks up a localized label by the tool's DescriptionName and the parameter name,
                // falls back to the raw name if none is found, and gives an empty string when the
                // parameter is absent.
                return needleGuideTypeParameter != null ? (ModelTranslations.ResolveText(Resources.CoreMachineObjectResources.ResourceManager, Tool.DescriptionName, needleGuideTypeParameter.ParameterDescription.Name) ?? needleGuideTypeParameter.ParameterDescription.Name) : string.Empty;
            }
        }

        /// <summary>
        /// Gets the needle guide type parameter.
        /// </summary>
        public IParameter NeedleGuideTypeParameter
        {
            get 
            { 
                return needleGuideTypeParameter;
            }
        }

        /// <summary>
        /// Same lookup and fallback as NeedleGuideTypeFieldName, for the syringe type parameter.
        /// </summary>
        public string SyringeTypeFieldName
        {
            get
            {
                return syringeTypeParameter != null ? (ModelTranslations.ResolveText(Resources.CoreMachineObjectResources.ResourceManager, Tool.DescriptionName, syringeTypeParameter.ParameterDescription.Name) ?? syringeTypeParameter.ParameterDescription.Name) : string.Empty;
            }
        }

        /// <summary>
        /// Gets the syringe type parameter.
        /// </summary>
        public IParameter SyringeTypeParameter
        {
            get
            {
                return syringeTypeParameter;
            }
        }
        public IEnumerable<MachineObjectReference> SyringeTypes
        {
            get
            {
                // The query captures the list held in the field at the time of the call; a later
                // reload that replaces the field is not reflected in an enumerable already
                // returned.
                return from x in syringeTypes orderby x.ObjectName select x;
            }
        }

        /// <summary>
        /// Same lookup and fallback as NeedleGuideTypeFieldName, for the needle type parameter.
        /// </summary>
        public string NeedleTypeFieldName
        {
            get
            {
                return needleTypeParameter != null ? (ModelTranslations.ResolveText(Resources.CoreMachineObjectResources.ResourceManager, Tool.DescriptionName, needleTypeParameter.ParameterDescription.Name) ?? needleTypeParameter.ParameterDescription.Name) : string.Empty;
            }
        }

        /// <summary>
        /// Gets NeedleType parameter.
        /// </summary>
        public IParameter NeedleTypeParameter
        {
            get
            {
                return needleTypeParameter;
            }
        }
        public IEnumerable<MachineObjectReference> NeedleTypes
        {
            get
            {
                // Sorted by ObjectName on each enumeration; like SyringeTypes, it is bound to the
                // list present when the property was read.
                return from x in needleTypes orderby x.ObjectName select x;
            }
        }

        /// <summary>
        /// Same lookup and fallback as NeedleGuideTypeFieldName, for the adapter type parameter.
        /// </summary>
        public string AdapterTypeFieldName
        {
            get
            {
                return adapterTypeParameter != null ? (ModelTranslations.ResolveText(Resources.CoreMachineObjectResources.ResourceManager, Tool.DescriptionName, adapterTypeParameter.ParameterDescription.Name) ?? adapterTypeParameter.ParameterDescription.Name) : string.Empty;
            }
        }

        /// <summary>
        /// Gets the adapter type parameter.
        /// </summary>
        public IParameter AdapterTypeParameter
        {
            get
            {
                return adapterTypeParameter;
            }
        }
        public IEnumerable<MachineObjectReference> AdapterTypes
        {
            get
            {
                // Sorted by ObjectName on each enumeration; like SyringeTypes, it is bound to the
                // list present when the property was read.
                return from x in adapterTypes orderby x.ObjectName select x;
            }
        }
	}
}
