namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using System;
    using System.Collections.Generic;

    using UIFramework;
    using UserActions;

    /// <summary>
    /// Screen model for EnterTextScreen.
    /// </summary>
    public class EnterTextScreenModel : ApplicationScreenModelBase
    {
        #region Fields

        /// <summary>
        /// This property indicates a change of a character set.
        /// </summary>
        public const string CharacterSetChanged = "CharacterSet";

        /// <summary>
        /// Notify the screen view that the user cancelled editing.
        /// </summary>
        public const string TextEditingCancelled = "TextEditingCancelled";

        /// <summary>
        /// This property indicates a change of the text in the <see cref="EnterTextScreenModel" />.
        /// </summary>
        public const string TextChanged = "Text";

        /// <summary>
        /// The text.
        /// </summary>
        protected string text;

        /// <summary>
        /// The state text.
        /// </summary>
        private string defaultStatusText;

        /// <summary>
        /// Is the edit mode activated.
        /// </summary>
        private bool isInEditMode;

        /// <summary>
        /// The default user action.
        /// </summary>
        private IUserAction defaultAction;

        /// <summary>
        /// The default user actions.
        /// </summary>
        private List<IUserAction> defaultActions;

        /// <summary>
        /// The character set.
        /// </summary>
        private Characters characterSet;

        /// <summary>
        /// The descriptionText.
        /// </summary>
        private string descriptionText = string.Empty;

        /// <summary>
        /// The prompt.
        /// </summary>
        private string prompt = string.Empty;

        /// <summary>
        /// The maximum expected text length.
        /// </summary>
        private int textLength = -1;

        /// <summary>
        /// Determines whether or not the character set can be changed by screen internal logic.
        /// </summary>
        private bool canCharacterSetBeChanged = true;

        #endregion Fields

        /// <summary>
        /// Initializes a new instance of the <see cref="EnterTextScreenModel"/> class.
        /// </summary>
        public EnterTextScreenModel()
        {
            // Entry starts with upper-case letters until a selection or the caller changes the
            // set.
            this.characterSet = Characters.UpperCaseLetters;
            this.CanCharacterSetBeChanged = true;

            // The string passed to HandleUserActionFired is forwarded unchanged to
            // OnUserActionFired, and listeners match on it. Renaming it breaks the handling.
            var userActionInsertSpace = new GenericUserAction("InsertSpace", Resources.TerminalResources.MenuItem_InsertSpace, () => this.HandleUserActionFired("InsertCharacter"))
            {
                MenuPath = new string[] { }
            };

            var userActionDeleteCharacter = new GenericUserAction("DeleteCharacter", Resources.TerminalResources.MenuItem_DeleteCharacter, () => this.HandleUserActionFired("DeleteCharacter"))
            {
                MenuPath = new string[] { }
            };

            var userActionClearText = new GenericUserAction("ClearText", Resources.TerminalResources.MenuItem_ClearText, () => this.HandleUserActionFired("ClearText"))
            {
                MenuPath = new string[] { }
            };

            // OverrideDefaultActions replaces this whole list.
            this.defaultActions = new List<IUserAction>()
                                      {
                                          userActionInsertSpace,
                                          userActionDeleteCharacter,
                                          userActionClearText
                                      };
        }

        /// <summary>
        /// Defines the character sets available for entering text.
        /// </summary>
        public enum Characters
        {
            /// <summary>
            /// The character set only contains uppercase Letters.
            /// </summary>
            UpperCaseLetters = 0,

            /// <summary>
            /// Synonyms of <see cref="UpperCaseLetters"/>, the set the entry starts with.
            /// </summary>
            CapitalLetters = UpperCaseLetters,
            None = UpperCaseLetters,

            /// <summary>
            /// The character set only contains lowercase letters.
            /// </summary>
            LowerCaseLetters = 1,

            /// <summary>
            /// The character set only contains numbers (0-9).
            /// </summary>
            Numbers = 2,

            /// <summary>
            /// The character set contains numbers from  (0-9) and special characters separated with one space.
            /// </summary>
            NumbersAndSpecialCharacters = 3
        }

        #region Properties

        /// <summary>
        /// Gets the state text; if no state text is overridden, the default text for entering text is returned.
        /// </summary>
        public override string StatusText
        {
            get
            {
                // A null or empty override falls back to the resource text, so
                // OverrideStatusText(string.Empty) restores the default.
                if (!String.IsNullOrEmpty(this.defaultStatusText))
                {
                    return this.defaultStatusText;
                }

                return Resources.TerminalResources.StatusText_EnterText;
            }
        }

        /// <summary>
        /// Overrides the default state text that is provided for this screen model.
        /// Assigning an empty string restores the default <see cref="StatusText" />.
        /// </summary>
        /// <param name="statusText">The state text.</param>
        public void OverrideStatusText(string statusText)
        {
            // Null is rejected; an empty string is the way to reset.
            if (statusText == null)
            {
                throw new ArgumentNullException("statusText");
            }

            this.defaultStatusText = statusText;
        }

        /// <summary>
        /// Gets the list of registered user actions.
        /// </summary>
        public override IEnumerable<IUserAction> UserActions
        {
            get
            {
                return defaultActions;
            }
        }

        /// <summary>
        /// Gets the default user action.
        /// </summary>
        /// <value>
        /// The default user action.
        /// </value>
        public override IUserAction DefaultUserAction
        {
            get
            {
                // A custom default action is used outside edit mode, or in edit mode only while
                // the character set is locked.
                if (this.defaultAction != null)
                {
                    if (!this.IsInEditMode)
                    {
                        return this.defaultAction;
                    }

                    if (!this.CanCharacterSetBeChanged)
                    {
                        return this.defaultAction;
                    }
                }

                // A new instance is created on every get, so callers must not compare results by
                // reference.
                return new EnterTextDefaultUserAction(this, new string[] { });
            }
        }

        /// <summary>
        /// Overrides the default user action.
        /// </summary>
        /// <param name="customDefaultAction">The custom default action.</param>
        public virtual void OverrideDefaultAction(IUserAction customDefaultAction)
        {
            if (customDefaultAction == null)
            {
                throw new ArgumentNullException("customDefaultAction");
            }

            this.defaultAction = customDefaultAction;
        }

        /// <summary>
        /// Overrides the default user actions.
        /// </summary>
        /// <param name="customDefaultActions">The custom default actions.</param>
        public void OverrideDefaultActions(List<IUserAction> customDefaultActions)
        {
            if (customDefaultActions == null)
            {
                throw new ArgumentNullException("customDefaultActions");
            }

            // The list is kept by reference, so later changes the caller makes to it show up in
            // UserActions.
            this.defaultActions = customDefaultActions;
        }

        /// <summary>
        /// Gets or sets the text currently in the model.
        /// </summary>
        /// <value> The text. </value>
        public string Text
        {
            get
            {
                return this.text;
            }

            set
            {
                // Setting Text raises no PropertyChanged. The view picks it up through the
                // TextChanged notifications sent by other members.
                if (this.text != value)
                {
                    this.text = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in character list selection mode.
        /// </summary>
        /// <value><c>true</c> if this instance is in character list selection mode; otherwise, <c>false</c>.</value>
        public bool IsInEditMode
        {
            get
            {
                return this.isInEditMode;
            }

            set
            {
                if (this.isInEditMode != value)
                {
                    this.isInEditMode = value;
                    // ActionsChanged is raised because DefaultUserAction depends on the edit mode.
                    this.OnActionsChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the caret position. This indicates where a new entered character will be placed in the current text in model.
        /// </summary>
        /// <value> The caret position. </value>
        public int CaretPosition { get; set; }

        /// <summary>
        /// Character selected is used to determine to set the <see cref="Characters" />.
        /// </summary>
        /// <param name="selectedCharacter"> The selected character. </param>
        public void CharacterListSelected(char selectedCharacter)
        {
            // While the set is locked, a selection never changes it.
            if (this.CanCharacterSetBeChanged)
            {
                // For example, 'A' gives upper case and 'a' gives lower case.
                if (char.IsUpper(selectedCharacter))
                {
                    this.CharacterSet = Characters.UpperCaseLetters;
                }
                else if (char.IsLower(selectedCharacter))
                {
                    this.CharacterSet = Characters.LowerCaseLetters;
                }
                else if (char.IsWhiteSpace(selectedCharacter))
                {
                    // A whitespace character gives upper case at caret position 0 and lower case
                    // anywhere else.
                    this.CharacterSet = this.CaretPosition > 0 ? Characters.LowerCaseLetters : Characters.UpperCaseLetters;
                }
                else
                {
                    // Digits and other characters switch to numbers and special characters, except
                    // at caret 0, where upper case is used.
                    if (this.CaretPosition > 0)
                    {
                        this.CharacterSet = Characters.NumbersAndSpecialCharacters;
                    }
                    else
                    {
                        this.CharacterSet = this.CaretPosition > 0 ? Characters.LowerCaseLetters : Characters.UpperCaseLetters;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum expected text length.
        /// </summary>
        /// <value>
        /// The maximum expected text length.
        /// </value>
        public int TextLength
        {
            get
            {
                return this.textLength;
            }

            set
            {
                // Stored as given without validation; the initial value is -1.
                this.textLength = value;
            }
        }

        /// <summary>
        /// Gets the result holding the entered text.
        /// </summary>
        public override IScreenResult ScreenResult
        {
            get
            {
                // A new result is created on every get, and a null Text becomes an empty string in
                // it.
                return new EnterTextScreenResult(this.Text);
            }
        }

        /// <summary>
        /// Gets or sets the character set.
        /// </summary>
        /// <value> The character set. </value>
        public Characters CharacterSet
        {
            get
            {
                return this.characterSet;
            }

            set
            {
                if (this.characterSet != value)
                {
                    // The field is assigned before notifying, so listeners read the new set.
                    // ActionsChanged lets the action list be refreshed.
                    this.characterSet = value;
                    this.OnPropertyChanged(CharacterSetChanged);
                    this.OnActionsChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the description text.
        /// </summary>
        /// <value> The description text. </value>
        public string DescriptionText
        {
            get
            {
                return this.descriptionText;
            }

            set
            {
                if (this.descriptionText != value)
                {
                    this.descriptionText = value;
                    // DescriptionText and Prompt both raise the "Text" notification, the same name
                    // used for text changes, so any of them makes the view redraw all texts.
                    this.OnPropertyChanged(TextChanged);
                }
            }
        }

        /// <summary>
        /// Gets or sets the prompt.
        /// </summary>
        /// <value> The prompt. </value>
        public string Prompt
        {
            get
            {
                return this.prompt;
            }

            set
            {
                if (this.prompt != value)
                {
                    this.prompt = value;
                    this.OnPropertyChanged(TextChanged);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the character set can be changed by internal logic in the screen model.
        /// </summary>
        public bool CanCharacterSetBeChanged
        {
            get
            {
                return this.canCharacterSetBeChanged;
            }

            set
            {
                // No notification is raised; DefaultUserAction reads this value on each get.
                this.canCharacterSetBeChanged = value;
            }
        }

        #endregion Properties

        #region Event handlers

        /// <summary>
        /// Called after the user interface has been refreshed with the data provided by this model.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="EventArgs"/> that contains no event data.</param>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            // Both notifications are pushed once on show, so the view draws the current text and
            // character set even if neither changed since creation.
            this.OnPropertyChanged(TextChanged);
            this.OnPropertyChanged(CharacterSetChanged);
        }

        /// <summary>
        /// Callback function for the ScreenActivated event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="EventArgs"/> that contains no event data.</param>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Callback function for the ScreenDeactivated event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="EventArgs"/> that contains no event data.</param>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Callback function for the ScreenCreated event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="EventArgs"/> that contains no event data.</param>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the back button pressed.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            // In edit mode, Back only cancels editing; navigation happens only outside edit mode.
            if (this.isInEditMode)
            {
                this.OnPropertyChanged(TextEditingCancelled);
            }
            else
            {
                base.HandleBackButtonPressed();
            }
        }

        /// <summary>
        /// Handles the home button pressed.
        /// </summary>
        public override void HandleHomeButtonPressed()
        {
            // In edit mode, Home only cancels editing, the same as Back.
            if (this.isInEditMode)
            {
                this.OnPropertyChanged(TextEditingCancelled);
            }
            else
            {
                base.HandleHomeButtonPressed();
            }
        }

        /// <summary>
        /// Handles the request to cancel editing.
        /// </summary>
        public override void HandleCancelEditingRequested()
        {
            // Outside edit mode the request is ignored.
            if (this.isInEditMode)
            {
                this.OnPropertyChanged(TextEditingCancelled);
            }
        }

        /// <summary>
        /// Handles the user action fired.
        /// </summary>
        /// <param name="userAction">The user action.</param>
        public void HandleUserActionFired(string userAction)
        {
            this.OnUserActionFired(userAction);
        }

        #endregion Event handlers

        #region Nested type: EnterTextScreenResult

        /// <summary>
        /// Result of the enter text screen.
        /// </summary>
        public class EnterTextScreenResult : IScreenResult
        {
            #region Fields

            /// <summary>
            /// The text.
            /// </summary>
            private readonly string text;

            #endregion Fields

            /// <summary>
            /// Initializes a new instance of the <see cref="EnterTextScreenResult"/> class.
            /// </summary>
            /// <param name="text">The text.</param>
            public EnterTextScreenResult(string text)
            {
                // Null becomes an empty string, so Text is never null.
                this.text = text ?? string.Empty;
            }

            #region Properties

            /// <summary>
            /// Gets the text.
            /// </summary>
            /// <value>
            /// The text.
            /// </value>
            public string Text
            {
                get
                {
                    return this.text;
                }
            }

            #endregion Properties
        }

        #endregion Nested type: EnterTextScreenResult
    }
}
