/*
 * Menu action that starts creating a job from a named method by opening a name-entry dialog. The
 * menu text is formatted once in the constructor from that method name. Execute configures a
 * SetJobNameScreenModel prefilled with a free name from GenerateJobName. It installs a
 * CreateNewJobUserAction as the dialog's default action, so the job itself is not created here.
 * Availability depends on a controller and the user's role; executability depends on the machine
 * being idle or waiting.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution
{
    /// <summary>
    /// User Action to Add a Prebuilt Job
    /// At Execution, a Pop Up to Enter a Name for the New Job pops up
    /// </summary>
    internal class AddJobUserAction : AbstractUserAction
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(AddJobUserAction).FullName);

        /// <summary>
        /// Any application screen model; supplies the controller and the machine state for this
        /// action.
        /// </summary>
        private readonly ApplicationScreenModelBase screenModelBase;
        /// <summary>
        /// Is the name of the method which is to be added as a new Job
        /// </summary>
        private readonly string methodName;
        /// <summary>
        /// Menu label, computed once in the constructor and never recomputed.
        /// </summary>
        private readonly string text;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddJobUserAction"/> class.
        /// </summary>
        /// <param name="screenModelBase">Is the Base Screen Model of this User Action</param>
        /// <param name="menuPath">Is the menu path to this user action</param>
        /// <param name="methodName">the Method which will result in this Job</param>
        public AddJobUserAction(ApplicationScreenModelBase screenModelBase, IEnumerable<string> menuPath, string methodName)
            : base(TerminalResources.MenuItem_AddModule, menuPath)
        {
            if (screenModelBase == null)
            {
                throw new ArgumentNullException("screenModelBase");
            }
            if (methodName == null)
            {
                throw new ArgumentNullException("methodName");
            }
            this.screenModelBase = screenModelBase;
            this.methodName = methodName;
            string methodNameValue = methodName;
            // The method name is inserted into the MenuItem_NewModule format using the invariant
            // culture, so the label does not follow later changes.
            this.text = String.Format(CultureInfo.InvariantCulture, TerminalResources.MenuItem_NewModule, methodNameValue);
        }

        public override string Text
        {
            get { return text; }
        }

        public override bool HasPermission(AccessLevels role)
        {
            // True when the role has any of the Customer, Operator or Service flags set.
            return ((role & (AccessLevels.Customer | AccessLevels.Operator | AccessLevels.Service)) != 0);
        }

        public override bool IsAvailable
        {
            get
            {
                TerminalController controller = screenModelBase.Controller;
                // Without a controller there is no role to test, so the action is unavailable.
                if (controller == null)
                {
                    return false;
                }
                if (this.HasPermission(controller.UserRole))
                {
                    return true;
                }
                return false;
            }
        }

        public override bool IsExecutable
        {
            get { return screenModelBase.IsMachineIdleOrWaiting(); }
        }

        public override void Execute()
        {
            TerminalController controller = screenModelBase.Controller;
            // Without a controller there is no dialog to open and nothing happens.
            if (controller == null)
            {
                return;
            }
            try
            {
                SetJobNameScreenModel setJobNameScreenModel = new SetJobNameScreenModel();
                setJobNameScreenModel.OverrideStatusText(TerminalResources.StatusText_EnterName);
                // Prefilled with the first unused default name, or an empty string when all 100
                // candidates are already taken.
                setJobNameScreenModel.Text = GenerateJobName();

                // The create action receives the dialog model and the method name, together with
                // an empty menu path.
                CreateNewJobUserAction createNewJobUserAction = new CreateNewJobUserAction(setJobNameScreenModel, this.methodName, new string[] { });

                // Makes the create action the dialog's default action; the job is created there,
                // not in this method.
                setJobNameScreenModel.OverrideDefaultAction(createNewJobUserAction);

                setJobNameScreenModel.Prompt = TerminalResources.Prompt_NewModule;
                setJobNameScreenModel.DescriptionText = TerminalResources.DescriptionText_AddModule;
                // Sets the dialog's text length to 15.
                setJobNameScreenModel.TextLength = 15;

                // Activated last so the model is fully configured before the dialog is shown.
                controller.ActivateDialogScreen(new SetJobNameScreenView(), setJobNameScreenModel);
            }
            catch (PalException ex)
            {
                // Only PalException is caught; it is logged and reported in an error dialog titled
                // for a new module.
                AddJobUserAction.logger.ErrorException("Operation failed: ", ex);
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, TerminalResources.DialogTitle_NewModule, ModelTranslations.FormatMessage(MessagesKeys.MessageCreateModuleFailed));
            }
        }

        /// <summary>
        /// Gets the automatically generated name for the new job.
        /// </summary>
        /// <returns>the automatically generated name for the new job.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031", Justification = "Catch ruin-time exception to provide correct info.")]
        public string GenerateJobName()
        {
            TerminalController controller = screenModelBase.Controller;
            if (controller == null)
            {
                // Without a controller no stored names can be read, so the fixed name "Job" is
                // returned.
                return "Job";
            }
            // Each stored job name is cut at its first dot, so "a.b.c" is compared as "a".
            List<string> methodNames = controller.MachineServices.ScriptStorageService.GetAllStoredJobNames().Select(p => p.Split('.').ElementAt(0)).ToList();
            // Tries numbers 1 to 100 in order and returns the first formatted DefaultJobName that
            // matches no stored name, ignoring case; if the names for 1 and 2 exist, the name for
            // 3 is returned.
            for (int i = 1; i <= 100; i++)
            {
                string desiredName = string.Format(TerminalResources.DefaultJobName, i);
                if (methodNames.FirstOrDefault(p => string.Equals(p, desiredName, StringComparison.InvariantCultureIgnoreCase)) == null)
                {
                    return desiredName;
                }
            }
            // All 100 candidates are taken: an empty string is returned, which leaves the dialog's
            // entry empty.
            return string.Empty;
        }
    }
}
