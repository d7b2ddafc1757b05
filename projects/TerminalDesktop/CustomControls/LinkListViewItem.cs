namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The purpose of this class is to easily add a simple Link that can be used to start an edit control.
    /// </summary>
    public class LinkListViewItem : ParameterFormattedListViewItem
    {
        /// <summary>
        /// String format for right aligned text.
        /// </summary>
        private readonly StringFormat rightAlignedFormat;

        /// <summary>
        /// Raised when value has changed.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// The text to be displayed.
        /// </summary>
        private string value = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkListViewItem"/> class.
        /// </summary>
        public LinkListViewItem()
        {
            // Alignment for item labels
            this.rightAlignedFormat = new StringFormat
                                          {
                                              LineAlignment = StringAlignment.Center,
                                              Alignment = StringAlignment.Far
                                          };

            this.KeyDown += this.ControlKeyDown;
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
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                e.Handled = true;

                // Read-only items open for inspection and writable items open for editing. Both
                // raise Click first and differ only in the EditModeChanged reason.
                if (this.IsReadOnly)
                {
                    this.StartInspect();
                }
                else
                {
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
        /// Switch into edit mode..
        /// The edited value is stored internally and should only be stored to the underlying data object once you call Execute.
        /// </summary>
        public override void StartEdit()
        {
            this.OnClick(EventArgs.Empty);
            this.Invalidate();
            this.OnEditModeChanged(new EditModeEventArgs(EditModeChangeReason.StartEdit));
        }

        /// <summary>
        /// Switch into inspect mode..
        /// </summary>
        protected void StartInspect()
        {
            // Send event, better to call OnClick, independend of edit mode..
            this.OnClick(EventArgs.Empty);
            this.Invalidate();
            // EndEdit marks the item as opened read-only for inspection.
            this.OnEditModeChanged(new EditModeEventArgs(EditModeChangeReason.EndEdit));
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
        /// Ends editing mode by discarding the entered value.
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
        /// <param name="args">The args for the paint call.</param>
        protected internal override void Paint(PaintEventArgs args)
        {
            base.Paint(args);
            
            // A bold variant of the list view font at the same size, rebuilt on each paint so it
            // follows Font changes.
            var font = new Font(this.Control.Font.Name, this.Control.Font.Size, FontStyle.Bold);

            // Example: with TextMargin 5, the box runs from 10 px inside column 1 to 10 px before
            // its end, and the right-aligned arrow ends there.
            var bounds = new Rectangle
                             {
                                 X = this.GetColumnStart(1) + (2 * this.Control.TextMargin),
                                 Y = args.ClipRectangle.Y,
                                 Width = this.GetColumnWidth(1) - (4 * this.Control.TextMargin),
                                 Height = args.ClipRectangle.Height
                             };

            Brush textBrush = this.IsReadOnly ? this.Control.disabledTextBrush : this.Control.textBrush;

            // Only the arrow glyph is drawn here; Value is not painted by this class.
            args.Graphics.DrawString(">", font, textBrush, bounds, this.rightAlignedFormat);
            font.Dispose();
        }
    }
}
