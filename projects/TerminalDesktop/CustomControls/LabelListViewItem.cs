namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    /// <summary>
    /// The purpose of this class is to easily add Labels to the list view.
    /// </summary>
    public class LabelListViewItem : ParameterFormattedListViewItem
    {
        private readonly StringFormat leftAlignedFormat;

        /// <summary>
        /// Raised when value has changed.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// The text to be displayed.
        /// </summary>
        private string value = string.Empty;

        public LabelListViewItem()
        {
            // Alignment for item labels
            this.leftAlignedFormat = new StringFormat
                                         {
                                             LineAlignment = StringAlignment.Center,
                                             Alignment = StringAlignment.Near
                                         };

            // Cut string when too long.
            this.leftAlignedFormat.FormatFlags |= StringFormatFlags.NoWrap;

            this.KeyDown += this.ControlKeyDown;
            // Read-only by default, so Return and Escape do nothing until IsReadOnly is cleared.
            this.IsReadOnly = true;
        }

        /// <summary>
        /// Raises the ValueChanged event.
        /// </summary>
        protected void OnValueChanged(EventArgs args)
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, args);
            }
        }

        /// <summary>
        /// Handle OnKeyDown event.
        /// </summary>
        private void ControlKeyDown(object sender, KeyEventArgs e)
        {
            // No edit mode on this control directly edit parameter instead ..
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                // Return and Escape are both consumed. On a writable item both start editing.
                e.Handled = true;

                if (!this.IsReadOnly)
                {
                    // Editing happens in whatever handles Click or EditModeChanged. IsEditing
                    // stays false, so the list keeps handling wheel keys.
                    this.StartEdit();
                }
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Gets or sets the value to display.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(0)]
        public string Value
        {
            get
            {
                return this.value;
            }

            set
            {
                if (value != this.Value)
                {
                    // The comparison runs before null is turned into an empty string.
                    this.value = value ?? string.Empty;
                    this.Invalidate();
                    this.OnValueChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Indicates whether this control is in edit mode - in this control this is always false ..
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool IsEditing
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Switch into edit mode.
        /// The edited value is stored internally and should only be stored to the underlying data object once you call Execute;
        /// </summary>
        public override void StartEdit()
        {
            // Click is raised before EditModeChanged, so Click handlers run first.
            this.OnClick(EventArgs.Empty);
            this.Invalidate();
            this.OnEditModeChanged(new EditModeEventArgs(EditModeChangeReason.StartEdit));
        }

        /// <summary>
        /// Ends editing mode with storing the entered value to the associated Tag;
        /// Will do nothing if control is currently not in edit mode.
        /// </summary>
        public override void EndEdit()
        {
            // Not used ..
        }

        /// <summary>
        /// Ends editing mode by discarding the entered value..
        /// </summary>
        /// <remarks>This is used when user presses escape to avoid the value is set through PropertyValueChange.
        /// </remarks>     
        /// <see cref="Base.IPropertyValueObject.PropertyValueChange">PropertyValueChange</see>
        public override void CancelEdit()
        {
            // Not used ..
        }

        /// <summary>
        /// Paint the item in the control.
        /// </summary>
        protected internal override void Paint(PaintEventArgs args)
        {
            base.Paint(args);

            // Get bounds for paint area..
            Rectangle bounds = new Rectangle
                                   {
                                       X = this.GetColumnStart(1) + this.Control.TextMargin + 1,
                                       Y = args.ClipRectangle.Y,
                                       Width = this.GetColumnWidth(1) - (3 * this.Control.TextMargin),
                                       Height = args.ClipRectangle.Height
                                   };

            // These brushes exist only after the list view's first paint, which always precedes
            // item painting.
            Brush textBrush = this.IsReadOnly ? this.Control.disabledTextBrush : this.Control.textBrush;

            // Paint ..
            args.Graphics.DrawString(this.Value ?? string.Empty, this.Control.Font, textBrush, bounds, this.leftAlignedFormat);
        }
    }
}
