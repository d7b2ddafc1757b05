using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    /// <summary>
    /// Represents a control that enables users to edit a sequence of characters. 
    /// </summary>
    public class EditTextControl : UserControl
    {
        /// <summary>
        /// Create a CharacterSet containing a-z and a space.
        /// </summary>
        public static readonly CharacterSet SmallLettersSet;

        /// <summary>
        /// Create a CharacterSet containing A-Z and a space.
        /// </summary>
        public static readonly CharacterSet CapitalLettersSet;

        /// <summary>
        /// Create a CharacterSet containing 0-9.
        /// </summary>
        public static readonly CharacterSet DigitsSet;

        /// <summary>
        /// Create a CharacterSet containing 0-9 and a variety of special symbols
        /// </summary>
        public static readonly CharacterSet DigitsAndSymbolsSet;

        /// <summary>
        /// Create a CharacterSet containing _ and a-z
        /// </summary>
        public static readonly CharacterSet SmallLettersAndSymbolSet;

        /// <summary>
        /// Create a CharacterSet containing _ and A-Z
        /// </summary>
        public static readonly CharacterSet CapitalLettersAndSymbolSet;

        private bool editing = false;

        private IContainer components = null;
        private CharacterSelectorControl characterSelectorControl;
        private CharacterEditorControl editControl;
        private Label promptLabel;
        private Label descriptionLabel;

        /// <summary>
        /// Raised when the character list is selected
        /// </summary>
        public event EventHandler CharacterListSelected;

        /// <summary>
        /// The handle called when the edit state is changed in some form
        /// either in or out of edit state
        /// </summary>
        public event EventHandler EditStateChanged;

        /// <summary>
        /// Raised when the caret position changes
        /// </summary>
        public event EventHandler CaretPositionChanged;

        /// <summary>
        /// The handler for when the Text changes
        /// </summary>
        public new event EventHandler TextChanged
        {
            // Handlers are attached to the inner editor, so they receive the inner editor, not
            // this control, as sender.
            add { editControl.TextChanged += value; }
            remove { editControl.TextChanged -= value; }
        }

        private string orignalText = string.Empty;

        /// <summary>
        /// Builds the shared character sets once per process. Each list's order is the order the
        /// selector offers them. The letter sets start with a space, the underscore variants start
        /// with '_' and have no space, and DigitsSet has neither.
        /// </summary>
        static EditTextControl()
        {
            var capitalLetterSet = new List<char>();
            capitalLetterSet.Add(' ');

            for (char c = 'A'; c <= 'Z'; c++)
            {
                capitalLetterSet.Add(c);
            }

            CapitalLettersSet = new CharacterSet("A-Z", capitalLetterSet);

            var smallCaseLetterSet = new List<char>();
            smallCaseLetterSet.Add(' ');

            for (char c = 'a'; c <= 'z'; c++)
            {
                smallCaseLetterSet.Add(c);
            }

            SmallLettersSet = new CharacterSet("a-z", smallCaseLetterSet);

            var digitSet = new List<char>();
            var digitsAndSymbolSet = new List<char>();
            digitsAndSymbolSet.Add(' ');

            for (char c = '0'; c <= '9'; c++)
            {
                digitSet.Add(c);
                digitsAndSymbolSet.Add(c);
            }

            DigitsSet = new CharacterSet("0-9", digitSet);
            digitsAndSymbolSet.Add('_');
            digitsAndSymbolSet.Add('.');
            digitsAndSymbolSet.Add(':');
            digitsAndSymbolSet.Add(',');
            digitsAndSymbolSet.Add('?');
            digitsAndSymbolSet.Add('!');
            digitsAndSymbolSet.Add('+');
            digitsAndSymbolSet.Add('-');
            digitsAndSymbolSet.Add('*');
            digitsAndSymbolSet.Add('/');
            digitsAndSymbolSet.Add('&');
            digitsAndSymbolSet.Add('@');
            digitsAndSymbolSet.Add('#');

            // The display name ".?0-9" tells this set apart from DigitsSet, whose name is "0-9".
            DigitsAndSymbolsSet = new CharacterSet(".?0-9", digitsAndSymbolSet);

            var capitalLetterAndSymbolSet = new List<char>();
            capitalLetterAndSymbolSet.Add('_');

            for (char c = 'A'; c <= 'Z'; c++)
            {
                capitalLetterAndSymbolSet.Add(c);
            }

            // This shares the display name "A-Z" with CapitalLettersSet. Only the '_' entry in
            // place of the space differs.
            CapitalLettersAndSymbolSet = new CharacterSet("A-Z", capitalLetterAndSymbolSet);

            var smallCaseLetterAndSymbolSet = new List<char>();
            smallCaseLetterAndSymbolSet.Add('_');

            for (char c = 'a'; c <= 'z'; c++)
            {
                smallCaseLetterAndSymbolSet.Add(c);
            }

            // This shares the display name "a-z" with SmallLettersSet. Only the '_' entry in place
            // of the space differs.
            SmallLettersAndSymbolSet = new CharacterSet("a-z", smallCaseLetterAndSymbolSet);
        }

        /// <summary>
        /// Constructs a new instance of the EditTextControl.
        /// </summary>
        public EditTextControl()
        {
            InitializeComponent();

            this.promptLabel.UseCompatibleTextRendering = true;
            this.descriptionLabel.UseCompatibleTextRendering = true;
            
            this.editControl.CharacterSelected += HandleSelectCharacter;
            this.editControl.CaretPositionChanged += HandleCaretChanged;

            this.characterSelectorControl.Selected += HandleCharacterSelected;
            this.characterSelectorControl.SelectionChanged += HandleCharacterSelectionChanged;
        }

        /// <summary>
        /// Gets the character at the caret position, or a space if the caret
        /// is outside the edited text.
        /// </summary>
        public char SelectedChar
        {
            get
            {
                int position = CaretPosition;
                string text = EditedText;

                // A caret may stand one past the last character. For example, with text "AB" and
                // caret 2 this returns a space instead of throwing.
                if (position < 0 || position >= text.Length)
                {
                    return ' ';
                }

                return text[position];
            }
        }

        /// <summary>
        /// And handler for when the caret position is changed
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void HandleCaretChanged(object sender, EventArgs e)
        {
            if (CaretPositionChanged != null)
            {
                CaretPositionChanged(this, e);
            }
        }

        /// <summary>
        /// Gets or sets prompt for the control.
        /// </summary>
        public string Prompt
        {
            get { return this.promptLabel.Text; }
            set { this.promptLabel.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// Gets or sets the description for the control.
        /// </summary>
        public string Description
        {
            get { return this.descriptionLabel.Text; }
            set { this.descriptionLabel.Text = value ?? string.Empty; }
        }

        private void HandleSelectCharacter(object sender, EventArgs e)
        {
            // The order matters. Listeners hear that the list was chosen before focus moves. They
            // then hear the edit-state change after ToggleEdit has moved it.
            OnCharacterListSelected(EventArgs.Empty);
            ToggleEdit();
            OnEditStateChanged(EventArgs.Empty);
        }

        private void HandleCharacterSelectionChanged(object sender, EventArgs e)
        {
            ChangeCharacter();
        }

        private void HandleCharacterSelected(object sender, EventArgs e)
        {
            ChangeCharacter();

            // The caret only advances when it sits on the last character, e.g. text "AB" with
            // caret 1 moves to 2. On earlier positions it stays put, so the same character can be
            // picked again.
            if (CaretPosition == EditedText.Length - 1)
            {
                editControl.CaretPosition++;
            }
            
            editControl.Focus();
            OnTextChanged(EventArgs.Empty);
            OnEditStateChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Raises the EditStateChanged event
        /// </summary>
        /// <param name="args">The event arguments.</param>
        protected void OnEditStateChanged(EventArgs args)
        {
            if (EditStateChanged != null)
            {
                EditStateChanged(this, args);
            }
        }

        /// <summary>
        /// Raises the CharacterListSelected event
        /// </summary>
        /// <param name="args">The event arguments.</param>
        protected void OnCharacterListSelected(EventArgs args)
        {
            if (CharacterListSelected != null)
            {
                this.CharacterListSelected(this, args);
            }
        }

        /// <summary>
        /// Gets the caret position
        /// </summary>
        public int CaretPosition
        {
            get
            {
                return editControl.CaretPosition;
            }
        }

        /// <summary>
        /// Clears the EditedText making it empty.
        /// </summary>
        public void Clear()
        {
            this.editControl.Clear();
        }

        /// <summary>
        /// Deletes the character at the CaretPosition.
        /// </summary>
        public void DeleteCharacter()
        {
            this.editControl.DeleteCharacter();
        }

        /// <summary>
        /// Will insert a space at the caret position.
        /// </summary>
        public void InsertCharacter()
        {
            this.editControl.InsertCharacter();
        }

        /// <summary>
        /// Inserts the specified character at the caret position.
        /// </summary>
        /// <param name="c"></param>
        public void InsertCharacter(char c)
        {
            this.editControl.InsertCharacter(c);
        }

        /// <summary>
        /// Returns a value indicating whether the TextLength has been reached
        /// </summary>
        public bool IsFull
        {
            get { return editControl.IsFull; }
        }

        /// <summary>
        /// Gets or sets the length of the text that can be entered by the control
        /// </summary>
        public int TextLength
        {
            get { return editControl.TextLength; }
            set { editControl.TextLength = value; }
        }

        /// <summary>
        /// Gives the focus to the text editor.
        /// </summary>
        public void StartEdit()
        {
            this.editControl.Focus();
        }

        private void ToggleEdit()
        {
            editing = !editing;

            // The branch follows IsEditing, which is derived from focus and not from the editing
            // field. When the editor has focus, the text is snapshotted and focus moves to the
            // selector. Otherwise focus returns to the editor.
            if (!IsEditing)
            {
                // This snapshot is what CancelEdit restores.
                orignalText = EditedText;
                // The selector starts on the character under the caret, so the first pick begins
                // from the current value.
                this.characterSelectorControl.SelectedChar = this.editControl.CurrentCharacter;
                this.characterSelectorControl.Focus();
            }
            else
            {
                this.editControl.Focus();
            }
        }

        /// <summary>
        /// Cancels editing and restores the original text.
        /// If the control is not in edit mode then no
        /// action is taken.
        /// </summary>
        public void CancelEdit()
        {
            if (IsEditing)
            {
                // Restoring goes through the EditedText setter, which also resets the cancel
                // baseline to the restored text. ToggleEdit then hands focus back to the editor.
                this.EditedText = orignalText;
                ToggleEdit();
                OnEditStateChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets whether it's in edit mode or not
        /// </summary>
        public bool IsEditing
        {
            get 
            {
                // A disabled editor counts as editing. CancelEdit on a disabled control therefore
                // still restores the snapshot.
                if (!editControl.Enabled)
                {
                    return true;
                }

                return !this.editControl.Focused;
            }
        }

        /// <summary>
        /// Gets or sets the char set to use for the text editor.
        /// </summary>
        public CharacterSet CharacterSet
        {
            get { return this.characterSelectorControl.CharacterSet; }
            set
            {
                // A null set is ignored and the previous set stays in use.
                if (value != null)
                {
                    this.characterSelectorControl.CharacterSet = value;
                }
            }
        }

        private void ChangeCharacter()
        {
            editControl.CurrentCharacter = this.characterSelectorControl.SelectedChar;
        }

        /// <summary>
        /// Gets or sets the edited text.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(" ")]
        public string EditedText
        {
            get { return this.editControl.EditedText; }
            set 
            {
                // Null is stored as empty. Setting the text from outside also becomes the new
                // baseline for CancelEdit.
                value = value ?? string.Empty;
                this.editControl.EditedText = value;
                this.orignalText = value;
            }
        }

        /// <summary>
        /// Changes the selected character of the edit control.
        /// </summary>
        /// <param name="character">The desired character.</param>
        public void ChangeSelection(char character)
        {
            this.characterSelectorControl.SelectedChar = character;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the text edit
        /// control is enabled or not.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return this.editControl.Enabled;
            }
            set
            {
                // Editor and selector are switched together, so the selector cannot change
                // characters of a disabled editor.
                this.editControl.Enabled = value;
                this.characterSelectorControl.Enabled = value;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.promptLabel = new Label();
            this.descriptionLabel = new Label();
            this.editControl = new CharacterEditorControl();
            this.characterSelectorControl = new CharacterSelectorControl();
            this.SuspendLayout();

            //promptLabel
            this.promptLabel.Location = new System.Drawing.Point(3, 3);
            this.promptLabel.Name = "promptLabel";
            this.promptLabel.Size = new System.Drawing.Size(197, 41);
            this.promptLabel.Text = "Enter text:";

            //descriptionLabel
            this.descriptionLabel.Location = new System.Drawing.Point(3, 80);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(197, 128);

            // editControl
            this.editControl.BackColor = System.Drawing.SystemColors.Window;
            this.editControl.CaretPosition = 0;
            this.editControl.CurrentCharacter = 'M';
            this.editControl.EditedText = "MyText";
            this.editControl.Location = new System.Drawing.Point(3, 48);
            this.editControl.Name = "editControl";
            this.editControl.SelectedColor = System.Drawing.Color.LightBlue;
            this.editControl.Size = new System.Drawing.Size(203, 25);
            this.editControl.TabIndex = 0;
            this.editControl.TabStop = false;
            this.editControl.TextLength = -1;

            // characterSelectorControl
            this.characterSelectorControl.BackColor = System.Drawing.SystemColors.Window;
            this.characterSelectorControl.Dock = DockStyle.Right;
            this.characterSelectorControl.Location = new System.Drawing.Point(209, 0);
            this.characterSelectorControl.Name = "characterSelectorControl";
            this.characterSelectorControl.SelectedChar = ' ';
            this.characterSelectorControl.Size = new System.Drawing.Size(31, 267);
            this.characterSelectorControl.TabIndex = 1;
            this.characterSelectorControl.TabStop = false;

            // EditTextControl
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.promptLabel);
            this.Controls.Add(this.editControl);
            this.Controls.Add(this.characterSelectorControl);
            this.Name = "EditTextControl";
            this.Size = new System.Drawing.Size(240, 267);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
