#region Using Directives

using System.Collections.Generic;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

#endregion

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    /// <summary>
    /// Represents an user action for deactivating a screen of an activity parameter.
    /// An activity parameter can be an object reference or a string.
    /// </summary>
    internal class DeactivateActivityParameterScreenUserAction : AbstractUserAction
    {
        #region Private Fields

        private readonly ActivityParameterScreenModel activityParameterScreenModel;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DeactivateActivityParameterScreenUserAction"/> class.
        /// </summary>
        /// <param name="activityParameterScreenModel">The related model object.</param>
        /// <param name="menuPath">The menu path to which the user action belongs.</param>
        public DeactivateActivityParameterScreenUserAction(ActivityParameterScreenModel activityParameterScreenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_RunActivity, menuPath)
        {
            // Both IsExecutable and Execute use the model without checking it, so a null model is
            // rejected here.
            if (activityParameterScreenModel == null)
            {
                throw new System.ArgumentNullException("activityParameterScreenModel");
            }

            this.activityParameterScreenModel = activityParameterScreenModel;
        }

        #endregion

        #region User Action Overrides

        /// <summary>
        /// Gets a value indicating whether the user action can be executed.
        /// </summary>
        /// <value>
        /// <c>true</c> if the user action can be executed; otherwise, <c>false</c>.
        /// </value>
        public override bool IsExecutable
        {
            get
            {
                // Leaving is blocked while a field is still in edit mode, so the result is taken
                // only after editing has ended.
                return !this.activityParameterScreenModel.IsInEditMode;
            }
        }

        /// <summary>
        /// Executes the user action.
        /// </summary>
        public override void Execute()
        {
            // The screen's result is handed back to the previous screen. According to the class
            // summary it holds the chosen object reference or string.
            this.activityParameterScreenModel.Controller.ActivatePreviousScreen(this.activityParameterScreenModel.ScreenResult);
        }

        #endregion
    }
}
