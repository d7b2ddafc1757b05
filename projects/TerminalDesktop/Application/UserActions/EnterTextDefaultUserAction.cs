/*
 * Handles the default menu button of the text entry screen. In edit mode, each press moves the
 * model's character set from None to lower-case, then to numbers and special characters, then to
 * upper-case. Text shows the label of the set that the next press selects. Outside edit mode, the
 * press returns to the previous screen. Text and Execute branch on the same states, so both must
 * change together.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    using System.Collections.Generic;

    using Telbezo.Palplus.LocalTerminal.Application.Screens;
    using Telbezo.Palplus.LocalTerminal.UIFramework;
    using Telbezo.Palplus.Resources;

    using EnterTextScreenModel = Telbezo.Palplus.LocalTerminal.Application.Screens.EnterTextScreenModel;

    /// <summary>
    /// Class EnterTextDefaultUserAction. 
    /// </summary>
    internal class EnterTextDefaultUserAction : AbstractUserAction
    {
        #region Fields

        /// <summary>
        /// The simple password screen model
        /// </summary>
        private readonly EnterTextScreenModel enterTextScreenModel;

        #endregion // Fields

        #region Construction and finalizing

        /// <summary>
        /// Initializes a new instance of the <see cref="EnterTextDefaultUserAction"/> class.
        /// </summary>
        /// <param name="enterTextScreenModel">The password screen model.</param>
        /// <param name="menuPath">The menu path. </param>
        public EnterTextDefaultUserAction(EnterTextScreenModel enterTextScreenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_Ok, menuPath)
        {
            // A null model is rejected here, so the getters and Execute need no null checks.
            if (enterTextScreenModel == null)
            {
                throw new System.ArgumentNullException("enterTextScreenModel");
            }

            this.enterTextScreenModel = enterTextScreenModel;
        }

        #endregion // Construction and finalizing

        #region Properties & Events

        /// <summary>
        /// The text displayed in the action menu button.
        /// </summary>
        public override string Text
        {
            get
            {
                if (this.enterTextScreenModel.IsInEditMode)
                {
                    // Unlike the machine-name variant, the step after lower-case never depends on
                    // the caret position. It always offers numbers and special characters.
                    if (this.enterTextScreenModel.CharacterSet == EnterTextScreenModel.Characters.None)
                    {
                        return TerminalResources.MenuItem_LowerABC;
                    }

                    if (this.enterTextScreenModel.CharacterSet == EnterTextScreenModel.Characters.LowerCaseLetters)
                    {
                        return TerminalResources.MenuItem_SpecialCharactersAnd123;
                    }

                    // Any set other than None and lower-case gets the upper-case label.
                    return TerminalResources.MenuItem_UpperABC;
                }

                return TerminalResources.MenuItem_Ok;
            }
        }

        /// <summary>
        /// The availability of this action.
        /// </summary>
        public override bool IsAvailable
        {
            get
            {
                // Both conditions must hold, so the button is offered only while the text is being
                // edited.
                return this.enterTextScreenModel.CanBeEdited && this.enterTextScreenModel.IsInEditMode;
            }
        }

        #endregion // Properties & Events

        #region Methods

        /// <summary>
        /// Execute the user action.
        /// </summary>
        public override void Execute()
        {
            // Each branch returns at once, so one press advances the set by exactly one step.
            if (this.enterTextScreenModel.IsInEditMode)
            {
                if (this.enterTextScreenModel.CharacterSet == EnterTextScreenModel.Characters.None)
                {
                    this.enterTextScreenModel.CharacterSet = EnterTextScreenModel.Characters.LowerCaseLetters;
                    return;
                }

                if (this.enterTextScreenModel.CharacterSet == EnterTextScreenModel.Characters.LowerCaseLetters)
                {
                    this.enterTextScreenModel.CharacterSet = EnterTextScreenModel.Characters.NumbersAndSpecialCharacters;
                    return;
                }

                // From numbers and special characters, the cycle continues to upper-case.
                if (this.enterTextScreenModel.CharacterSet == EnterTextScreenModel.Characters.NumbersAndSpecialCharacters)
                {
                    this.enterTextScreenModel.CharacterSet = EnterTextScreenModel.Characters.UpperCaseLetters;
                    return;
                }
            }
            else
            {
                // Outside edit mode, the press leaves the screen through the controller instead of
                // committing anything itself.
                this.enterTextScreenModel.Controller.ActivatePreviousScreen();
            }
        }

        #endregion // Methods
    }
}
