/*
 * Menu action that opens the method-type list as a dialog screen from the job list. The owning
 * JobListScreenModel supplies both the controller, read fresh on each call, and the machine state.
 * The action is offered only while a controller exists and its user role passes HasPermission. It
 * may run only while the machine is idle or waiting, and Execute builds a new view and model pair
 * on every run.
 */
using System;
using System.Collections.Generic;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution
{
    /// <summary>
    /// User Action to activate MethodTypeListScreen
    /// </summary>
    internal class ActivateMethodTypeListScreenUserAction : AbstractUserAction
    {
        /// <summary>
        /// Owning screen model, never null after construction; every property and Execute read the
        /// controller and machine state through it.
        /// </summary>
        private readonly JobListScreenModel jobListScreenModel;

        public ActivateMethodTypeListScreenUserAction(JobListScreenModel jobListScreenModel, IEnumerable<string> menuPath)
            : base("New Job", menuPath)
        {
            if (jobListScreenModel == null)
            {
                throw new ArgumentNullException("jobListScreenModel");
            }
            this.jobListScreenModel = jobListScreenModel;
        }

        public override string Text
        {
            get { return TerminalResources.MenuItem_NewJob; }
        }

        public override bool HasPermission(AccessLevels role)
        {
            // Bitwise flag test: true when the role carries at least one of Customer, Operator or
            // Service, so a role with only other bits set yields false.
            return ((role & (AccessLevels.Customer | AccessLevels.Operator | AccessLevels.Service)) != 0);
        }

        public override bool IsAvailable
        {
            get
            {
                TerminalController controller = jobListScreenModel.Controller;
                // Without a controller there is no user role to check, so the action is reported
                // as unavailable.
                if (controller == null)
                {
                    return false;
                }
                return this.HasPermission(controller.UserRole);
            }
        }

        public override bool IsExecutable
        {
            get { return jobListScreenModel.IsMachineIdleOrWaiting(); }
        }

        public override void Execute()
        {
            TerminalController controller = jobListScreenModel.Controller;
            // No controller means no screen can be activated, so Execute returns silently.
            if (controller == null)
            {
                return;
            }
            controller.ActivateDialogScreen(new MethodTypeListScreenView(), new MethodTypeListScreenModel());
        }

        private static readonly Logger logger = LogManager.GetLogger(typeof(ActivateMethodTypeListScreenUserAction).FullName);
    }
}
