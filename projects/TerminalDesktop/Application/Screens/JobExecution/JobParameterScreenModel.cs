/*
 * Backs the parameter edit screen for one queued job. It wraps the JobContainer that
 * JobListScreenModel.ShowDetails builds and keeps the method and job names needed to write the job
 * back. Each edit goes through SaveChangedParameter, which changes only the in-memory container
 * and marks the model dirty. When the user leaves, Back asks whether to save and Home saves
 * without asking, and both call SaveChangedJob, which stores the job through ScriptStorageService.
 * The model also supplies matching machine objects for reference parameters, the value-range help
 * text for the edit dialog and translated parameter names.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Scheduler.JobExecution;
using NLog;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    internal class JobParameterScreenModel : ParameterEditScreenModelBase
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(JobParameterScreenModel).FullName);

        /// <summary>
        /// The same container is handed to the base constructor, edited by SaveChangedParameter and
        /// read again when saving.
        /// </summary>
        private readonly JobContainer jobParameterContainer;
        private readonly string methodName;
        private readonly string jobName;
        private List<IUserAction> userActions;
        private readonly IUserAction defaultUserAction;
       
        

        /// <summary>
        /// Set by SaveChangedParameter and cleared only by a successful save in SaveChangedJob.
        /// </summary>
        private bool isDirty;

        public JobParameterScreenModel(JobContainer jobParameterContainer, string methodName, string jobName)
            : base(jobParameterContainer)
        {
            // The container itself is not checked here, only the two names.
            if (methodName == null) throw new ArgumentNullException("methodName");
            if (jobName == null) throw new ArgumentNullException("jobName");
            this.jobParameterContainer = jobParameterContainer;
            this.methodName = methodName;
            this.jobName = jobName;
            // The default action is created here. userActions stays null until HandleScreenCreated
            // builds a list that holds only this action.
            this.defaultUserAction = new SaveJobUserAction(this, new string[0]);
        }

        public Base.MachineObjectReference RobotResource { get; set; }

        protected internal override ResourceManager GetLocalizationResources()
        {
            return TerminalResources.ResourceManager;
        }

        /// <summary>
        /// An empty prefix means resource keys are looked up without any prefix in
        /// TerminalResources.
        /// </summary>
        protected internal override string ResourcePrefix
        {
            get { return string.Empty; }
        }


        /// <summary>
        /// Gets a list of valid <see cref="Base.MachineObjectReference"/> values for the given parameter.
        /// </summary>
        /// <param name="parameter">The parameter to get the list of matching machine objects for. The parameter must be of type <see cref="Base.MachineObjectReference"/></param>
        /// <returns>A enumeration of matching <see cref="Base.MachineObjectReference"/> instances for the give parameter</returns>
        /// <remarks>
        /// The method uses the enum values of the parameter description to query the existing machine objects.
        /// Each machine object is returned only once, identified by its object name.
        /// Should no matching object exist, the list contains no items.
        /// </remarks>
        public override IEnumerable<MachineObjectReference> GetMatchingMachineObjects(Parameter<MachineObjectReference> parameter)
        {
            // Keyed by ObjectName, so the first object found under a name wins. For example, if
            // enum values R1 and R2 both return "Arm", only R1's reference is kept.
            var hash = new Dictionary<string, MachineObjectReference>();
            try
            {
                foreach (var reference in parameter.Description.EnumValues.EnumValues)
                {
                    // Null entries in the enum value list are skipped.
                    if (reference == null) continue;
                    foreach (var machineObject in MachineServices.DataService.GetMachineObjectsReferences(reference))
                    {
                        if (!hash.ContainsKey(machineObject.ObjectName))
                        {
                            hash.Add(machineObject.ObjectName, machineObject);
                        }
                    }
                }
            }
            catch (PalOperationFailedException ex)
            {
                logger.Error(CultureInfo.InvariantCulture, "Operation failed: " + ex.Message);
            }
            catch (PalResourceNotAvailableException ex)
            {
                logger.Error(CultureInfo.InvariantCulture, "Can not access machine resoures: " + ex.Message);
            }
            return hash.Values;
        }

        public override string StatusText
        {
            get
            {
                return string.Format(TerminalResources.StatusText_EditMethod, jobParameterContainer.Name);
            }
        }

        public override IEnumerable<IUserAction> UserActions
        {
            get
            {
                return userActions;
            }
        }

        public override IUserAction DefaultUserAction
        {
            get
            {
                return defaultUserAction;
            }
        }

        public override void SaveChangedParameter(string parameterName, object value)
        {
            // Only the in-memory container changes here; nothing reaches storage until
            // SaveChangedJob runs.
            jobParameterContainer.SetValue(parameterName, value);
            isDirty = true;
            OnPropertyChanged(ParametersChanged);
        }
        #region Event Handlers

        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            InfoText = TerminalResources.InfoText_ActivityParameterScreen;

            // The container is assigned again on every show and ParametersChanged is raised, so
            // the view redraws from the current values.
            ParameterContainer = jobParameterContainer;

            OnPropertyChanged(ParametersChanged);
        }

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {

        }

        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
            
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            // The base handler runs before the action list is built and the parameters are
            // announced.
            base.HandleScreenCreated(sender, e);
            userActions = new List<IUserAction> { defaultUserAction };
            OnPropertyChanged(ParametersChanged);
        }

        /// <summary>
        /// Without a controller, nothing happens, not even the base back handling. While a value is
        /// being edited, Back only cancels that edit and the screen stays open.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            var controller = Controller;
            if (controller == null) return;

            if (IsInEditMode)
            {
                HandleCancelEditingRequested();
                return;
            }

            if (isDirty)
            {
                var result = ScreenHelper.ShowConfirmationDialog(controller.TerminalShell,
                                                                controller.DefaultDialogTitle,
                                                                TerminalResources.DialogText_SaveChanges,
                                                                false);
                // Only a Yes answer saves. Any other answer leaves without saving, and a failed
                // save still leaves after its error dialog.
                if (result.Action == MessageAction.Yes.Action)
                    SaveChangedJob();
            }

            base.HandleBackButtonPressed();
        }

        /// <summary>
        /// Unlike Back, this neither checks for a controller nor asks before saving. A dirty job is
        /// saved and the base home handling follows.
        /// </summary>
        public override void HandleHomeButtonPressed()
        {
            if (IsInEditMode)
            {
                HandleCancelEditingRequested();
                return;
            }

            if (isDirty)
            {
                SaveChangedJob();
            }
            base.HandleHomeButtonPressed();
        }

        public override void HandleBothFunctionButtonsPressed()
        {
            // Pressing both function buttons is ignored while a value is being edited.
            if (IsInEditMode)
                return;
            base.HandleBothFunctionButtonsPressed();
        }

        public override void HandleCancelEditingRequested()
        {
            // Raises ParameterEditCancelled only while in edit mode. Otherwise the call has no
            // effect.
            if (IsInEditMode)
                OnPropertyChanged(ParameterEditCancelled);
        }
        #endregion

        /// <summary>
        /// Provides the help text for the parameter that will be edited.
        /// </summary>
        /// <param name="parameter">The parameter to edit</param>
        /// <returns>A string containing the full text for display in the data entry screen.</returns>
        protected override string paramEditHelpText(IParameter parameter)
        {
 	        // Builds the range text as the HelpText_ValueRange text, then the formatted minimum, "
 	        // ... " and the formatted maximum.
 	        StringBuilder resultStringBuilder = new StringBuilder();

            resultStringBuilder.Append(TerminalResources.HelpText_ValueRange);

            string minValueString;
            string displayAccuracyString;
            // Only double parameters with a unit go through the precision formatters, and both of
            // their outputs are appended. All other types use NumberFormatter, and only its first
            // output is appended.
            if (parameter.ParameterDescription.ValueType == typeof(double) && parameter.ParameterDescription.HasUnit)
            {
                CustomControls.IValueFormatter valueFormatter;
                // The RelativePrecision attribute flag chooses between the relative formatter and
                // the absolute formatter.
                if (((parameter.ParameterDescription.Attributes & ParameterAttributes.RelativePrecision) == ParameterAttributes.RelativePrecision))
                    valueFormatter = new RelativePrecisionNumberFormatter();
                else
                    valueFormatter = new AbsolutePrecisionFixUnitFixPrecisionNumberFormatter();
                // The first argument is the value to format; min, max, increment and unit follow.
                // Here the minimum is formatted.
                valueFormatter.Format(
                    Convert.ToDouble(parameter.ParameterDescription.MinValue, CultureInfo.InvariantCulture),
                    Convert.ToDouble(parameter.ParameterDescription.MinValue, CultureInfo.InvariantCulture),
                    Convert.ToDouble(parameter.ParameterDescription.MaxValue, CultureInfo.InvariantCulture),
                    Convert.ToDouble(parameter.ParameterDescription.IncrementValue, CultureInfo.InvariantCulture),
                    parameter.ParameterDescription.Unit,
                    out minValueString,
                    out displayAccuracyString);

                resultStringBuilder.Append(minValueString);
                resultStringBuilder.Append(" ");
                resultStringBuilder.Append(displayAccuracyString);
                resultStringBuilder.Append(" ... ");

                // The maximum is formatted with the same bounds, and the out variables are reused
                // for the result.
                valueFormatter.Format(
                    Convert.ToDouble(parameter.ParameterDescription.MaxValue, CultureInfo.InvariantCulture),
                    Convert.ToDouble(parameter.ParameterDescription.MinValue, CultureInfo.InvariantCulture),
                    Convert.ToDouble(parameter.ParameterDescription.MaxValue, CultureInfo.InvariantCulture),
                    Convert.ToDouble(parameter.ParameterDescription.IncrementValue, CultureInfo.InvariantCulture),
                    parameter.ParameterDescription.Unit,
                    out minValueString,
                    out displayAccuracyString);
                resultStringBuilder.Append(minValueString);
                resultStringBuilder.Append(" ");
                resultStringBuilder.Append(displayAccuracyString);
            }
            else
            {
                var numberFormatter = new NumberFormatter();
                numberFormatter.Format(
                    Convert.ToDouble(parameter.ParameterDescription.MinValue, CultureInfo.InvariantCulture),
                    Convert.ToDouble(parameter.ParameterDescription.MinValue, CultureInfo.InvariantCulture),
                    Convert.ToDouble(parameter.ParameterDescription.MaxValue, CultureInfo.InvariantCulture),
                    Convert.ToDouble(parameter.ParameterDescription.IncrementValue, CultureInfo.InvariantCulture),
                    parameter.ParameterDescription.Unit,
                    out minValueString,
                    out displayAccuracyString);
                resultStringBuilder.Append(minValueString);
                resultStringBuilder.Append(" ... ");

                numberFormatter.Format(
                    Convert.ToDouble(parameter.ParameterDescription.MaxValue, CultureInfo.InvariantCulture),
                    Convert.ToDouble(parameter.ParameterDescription.MinValue),
                    Convert.ToDouble(parameter.ParameterDescription.MaxValue),
                    Convert.ToDouble(parameter.ParameterDescription.IncrementValue),
                    parameter.ParameterDescription.Unit,
                    out minValueString,
                    out displayAccuracyString);
                resultStringBuilder.Append(minValueString);
            }

            return resultStringBuilder.ToString();
        }

        /// <summary>
        /// Provides the display name of a method parameter
        /// </summary>
        /// <param name="resourceManager">Resource manager to use for translating</param>
        /// <param name="parameterDescription">Description of the parameter</param>
        /// <returns>A string representing a translated (if applicable) name of the parameter</returns>
        protected override string GetParameterDisplayName(ResourceManager resourceManager,
                                                          IParameterDescription parameterDescription)
        {
            // Looks up a translation under the "ParameterDescription" category by parameter name.
            // If ResolveText returns null, the description's DisplayName is used.
            return ModelTranslations.ResolveText(resourceManager, "ParameterDescription", parameterDescription.Name, null) ??
                   parameterDescription.DisplayName;
        }

        /// <summary>
        /// Without a controller, or when nothing changed, it returns without saving.
        /// </summary>
        internal void SaveChangedJob()
        {
            var controller = Controller;
            if (controller == null) return;

            if (isDirty)
            {
                try
                {
                    // The job is rebuilt from the current parameter values and their descriptions
                    // under the original job and method names, and SaveJob writes it.
                    var jobDescription = new JobDescription(jobName, methodName, jobParameterContainer.Parameters,
                                                            jobParameterContainer.DescriptionContainer.
                                                                ParameterDescriptions);
                    controller.MachineServices.ScriptStorageService.SaveJob(jobDescription);
                    isDirty = false;
                }
                catch (Base.Exceptions.PalException exc)
                {
                    // On a PalException, isDirty stays true, so a later Back or Home tries the
                    // save again after this error dialog.
                    logger.Debug("SaveJob(..) caused an error. \nMessage: {0} \n{1}", exc.Message, exc.StackTrace);
                    ScreenHelper.ShowErrorDialog(Controller.TerminalShell, TerminalResources.DialogTitle_Error,
                                                 ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed, new object[0]));
                }
            }
        }
    }
}
