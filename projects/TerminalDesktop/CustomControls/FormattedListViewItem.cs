namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Base class of any formatted list view item.
    /// </summary>
    public abstract class FormattedListViewItem : ISelectableEditControl
    {
        /// <summary>
        /// The caption is never null; a null assignment is stored as an empty string.
        /// </summary>
        private string caption = string.Empty;
        private bool readOnly;
        private FormattedListView control;
        private object dataObject;
        private object tag;

        /// <summary>
        /// Raised when user clicks on this item.
        /// </summary>
        public event EventHandler Click;

        /// <summary>
        /// Raised when mouse wheel is turned ..
        /// </summary>
        public event MouseEventHandler MouseWheel;

        /// <summary>
        /// Occurs when a key is pressed while the item has focus.
        /// </summary>
        public event KeyEventHandler KeyDown;

        /// <summary>
        /// Occurs when edit mode state is changed.
        /// </summary>
        public event EventHandler<EditModeEventArgs> EditModeChanged;

        /// <summary>
        /// Occurs when selection has changed.
        /// </summary>
        public event EventHandler SelectionChanged;

        /// <summary>
        /// Gets or sets caption of this control.
        /// </summary>
        public string Caption
        {
            get
            {
                return this.caption;
            }

            set
            {
                if (this.caption != value)
                {
                    this.caption = value ?? string.Empty;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the DataObject.
        /// </summary>
        public object DataObject
        {
            get
            {
                return this.dataObject;
            }

            set
            {
                this.dataObject = value;
            }
        }

        /// <summary>
        /// Gets or sets the Tag.
        /// </summary>
        public object Tag
        {
            get
            {
                return this.tag;
            }

            set
            {
                this.tag = value;
            }
        }

        /// <summary>
        /// Gets or sets the containing listview.
        /// </summary>
        protected internal FormattedListView Control
        {
            get
            {
                return this.control;
            }

            set
            {
                // Set by AddItem and cleared by RemoveItem and RemoveAt. Width, Height and
                // IsSelected dereference it without a check, so they need the item to be hosted.
                this.control = value;
            }
        }

        /// <summary>
        /// Invalidate the whole item.
        /// </summary>
        public void Invalidate()
        {
            // Repaints the whole list view, not just this row.
            if (this.control != null)
            {
                this.control.Invalidate();
            }
        }

        /// <summary>
        /// Refresh the whole item.
        /// </summary>
        public void Refresh()
        {
            if (this.control != null)
            {
                this.control.Refresh();
            }
        }

        /// <summary>
        /// Paints this item in the control.
        /// </summary>
        /// <param name="args">Provides data for the Paint event.</param>
        protected internal abstract void Paint(PaintEventArgs args);

        /// <summary>
        /// Indicates whether this item allows modifications (can be edited) or is read only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(false)]
        public bool IsReadOnly
        {
            get
            {
                return this.readOnly;
            }

            set
            {
                if (this.readOnly != value)
                {
                    this.readOnly = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets the width inside the control where the list item is to be drawn (including text margin).
        /// </summary>
        internal int Width
        {
            get
            {
                return this.control.ClientSize.Width;
            }
        }

        /// <summary>
        /// Gets the height of the list item.
        /// </summary>
        internal int Height
        {
            get
            {
                return this.control.ItemHeight;
            }
        }

        /// <summary>
        /// Raises the EditModeChanged event.
        /// </summary>
        /// <param name="args">An EditModeEventArgs containing the event data..</param>
        protected internal void OnEditModeChanged(EditModeEventArgs args)
        {
            if (this.EditModeChanged != null)
            {
                this.EditModeChanged(this, args);
            }
        }

        /// <summary>
        /// Raises the SelectionChanged event.
        /// </summary>
        /// <param name="args">A EventArgs containing the event data.</param>
        protected internal void OnSelectionChanged(EventArgs args)
        {
            if (this.SelectionChanged != null)
            {
                this.SelectionChanged(this, args);
            }
        }

        /// <summary>
        /// Raises the Click event.
        /// </summary>
        protected internal void OnClick(EventArgs args)
        {
            if (this.Click != null)
            {
                this.Click(this, args);
            }
        }

        /// <summary>
        /// Raises the OnKeyDown event.
        /// </summary>
        protected internal void OnKeyDown(KeyEventArgs args)
        {
            if (this.KeyDown != null)
            {
                // KeyDown and MouseWheel handlers receive the list view as sender. Click and
                // SelectionChanged receive the item.
                this.KeyDown(this.control, args);
            }
        }

        /// <summary>
        /// Raises the OnMouseWheel event.
        /// </summary>
        protected internal void OnMouseWheel(MouseEventArgs args)
        {
            if (this.MouseWheel != null)
            {
                this.MouseWheel(this.control, args);
            }
        }

        /// <summary>
        /// Indicates whether this is the selected item.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                // This throws when the item is not hosted, because control is dereferenced
                // directly.
                return this == this.control.SelectedItem;
            }
        }

        /// <summary>
        /// Gets the index of this item in the container control.
        /// </summary>
        /// <seealso cref="FormattedListView"/>
        /// <returns>A zero-based index representing this item's position in the container control.
        /// -1 if this instance is not currently hosted by a container control.</returns>
        public int Index
        {
            get
            {
                if (this.Control == null)
                {
                    return -1;
                }

                // A linear scan by reference, so each call costs O(n). With duplicates, the first
                // position wins.
                var index = 0;
                foreach (var item in this.Control.Items)
                {
                    if (item == this)
                    {
                        return index;
                    }

                    ++index;
                }

                return -1;
            }
        }

        /// <summary>
        /// Gets the size of the client area.
        /// </summary>
        public Rectangle ClientRectangle
        {
            get
            {
                var location = this.Location;
                return new Rectangle(location.X, location.Y, this.Width, this.Height);
            }
        }

        /// <summary>
        /// Gets the lower-left location of this item relative to the upper-left corner of the container control.
        /// </summary>
        public Point Location
        {
            get
            {
                // Not sure when this happens.. just being extra safe ...
                if (this.Control == null)
                {
                    return new Point();
                }

                // ContentRectangle.Top is not added here. Example: ScrollOffset -28, ItemHeight 16
                // and Index 3 give y = 20.
                return new Point(0, this.Control.ScrollOffset + (this.Control.ItemHeight * this.Index));
            }
        }

        /// <summary>
        /// Indicates whether this control is in edit mode (only apply to edit control).
        /// </summary>
        public abstract bool IsEditing { get; }
    }
}
