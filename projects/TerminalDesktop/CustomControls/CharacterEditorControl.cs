namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    using System;
    using System.Drawing;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    /// <summary>
    /// Flexible text editor control (Control for editing a fixed length String).
    /// </summary>
    [ExcludeFromCodeCoverage]
    public
    class CharacterEditorControl : ControlBase
    {
        // Constants
        private const int xMargin = 2;

        private const int yMargin = 2;

        // Data fields
        private readonly OffScreen offscreen = new OffScreen();

        private readonly List<char> characters = new List<char>();

        private int caretPosition;

        private Color selectedColor = Color.LightBlue;

        private int textLength = -1;


        // Constructors and initializers
        public
        CharacterEditorControl()
        {
            InitializeComponent();
            // Replaces the Tahoma font set by InitializeComponent, so DefaultFontRegular is the
            // font in use after construction.
            Font = DefaultFontRegular;
        }

        /// <summary>
        /// Sealed so that the Font assignment in the constructor cannot dispatch into an override
        /// in a derived class before that class is initialised.
        /// </summary>
        public sealed override Font Font
        {
            set
            {
                base.Font = value;
            }

            get
            {
                return base.Font;
            }
        }

        /// <summary>Handle the global KeyDown event.</summary>
        protected override void
        OnKeyDown(
            KeyEventArgs e)
        {
            // Returns before base.OnKeyDown, so KeyDown subscribers are not notified while the
            // control is disabled.
            if (!Enabled)
            {
                return;
            }
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Return)
            {
                OnCharacterSelected(EventArgs.Empty);
            }
            // Move cursor/caret to the next character on a forward-scroll command
            else if (e.KeyCode == UIConfiguration.WheelCounterClockwise || e.KeyCode == Keys.PageUp)
            {
                // The CaretPosition setter clamps the value, so stepping past either end leaves
                // the caret where it is.
                ++CaretPosition;
            }
            // Move cursor/caret back one character for a rearward-scroll command.
            else if (e.KeyCode == UIConfiguration.WheelClockwise || e.KeyCode == Keys.PageDown)
            {
                --CaretPosition;
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // One wheel notch is a Delta of 120, and rolling away from the user gives a positive
            // Delta that moves the caret back one. Integer division drops partial notches, so a
            // Delta of 60 moves nothing.
            CaretPosition += -e.Delta / 120;
        }

        /// <summary>Handle the mouse down event to move the cursor.</summary>
        protected override void
        OnMouseDown(
            MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Unlike OnKeyDown, base.OnMouseDown has already run here, so MouseDown subscribers
            // are notified even while disabled.
            if (!Enabled)
            {
                return;
            }

            // Move the text cursor position on a single click.
            if (e.Button == MouseButtons.Left)
            {
                if (e.Clicks == 1)
                {
                    var newPosition = GetCarretPositionAt(new Point(e.X, e.Y));
                    // -1 means the click missed every character slot, and the caret is left
                    // unchanged.
                    if (newPosition >= 0)
                    {
                        CaretPosition = newPosition;
                    }
                }
                // Two clicks in this control indicate intent to toggle this field.
                else if (e.Clicks > 1)
                {
                    OnCharacterSelected(EventArgs.Empty);
                }
            }
        }

        #region Observable properties

        /// <summary>Gets or sets the cursor position in this character editor field.</summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(0)]
        public
        int
        CaretPosition
        {
            get
            {
                return caretPosition;
            }

            set
            {
                // The comparison uses the unclamped value, so an out-of-range value still goes
                // through clamping and may end equal to the current position. When limited to 8
                // with 8 characters, the caret stops at 7; with 5 characters it may reach 5, the
                // slot for appending.
                if (caretPosition != value)
                {
                    // Not beyond the end of the (possibly variable length) field.
                    value = Math.Min(value, IsFull ? characters.Count - 1 : characters.Count);
                    // Not before the beginning of the field.
                    value = Math.Max(value, 0);

                    caretPosition = value;
                    if (CaretPositionChanged != null)
                    {
                        CaretPositionChanged(this, EventArgs.Empty);
                    }
                    Invalidate();
                }
            }
        }

        /// <summary>The character under the cursor.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public
        Char
        CurrentCharacter
        {
            get
            {
                // The caret may sit one past the last character, in the append slot, which reads
                // as a space.
                if (caretPosition >= characters.Count)
                {
                    return ' ';
                }
                return characters[caretPosition];
            }

            set
            {
                // Within the current text.
                if (caretPosition < characters.Count)
                {
                    characters[caretPosition] = value;
                }
                // Just after the end of the text and there's space remaining.
                else if (!IsFull)
                {
                    characters.Add(value);
                }
                // TextChanged is raised even when the field is full and nothing was stored.
                Invalidate();
                OnTextChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Reinitialize this control, removing all current characters in it.
        /// </summary>
        public
        void
        Clear()
        {
            characters.Clear();
            // CaretPositionChanged is raised only if the caret was not already 0.
            CaretPosition = 0;
            Invalidate();
            OnTextChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Delete the character under the cursor.
        /// </summary>
        public
        void
        DeleteCharacter()
        {
            // There must be a character to delete to continue.
            if (caretPosition < characters.Count)
            {
                // Once a character is removed, the caret is at most Count, which is still a valid
                // slot.
                characters.RemoveAt(caretPosition);
            }
            Invalidate();
            // Raised even when the caret was in the append slot and nothing was removed.
            OnTextChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Insert a blank character ahead of the cursor, shifting all following ahead one position.
        /// </summary>
        public
        void
        InsertCharacter()
        {
            // The insertion point must be within the current text and the text below its length limit.
            if (caretPosition < characters.Count && characters.Count != TextLength)
            {
                // Inserting at the append slot is not possible here; appending goes through
                // CurrentCharacter. When TextLength is negative, Count never equals it, so the
                // length is unlimited.
                characters.Insert(caretPosition, ' ');
                Invalidate();
                OnTextChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Insert a specified character ahead of the cursor, shifting all following ahead one position.
        /// </summary>
        public
        void
        InsertCharacter(
            char c)
        {
            // The insertion point must be within the current text and the text below its length limit.
            if (caretPosition < characters.Count && characters.Count != TextLength)
            {
                characters.Insert(caretPosition, c);
                Invalidate();
                OnTextChanged(EventArgs.Empty);
            }
        }

        /// <summary>Gets a value indicating whether this control is full (at its non-zero length limit).</summary>
        public
        bool
        IsFull
        {
            get
            {
                // An unlimited field (TextLength negative) is never full.
                return IsLengthLimited && characters.Count == TextLength;
            }
        }

        private
        bool
        IsLengthLimited
        {
            get
            {
                // textLength starts at -1, so a new editor has no length limit.
                return textLength > 0;
            }
        }

        private
        void
        ClampCaret()
        {
            int max = IsFull ? characters.Count - 1 : characters.Count;
            if (caretPosition > max)
            {
                CaretPosition = max;
            }
        }

        public int TextLength
        {
            get
            {
                return textLength;
            }
            set
            {
                if (value == 0)
                {
                    // Zero is rejected. A negative value means unlimited, and a positive value is
                    // the maximum number of characters.
                    throw new ArgumentException("Text length 0 is not valid.");
                }
                // Set the maximum allowed length to unlimited
                else if (value < 0)
                {
                    // Switching to unlimited keeps every existing character.
                    textLength = value;
                }
                // Set a new (longer) length.
                else if (IsLengthLimited && value > textLength)
                {
                    textLength = value;
                }
                // Truncate beyond the new max length.
                else
                {
                    textLength = value;
                    // Removes from the end down to the new limit. With 6 characters and a new
                    // length of 4, indices 5 and then 4 are removed.
                    for (int i = characters.Count - 1; i >= textLength; --i)
                    {
                        characters.RemoveAt(i);
                    }
                    ClampCaret();
                }
                Invalidate();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color SelectedColor
        {
            get
            {
                return selectedColor;
            }
            set
            {
                if (selectedColor != value)
                {
                    selectedColor = value;
                    Invalidate();
                }
            }
        }

        public
        void
        MoveToEnd()
        {
            CaretPosition = characters.Count;
        }

        #endregion Observable properties


        #region Events

        public event EventHandler CaretPositionChanged;

        public event EventHandler TextChanged;

        public event EventHandler CharacterSelected;

        protected override
        void
        OnTextChanged(
            EventArgs args)
        {
            if (TextChanged != null)
            {
                TextChanged(this, args);
            }
        }

        /// <summary>Gets or sets a value indicating whether the control is enabled.</summary>
        public new
        bool
        Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
                // Focus is requested on every assignment, including when disabling.
                Focus();
                Invalidate();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue("")]
        public
        string
        EditedText
        {
            get
            {
                // Trailing blanks are dropped, so "AB  " reads back as "AB", and blanks inserted
                // at the end are not kept.
                return new string(characters.ToArray()).TrimEnd();
            }
            set
            {
                value = value ?? string.Empty;
                characters.Clear();

                // A limited field keeps only the first textLength characters of the assigned text;
                // an unlimited field keeps all of them.
                var limit = IsLengthLimited ? textLength : value.Length;
                for (int i = 0; i < limit && i < value.Length; ++i)
                {
                    characters.Add(value[i]);
                }
                ClampCaret();
                Invalidate();
                OnTextChanged(EventArgs.Empty);
            }
        }


        #endregion Events

        /// <summary>
        /// Calculate the character position under the specified point in this control.
        /// </summary>
        /// <param name="point">The position in this control.</param>
        /// <returns>The position of the character at the specified location.</returns>
        private
        int
        GetCarretPositionAt(
            Point point)
        {
            // First, the validity of the location is confirmed.
            if (offscreen == null || point.Y < yMargin || point.Y > Height - yMargin)
            {
                // Clicks inside the top or bottom margin do not hit any character.
                return -1;
            }
            var graphics = offscreen.GetGraphics();
            if (graphics == null)
            {
                return -1;
            }

            const StringFormatFlags flags = StringFormatFlags.NoClip;
            StringFormat format = new StringFormat(flags)
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };
            float xOffset = xMargin;
            float xEnd = xMargin;

            // Walks the same slots as OnPaint, including the append slot after the last character,
            // so a hit index matches what is drawn.
            for (int i = 0; i <= characters.Count; ++i)
            {
                // The append slot is measured as two spaces wide, matching its painted width.
                string s = i < characters.Count ? characters[i].ToString() : "  ";

                var stringSize = graphics.MeasureString(s, Font);

                xEnd += stringSize.Width;

                // Detect a hit within the current character allotted region.
                if (point.X >= xOffset && point.X < xEnd)
                {
                    // We found the cursor position.
                    return i;
                }
                xOffset = xEnd;
            }

            // The specified location wasn't on this control.
            return -1;
        }

        /// <summary>
        /// Signal a change to the selected value.
        /// </summary>
        private
        void
        OnCharacterSelected(
            EventArgs args
            )
        {
            if (CharacterSelected != null)
            {
                CharacterSelected(this, args);
            }
        }

        /// <summary>Clean up any resources being used.</summary>
        protected override
        void
        Dispose(
            bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Do nothing to the background when painting this control.</summary>
        protected override
        void
        OnPaintBackground(
            PaintEventArgs e)
        {
        }

        /// <summary>
        /// The background is skipped because the off-screen buffer is cleared and fully copied over
        /// the control each paint.
        /// </summary>
        protected override
        void
        OnPaint(
            PaintEventArgs e)
        {
            // The buffer follows the current client size, so a resize takes effect on the next
            // paint.
            offscreen.SetSize(ClientSize);
            var graphics = offscreen.GetGraphics();

            graphics.Clear(BackColor);
            bool isEnabled = Enabled;

            EditControlRenderer.RenderSelectedBorder(graphics, new Rectangle(0, 0, Width - 1, Height - 1));

            using (Brush brush = new SolidBrush(ForeColor))
            using (Brush greyBrush = new SolidBrush(Color.Gray))
            using (Brush selectedColorBrush = new SolidBrush(SelectedColor))
            {
                const StringFormatFlags flags = StringFormatFlags.NoClip;
                StringFormat format = new StringFormat(flags)
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                };
                float xOffset = xMargin;
                float yOffset = yMargin;

                // The loop runs to Count inclusive so the empty append slot is drawn and can show
                // the caret.
                for (int i = 0; i <= characters.Count; ++i)
                {
                    // Room after the end of the text for the next character.
                    string s = i < characters.Count ? characters[i].ToString() : "  ";

                    var stringSize = e.Graphics.MeasureString(s, Font);

                    var update = new Rectangle((int)xOffset, (int)yOffset, (int)stringSize.Width, (int)stringSize.Height);

                    // Highlight the cursor position in a distinguishing color.
                    if (isEnabled && i == caretPosition)
                    {
                        // A disabled control shows no caret highlight, and its text is painted
                        // grey.
                        graphics.FillRectangle(selectedColorBrush, update);
                    }

                    Brush textBrush = isEnabled ? brush : greyBrush;
                    graphics.DrawString(s, Font, textBrush, update, format);
                    xOffset += stringSize.Width;
                }
            }
            // The finished frame is copied in one step so partial drawing is never shown.
            offscreen.DrawTo(e.Graphics);
        }

        #region Designer generated code

        /// <summary>Required designer variable.</summary>
        private IContainer components = null;

        /// <summary>Required method for Designer support - do not modify  the contents of this method with the code editor.</summary>
        private
        void
        InitializeComponent()
        {
            SuspendLayout();

            // 
            // CharacterEditorControl
            // 
            BackColor = SystemColors.Window;
            Font = new Font("Tahoma", 10F, FontStyle.Regular);
            Name = "CharacterEditorControl";
            Size = new Size(187, 20);

            ResumeLayout(false);
        }

        #endregion Designer generated code
    }
}
