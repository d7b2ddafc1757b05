/*
 * Edits the parameters of one stored method and writes them back to script storage. The
 * constructor keeps the MethodDescription, a copy of the parameters adjusted before the screen
 * opened, and a single save action. Showing the screen sets the description as the parameter
 * container. Activation reports the adjusted parameters once and sets the help text to the script
 * version. SaveChangedParameter writes each edit into the description and marks it dirty, and
 * SaveChangedMethod persists only while dirty. The back button asks before saving, while the home
 * button saves without asking.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution;

using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.Scheduler.JobExecution;
using System.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    internal class MethodParameterScreenModel : ParameterEditScreenModelBase
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(MethodParameterScreenModel).FullName);

        private readonly MethodDescription methodDescription;
        /// <summary>
        /// Set to null once activation has reported it, so the report dialog appears at most once
        /// per model.
        /// </summary>
        private List<IParameterDescription> adjustedParameters;
        private bool isInEditMode;

        public MethodParameterScreenModel(MethodDescription methodDescription,
                                        IEnumerable<IParameterDescription> adjustedParameters)
            : base(methodDescription)
        {
            this.methodDescription = methodDescription;
            // ToList copies the sequence; a null argument throws ArgumentNullException here.
            this.adjustedParameters = adjustedParameters.ToList();
            // The same action instance is returned by both UserActions and DefaultUserAction.
            saveMethodUserAction = new SaveMethodUserAction(this, new string[0]);
        }

        #region Public Properties

        /// <summary>
        /// The robot of the job as host object.
        /// </summary>
        public MachineObjectReference RobotResource { get; set; }


        #endregion

        #region ParameterEditScreenModelBase overrides

        protected internal override ResourceManager GetLocalizationResources()
        {
            return TerminalResources.ResourceManager;
        }

        /// <summary>
        /// Taken from the script description's name, not from the method's own name.
        /// </summary>
        protected internal override string ResourcePrefix
        {
            get
            {
                return this.methodDescription.ScriptDescription.Name;
            }
        }


        #endregion

        #region RequestBase Implementation

        IUserAction saveMethodUserAction;
        public override IEnumerable<IUserAction> UserActions
        {
            get
            {
                // A new one-element list is built on each read; the action inside is shared.
                return new List<IUserAction> { saveMethodUserAction };
            }
        }

        /// <summary>
        /// Gets the default user action, which saves the method.
        /// </summary>
        public override IUserAction DefaultUserAction { get { return saveMethodUserAction; } }

        #endregion

        #region Job Parameter Actions

        public IEnumerable<MethodParameterCategoryGroup> MethodParameterCategoryGroups
        {
            get
            {
                return methodDescription.MethodCategoryGroups;
            }
        }

      
        #endregion

        /// <summary>
        /// Gathers machine objects for every non-null class entry in the parameter's enum values,
        /// keyed by object name, so an object returned for two classes appears once with its first
        /// reference. An exception from the data service stops the gathering, but whatever was
        /// collected so far is still returned.
        /// </summary>
        public override IEnumerable<MachineObjectReference> GetMatchingMachineObjects(Parameter<MachineObjectReference> parameter)
        {
            Dictionary<string, MachineObjectReference> matchingResources = new Dictionary<string, MachineObjectReference>();

            var palMachineServices = this.MachineServices;
            // Without machine services the empty collection is returned.
            if (palMachineServices == null)
            {
                return matchingResources.Values;
            }

            //collect all machine object references that correspond to the class of the enum
            try
            {
                foreach (var item in parameter.Description.EnumValues.EnumValues)
                {
                    if (item != null)
                    {
                        foreach (var machineObject in palMachineServices.DataService.GetMachineObjectsReferences(item))
                        {
                            // On a duplicate object name the first reference found is kept.
                            if (!matchingResources.ContainsKey(machineObject.ObjectName))
                            {
                                matchingResources.Add(machineObject.ObjectName, machineObject);
                            }
                        }                                         
                    }
                }
            }
            catch (PalOperationFailedException operationFailedException)
            {
                // Both failure kinds are only logged; the caller receives the partial result.
                logger.Error(CultureInfo.InvariantCulture, "Operation failed: " + operationFailedException.Message);
            }
            catch (PalResourceNotAvailableException resourceNotAvailableException)
            {
                logger.Error(CultureInfo.InvariantCulture, "Can not access machine resoures: " + resourceNotAvailableException.Message);
            }
            return matchingResources.Values;
        }

        /// <summary>
        /// Returns the status text.
        /// </summary>        
        public override String StatusText
        {
            get { return string.Format(Resources.TerminalResources.StatusText_EditMethod, methodDescription.Name); }
        }

        /// <summary>
        /// Set by SaveChangedParameter and cleared only after a successful SaveMethod; it decides
        /// whether back asks and whether SaveChangedMethod writes anything.
        /// </summary>
        private bool isDirty;

        public override void SaveChangedParameter(string parameterName, object value)
        {
            // The value goes straight into methodDescription; leaving through back without saving
            // does not reset isDirty or revert the value in this object.
            methodDescription.SetValue(parameterName, value);
            isDirty = true;
            OnPropertyChanged(ParametersChanged);
        }

        #region ScreenModelBase implementation
        /// <summary>
        /// Handles the Screen Shown Event.
        /// </summary>
        /// <param name="sender">Sender of this event.</param>
        /// <param name="e">Event arguments.</param>
        protected override void HandleScreenShown(object sender, System.EventArgs e)
        {
            // The container is assigned before the notification so the view reads this description
            // when it rebuilds.
            this.ParameterContainer = this.methodDescription;
            OnPropertyChanged(ParametersChanged);
        }

        /// <summary>
        /// Handles the Screen Activated Event.
        /// </summary>
        /// <param name="sender">Sender of this event.</param>
        /// <param name="e">Event arguments.</param>
        protected override void HandleScreenActivated(object sender, System.EventArgs e)
        {
            var terminalController = this.Controller;
            if (terminalController == null )
            {
                return;
            }

            // Names are joined with ", ", so three adjusted parameters a, b and c are shown as "a,
            // b, c".
            if (adjustedParameters != null && adjustedParameters.Count>0)
            {
                //adjusted some parameters just notify the operator
                StringBuilder paramNameSb = new StringBuilder();
                for (int i = 0; i < adjustedParameters.Count; i++)
                {
                    // Null is passed as the resource manager because the override below ignores it
                    // and returns DisplayName.
                    paramNameSb.Append(GetParameterDisplayName(null, adjustedParameters.ElementAt(i)));
                    if (i < adjustedParameters.Count - 1)
                    {
                        paramNameSb.Append(", ");
                    }
                }
              
                ScreenHelper.ShowInfoDialog(terminalController.TerminalShell,
                                                    terminalController.DefaultDialogTitle,
                                                    string.Format(Resources.TerminalResources.DialogText_InvalidParameters, paramNameSb.ToString()));
                // Clearing the list means later activations skip this dialog.
                adjustedParameters = null;
            }

            // A newline is prepended to the format string before the script version is inserted.
            HelpText = String.Format("\n" + Resources.TerminalResources.InfoText_ScriptVersion ,
                                                                            methodDescription.ScriptDescription.ScriptVersion);
        }

        /// <summary>
        /// Handles the Screen Deactivated Event.
        /// </summary>
        /// <param name="sender">Sender of this event.</param>
        /// <param name="e">Event arguments.</param>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the Screen Created Event.
        /// </summary>
        /// <param name="sender">Sender of this event.</param>
        /// <param name="e">Event arguments.</param>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            // The base handler runs first, then the view is told to rebuild its parameters.
            base.HandleScreenCreated(sender, e);
            OnPropertyChanged(ParametersChanged);
        }
       
        #endregion

        #region Message Handling/Navigation

        /// <summary>
        /// Occurs when the user presses the back button.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            var terminalController = this.Controller;
            if (this.Controller == null)
            {
                return;
            }

            // While a parameter is being edited, back cancels that edit instead of leaving the
            // screen.
            if (IsInEditMode)
            {
                HandleCancelEditingRequested();
            }
            else
            {
                // The dialog appears only when something changed; Yes saves, any other answer
                // leaves without saving, and the base back handling runs in both cases.
                if (isDirty && ScreenHelper.ShowConfirmationDialog(terminalController.TerminalShell,
                                                          terminalController.DefaultDialogTitle,
                                                          Resources.TerminalResources.DialogText_SaveChanges, false).Action == MessageAction.Yes.Action)
                {
                    SaveChangedMethod();
                }

                base.HandleBackButtonPressed();
            }
        }   
        
        /// <summary>
        /// Occurs when the user presses the home button.
        /// </summary>
        public override void HandleHomeButtonPressed()
        {
            if (IsInEditMode)
            {
                HandleCancelEditingRequested();
            }
            else
            {
                // Home saves without asking; SaveChangedMethod itself does nothing unless dirty,
                // and on a failed save the error dialog is shown and home navigation still
                // follows.
                SaveChangedMethod();
                base.HandleHomeButtonPressed();
            }
        }

        /// <summary>
        /// Occurs when the the user presses and holds the back and the home button.
        /// </summary>
        public override void HandleBothFunctionButtonsPressed()
        {
            // Pressing both buttons is ignored while a parameter is being edited.
            if (!IsInEditMode)
            {
                base.HandleBothFunctionButtonsPressed();
            }
        }

        /// <summary>
        /// Occurs when the user has requested to cancel editing a parameter.
        /// </summary>
        public override void HandleCancelEditingRequested()
        {
            // Outside edit mode the request is ignored.
            if (IsInEditMode)
            {
                OnPropertyChanged(ParameterEditCancelled);
            }
        }

        #endregion

        #region Helpers
        /// <summary>
        /// Builds the edit help: the category group line, then for bounded parameters the range
        /// text with "min ... max", then a blank line and the script version.
        /// </summary>
        protected override string paramEditHelpText(IParameter parameter)
        {
          
            var helpText = new StringBuilder();
            var methodGroup=GetMethodCategoryGroup(parameter.ParameterDescription.Name);

            if (methodGroup != null)
            {
                helpText.AppendLine(methodGroup);
            }

            if (parameter.ParameterDescription.HasBounds)
            {
                helpText.Append(Resources.TerminalResources.HelpText_ValueRange);
                string v, u;
                // Doubles with a unit use a relative-precision formatter when that attribute flag
                // is set, otherwise the absolute one; the formatter returns the number and unit
                // text separately through v and u.
                if (parameter.ParameterDescription.ValueType == typeof(double) && parameter.ParameterDescription.HasUnit)
                {
                    IValueFormatter formatter;
                    if ((parameter.ParameterDescription.Attributes & ParameterAttributes.RelativePrecision) == ParameterAttributes.RelativePrecision)
                    {
                        formatter = new RelativePrecisionNumberFormatter();
                    }
                    else
                    {
                        formatter = new AbsolutePrecisionFixUnitFixPrecisionNumberFormatter();
                    }
                    // Only the first argument differs between the two Format calls: MinValue here
                    // and MaxValue below, while min, max, increment and unit stay the same.
                    formatter.Format((Convert.ToDouble(parameter.ParameterDescription.MinValue, CultureInfo.InvariantCulture)), (Convert.ToDouble(parameter.ParameterDescription.MinValue, CultureInfo.InvariantCulture)), (Convert.ToDouble(parameter.ParameterDescription.MaxValue, CultureInfo.InvariantCulture)), (Convert.ToDouble(parameter.ParameterDescription.IncrementValue, CultureInfo.InvariantCulture)), parameter.ParameterDescription.Unit, out v, out u);

                    helpText.Append(v); helpText.Append(" "); helpText.Append(u);
                    helpText.Append(" ... ");

                    formatter.Format((Convert.ToDouble(parameter.ParameterDescription.MaxValue, CultureInfo.InvariantCulture)), Convert.ToDouble(parameter.ParameterDescription.MinValue, CultureInfo.InvariantCulture), Convert.ToDouble(parameter.ParameterDescription.MaxValue, CultureInfo.InvariantCulture), Convert.ToDouble(parameter.ParameterDescription.IncrementValue, CultureInfo.InvariantCulture), parameter.ParameterDescription.Unit, out v, out u);
                    helpText.Append(v); helpText.Append(" "); helpText.Append(u);

                }
                else
                {
                    // All other bounded parameters use NumberFormatter and append only the number,
                    // never the unit text u.
                    NumberFormatter nf = new NumberFormatter();
                    nf.Format(Convert.ToDouble(parameter.ParameterDescription.MinValue, CultureInfo.InvariantCulture), Convert.ToDouble(parameter.ParameterDescription.MinValue, CultureInfo.InvariantCulture), Convert.ToDouble(parameter.ParameterDescription.MaxValue, CultureInfo.InvariantCulture), Convert.ToDouble(parameter.ParameterDescription.IncrementValue, CultureInfo.InvariantCulture), parameter.ParameterDescription.Unit, out v, out u);
                    helpText.Append(v);
                    helpText.Append(" ... ");
                    nf.Format(Convert.ToDouble(parameter.ParameterDescription.MaxValue, CultureInfo.InvariantCulture), Convert.ToDouble(parameter.ParameterDescription.MinValue), Convert.ToDouble(parameter.ParameterDescription.MaxValue), Convert.ToDouble(parameter.ParameterDescription.IncrementValue), parameter.ParameterDescription.Unit, out v, out u);
                    helpText.Append(v);
                }
            }

            // Two line breaks end the range line and leave a blank line before the version text.
            helpText = helpText.AppendLine();
            helpText = helpText.AppendLine();

            helpText = helpText.AppendLine(string.Format(Resources.TerminalResources.InstructionText_ScriptVersion,
                                                                        methodDescription.ScriptDescription.ScriptVersion));

            return helpText.ToString();
        }


        /// <summary>
        /// The resource manager is ignored, so callers may pass null.
        /// </summary>
        protected override string GetParameterDisplayName(System.Resources.ResourceManager resourceManager, IParameterDescription parameterDescription)
        {
            return parameterDescription.DisplayName;
        }

        /// <summary>
        /// Persists methodDescription only when a controller exists and something changed; a
        /// PalException is logged and shown to the operator, and isDirty stays true so a later call
        /// tries again.
        /// </summary>
        internal void SaveChangedMethod()
        {           
            var terminalController = this.Controller;
            if (terminalController == null)
            {
                return;
            }

            if (isDirty)
            {
                try
                {
                    terminalController.MachineServices.ScriptStorageService.SaveMethod(methodDescription);
                    isDirty = false;
                }
                catch (PalException ex)
                {
                    logger.Debug("SaveMethod(..) caused an error. \nMessage: {0} \n{1}", ex.Message, ex.StackTrace);
                    // display the error to the user
                    ScreenHelper.ShowErrorDialog(Controller.TerminalShell,
                                                 TerminalResources.DialogTitle_Error,
                                                 ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed, new object[0]));
                }
            }
        }

        /// <summary>
        /// Same layout as the edit help text but without the value range.
        /// </summary>
        protected override string GetParameterHelpText(System.Resources.ResourceManager resourceManager, IParameterDescription parameterDescription)
        {
            var helpText = new StringBuilder();
            var methodGroup = GetMethodCategoryGroup(parameterDescription.Name);

            if (methodGroup != null)
            {
                helpText.AppendLine(methodGroup);
            }

            helpText.AppendLine();
            helpText.AppendLine();


            helpText.AppendLine(string.Format(Resources.TerminalResources.InstructionText_ScriptVersion,
                                                                        methodDescription.ScriptDescription.ScriptVersion));

            return helpText.ToString();
        }

        /// <summary>
        /// Returns the formatted group label for the first group containing an item whose
        /// PropertyName equals parameterName; when none matches it returns string.Empty, not null,
        /// so callers append an empty line.
        /// </summary>
        private string GetMethodCategoryGroup(string parameterName)
        {
            foreach (var group in this.MethodParameterCategoryGroups)
            {
                // Equals here is an ordinal, case-sensitive comparison on PropertyName.
                var parameter = group.GroupItems.FirstOrDefault(p => p.PropertyName.Equals(parameterName));
                if (parameter != null)
                {
                    return string.Format(Resources.TerminalResources.HelpText_MethodGroup, group.GroupName);
                }
            }

            return string.Empty;
        }
        #endregion
    }
}
