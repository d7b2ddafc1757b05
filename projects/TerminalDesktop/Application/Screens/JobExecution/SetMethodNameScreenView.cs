/*
 * Shows the method-name entry screen: the constructor builds four character sets for
 * EditTextControl, and HandlePropertyChanged keeps the control in step with the
 * EnterTextScreenModel. Depending on the changed property name it refreshes the text and enabled
 * state, swaps the character set while carrying over the selected character, or cancels an edit in
 * progress. TextLength is refreshed for every notification.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
  using System;

  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Globalization;
  using System.Windows.Forms;

  using Telbezo.Palplus.LocalTerminal.CustomControls;
  using Telbezo.Palplus.LocalTerminal.UIFramework;
  using Telbezo.Palplus.PalPlusApi;
  using Telbezo.Palplus.Resources;
  using Characters = Telbezo.Palplus.LocalTerminal.Application.Screens.EnterTextScreenModel.Characters;
  using UserActions.JobExecution;

  public class SetMethodNameScreenView : EnterTextScreenView
  {
    private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecutor.SetMethodNameScreenView");

    /// <summary>
    /// These static fields belong to this class alone and are rebuilt each time a view is
    /// constructed.
    /// </summary>
    public static CharacterSet SmallLettersSet;
    public static CharacterSet CapitalLettersSet;
    public static CharacterSet DigitsSet;
    public static CharacterSet DigitsAndSymbolsSet;

    private IContainer components;

    public SetMethodNameScreenView()
    {
      InitializeComponent();

      // Both letter lists begin with a space, so each letter set has 27 entries.
      List<char> capitalLetters = new List<char> { ' ' };
      for (char ch = 'A'; ch <= 'Z'; ch++)
      {
        capitalLetters.Add(ch);
      }
      CapitalLettersSet = new CharacterSet("A-Z", capitalLetters);

      List<char> smallLetters = new List<char> { ' ' };
      for (char ch = 'a'; ch <= 'z'; ch++)
      {
        smallLetters.Add(ch);
      }
      SmallLettersSet = new CharacterSet("a-z", smallLetters);

      // The digit set has the 10 digits, and the mixed set has the same 10 plus a trailing '_'.
      List<char> digits = new List<char>();
      List<char> digitsAndSymbols = new List<char>();
      for (char ch = '0'; ch <= '9'; ch++)
      {
        digits.Add(ch);
        digitsAndSymbols.Add(ch);
      }

      DigitsSet = new CharacterSet("0-9", digits);
      digitsAndSymbols.Add('_');
      DigitsAndSymbolsSet = new CharacterSet(".?0-9", digitsAndSymbols);

      // Capital letters are the initial set, in place before the model sends any CharacterSet
      // change.
      this.EditTextControl.CharacterSet = CapitalLettersSet;
    }

    protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // This runs ahead of the name checks, so the length limit follows the model on any
      // notification.
      this.EditTextControl.TextLength = this.EnterTextScreenModel.TextLength;

      if (e.PropertyName.Equals("Text"))
      {
        // The comparison keeps the control's own text untouched when it already equals the model's
        // text; Enabled is updated only together with a text change.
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
        // A change of CanBeEdited toggles the control and also refreshes its prompt and
        // description.
        this.EditTextControl.Enabled = this.EnterTextScreenModel.CanBeEdited;
        this.EditTextControl.Prompt = this.EnterTextScreenModel.Prompt;
        this.EditTextControl.Description = this.EnterTextScreenModel.DescriptionText;
      }
      else if (e.PropertyName.Equals("CharacterSet"))
      {
        // Selection carry-over per set: letters are case-converted, for example 'b' becomes 'B'
        // under UpperCaseLetters and 'B' becomes 'b' under LowerCaseLetters, digits stay selected
        // under Numbers, and any non-letter stays selected under NumbersAndSpecialCharacters.
        if (this.EnterTextScreenModel.CharacterSet == Characters.UpperCaseLetters)
        {
          var selectedChar = this.EditTextControl.SelectedChar;
          this.EditTextControl.CharacterSet = CapitalLettersSet;
          if (char.IsLetter(selectedChar))
          {
            this.EditTextControl.ChangeSelection(char.ToUpper(selectedChar, CultureInfo.InvariantCulture));
          }
        }
        else if (this.EnterTextScreenModel.CharacterSet == Characters.LowerCaseLetters)
        {
          var selectedChar = this.EditTextControl.SelectedChar;
          this.EditTextControl.CharacterSet = SmallLettersSet;
          if (char.IsLetter(selectedChar))
          {
            this.EditTextControl.ChangeSelection(char.ToLower(selectedChar));
          }
        }
        else if (this.EnterTextScreenModel.CharacterSet == Characters.Numbers)
        {
          var selectedChar = this.EditTextControl.SelectedChar;
          this.EditTextControl.CharacterSet = DigitsSet;
          if (char.IsNumber(selectedChar))
          {
            this.EditTextControl.ChangeSelection(selectedChar);
          }
        }
        else if (this.EnterTextScreenModel.CharacterSet == Characters.NumbersAndSpecialCharacters)
        {
          var selectedChar = this.EditTextControl.SelectedChar;
          this.EditTextControl.CharacterSet = DigitsAndSymbolsSet;
          if (!char.IsLetter(selectedChar))
          {
            this.EditTextControl.ChangeSelection(selectedChar);
          }
        }
      }
      else if (e.PropertyName.Equals("TextEditingCancelled") && this.EditTextControl.IsEditing)
      {
        this.EditTextControl.CancelEdit();
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Fixes the view at 240 by 270 with 96-DPI scaling, applied while layout is suspended.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();

      this.AutoScaleDimensions = new SizeF(96F, 96F);
      this.AutoScaleMode = AutoScaleMode.Inherit;
      this.Name = "SetModuleNameScreenView";
      this.Size = new Size(240, 270);

      this.ResumeLayout(false);
    }
  }
}
