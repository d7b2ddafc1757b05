using System.Collections.Generic;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    #region Using Directives

    #endregion

    /// <summary>
    /// An user action for scan user actions belonging to the "Ok"-button.
    /// </summary>    
    internal class DeactivateScreenUserAction : UIFramework.AbstractUserAction
    {
        #region Fields

        // The associated controller instance.
        private readonly TerminalController controller;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DeactivateScreenUserAction"/> class.
        /// </summary>
        /// <param name="controller">The associated controller instance.</param>
        /// <param name="menuPath">The menu path to which the user action belongs.</param>
        public DeactivateScreenUserAction(TerminalController controller, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_Ok, menuPath)
        {
            // Execute uses the controller without checking it, so a null controller is rejected
            // here.
            if (controller == null)
            {
                throw new System.ArgumentNullException("controller");
            }

            this.controller = controller;
        }

        #endregion

        #region User Action Overrides

        /// <summary>
        /// Executes the user action.
        /// </summary>
        public override void Execute()
        {
            // There is no IsExecutable override, so the base behavior applies. The action returns
            // to the previous screen without passing a result.
            this.controller.ActivatePreviousScreen();
        }

        #endregion
    }
}
