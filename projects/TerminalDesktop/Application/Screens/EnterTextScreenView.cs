/*
 * Binds an on-screen text editor to an EnterTextScreenModel in both directions. Editor events for
 * text, edit state, caret position and character selection are written into the model. Model
 * property changes are pushed into the editor inside a layout suspension, and painting is skipped
 * while that suspension lasts. User actions raised by the bound model become insert, delete and
 * clear calls on the editor, and showing the screen starts editing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class EnterTextScreenView : ApplicationScreenViewBase
    {
        public EnterTextScreenView()
        {
            this.InitializeComponent();

            // Created before any model is bound, because both HandlePropertyChanged and OnPaint
            // use this helper.
            _layoutSuspensionHelper = new LayoutSuspensionHelper<EnterTextScreenView>(this);

            this.UseScreenControlNavigation = false;

            // Each handler copies one editor value into the model. They all assume an
            // EnterTextScreenModel is bound, since the property below yields null for any other
            // model.
            editTextControl1.TextChanged += this.HandleTextChanged;
            editTextControl1.EditStateChanged += this.HandleEditStateChanged;
            editTextControl1.CaretPositionChanged += this.HandleCaretPositionChanged;
            editTextControl1.CharacterListSelected += this.HandleCharacterListSelected;

            editTextControl1.Font = this.DefaultFontRegular;
        }

        /// <summary>
        /// Gets the EnterText screen model.
        /// </summary>
        public EnterTextScreenModel EnterTextScreenModel
        {
            get
            {
                // The "as" cast returns null when no model is bound or the model is of another
                // type, and the callers in this class use the result without checking.
                return ScreenModel as EnterTextScreenModel;
            }
        }

        protected override void BindScreenModel(IScreenModel oldScreen, IScreenModel newScreen)
        {
            base.BindScreenModel(oldScreen, newScreen);

            // Rebinding the same model returns here, so the model keeps a single UserActionFired
            // subscription instead of getting a second handler.
            if (oldScreen == newScreen)
            {
                return;
            }

            if (newScreen != null)
            {
                newScreen.UserActionFired += this.HandleUserActionFired;
            }

            if (oldScreen != null)
            {
                // Detaching from the old model stops its user actions from still editing this
                // control after a switch.
                oldScreen.UserActionFired -= this.HandleUserActionFired;
            }
        }

        /// <summary>
        /// Exposes the editor to derived views.
        /// </summary>
        protected EditTextControl EditTextControl
        {
            get { return editTextControl1; }
        }

        /// <summary>
        /// Action names are matched by exact, case-sensitive comparison, and any other name is
        /// ignored. "InsertCharacter" passes no argument, while "InsertUnderscore" always inserts
        /// '_'.
        /// </summary>
        private void HandleUserActionFired(object sender, UserActionFiredEventArgs e)
        {
            if (e.UserAction.Equals("InsertCharacter"))
            {
                editTextControl1.InsertCharacter();
            }
            else if (e.UserAction.Equals("InsertUnderscore"))
            {
                editTextControl1.InsertCharacter('_');
            }
            else if (e.UserAction.Equals("DeleteCharacter"))
            {
                editTextControl1.DeleteCharacter();
            }
            else if (e.UserAction.Equals("ClearText"))
            {
                editTextControl1.Clear();
            }
        }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The editor properties are set while layout is suspended, so OnPaint draws nothing
            // until the using block ends.
            using (this._layoutSuspensionHelper.Suspend(true))
            {
                // TextLength is copied on every property change, whatever the property name.
                editTextControl1.TextLength = this.EnterTextScreenModel.TextLength;

                if (e.PropertyName.Equals("Text"))
                {
                    // Skips the write when the editor already shows the model's text, for example
                    // text the editor itself just pushed through HandleTextChanged. Enabled is
                    // refreshed only on this path.
                    if (editTextControl1.EditedText != this.EnterTextScreenModel.Text)
                    {
                        editTextControl1.EditedText = this.EnterTextScreenModel.Text;
                        editTextControl1.Enabled = this.EnterTextScreenModel.CanBeEdited;
                    }

                    editTextControl1.Prompt = this.EnterTextScreenModel.Prompt;
                    editTextControl1.Description = this.EnterTextScreenModel.DescriptionText;                  
                }
                else if (e.PropertyName.Equals("CanBeEdited"))
                {
                    editTextControl1.Enabled = this.EnterTextScreenModel.CanBeEdited;
                    editTextControl1.Prompt = this.EnterTextScreenModel.Prompt;
                    editTextControl1.Description = this.EnterTextScreenModel.DescriptionText;
                }
                else if (e.PropertyName.Equals("CharacterSet"))
                {
                    // When the character set changes, the old selection is kept if it fits the new
                    // set. For example, 'a' becomes 'A' under CapitalLetters, '7' stays under
                    // Numbers, and any non-letter stays under NumbersAndSpecialCharacters.
                    // Otherwise the selection is whatever the new set leaves.
                    if (this.EnterTextScreenModel.CharacterSet == EnterTextScreenModel.Characters.CapitalLetters)
                    {
                        char old = editTextControl1.SelectedChar;
                        editTextControl1.CharacterSet = EditTextControl.CapitalLettersSet;
                        if (char.IsLetter(old))
                        {
                            editTextControl1.ChangeSelection(char.ToUpper(old, System.Globalization.CultureInfo.InvariantCulture));
                        }
                    }
                    else if (this.EnterTextScreenModel.CharacterSet == EnterTextScreenModel.Characters.LowerCaseLetters)
                    {
                        char old = editTextControl1.SelectedChar;
                        editTextControl1.CharacterSet = EditTextControl.SmallLettersSet;
                        if (char.IsLetter(old))
                        {
                            editTextControl1.ChangeSelection(char.ToLower(old));
                        }
                    }
                    else if (this.EnterTextScreenModel.CharacterSet == EnterTextScreenModel.Characters.Numbers)
                    {
                        char old = editTextControl1.SelectedChar;
                        editTextControl1.CharacterSet = EditTextControl.DigitsSet;
                        if (char.IsNumber(old))
                        {
                            editTextControl1.ChangeSelection(old);
                        }
                    }
                    else if (this.EnterTextScreenModel.CharacterSet == EnterTextScreenModel.Characters.NumbersAndSpecialCharacters)
                    {
                        char old = editTextControl1.SelectedChar;
                        editTextControl1.CharacterSet = EditTextControl.DigitsAndSymbolsSet;
                        if (!char.IsLetter(old))
                        {
                            editTextControl1.ChangeSelection(old);
                        }
                    }
                }
                else if (e.PropertyName.Equals("TextEditingCancelled"))
                {
                    // A cancel request while the editor is not editing does nothing.
                    if (editTextControl1.IsEditing)
                    {
                        editTextControl1.CancelEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Gives the focus to the text editor, so the wheel moves the caret and Enter opens the
        /// character selector.
        /// </summary>
        protected override void ScreenShown(object sender, EventArgs args)
        {
            base.ScreenShown(sender, args);
            editTextControl1.StartEdit();
        }

        /// <summary>
        /// If the model then reports a Text change, the equality check in HandlePropertyChanged
        /// leaves the editor text as it is.
        /// </summary>
        private void HandleTextChanged(object sender, EventArgs e)
        {
            this.EnterTextScreenModel.Text = editTextControl1.EditedText;
        }

        private void HandleEditStateChanged(object sender, EventArgs e)
        {
            this.EnterTextScreenModel.IsInEditMode = editTextControl1.IsEditing;
        }

        private void HandleCaretPositionChanged(object sender, EventArgs e)
        {
            this.EnterTextScreenModel.CaretPosition = editTextControl1.CaretPosition;
        }

        private void HandleCharacterListSelected(object sender, EventArgs e)
        {
            // The model receives the character currently selected in the editor's list.
            this.EnterTextScreenModel.CharacterListSelected(editTextControl1.SelectedChar);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // While the helper reports suspension, the whole paint is dropped rather than
            // deferred.
            if (this._layoutSuspensionHelper.Suspended)
            {
                return;
            }

            base.OnPaint(pe);
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds components, so it is disposed only
            // when present and only when disposing is true.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Generated code

        /// <summary>
        /// Designer code: "MyText" is only initial sample text, and it is replaced once a differing
        /// model Text arrives.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager(typeof(EnterTextScreenView));
            this.editTextControl1 = new Telbezo.Palplus.LocalTerminal.CustomControls.EditTextControl();
            this.SuspendLayout();
            // 
            // editTextControl1
            // 
            this.editTextControl1.BackColor = System.Drawing.SystemColors.Window;
            this.editTextControl1.EditedText = "MyText";
            resources.ApplyResources(this.editTextControl1, "editTextControl1");
            this.editTextControl1.Name = "editTextControl1";
            this.editTextControl1.TabStop = false;
            // 
            // EnterTextScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit; 
            this.Controls.Add(this.editTextControl1);
            this.Name = "EnterTextScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Created in the constructor and shared by HandlePropertyChanged, which suspends layout,
        /// and OnPaint, which checks the suspension.
        /// </summary>
        private readonly LayoutSuspensionHelper<EnterTextScreenView> _layoutSuspensionHelper;

        private System.ComponentModel.IContainer components = null;

        private EditTextControl editTextControl1;
    }
}
