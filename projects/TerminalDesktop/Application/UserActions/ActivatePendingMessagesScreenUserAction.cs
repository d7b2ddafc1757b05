/*
 * Menu action that opens the pending messages screen. It is shown only while system messages
 * exist, and its label carries their count.
 */
using System;
using System.Collections.Generic;

using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    internal class ActivatePendingMessagesScreenUserAction : AbstractUserAction
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.UserActions.ActivateInstallationScreenUserAction");

        /// <summary>
        /// Gives access to the system message store and to screen navigation. The constructor
        /// rejects null.
        /// </summary>
        private readonly TerminalController controller;

        /// <summary>
        /// Create a new user action that activates the pending messages screen.
        /// </summary>
        /// <param name="controller">The controller to be associated with this user action.</param>
        public ActivatePendingMessagesScreenUserAction(TerminalController controller, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_PendingMessages, menuPath)
        {
            if (controller == null) { throw new ArgumentNullException("controller"); }

            this.controller = controller;
        }

        public override string Text
        {
            get
            {
                // The message count fills the label format. If reading it throws
                // PalOperationFailedException, the error is logged and "?" takes its place, so the
                // label still renders.
                try
                {
                    return string.Format(System.Globalization.CultureInfo.InvariantCulture, TerminalResources.MenuItem_PendingMessages, controller.SystemMessages.MessageCount);
                }
                catch(Base.Exceptions.PalOperationFailedException ex)
                {
                    logger.ErrorException("Could not get system messages.", ex);
                    return string.Format(System.Globalization.CultureInfo.InvariantCulture, TerminalResources.MenuItem_PendingMessages, "?");
                }
            }
        }

        public override bool IsAvailable
        {
            get
            {
                // Availability follows HasMessages, so the entry disappears when no messages are
                // pending.
                return controller.SystemMessages.HasMessages;
            }
        }

        public override void Execute()
        {
            // A new view and a new model are created on each execution.
            controller.ActivateNextScreen(new PendingMessagesScreenView(), new PendingMessagesScreenModel());
        }
    }
}
