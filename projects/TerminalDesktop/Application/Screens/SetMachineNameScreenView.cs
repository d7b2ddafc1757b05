/*
 * Text-entry view for the device name. It builds the character sets offered by the edit control
 * and swaps between them when the model's CharacterSet changes. Other model notifications copy the
 * text, prompt, description, length and enabled state into EditTextControl. On each switch, the
 * previously selected character is carried over when it fits the new set, so switching case keeps
 * the same letter selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public partial class SetMachineNameScreenView : EnterTextScreenView
    {
        private static readonly Logger logger =
            LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.SetMachineNameScreenView");

        /// <summary>
        /// These fields are static but rebuilt by every constructor call, so all instances share
        /// the most recently built sets.
        /// </summary>
        public static CharacterSet SmallLettersSet;
        public static CharacterSet CapitalLettersSet;
        public static CharacterSet DigitsSet;
        public static CharacterSet DigitsAndSymbolsSet;

        public SetMachineNameScreenView()
        {
            this.InitializeComponent();

            var lettersCaps = new List<char>();
            for (char currentChar = 'A'; currentChar <= 'Z'; currentChar++)
            {
                lettersCaps.Add(currentChar);
            }
            CapitalLettersSet = new CharacterSet("A-Z", lettersCaps);

            var lettersSmall = new List<char>();
            for (char currentChar = 'a'; currentChar <= 'z'; currentChar++)
            {
                lettersSmall.Add(currentChar);
            }
            SmallLettersSet = new CharacterSet("a-z", lettersSmall);

            var digits = new List<char>();
            var digitsAndSymbols = new List<char>();
            for (char currentChar = '0'; currentChar <= '9'; currentChar++)
            {
                digits.Add(currentChar);
                digitsAndSymbols.Add(currentChar);
            }
            DigitsSet = new CharacterSet("0-9", digits);

            // Adds the two symbols a device name may contain besides letters and digits, giving
            // twelve characters in this set.
            digitsAndSymbols.Add('-');
            digitsAndSymbols.Add('_');
            DigitsAndSymbolsSet = new CharacterSet(".?0-9", digitsAndSymbols);

            this.EditTextControl.CharacterSet = CapitalLettersSet;
        }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Copied on every notification, whatever its name.
            this.EditTextControl.TextLength = this.EnterTextScreenModel.TextLength;

            if (e.PropertyName.Equals("Text"))
            {
                // Model text is pushed into the control only when it differs from what the control
                // already holds.
                if (this.EditTextControl.EditedText != this.EnterTextScreenModel.Text)
                {
                    this.EditTextControl.EditedText = this.EnterTextScreenModel.Text;
                    this.EditTextControl.Enabled = this.EnterTextScreenModel.CanBeEdited;
                }
                this.EditTextControl.Prompt= this.EnterTextScreenModel.Prompt;
                this.EditTextControl.Description= this.EnterTextScreenModel.DescriptionText;
            }
            else if (e.PropertyName.Equals("CanBeEdited"))
            {
                this.EditTextControl.Enabled = this.EnterTextScreenModel.CanBeEdited;
                this.EditTextControl.Prompt = this.EnterTextScreenModel.Prompt;
                this.EditTextControl.Description = this.EnterTextScreenModel.DescriptionText;
            }
            else if (e.PropertyName.Equals("CharacterSet"))
            {
                if (this.EnterTextScreenModel.CharacterSet == EnterTextScreenModel.Characters.CapitalLetters)
                {
                    var oldChar = this.EditTextControl.SelectedChar;

                    this.EditTextControl.CharacterSet = CapitalLettersSet;
                    // For example, with 'q' selected, switching to capitals selects 'Q'; a digit
                    // selection is not carried over.
                    if (Char.IsLetter(oldChar))
                    {
                        this.EditTextControl.ChangeSelection(char.ToUpper(oldChar, CultureInfo.InvariantCulture));
                    }
                }
                else if (this.EnterTextScreenModel.CharacterSet == EnterTextScreenModel.Characters.LowerCaseLetters)
                {
                    var oldChar = EditTextControl.SelectedChar;

                    this.EditTextControl.CharacterSet = SmallLettersSet;
                    if (Char.IsLetter(oldChar))
                    {
                        this.EditTextControl.ChangeSelection(char.ToLower(oldChar));
                    }
                }
                else if (this.EnterTextScreenModel.CharacterSet == EnterTextScreenModel.Characters.Numbers)
                {
                    var oldChar = EditTextControl.SelectedChar;

                    this.EditTextControl.CharacterSet = DigitsSet;
                    if (Char.IsNumber(oldChar))
                    {
                        this.EditTextControl.ChangeSelection(oldChar);
                    }
                }
                else if (this.EnterTextScreenModel.CharacterSet == EnterTextScreenModel.Characters.NumbersAndSpecialCharacters)
                {
                    var oldChar = EditTextControl.SelectedChar;

                    this.EditTextControl.CharacterSet = DigitsAndSymbolsSet;
                    // Anything that is not a letter is re-selected, including digits, '-' and '_';
                    // a letter is not.
                    if (!Char.IsLetter(oldChar))
                    {
                        this.EditTextControl.ChangeSelection(oldChar);
                    }
                }
            }
            else if (e.PropertyName.Equals(EnterTextScreenModel.TextEditingCancelled))
            {
                // Cancels only an edit in progress, which pairs with the model raising
                // TextEditingCancelled when back is pressed while editing.
                if (this.EditTextControl.IsEditing)
                {
                    EditTextControl.CancelEdit();
                }
            }
        }
    }
}
