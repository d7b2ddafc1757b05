/*
 * Provides a text-entry screen whose on-screen character picker switches between four alphabets
 * when the screen model asks. The constructor builds the four character sets and stores them in
 * static fields shared by every instance. It then starts the edit control on capital letters.
 * HandlePropertyChanged mirrors model changes into the inherited edit control: text, editability,
 * prompt and description, the active character set, and the cancelling of an edit in progress.
 * When the set changes, the previously selected character is carried over in its equivalent form
 * where one exists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using NLog;
using System.Globalization;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Implements the view for setting up the module names
    /// </summary>
    public class SetModuleNameScreenView : EnterTextScreenView
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.SetMachineNameScreenView");

        /// <summary>
        /// Small letters and SPACE
        /// </summary>
        public static CharacterSet SmallLettersSet;

        /// <summary>
        /// Capital letters and SPACE
        /// </summary>
        public static CharacterSet CapitalLettersSet;

        /// <summary>
        /// Digits
        /// </summary>
        public static CharacterSet DigitsSet;

        /// <summary>
        /// Digits and symbols
        /// </summary>
        public static CharacterSet DigitsAndSymbolsSet;

        /// <summary>
        /// Designer container that InitializeComponent never assigns, so it stays null and Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Constructor

        /// <summary>
        /// Instantiates a SetModuleNameScreenView
        /// </summary>
        public SetModuleNameScreenView()
        {
            InitializeComponent();
            // Each letter set begins with a space so words can be separated; the capital set ends
            // up with 27 entries: the space, then A to Z.
            List<char> capitalLetters = new List<char>();
            capitalLetters.Add(' ');
            for (char ch = 'A'; ch <= 'Z'; ch++)
            {
                capitalLetters.Add(ch);
            }
            // Every construction replaces these static references, so all instances share
            // whichever sets were built last.
            SetModuleNameScreenView.CapitalLettersSet = new CharacterSet("A-Z", capitalLetters);

            List<char> smallLetters = new List<char>();
            smallLetters.Add(' ');
            for (char ch = 'a'; ch <= 'z'; ch++)
            {
                smallLetters.Add(ch);
            }
            SetModuleNameScreenView.SmallLettersSet = new CharacterSet("a-z", smallLetters);

            // One loop fills both digit lists with '0' through '9'; only the second list then
            // gains the underscore, giving 10 and 11 entries.
            List<char> digits = new List<char>();
            List<char> digitsAndSymbols = new List<char>();
            for (char ch = '0'; ch <= '9'; ch++)
            {
                digits.Add(ch);
                digitsAndSymbols.Add(ch);
            }
            SetModuleNameScreenView.DigitsSet = new CharacterSet("0-9", digits);

            digitsAndSymbols.Add('_');
            SetModuleNameScreenView.DigitsAndSymbolsSet = new CharacterSet(".?0-9", digitsAndSymbols);

            // Capital letters stay the active alphabet until the model reports a CharacterSet
            // change.
            this.EditTextControl.CharacterSet = CapitalLettersSet;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Called when the screen model has raised a changed-event for any property.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The allowed length is refreshed on every notification, whatever property changed.
            this.EditTextControl.TextLength = this.EnterTextScreenModel.TextLength;

            if (e.PropertyName.Equals("Text"))
            {
                // EditedText is written only when it differs from the model, so a control whose
                // text already matches is not reset; editability is refreshed in the same step.
                if (this.EditTextControl.EditedText != this.EnterTextScreenModel.Text)
                {
                    this.EditTextControl.EditedText = this.EnterTextScreenModel.Text;
                    this.EditTextControl.Enabled = this.EnterTextScreenModel.CanBeEdited;
                }
                this.EditTextControl.Prompt = this.EnterTextScreenModel.Prompt;
                this.EditTextControl.Description = this.EnterTextScreenModel.DescriptionText;
            }
            else if (e.PropertyName.Equals("CanBeEdited"))
            {
                this.EditTextControl.Enabled = this.EnterTextScreenModel.CanBeEdited;
                this.EditTextControl.Prompt = this.EnterTextScreenModel.Prompt;
                this.EditTextControl.Description = this.EnterTextScreenModel.DescriptionText;
            }
            else if (e.PropertyName.Equals("CharacterSet"))
            {
                // Selected char might not exist in new selection, let the control select another char
                if (this.EnterTextScreenModel.CharacterSet == EnterTextScreenModel.Characters.UpperCaseLetters)
                {
                    // The selection is read before the swap; a letter is then re-selected in upper
                    // case, so 'q' becomes 'Q', while a non-letter such as a digit is left for the
                    // control to replace.
                    char selChar = this.EditTextControl.SelectedChar;
                    this.EditTextControl.CharacterSet = CapitalLettersSet;
                    if (Char.IsLetter(selChar))
                    {
                        this.EditTextControl.ChangeSelection(Char.ToUpper(selChar, CultureInfo.InvariantCulture));
                    }
                }
                else if (this.EnterTextScreenModel.CharacterSet == EnterTextScreenModel.Characters.LowerCaseLetters)
                {
                    // Same pattern for lower case: a selected 'Q' is re-selected as 'q'.
                    char selChar = this.EditTextControl.SelectedChar;
                    this.EditTextControl.CharacterSet = SmallLettersSet;
                    if (Char.IsLetter(selChar))
                    {
                        this.EditTextControl.ChangeSelection(Char.ToLower(selChar));
                    }
                }
                else if (this.EnterTextScreenModel.CharacterSet == EnterTextScreenModel.Characters.Numbers)
                {
                    // Only a selected digit is carried into the digit set; a letter or space is
                    // left for the control to replace.
                    char selChar = this.EditTextControl.SelectedChar;
                    this.EditTextControl.CharacterSet = DigitsSet;
                    if (Char.IsNumber(selChar))
                    {
                        this.EditTextControl.ChangeSelection(selChar);
                    }
                }
                else if (this.EnterTextScreenModel.CharacterSet == EnterTextScreenModel.Characters.NumbersAndSpecialCharacters)
                {
                    // Any non-letter is offered back to the control, so a digit stays selected
                    // when moving from the digit set to this one.
                    char selChar = this.EditTextControl.SelectedChar;
                    this.EditTextControl.CharacterSet = DigitsAndSymbolsSet;
                    if (!Char.IsLetter(selChar))
                    {
                        this.EditTextControl.ChangeSelection(selChar);
                    }
                }
            }
            else if (e.PropertyName.Equals("TextEditingCancelled"))
            {
                // The cancel only happens while an edit is active; otherwise this notification has
                // no effect.
                if (this.EditTextControl.IsEditing)
                {
                    this.EditTextControl.CancelEdit();
                }
            }

        }

        /// <summary>
        /// Releases all resources used by this <see cref="SetModuleNameScreenView"/>.
        /// </summary>
        /// <param name="disposing">
        /// Disposes managed resources if set to <c>true</c>.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Private methods
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "SetModuleNameScreenView";
            this.Size = new System.Drawing.Size(240, 270);

            this.ResumeLayout(false);
        }
        #endregion
    }
}
