using System.Collections.Generic;

using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    #region Using Directives

    #endregion

    /// <summary>
    /// Represents an user action for deactivating the date time user screen.
    /// </summary>   
    internal class DeactivateDateTimeScreenUserAction : AbstractUserAction
    {
        #region Fields

        // The related model object.
        private readonly SetDateTimeScreenModel setDateTimeScreenModel;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DeactivateDateTimeScreenUserAction"/> class.
        /// </summary>
        /// <param name="setDateTimeScreenModel">The screen model instance.</param>
        /// <param name="menuPath">The menu path to which the user action belongs.</param>
        public DeactivateDateTimeScreenUserAction(SetDateTimeScreenModel setDateTimeScreenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_Ok, menuPath)
        {
            // IsExecutable and Execute both use the model without checking it, so a null model is
            // rejected here.
            if (setDateTimeScreenModel == null)
            {
                throw new System.ArgumentNullException("setDateTimeScreenModel");
            }

            this.setDateTimeScreenModel = setDateTimeScreenModel;
        }

        #endregion

        #region User Action Overrides

        /// <summary>
        /// Gets a value indicating whether the user action is executable.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the user action is executable; otherwise, <see langword="false"/>.
        /// </value>
        public override bool IsExecutable
        {
            get
            {
                // Ok requires a screen that allows editing and no field edit in progress. A screen
                // with CanBeEdited false never enables Ok.
                return this.setDateTimeScreenModel.CanBeEdited && !this.setDateTimeScreenModel.IsInEditMode;
            }
        }

        /// <summary>
        /// Executes the user action.
        /// </summary>
        public override void Execute()
        {
            // Unlike the plain Ok action, leaving this screen goes through the screen model rather
            // than straight to the controller.
            this.setDateTimeScreenModel.FinishSetDateTime();
        }

        #endregion
    }
}
