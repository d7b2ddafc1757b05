namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using Telbezo.Palplus.Base.Exceptions;

    /// <summary>
    /// A list view control for displaying FormattedListViewItem.
    /// </summary>
    public partial class FormattedListView : ControlBase
    {
        /// <summary>
        /// Fixed scroll bar height to be displayed above and below the items.
        /// </summary>
        public const int ScrollBarHeight = 13;

        /// <summary>
        /// Scroll arrow width.
        /// </summary>
        private const int scrollArrowWidth = 10;

        /// <summary>
        /// Scroll arrow height.
        /// </summary>
        private const int scrollArrowHeight = 5;

        /// <summary>
        /// Height of the scroll bar when lists is scrollable.
        /// </summary>
        private int scrollBarHeight;

        /// <summary>
        /// The list of items.
        /// </summary>
        private List<FormattedListViewItem> items = new List<FormattedListViewItem>();

        /// <summary>
        /// Item height.
        /// </summary>
        private int itemHeight = 16;

        /// <summary>
        /// Left and right margin.
        /// </summary>
        private int textMargin = 5;

        /// <summary>
        /// The vertical scrolling offset.
        /// </summary>
        private int yOffset;

        /// <summary>
        /// The selected item index.
        /// </summary>
        private int selectedIndex = -1;

        /// <summary>
        /// Indicates whether we should suspend painting.
        /// </summary>
        private bool suspendPaint;

        /// <summary>
        /// Color for highlighting selected items.
        /// </summary>
        private Color selectedColor = Color.LightBlue;

        /// <summary>
        /// Font to be used for the captions.
        /// </summary>
        private Font captionFont;

        /// <summary>
        /// Indicates whether we should draw the grid lines.
        /// </summary>
        private bool drawGrid;

        /// <summary>
        /// The offscreen handler.
        /// </summary>
        private readonly OffScreen offScreen = new OffScreen();

        /// <summary>
        /// The scroll bar handler.
        /// </summary>
        private readonly ScrollBarHost scrollBarHost = new ScrollBarHost();

        /// <summary>
        /// Indicates whether to show the top separator area.
        /// </summary>
        private bool showTopSeparator;

        /// <summary>
        /// Indicates whether to show the bottom separator area.
        /// </summary>
        private bool showBottomSeparator;

        /// <summary>
        /// Brush for painting stuff in unselected state.
        /// </summary>
        public Brush unselectedBrush;

        /// <summary>
        /// Brush for painting stuff in selected state.
        /// </summary>
        public Brush selectedBrush;

        /// <summary>
        /// Pen for drawing foreground stuff.
        /// </summary>
        protected internal Pen forePen;

        /// <summary>
        /// Pen for drawing the grid lines.
        /// </summary>
        protected internal Pen gridPen;

        /// <summary>
        /// Brush for foreground text rendering.
        /// </summary>
        public SolidBrush textBrush;

        /// <summary>
        /// Brush for foreground text rendering in disabled state.
        /// </summary>
        protected internal SolidBrush disabledTextBrush;

        /// <summary>
        /// Pen for drawing over items in unselected state.
        /// </summary>
        protected internal Pen unselectedPen;

        /// <summary>
        /// Pen for highlighting selected items.
        /// </summary>
        protected internal Pen selectedPen;

        /// <summary>
        /// Initializes a new instance of the <see cref="FormattedListView"/> class.
        /// </summary>
        public FormattedListView()
        {
            // InitializeComponent assigns its own font, and the assignment below replaces it, so
            // the control ends up with DefaultFontRegular.
            this.InitializeComponent();

            // we need to set the font here to make sure that,
            // the control does not have a hard dependency
            // on the form (does not know its inherited font)
            this.Font = DefaultFontRegular;

            this.KeyDown += this.HandleKeyDown;

            // Because this handler is attached here, ErrorHandler is never null after
            // construction. PalExceptions caught in HandleKeyDown are therefore logged, not
            // rethrown, unless this handler is removed.
            this.ErrorHandler +=
                (sender, args) =>
                    {
                        // The logger is named after the runtime type, so derived list views log
                        // under their own name.
                        NLog.LogManager.GetLogger(this.GetType().FullName).Error(
                            "Wheel event-handler caught an exception of type: {0} with message: {1}",
                            args.Exception.GetType(),
                            args.Exception.Message);
                    };

            // Must register all these handlers in derived classes
            // to avoid a runtime error at application level
            this.MouseMove += this.HandleMouseMove;
            this.MouseWheel += this.HandleMouseWheel;
            this.MouseDown += this.HandleMouseDown;
            this.Resize += (sender, args) => this.UpdateScrollBars();
        }

        /// <summary>
        /// Occurrs when selection has changed
        /// </summary>
        public event EventHandler SelectionChanged;

        /// <summary>
        /// Occurs when the list view is unable to handle an exception.
        /// </summary>
        public event EventHandler<PalExceptionEventArgs> ErrorHandler;

        /// <summary>
        /// Gets or sets the font used for displaying text in the control.
        /// </summary>
        public sealed override Font Font
        {
            get
            {
                return base.Font;
            }

            set
            {
                base.Font = value;
            }
        }

        /// <summary>
        /// Gets the scroll bar handler.
        /// </summary>
        public ScrollBarHost ScrollHost
        {
            get
            {
                return this.scrollBarHost;
            }
        }

        /// <summary>
        /// Gets the selected item.
        /// </summary>
        public FormattedListViewItem SelectedItem
        {
            get
            {
                // A selectedIndex of -1 means no selection. Any other value is kept inside the
                // list by the SelectedIndex setter, UpdateAfterRemove and Clear.
                if (this.selectedIndex < 0)
                {
                    return null;
                }

                return this.items[this.selectedIndex];
            }
        }

        /// <summary>
        /// Gets or sets the zero-based index of the currently selected item.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return this.selectedIndex;
            }

            set
            {
                // Setting the current value again raises no events and does not repaint.
                if (this.selectedIndex == value)
                {
                    return;
                }

                // Notification order is fixed: the previously selected item first, then the list
                // view's SelectionChanged, then the newly selected item. The previous item is
                // captured only when a valid index is set, so clearing the selection does not
                // notify it.
                FormattedListViewItem lastState = null;

                if (value >= 0 && value < this.items.Count)
                {
                    lastState = this.SelectedItem;
                    this.selectedIndex = value;
                    // This scrolls before the repaint below, so the new selection is drawn already
                    // in view.
                    this.BringToView(value);
                }
                else
                {
                    // Any out-of-range value, including -1 or an index past the end, clears the
                    // selection.
                    this.selectedIndex = -1;
                }

                // notify previously changed item
                if (lastState != null)
                {
                    lastState.OnSelectionChanged(EventArgs.Empty);
                }

                this.OnSelectionChanged(EventArgs.Empty);

                // notify current selected item
                if (this.SelectedItem != null)
                {
                    this.SelectedItem.OnSelectionChanged(EventArgs.Empty);
                }

                // this will also re-arrange view so setSelectedIndex must be called only after
                // all ScrollBarHost changes are made.
                this.Invalidate();
            }
        }

        /// <summary>
        /// Bring item at specified index in to current view
        /// </summary>
        /// <param name="index">index of the item to bring into selection</param>
        private void BringToView(int index)
        {
            // Row positions are relative to the first row, without scroll offset. Example:
            // itemHeight 16, index 7 gives top 112 and bottom 128.
            int itemBottom = (index + 1) * this.itemHeight;
            int itemTop = index * this.itemHeight;

            Rectangle rect = this.ContentRectangle;

            // Example: content Top 13, Bottom 113 and yOffset 0. Row 7's bottom is 13 + 128 = 141,
            // which is >= 113, so yOffset becomes 100 - 128 = -28 and the row ends exactly at the
            // content bottom.
            if (rect.Top + itemBottom + this.yOffset >= rect.Bottom)
            {
                this.yOffset = rect.Bottom - rect.Top - itemBottom;
            }
            else
            {
                // This is itemTop + yOffset <= 0: the row starts above the content area, so it is
                // scrolled until its top meets the content top.
                if (rect.Top + itemTop + this.yOffset <= rect.Top)
                {
                    this.yOffset = -itemTop;
                }
            }
        }

        /// <summary>
        /// Handle onMouseWheel event
        /// </summary>
        private void HandleMouseWheel(object sender, MouseEventArgs e)
        {
            // One wheel notch is 120 units, and a negative delta scrolls down. Integer division
            // drops partial notches: a delta of -240 gives 2 lines, while a delta of -60 gives 0
            // and does not scroll.
            int lines = -e.Delta / 120;

            // Only handle wheel event if the edit mode is inactive ..
            FormattedListViewItem item = this.SelectedItem;
            if (item != null && item.IsEditing)
            {
                // While the selected item is editing, it gets the wheel and the list does not
                // scroll.
                item.OnMouseWheel(e);
                return;
            }

            if (this.IsScrollingNeeded)
            {
                // The wheel only scrolls the view; it never changes the selection.
                int yOffsetCandidate = this.yOffset - (lines * this.itemHeight);
                // yOffset is never positive, so the first row cannot move below the content top.
                yOffsetCandidate = Math.Min(yOffsetCandidate, 0);

                Rectangle clientRectangle = this.ContentRectangle;

                // Lower clamp. Example: 20 rows of 16 px (320) in a 94 px content area give a
                // minimum yOffset of -226.
                if (-yOffsetCandidate > ((this.items.Count * this.itemHeight) - clientRectangle.Height))
                {
                    yOffsetCandidate = -((this.items.Count * this.itemHeight) - clientRectangle.Height);
                }

                this.yOffset = yOffsetCandidate;

                this.Invalidate();
            }
        }

        /// <summary>
        /// Get the item which is currently displayed at the specified list index
        /// </summary>
        /// <param name="index">List index of the item being searched for</param>
        /// <returns>FormattedListViewItem at the specified index</returns>
        public FormattedListViewItem ItemAt(int index)
        {
            if (index < 0 || index >= this.items.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            return this.items[index];
        }

        /// <summary>
        /// Lets code in this assembly raise the control's KeyDown, which runs HandleKeyDown.
        /// </summary>
        protected internal void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Handle onMouseMove event.
        /// </summary>
        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            FormattedListViewItem item = this.SelectedItem;
            if (item != null && item.IsEditing)
            {
                return;
            }

            // Only change selection if current mouse position is in content area..
            if (!this.IsScrollingNeeded || (e.Y > scrollBarHeight && e.Y < this.Height - scrollBarHeight))
            {
                // Hover selects. A point below the last row yields -1 and clears the selection.
                int candidateIndex = this.GetIndexAtPoint(new Point(e.X, e.Y));
                // Values below -1 come from points well above the first row and are ignored.
                // Example: y = -40 gives -40 / 16 = -2.
                if (candidateIndex >= -1 && candidateIndex < this.Count)
                {
                    this.SelectedIndex = candidateIndex;
                }
            }
        }

        /// <summary>
        /// Returns the index of the item at the specified point.
        /// </summary>
        /// <param name="point">A Point indicating where to look for an item.</param>
        /// <returns>The index into the list of the item located at the specified point; -1 if no item is located at the specified point.</returns>
        private int GetIndexAtPoint(Point point)
        {
            // Converts to a position within the full row list by undoing the scroll and the top
            // strip. Example: yOffset -28 and e.Y 50 give 50 + 28 - 13 = 65, which is row 4.
            int y = point.Y - this.yOffset;
            if (this.IsScrollingNeeded)
            {
                y -= ScrollBarHeight;
            }

            // Integer division truncates toward zero, so y from -15 to 15 all map to row 0.
            // ItemHeight must be non-zero here.
            int i = y / this.itemHeight;
            return i < this.Count ? i : -1;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to draw a grid.
        /// </summary>
        public bool DrawGrid
        {
            get
            {
                return this.drawGrid;
            }

            set
            {
                if (this.drawGrid != value)
                {
                    this.drawGrid = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the top separator.
        /// </summary>
        public bool ShowTopSeparator
        {
            get
            {
                return this.showTopSeparator;
            }

            set
            {
                if (this.showTopSeparator != value)
                {
                    this.showTopSeparator = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the bottom separator.
        /// </summary>
        public bool ShowBottomSeparator
        {
            get
            {
                return this.showBottomSeparator;
            }

            set
            {
                if (this.showBottomSeparator != value)
                {
                    this.showBottomSeparator = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Color used for highlighting selected items.
        /// </summary>
        public Color SelectedColor
        {
            get
            {
                return this.selectedColor;
            }

            set
            {
                if (this.selectedColor != value)
                {
                    this.selectedColor = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Suspends all the updates/painting operations.
        /// </summary>
        /// <remarks>Use this before adding multiple items to avoid flickering.</remarks>
        public void SuspendUpdates()
        {
            this.SuspendLayout();
            // While this flag is set, OnPaint and OnPaintBackground draw nothing. ResumeUpdates
            // must be called to see any output again.
            this.suspendPaint = true;
        }

        public void ResumeUpdates(bool performUpdate)
        {
            // The flag is cleared before Invalidate so the queued repaint actually draws. Update
            // then forces that paint synchronously.
            this.ResumeLayout(performUpdate);
            this.suspendPaint = false;
            this.Invalidate();

            // do the actual update now
            if (performUpdate)
            {
                this.Update();
            }
        }

        /// <summary>
        /// Gets the rectangle in which content may be placed (FormattedListViewItems);
        /// </summary>
        /// <remarks>If scrolling is not needed, this rectangle will equal ClientRectangle.
        /// If scrolling is needed, the rectangle is reduced so in could not be overlapped by scroll bars.</remarks>
        public Rectangle ContentRectangle
        {
            get
            {
                int top, bottom;

                // With scrolling, fixed 13 px strips are reserved top and bottom. Example: client
                // height 120 gives content Y 13 and Height 94. Without scrolling, one pixel is
                // reserved per visible separator.
                if (this.IsScrollingNeeded)
                {
                    top = this.scrollBarHeight;
                    bottom = this.scrollBarHeight;
                }
                else
                {
                    top = this.ShowTopSeparator ? 1 : 0;
                    bottom = this.ShowBottomSeparator ? 1 : 0;
                }

                Rectangle cr = this.ClientRectangle;
                return new Rectangle(cr.X, cr.Y + top, cr.Width, cr.Height - top - bottom);
            }
        }

        /// <summary>
        /// Paint event handler.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (this.suspendPaint)
            {
                return;
            }

            this.offScreen.SetSize(this.ClientSize);

            // Pens and brushes are created once, on the first paint, from the colors current at
            // that time. Later changes to ForeColor, BackColor or SelectedColor do not recreate
            // them. Items read these fields, so item painting relies on running inside this
            // method.
            if (this.forePen == null)
            {
                this.forePen = new Pen(this.ForeColor);
                this.textBrush = new SolidBrush(this.ForeColor);
                this.disabledTextBrush = new SolidBrush(Color.DarkGray);
                this.selectedBrush = new SolidBrush(this.selectedColor);
                this.unselectedBrush = new SolidBrush(this.BackColor);
                this.gridPen = new Pen(Color.DarkGray);

                this.unselectedPen = new Pen(this.BackColor);
                this.selectedPen = new Pen(this.selectedColor);
            }

            var graphics = this.offScreen.GetGraphics();
            // The whole frame is rebuilt in the off-screen buffer and copied once at the end.
            graphics.Clear(this.BackColor);

            Rectangle contentRectangle = this.ContentRectangle;

            Rectangle clientRectangle = this.ClientRectangle;

            PaintEventArgs paintEventArgs = new PaintEventArgs(graphics, contentRectangle);
            // Items are painted before the scroll bars, so the bar strips cover rows scrolled
            // underneath them.
            this.PaintItems(paintEventArgs, contentRectangle);

            PaintEventArgs paintEventArgsClient = new PaintEventArgs(graphics, clientRectangle);
            this.scrollBarHost.Paint(paintEventArgsClient);

            // top scroll bar
            ScrollBarRenderer.PaintScrollBar(
                paintEventArgsClient,
                new Rectangle(clientRectangle.X, 0, clientRectangle.Width, scrollBarHeight),
                this.unselectedBrush,
                this.textBrush,
                this.forePen,
                DockStyle.Top,
                this.IsTopScrollbarVisible,
                this.ShowTopSeparator || this.IsTopScrollbarVisible,
                scrollArrowWidth,
                6);

            // bottom scroll bar
            ScrollBarRenderer.PaintScrollBar(
                paintEventArgsClient,
                new Rectangle(clientRectangle.X, clientRectangle.Bottom - scrollBarHeight, clientRectangle.Width, scrollBarHeight - 1),
                this.unselectedBrush,
                this.textBrush,
                this.forePen,
                DockStyle.Bottom,
                this.IsBottomScrollbarVisible,
                this.ShowBottomSeparator || this.IsScrollingNeeded,
                scrollArrowWidth,
                scrollArrowHeight);

            // finally draw off screen to clipping graphics object
            this.offScreen.DrawTo(pe.Graphics);
        }

        /// <summary>
        /// Paints the items hosted by the control.
        /// </summary>
        /// <param name="clientRectangle">The bounds of the window to paint the items into.</param>
        private void PaintItems(PaintEventArgs pe, Rectangle clientRectangle)
        {
            // y starts at the content top shifted up by the scroll offset, which is zero or
            // negative.
            int y = this.yOffset + this.ContentRectangle.Top;
            int i = 0;

            foreach (FormattedListViewItem item in this.items)
            {
                // Every row but the first starts one pixel lower and is one pixel shorter.
                // Example: with itemHeight 16, row 1 gets y + 1 and height 15, which leaves a
                // one-pixel gap between rows.
                int topOffset = i == 0 ? 0 : 1;
                Rectangle bounds = new Rectangle(clientRectangle.X, y + topOffset, clientRectangle.Width, this.itemHeight - topOffset);

                PaintEventArgs paintEventArgs = new PaintEventArgs(pe.Graphics, bounds);

                // Check if item is visible ...
                if (bounds.Bottom >= 0 && bounds.Top <= this.ContentRectangle.Bottom)
                {
                    item.Paint(paintEventArgs);
                }

                y += this.itemHeight;
                ++i;
            }
        }

        /// <summary>
        /// The base is never called, so Windows Forms does not erase the background. OnPaint clears
        /// the off-screen buffer itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (this.suspendPaint)
            {
                return;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the top scrollbar should be visible.
        /// </summary>
        private bool IsTopScrollbarVisible
        {
            get
            {
                // The top arrow shows as soon as the list is scrolled by any amount.
                return this.yOffset < 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the bottom scrollbar should be visible.
        /// </summary>
        private bool IsBottomScrollbarVisible
        {
            get
            {
                // Example: 20 rows of 16 px in a 120 px client, scrolled to -200, give -200 + 320
                // + 13 = 133 > 120, so the down arrow shows.
                int viewportOffset = this.IsTopScrollbarVisible ? ScrollBarHeight : 0;
                return this.yOffset + (this.items.Count * this.itemHeight) + viewportOffset > this.ClientRectangle.Bottom;
            }
        }

        /// <summary>
        /// Indicates whether scrolling is needed.
        /// </summary>
        public bool IsScrollingNeeded
        {
            get
            {
                int separatorHeight = 0;
                separatorHeight += this.ShowTopSeparator ? 1 : 0;
                separatorHeight += this.ShowBottomSeparator ? 1 : 0;
                // Example: with both separators in a 100 px client, 6 rows (96 px) fit because 96
                // is not above 98, while 7 rows (112 px) need scrolling.
                return (this.items.Count * this.itemHeight) > this.ClientRectangle.Height - separatorHeight;
            }
        }

        /// <summary>
        /// Adds a new FormattedListViewItem.
        /// </summary>
        /// <param name="item">The item to add.</param>
        public FormattedListViewItem AddItem(FormattedListViewItem item)
        {
            // Important to do before invoking BringToView ( uses item height ..)
            item.Control = this;

            // There is no duplicate check. An item added twice paints twice, and its Index reports
            // the first position. A null item fails on the Control assignment above.
            this.items.Add(item);
            this.UpdateScrollBars();
            this.Invalidate();
            return item;
        }

        /// <summary>
        /// Removes an item from the list view.
        /// </summary>
        /// <param name="item"></param>
        public void RemoveItem(FormattedListViewItem item)
        {
            if (this.items.Contains(item))
            {
                // The item is detached first, so its own Invalidate calls become no-ops once
                // removed. An item not in the list is ignored.
                item.Control = null;
                this.items.Remove(item);
                this.UpdateAfterRemove();
            }
        }

        /// <summary>
        /// Removes the item at a specified index in the items collection.
        /// </summary>
        /// <param name="index">The index in the items collection of the item to remove.</param>
        public void RemoveAt(int index)
        {
            if (index < 0 || index >= this.items.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            this.items[index].Control = null;
            this.items.RemoveAt(index);
            this.UpdateAfterRemove();
        }

        private void UpdateAfterRemove()
        {
            // Only an index now past the end is cleared. Removing a row above the selection leaves
            // the index unchanged, so it then points to the following item. No SelectionChanged is
            // raised here.
            if (this.selectedIndex >= this.items.Count)
            {
                this.selectedIndex = -1;
            }

            this.UpdateScrollBars();
            this.Invalidate();
        }

        /// <summary>
        /// Clear the list of items.
        /// </summary>
        public void Clear()
        {
            // Cleared items keep their Control reference and are not disposed.
            this.items.Clear();
            this.selectedIndex = -1;
            this.yOffset = 0;
            this.UpdateScrollBars();
            this.Invalidate();
        }

        /// <summary>
        /// Updates the visibility and size of FormattedListView scroll bars.
        /// </summary>
        private void UpdateScrollBars()
        {
            // This cached height feeds ContentRectangle and the mouse hit tests. It is refreshed
            // only here, called from AddItem, UpdateAfterRemove, Clear, Resize and ItemHeight.
            this.scrollBarHeight = this.IsScrollingNeeded ? ScrollBarHeight : 0;
        }

        /// <summary>
        /// Gets or sets the height of the items.
        /// </summary>
        public int ItemHeight
        {
            get
            {
                return this.itemHeight;
            }

            set
            {
                // The value must stay positive, because hit testing divides by it.
                if (this.itemHeight != value)
                {
                    this.itemHeight = value;
                    this.UpdateScrollBars();
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets the current scrolling offset.
        /// </summary>
        internal int ScrollOffset
        {
            get
            {
                return this.yOffset;
            }
        }

        /// <summary>
        /// Gets or set the size of the left/right margin.
        /// </summary>
        public int TextMargin
        {
            get
            {
                return this.textMargin;
            }

            set
            {
                if (this.textMargin != value)
                {
                    this.textMargin = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the font to be used for the captions.
        /// </summary>
        public Font CaptionFont
        {
            get
            {
                // Without an explicit caption font, this follows the control's Font.
                return this.captionFont ?? this.Font;
            }

            set
            {
                // Assigning null stores the Font current at that moment, so later Font changes are
                // no longer followed.
                this.captionFont = value ?? this.Font;
            }
        }

        /// <summary>
        /// Gets list of items on this control.
        /// </summary>
        public IEnumerable<FormattedListViewItem> Items
        {
            get
            {
                // Returns the live list, not a copy. A reference taken before SortByCaption keeps
                // the old order.
                return this.items;
            }
        }

        /// <summary>
        /// Sorts caption (stable).
        /// </summary>
        public void SortByCaption()
        {
            // OrderBy keeps equal captions in their previous order and builds a new list.
            // selectedIndex is not remapped, and nothing is repainted here.
            this.items = this.items.OrderBy(x => x.Caption).ToList();
        }

        /// <summary>
        /// Gets the count of items in the list.
        /// </summary>
        public int Count
        {
            get
            {
                return this.items.Count;
            }
        }

        /// <summary>
        /// Handle onKeyDown event.
        /// </summary>
        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                var selectedItem = this.SelectedItem;

                // NOTE: If current control itself is in edit mode, then it should handle key down event by itself ..
                if (selectedItem == null || !selectedItem.IsEditing)
                {
                    // Clockwise moves up and counterclockwise moves down. PageUp and PageDown move
                    // one row, not a page.
                    if ((e.KeyCode == UIConfiguration.WheelClockwise) || (e.KeyCode == Keys.Prior))
                    {
                        e.Handled = true;
                        this.SelectPrevious();
                    }
                    else if ((e.KeyCode == UIConfiguration.WheelCounterClockwise) || (e.KeyCode == Keys.Next))
                    {
                        e.Handled = true;
                        this.SelectNext();
                    }
                    else if (selectedItem != null)
                    {
                        // Self propagation ..
                        selectedItem.OnKeyDown(e);
                    }
                }
                else
                {
                    // While editing, every key, including the wheel keys, belongs to the item.
                    selectedItem.OnKeyDown(e);
                }
            }
            catch (PalException ex)
            {
                // Only PalException is caught. Other exceptions propagate to the caller.
                if (this.ErrorHandler != null)
                {
                    this.ErrorHandler(this, new PalExceptionEventArgs(ex));
                }
                else
                {
                    // A bare throw keeps the original stack trace.
                    throw;
                }
            }
        }

        /// <summary>
        /// Select next item.
        /// </summary>
        private void SelectNext()
        {
            // From -1 this selects row 0. On an empty list Min(-1, 0) is -1, which clears the
            // selection.
            this.SelectedIndex = Math.Min(this.items.Count - 1, this.selectedIndex + 1);
        }

        /// <summary>
        /// Select previous item.
        /// </summary>
        private void SelectPrevious()
        {
            // On an empty list this yields 0, which the setter treats as out of range and turns
            // into -1.
            this.SelectedIndex = Math.Max(0, this.selectedIndex - 1);
        }

        /// <summary>
        /// Handle onMouseDown event.
        /// </summary>
        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            FormattedListViewItem item = this.SelectedItem;

            // Tapping the top strip moves the selection up one row. The SelectedIndex setter then
            // scrolls it into view. With no selection it picks row 0.
            if (this.IsScrollingNeeded && e.Y <= scrollBarHeight)
            {
                if (this.IsTopScrollbarVisible)
                {
                    this.SelectedIndex = Math.Max(0, this.SelectedIndex - 1);
                }

                return;
            }

            if (this.IsScrollingNeeded && e.Y >= this.Height - scrollBarHeight)
            {
                if (this.IsBottomScrollbarVisible)
                {
                    // With no selection, Min(Count - 1, 0) picks row 0.
                    this.SelectedIndex = Math.Min(this.Count - 1, this.SelectedIndex + 1);
                }

                return;
            }

            // The click goes to the selected item and is not hit-tested. The row under the pointer
            // was already selected by HandleMouseMove.
            if (e.Clicks == 1)
            {
                if (item != null)
                {
                    item.OnClick(e);
                }
            }
            else if (e.Clicks == 2)
            {
                // Only if not in edit mode yet
                if (item != null && !item.IsEditing)
                {
                    // Call keydown event instead of distinguishing between 
                    // edit and non editable control ..
                    item.OnKeyDown(new KeyEventArgs(Keys.Return));
                }
            }
        }

        /// <summary>
        /// Raise the Click event.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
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
        /// Release allocated resources.
        /// </summary>
        /// <param name="disposing">Set to true to release allocated resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // forePen is non-null only after OnPaint created the GDI set. Those objects are
            // released on both the disposing and finalizer paths.
            if (this.forePen != null)
            {
                this.forePen.Dispose();
                this.forePen = null;
                this.textBrush.Dispose();
                this.textBrush = null;
                this.disabledTextBrush.Dispose();
                this.disabledTextBrush = null;
                this.selectedBrush.Dispose();
                this.selectedBrush = null;
                this.unselectedBrush.Dispose();
                this.unselectedBrush = null;
                this.gridPen.Dispose();
                this.gridPen = null;
            }

            if (this.items != null)
            {
                // The list view owns its items: any item implementing IDisposable is disposed with
                // it.
                foreach (var disposable in this.items.OfType<IDisposable>())
                {
                    disposable.Dispose();
                }
            }

            this.offScreen.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// The font set here is replaced right after by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.ResumeLayout(false);
        }
    }
}
