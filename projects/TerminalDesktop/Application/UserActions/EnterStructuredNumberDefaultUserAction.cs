namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    using System.Collections.Generic;

    using Telbezo.Palplus.LocalTerminal.Application.Screens;
    using Telbezo.Palplus.LocalTerminal.UIFramework;
    using Telbezo.Palplus.Resources;

    /// <summary>
    /// Class EnterStructuredNumberDefaultUserAction. 
    /// </summary>
    internal class EnterStructuredNumberDefaultUserAction : AbstractUserAction
    {
        #region Fields

        /// <summary>
        /// The enter structured number screen model
        /// </summary>
        private readonly AbstractStructuredNumberScreenModel enterStructuredNumberScreenModel;

        #endregion // Fields

        #region Construction and finalizing

        /// <summary>
        /// Initializes a new instance of the <see cref="EnterStructuredNumberDefaultUserAction"/> class.
        /// </summary>
        /// <param name="enterStructuredNumberScreenModel">The password screen model.</param>
        /// <param name="menuPath">The menu path. </param>
        public EnterStructuredNumberDefaultUserAction(AbstractStructuredNumberScreenModel enterStructuredNumberScreenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_Ok, menuPath)
        {
            if (enterStructuredNumberScreenModel == null)
            {
                throw new System.ArgumentNullException("enterStructuredNumberScreenModel");
            }

            this.enterStructuredNumberScreenModel = enterStructuredNumberScreenModel;
        }

        #endregion // Construction and finalizing

        #region Properties & Events

        /// <summary>
        /// The availability of this action.
        /// </summary>
        public override bool IsExecutable
        {
            get
            {
                // Finishing is blocked while a field is still being edited, so a half-entered
                // value is not committed.
                return !this.enterStructuredNumberScreenModel.IsInEditMode;
            }
        }

        #endregion // Properties & Events

        #region Methods

        /// <summary>
        /// Execute the user action.
        /// </summary>
        public override void Execute()
        {
            // Completing the entry is left entirely to the screen model.
            this.enterStructuredNumberScreenModel.Finish();
        }

        #endregion // Methods
    }
}
