/*
 * Handles the default menu button of the machine-name entry screen. In edit mode, each press moves
 * the model's character set one step along a cycle, and Text labels the button with the set that
 * the next press will pick. Outside edit mode, a press commits the name through SetMachineName.
 * Text and Execute test the same conditions in the same order, so a change to one must be made to
 * the other or the label stops matching the press. The action is offered only while the model
 * reports CanBeEdited.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    using System.Collections.Generic;

    using Telbezo.Palplus.LocalTerminal.Application.Screens;
    using Telbezo.Palplus.LocalTerminal.UIFramework;
    using Telbezo.Palplus.Resources;

    using EnterTextScreenModel = Telbezo.Palplus.LocalTerminal.Application.Screens.EnterTextScreenModel;

    /// <summary>
    /// Class EnterMachineNameDefaultUserAction. 
    /// </summary>
    internal class EnterMachineNameDefaultUserAction : AbstractUserAction
    {
        #region Fields

        /// <summary>
        /// The simple password screen model
        /// </summary>
        private readonly SetMachineNameScreenModel enterTextScreenModel;

        #endregion // Fields

        #region Construction and finalizing

        /// <summary>
        /// Initializes a new instance of the <see cref="EnterMachineNameDefaultUserAction"/> class.
        /// </summary>
        /// <param name="enterTextScreenModel">The password screen model.</param>
        /// <param name="menuPath">The menu path. </param>
        public EnterMachineNameDefaultUserAction(SetMachineNameScreenModel enterTextScreenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_Ok, menuPath)
        {
            // A null model is rejected here, so every property and Execute can use the field
            // without checking it.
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
                    // In edit mode, the label names the set the press will switch to, not the set
                    // that is active now.
                    if (this.enterTextScreenModel.CharacterSet == EnterTextScreenModel.Characters.None)
                    {
                        return TerminalResources.MenuItem_LowerABC;
                    }

                    if (this.enterTextScreenModel.CharacterSet == EnterTextScreenModel.Characters.LowerCaseLetters)
                    {
                        // The caret decides what follows lower-case. Example: with TextLength 8,
                        // caret 0 shows upper-case, caret 7 (TextLength - 1) shows numbers, and
                        // caret 3 shows special characters and numbers. With TextLength 1, caret 0
                        // passes the first test, so upper-case wins.
                        if (this.enterTextScreenModel.CaretPosition == 0)
                        {
                            return TerminalResources.MenuItem_UpperABC;
                        }

                        if (this.enterTextScreenModel.CaretPosition == this.enterTextScreenModel.TextLength - 1)
                        {
                            return TerminalResources.MenuItem_123;
                        }

                        return TerminalResources.MenuItem_SpecialCharactersAnd123;
                    }

                    // Any set other than None and lower-case gets the upper-case label.
                    return TerminalResources.MenuItem_UpperABC;
                }

                // Outside edit mode the button is the plain OK that commits the entered name.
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
                // Availability depends only on whether the model allows editing, not on edit mode.
                // The OK path below is therefore reachable.
                return this.enterTextScreenModel.CanBeEdited;
            }
        }

        #endregion // Properties & Events

        #region Methods

        /// <summary>
        /// Execute the user action.
        /// </summary>
        public override void Execute()
        {
            if (this.enterTextScreenModel.IsInEditMode)
            {
                if (this.enterTextScreenModel.CharacterSet == EnterTextScreenModel.Characters.None)
                {
                    this.enterTextScreenModel.CharacterSet = EnterTextScreenModel.Characters.LowerCaseLetters;
                    return;
                }

                // These caret tests repeat those in Text in the same order, so the label shown
                // before the press matches the set chosen here.
                if (this.enterTextScreenModel.CharacterSet == EnterTextScreenModel.Characters.LowerCaseLetters)
                {
                    if (this.enterTextScreenModel.CaretPosition == 0)
                    {
                        this.enterTextScreenModel.CharacterSet = EnterTextScreenModel.Characters.UpperCaseLetters;
                        return;
                    }

                    if (this.enterTextScreenModel.CaretPosition == this.enterTextScreenModel.TextLength - 1)
                    {
                        this.enterTextScreenModel.CharacterSet = EnterTextScreenModel.Characters.Numbers;
                        return;
                    }

                    this.enterTextScreenModel.CharacterSet = EnterTextScreenModel.Characters.NumbersAndSpecialCharacters;
                    return;
                }

                // Both the numbers-and-special set and the numbers-only set return to upper-case.
                if (this.enterTextScreenModel.CharacterSet == EnterTextScreenModel.Characters.NumbersAndSpecialCharacters)
                {
                    this.enterTextScreenModel.CharacterSet = EnterTextScreenModel.Characters.UpperCaseLetters;
                    return;
                }

                if (this.enterTextScreenModel.CharacterSet == EnterTextScreenModel.Characters.Numbers)
                {
                    this.enterTextScreenModel.CharacterSet = EnterTextScreenModel.Characters.UpperCaseLetters;
                    return;
                }
            }
            else
            {
                // Leaving edit mode turns the same button into the commit for the typed machine
                // name.
                this.enterTextScreenModel.SetMachineName();
            }
        }

        #endregion // Methods
    }
}
