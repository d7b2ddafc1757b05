namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Two-state selectable item for a list of text-based rows.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public
    class CheckListViewItem : ParameterFormattedListViewItem
    {
        /// <summary>
        /// The check box is a 12-pixel square, so half of it (6) is subtracted to centre it
        /// vertically in the row.
        /// </summary>
        private const int BoxHeight = 12; // height in pixels

        private bool isChecked;

        private Color selectedColor = Color.LightBlue;

        public CheckListViewItem()
        {
            // Key handling is attached through the KeyDown event rather than an override.
            KeyDown += ControlKeyDown;
        }

        public event EventHandler ValueChanged;

        protected void OnValueChanged(EventArgs args)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, args);
            }
        }

        private void ControlKeyDown(object sender, KeyEventArgs e)
        {
            // consume return key if editable so that it will not end up as a form click
            if (e.KeyCode == Keys.Return)
            {
                // Return is always consumed, even when read-only, so it never reaches the form as
                // a click.
                e.Handled = true;

                // but still handle it
                if (!IsReadOnly)
                {
                    Value = !Value;
                    // The toggle stays in place and is reported as an edit-mode change and a click
                    // right after the value changes.
                    OnEditModeChanged(new EditModeEventArgs(EditModeChangeReason.Toggle));
                    OnClick(EventArgs.Empty);
                }
            }
            else if (e.KeyCode == UIConfiguration.WheelCounterClockwise)
            {
                // scroll backwards
                e.Handled = true;
            }
            else if (e.KeyCode == UIConfiguration.WheelClockwise)
            {
                // scroll forward
                e.Handled = true;
            }
            else
            {
                // do not consume other key events, allow someone else to try them
                e.Handled = false;
            }
        }

        /// <summary>
        /// Gets or sets the color to be highlighted for the entire list.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color SelectedColor
        {
            get
            {
                return selectedColor;
            }
            set
            {
                // Changing the colour does not trigger a repaint.
                selectedColor = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this item is checked.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(false)]
        public bool Value
        {
            get
            {
                return isChecked;
            }
            set
            {
                // ValueChanged is raised only when the checked state actually changes.
                if (value != Value)
                {
                    isChecked = value;
                    Invalidate();
                    OnValueChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Toggling happens immediately on Return, so this item never has a separate editing state,
        /// and the edit methods below do nothing.
        /// </summary>
        public override bool IsEditing
        {
            get
            {
                return false;
            }
        }

        public override void StartEdit()
        {
        }

        public override void EndEdit()
        {
        }

        public override void CancelEdit()
        {
        }

        /// <summary>
        /// draws rectangle to denote enabled/edit mode
        /// inside the rect, draws a unchecked box with a check mark if checked
        /// check mark is two lines in X shape (\X)
        /// </summary>
        protected internal override void Paint(PaintEventArgs args)
        {
            // The base row is painted first so the box is drawn on top of it.
            base.Paint(args);
            using (var pen = new Pen(IsReadOnly ? Color.Gray : Color.Black))
            {
                // rectangle
                var drawLocation = new Rectangle(GetColumnStart(1) + Control.TextMargin + 1, args.ClipRectangle.Y + (args.ClipRectangle.Height / 2) - 6, BoxHeight, BoxHeight);
                // The box sits just right of column 1's text margin and is centred vertically.
                // With a clip rectangle at Y 40, height 20, its top is 40 + 10 - 6 = 44.
                args.Graphics.DrawRectangle(pen, drawLocation);

                using (var grayPen = new Pen(Color.DarkGray))
                {
                    // Dark grey bottom and right edges draw over the box outline as a shadow line.
                    args.Graphics.DrawLine(grayPen, drawLocation.Left, drawLocation.Bottom, drawLocation.Right, drawLocation.Bottom);
                    args.Graphics.DrawLine(grayPen, drawLocation.Right, drawLocation.Top, drawLocation.Right, drawLocation.Bottom);
                }

                // check
                if (isChecked)
                {
                    // backward slash
                    args.Graphics.DrawLine(pen, drawLocation.X + 2, drawLocation.Y + 2, drawLocation.X - 2 + BoxHeight, drawLocation.Y - 2 + BoxHeight);

                    // forward slash
                    args.Graphics.DrawLine(pen, drawLocation.X + 2, drawLocation.Y - 2 + BoxHeight, drawLocation.X - 2 + BoxHeight, drawLocation.Y + 2);
                }
            }
        }
    }
}
