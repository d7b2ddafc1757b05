/*
 * Menu action that opens the service issues screen. It reaches the controller through the main
 * screen model. Every role may use it and it is always enabled. It is shown only while the
 * controller exists and reports at least one service issue. Its label carries the issue count, or
 * "?" when there is no controller.
 */
using System;
using System.Collections.Generic;

using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    internal class ActivateServiceIssuesScreenUserAction : AbstractUserAction
    {
        /// <summary>
        /// Supplies the controller on demand. Controller may be null, and each member checks for
        /// that.
        /// </summary>
        private readonly MainScreenModel mainScreenModel;

        public ActivateServiceIssuesScreenUserAction(MainScreenModel mainScreenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_ServiceIssues, menuPath)
        {
            if (mainScreenModel == null) { throw new ArgumentNullException("mainScreenModel"); }

            this.mainScreenModel = mainScreenModel;
        }

        public override string Text
        {
            get
            {
                var controller = mainScreenModel.Controller;
                if (controller == null)
                {
                    return string.Format(System.Globalization.CultureInfo.InvariantCulture, TerminalResources.MenuItem_ServiceIssues, "?");
                }
                // For example, with 3 open service issues the number 3 is formatted into the menu
                // text.
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, TerminalResources.MenuItem_ServiceIssues, controller.NumberOfServiceIssues);
            }
        }

        /// <summary>
        /// No access bit is required, so every role passes.
        /// </summary>
        public override bool HasPermission(Base.AccessLevels role)
        {
            return true;
        }

        public override bool IsAvailable
        {
            get
            {
                var controller = mainScreenModel.Controller;
                if (controller == null)
                {
                    return false;
                }
                // Zero issues hide the entry, even though the permission check always passes.
                return (HasPermission(controller.UserRole) && controller.NumberOfServiceIssues > 0);
            }
        }

        public override bool IsExecutable
        {
            get
            {
                return true;
            }
        }

        public override void Execute()
        {
            // Without a controller, Execute returns without opening anything.
            var controller = mainScreenModel.Controller;
            if (controller == null)
            {
                return;
            }
            controller.ActivateNextScreen(new ServiceIssuesScreenView(), new ServiceIssuesScreenModel());
        }
    }
}
