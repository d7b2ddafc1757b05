using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    /// <summary>
    /// Navigates to ReplaceUnavailToolsScreen.
    /// </summary>
    internal class ReplaceUnavailToolsScreenUserAction : AbstractUserAction
    {
        private readonly MainScreenModel mainScreenModel;

        /// <summary>
        /// User action to navigate to ReplaceUnavailToolsScreen.
        /// </summary>
        /// <param name="mainScreenModel">The screen model.</param>
        /// <param name="menuPath">The menu path.</param>
        /// <exception cref="ArgumentNullException">General exception.</exception>
        public ReplaceUnavailToolsScreenUserAction(MainScreenModel mainScreenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_ServiceIssues, menuPath)
        {
            if (mainScreenModel == null) throw new ArgumentNullException("mainScreenModel");
            this.mainScreenModel = mainScreenModel;
        }

        /// <summary>
        /// The displayed label comes from this override, not from the resource passed to the base
        /// constructor.
        /// </summary>
        public override string Text
        {
            get { return TerminalResources.MenuItem_ReplaceUnavailTools; }
        }

        /// <summary>
        /// Validates user permissions.
        /// </summary>
        /// <param name="role">The role.</param>
        /// <returns>
        /// True if the user is granted with access.
        /// </returns>
        public override bool HasPermission(AccessLevels role)
        {
            // Bitwise flag test, so any role that includes Admin_User is granted.
            return (role & AccessLevels.Admin_User) > 0;
        }

        #region implement IUserAction

        /// <summary>
        /// Returns true when the action is an available action in the current context.
        /// </summary>
        /// <value>Availability</value>
        public override bool IsAvailable
        {
            get
            {
                var controller = mainScreenModel.Controller;
                // Visible only to admins. A missing controller hides the action.
                return controller != null && HasPermission(controller.UserRole);
            }
        }

        /// <summary>
        /// Returns true if the action is executable in the current context.
        /// </summary>
        /// <value>Executability</value>
        public override bool IsExecutable
        {
            get
            {
                // Whether the action can run depends on the main screen model allowing
                // configuration changes, not on the role.
                return mainScreenModel.CanChangeConfiguration();
            }
        }

        /// <summary>
        /// Execute the action. 
        /// </summary>
        public override void Execute()
        {
            var controller = mainScreenModel.Controller;
            // Opens the replacement screen with a new model bound to the current controller.
            // Without a controller, nothing happens.
            if (controller != null)
                controller.ActivateNextScreen(new ReplaceUnavailToolsScreenView(),
                    new ReplaceUnavailToolsScreenModel(){ Controller = controller});
        }

        #endregion
    }
}
