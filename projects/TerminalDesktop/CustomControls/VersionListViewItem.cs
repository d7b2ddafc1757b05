namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A subclass of the list view item to provide functionality for showing version information with the option of making it editable.
    /// </summary>
    public class VersionListViewItem : ParameterFormattedListViewItem
    {
        private readonly StringFormat leftAlignedFormat;

        /// <summary>
        /// Occurs when a setting value is changed.
        /// </summary>
        public event EventHandler ValueChanged;

        private string value = string.Empty; 
        
        /// <summary>
        /// The type of version.
        /// </summary>
        private string versionType = string.Empty;

        /// <summary>
        /// Initializes a new instance of <see cref="VersionListViewItem"/>
        /// </summary>
        public VersionListViewItem()
        {
            this.leftAlignedFormat = new StringFormat
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Near,
            };

            // NoWrap keeps each string on one line inside its column bounds.
            this.leftAlignedFormat.FormatFlags |= StringFormatFlags.NoWrap;

            this.sa.Clear();
            this.sa.Add(0);
            this.sa.Add(95);
            this.sa.Add(190);

            this.KeyDown += this.ControlKeyDown;
        }

        /// <summary> Raises the value changed event. </summary>
        protected void OnValueChanged(EventArgs args)
        {
            // Skips raising when there are no subscribers.
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, args);
            }
        }

        /// <summary> Handles key down event. </summary>
        /// <param name="sender"> The item that raised the event. </param>
        /// <param name="e"> The event arguments. </param>
        private void ControlKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return ||
                e.KeyCode == Keys.Escape)
            {
                // Return and Escape are handled even when read-only, so they never reach the
                // parent; only Return starts an edit.
                e.Handled = true; // means that the events will not get passed up.
                if (!IsReadOnly && e.KeyCode == Keys.Return)
                {
                    this.StartEdit();
                }
            }
            else
            {
                // Other keys are left unhandled so they can propagate.
                e.Handled = false;
            }
        }

        /// <summary>
        /// Gets or sets the value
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
                    // Null is stored as an empty string, so the getter never returns null.
                    this.value = value ?? string.Empty;
                    this.Invalidate();
                    // Raised after Invalidate; the same event also fires for VersionType changes.
                    this.OnValueChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the version type
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(0)]
        public string VersionType
        {
            get
            {
                return this.versionType;
            }

            set
            {
                if (value != this.VersionType)
                {
                    this.versionType = value ?? string.Empty;
                    this.Invalidate();
                    // Raises ValueChanged, not a separate event.
                    this.OnValueChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="VersionListViewItem"/> is editing.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is editing; otherwise, <c>false</c>.
        /// </value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool IsEditing
        {
            get 
            {
                // Always false, even after StartEdit.
                return false;
            }
        }

        /// <summary> Starts editing on this control. </summary>
        public override void StartEdit()
        {
            // Raises Click before repainting and announcing the edit-mode change.
            this.OnClick(EventArgs.Empty);
            this.Invalidate();
            this.OnEditModeChanged(new EditModeEventArgs(EditModeChangeReason.StartEdit));
        }

        /// <summary> Ends editing on this control. </summary>
        public override void EndEdit()
        {
        }

        /// <summary> Cancels editing on this control. </summary>
        public override void CancelEdit()
        {
        }

        /// <summary> Paints the control. </summary>
        /// <param name="args"> The paint event arguments. </param>
        protected internal override void Paint(PaintEventArgs args)
        {
            // Base painting runs first; the two text columns are drawn over it.
            base.Paint(args);

            Brush brush;
            if (this.IsReadOnly)
            {
                brush = Control.disabledTextBrush;
            }
            else
            {
                brush = Control.textBrush;
            }

            // Column 1 holds the version type, inset by TextMargin on both sides: a column
            // starting at 100 with width 80 and margin 4 gives x 104, width 72. Height follows the
            // clip rectangle.
            Rectangle textBounds = new Rectangle(GetColumnStart(1) + Control.TextMargin, args.ClipRectangle.Y, this.GetColumnWidth(1) - 2 * Control.TextMargin, args.ClipRectangle.Height);
            
            args.Graphics.DrawString(this.VersionType ?? string.Empty, Control.Font, brush, textBounds, this.leftAlignedFormat);

            textBounds = new Rectangle(GetColumnStart(2) + Control.TextMargin, args.ClipRectangle.Y, this.GetColumnWidth(2) - 2 * Control.TextMargin, args.ClipRectangle.Height);
            
            args.Graphics.DrawString(this.Value ?? string.Empty, Control.Font, brush, textBounds, this.leftAlignedFormat);
        }
    }
}
