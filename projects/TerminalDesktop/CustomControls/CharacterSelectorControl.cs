/*
 * Shows the characters of a CharacterSet as a vertical column centred on the selected one, drawn
 * only while the control is focused and enabled, with the selected character in a larger bold font
 * inside a frame. The mouse wheel, the configured wheel keys and single clicks move SelectedIndex,
 * whose setter clamps the index and raises SelectionChanged; Return and double clicks raise
 * Selected. OnPaint and GetIndexAt share one row pitch built from ScalingFactor and Font.Size, so
 * a click maps back to the row drawn under it. All drawing goes to an OffScreen buffer that is
 * then copied to the screen.
 */
namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    /// <summary>
    /// Visualizes a scrolling selection of characters.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public
    class CharacterSelectorControl : ControlBase
    {
        // Data fields
        private readonly OffScreen offScreen = new OffScreen();

        /// <summary>
        /// An empty set to start with keeps Count at 0, so nothing is drawn or hit-tested until a
        /// real set is assigned.
        /// </summary>
        private CharacterSet characterSet = new CharacterSet("none", new char[] { });

        /// <summary>
        /// Kept within 0..Count-1 by the SelectedIndex setter, or -1 once that setter runs against
        /// an empty set.
        /// </summary>
        private int selectedIndex;

        /// <summary>
        /// Runs only from the constructor. At 144 DPI the scaling factor is 144/96 = 1.5, and the
        /// bold size boost grows from 4 to 6 points.
        /// </summary>
        private void SetScaling()
        {
            using (Graphics gr = CreateGraphics())
            {
                ScalingFactor = 1;
                ActiveFontScaling = 4;

                // The defaults of 1 and 4 survive only if DpiX is negative.
                if (gr.DpiX >= 0)
                {
                    ScalingFactor = gr.DpiX / 96;
                    ActiveFontScaling = ActiveFontScaling * ScalingFactor;
                }
            }
        }

        /// <summary>
        /// OnPaint draws the column only while Focused, so a change of focus must trigger a
        /// repaint.
        /// </summary>
        private void HandleGotFocus(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void HandleLostFocus(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>Initializes a new instance of the <see cref="CharacterSelectorControl" /> class.</summary>
        /// <remarks>Create and initialize components in this instance.</remarks>
        public
        CharacterSelectorControl()
        {
            InitializeComponent();
            SetScaling();

            // Redraw when focus changes; the selection is only shown while focused.
            LostFocus += HandleLostFocus;
            GotFocus += HandleGotFocus;
        }

        /// <summary>Handle the mouse scroll event to update the selected character.</summary>
        protected override void
        OnMouseWheel(
            MouseEventArgs e)
        {
            // A standard notch has a Delta of 120, so rolling up one notch (+120) gives -1 and
            // moves to the previous character. Integer division drops partial deltas: 60 gives 0.
            base.OnMouseWheel(e);

            // Scroll forward or rearward one (physical) wheel count.
            SelectedIndex += -e.Delta / 120;
        }

        /// <summary>
        /// A single left click selects the row under the pointer, and misses (-1) are ignored. A
        /// double click raises Selected without moving the selection. Both need the control to be
        /// enabled and focused.
        /// </summary>
        protected override
        void
        OnMouseDown(
            MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (Enabled && Focused)
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (e.Clicks == 1)
                    {
                        var newIndex = GetIndexAt(new Point(e.X, e.Y));
                        if (newIndex >= 0)
                        {
                            SelectedIndex = newIndex;
                        }
                    }
                    else if (e.Clicks > 1)
                    {
                        OnSelected(EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Ratio of the display DPI to 96, used to scale the row pitch.
        /// </summary>
        private float ScalingFactor
        {
            get;
            set;
        }

        /// <summary>
        /// Points added to Font.Size for the bold font of the selected character.
        /// </summary>
        private float ActiveFontScaling
        {
            get;
            set;
        }

        /// <summary>
        /// Rebuilds OnPaint's layout: the top of row n is Height/2 plus (n - SelectedIndex) times
        /// the pitch. With Height 392, a 10 point font at 96 DPI (pitch 16) and SelectedIndex 3,
        /// row 5 spans from 228 to 228 plus its measured height. The comparisons are strict, so a
        /// point exactly on an edge misses. Returns -1 when no row matches.
        /// </summary>
        private
        int
        GetIndexAt(
            Point point)
        {
            if (offScreen == null)
            {
                return -1;
            }
            var graphics = offScreen.GetGraphics();
            if (graphics == null)
            {
                return -1;
            }

            int y = Height / 2;
            // Adding 0.5 before the cast rounds to the nearest pixel: 6*1 + 10 + 0.5 gives 16.
            int clientyOffset = (int) (6 * ScalingFactor + Font.Size + 0.5);

            for (int n = 0; n < characterSet.Count; ++n)
            {
                var x = SelectedIndex;
                var top = y + (n - x) * clientyOffset;

                var bottom = top + (int)graphics.MeasureString(characterSet[n].ToString(), Font).Height;

                if (point.Y > top && point.Y < bottom)
                {
                    return n;
                }
            }
            return -1;
        }

        /// <summary>Handle the global KeyDown event.</summary>
        protected override void
        OnKeyDown(
            KeyEventArgs e)
        {
            // Return repaints and raises Selected. The clockwise key steps back one character and
            // the counter-clockwise key steps forward. Escape hands focus to the parent's next
            // tab-stop control, wrapping at the end.
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Return)
            {
                Invalidate();
                OnSelected(EventArgs.Empty);
            }
            else if (e.KeyCode == UIConfiguration.WheelClockwise)
            {
                SelectedIndex--;
            }
            else if (e.KeyCode == UIConfiguration.WheelCounterClockwise)
            {
                SelectedIndex++;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Invalidate();
                // Shift the selection focus to the next control.
                Parent.SelectNextControl(this, true, true, false, true);
            }
        }

        #region Observable properties

        /// <summary>Gets or sets the position of the currently selected character.</summary>
        private
        int
        SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
            set
            {
                // The lower clamp runs first, so with an empty set Min(-1, 0) leaves -1.
                // Invalidate and SelectionChanged fire only on a real change, so scrolling past
                // either end raises nothing.
                value = Math.Max(0, value);
                value = Math.Min(characterSet.Count - 1, value);

                if (value != selectedIndex)
                {
                    selectedIndex = value;

                    Invalidate();
                    OnSelectionChanged(EventArgs.Empty);
                }
            }
        }

        #endregion Observable properties

        #region Events

        public event EventHandler Selected;

        private
        void
        OnSelected(
            EventArgs args)
        {
            if (Selected != null)
            {
                Selected(this, args);
            }
        }

        public event EventHandler SelectionChanged;

        private
        void
        OnSelectionChanged(
            EventArgs args
            )
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, args);
            }
        }

        #endregion Events

        /// <summary>Gets or sets the currently selected character.</summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(' ')]
        public
        char
        SelectedChar
        {
            get
            {
                // Returns a space when the index is out of range, for example -1 with an empty
                // set.
                int index = SelectedIndex;
                // Initialize to a space if there is no selected or set character.
                if (index >= characterSet.Count || index < 0)
                {
                    return ' ';
                }
                return characterSet[index];
            }
            set
            {
                // A character that is not in the set is ignored and leaves the selection as it
                // was.
                var index = characterSet.IndexOf(value);
                if (index >= 0 && index != SelectedIndex)
                {
                    SelectedIndex = index;
                    Invalidate();
                    OnSelectionChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>Gets or sets a character set, specifying the characters available for selection.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(null)]
        public
        CharacterSet
        CharacterSet
        {
            get
            {
                return characterSet;
            }
            set
            {
                // A null value or the same instance is ignored, so reassigning the current set
                // keeps the selection.
                if (value != null && value != characterSet)
                {
                    characterSet = value;

                    // The character selected here may not be in the next character set selected.
                    SelectedIndex = characterSet.Count > 0 ? 0 : -1;
                    Invalidate();
                }
            }
        }

        /// <summary>Do nothing to the background when painting this control.</summary>
        protected override
        void
        OnPaintBackground(
            PaintEventArgs e)
        {
        }

        /// <summary>Handle the Paint event to revise the contents of this control.</summary>
        protected override
        void
        OnPaint(
            PaintEventArgs e)
        {
            offScreen.SetSize(ClientSize);
            var graphics = offScreen.GetGraphics();

            graphics.Clear(BackColor);
            var focused = Focused;

            if (focused && Enabled)
            {
                int y = Height / 2;
                int yoffset = (int) (6 * ScalingFactor + Font.Size + 0.5);
                // The 20-pixel cell starts 10 pixels left of centre, so the characters sit centred
                // horizontally.
                int xoffset = Width / 2 - 10;

                // Center element will have a bold font
                using (Font largeFont = new Font(Font.Name, Font.Size + ActiveFontScaling, FontStyle.Bold))
                using (Brush brush = new SolidBrush(ForeColor))
                using (Pen outline = new Pen(ForeColor))
                {
                    const StringFormatFlags flags = StringFormatFlags.NoClip;
                    StringFormat format = new StringFormat(flags)
                    {
                        Alignment = StringAlignment.Center,
                        LineAlignment = StringAlignment.Center
                    };

                    Rectangle rect = ClientRectangle;
                    // Draws a vertical line down the left edge of the client area.
                    graphics.DrawLine(outline, rect.Left, rect.Top, rect.Left, rect.Bottom);
                    for (int n = 0; n < characterSet.Count; n++)
                    {
                        var x = SelectedIndex;
                        // Each cell sits (n - x) pitches above or below the middle, so the
                        // selected cell's top is at Height/2. Rows that fall outside the control
                        // are still drawn.
                        Rectangle update = new Rectangle(xoffset, y + (n - x) * yoffset + 1, 20, 20);
                        if (n == x & focused)
                        {
                            graphics.DrawString(characterSet[n].ToString(), largeFont, brush, update, format);
                        }
                        else
                        {
                            graphics.DrawString(characterSet[n].ToString(), Font, brush, update, format);
                        }
                    }

                    if (focused)
                    {
                        outline.Color = Color.Black;
                        outline.Width = 1.2f;
                        // The frame uses the same origin and 20-pixel size as the selected cell,
                        // so it boxes that character.
                        Rectangle frameRectangle = new Rectangle(xoffset, y, 20, 20);
                        graphics.DrawRectangle(outline, frameRectangle);
                    }
                }
            }
            // The buffer is copied even when unfocused, so the control then shows only its
            // background colour.
            offScreen.DrawTo(e.Graphics);
        }

        #region Designer generated code

        /// <summary>Required designer variable.</summary>
        private IContainer components = null;

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // The offscreen buffer is released on every Dispose call, before the base class is
            // disposed.
            offScreen.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>Required method for Designer support - do not modify  the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            // 
            // CharacterSelectorControl
            // 
            BackColor = SystemColors.Window;
            Name = "CharacterSelectorControl";
            Size = new Size(45, 392);

            ResumeLayout(false);
        }

        #endregion Designer generated code
    }
}
