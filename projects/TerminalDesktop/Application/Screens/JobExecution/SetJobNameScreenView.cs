/*
 * Shows a text-entry screen where the user picks characters from one of four character sets. The
 * constructor builds the sets, and HandlePropertyChanged copies model changes into
 * EditTextControl. Text, CanBeEdited and CharacterSet notifications each refresh a different group
 * of control properties, and a TextEditingCancelled notification ends an open edit.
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

  public class SetJobNameScreenView : EnterTextScreenView
  {
    private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(SetJobNameScreenView).FullName);

    /// <summary>
    /// These sets are static and reassigned by every constructor call, so the handler of any
    /// instance uses the sets built by the most recently constructed view.
    /// </summary>
    public static CharacterSet SmallLettersSet;
    public static CharacterSet CapitalLettersSet;
    public static CharacterSet DigitsSet;
    public static CharacterSet DigitsAndSymbolsSet;

    private IContainer components;

    public SetJobNameScreenView()
    {
      InitializeComponent();

      // Each letter set holds 27 characters: a space first, then the 26 letters in order.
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

      // The digit lists get no space; the second list also gets '_' after the digits, giving 11
      // characters against DigitsSet's 10.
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

      // The control starts on capital letters until a CharacterSet notification selects another
      // set.
      this.EditTextControl.CharacterSet = CapitalLettersSet;
    }

    protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // This is copied before the property name is tested, so every notification, even an
      // unrelated one, keeps the control's length limit in step with the model.
      this.EditTextControl.TextLength = this.EnterTextScreenModel.TextLength;

      if (e.PropertyName.Equals("Text"))
      {
        // Only a differing text is pushed into the control, and Enabled is refreshed only in that
        // case; Prompt and Description are refreshed on every Text notification.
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
        // After each set swap the selected character is kept where it fits: a selected 'q' becomes
        // 'Q' under upper-case letters, and a selected digit stays selected under digits.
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
          // Any non-letter selection is kept here, for example '7', '_' or a space; a selected
          // letter is not reselected.
          if (!char.IsLetter(selectedChar))
          {
            this.EditTextControl.ChangeSelection(selectedChar);
          }
        }
      }
      else if (e.PropertyName.Equals("TextEditingCancelled") && this.EditTextControl.IsEditing)
      {
        // This only runs while the control is editing, so a cancel notification outside editing
        // changes nothing.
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
    /// Sets 96-DPI scaling and a 240 by 270 size inside a suspended layout; ResumeLayout(false)
    /// does not force an immediate layout pass.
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
