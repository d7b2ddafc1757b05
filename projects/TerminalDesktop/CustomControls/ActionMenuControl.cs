/*
 * Shows a menu as a stack of popup pages, one per menu level, over a tree of ActionMenuItem
 * objects. Show and ShowAsDropDown first refresh each item's text, enabled and visible state
 * through the ItemStateCheck event. They then build a root ActionMenuPage, size it and place it
 * above the given point, push it onto the stack and show it. Each page owns a borderless form,
 * handles keys, mouse and focus, and paints its items into an off-screen buffer. Choosing an item
 * either opens a child page for its submenu or raises the item's Click and closes the whole menu.
 * The page stack is the shared state: the top page is the active one, PreviousPage pops one level,
 * CloseMenu pops every level, and the control focused when the first page was pushed gets the
 * focus back at the end.
 */
namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using NLog;

    /// <summary>
    /// Holds the root item collection and the stack of open pages; the pages call back into it to
    /// change the stack and to raise its events.
    /// </summary>
    public class ActionMenuControl : ControlBase
    {
        /// <summary>
        /// Size in pixels of the arrow drawn in each scroll strip, passed to ScrollBarRenderer in
        /// HandlePaint.
        /// </summary>
        private const int scrollArrowWidth = 8;
        private const int scrollArrowHeight = 5;
        /// <summary>
        /// Height in pixels of each scroll strip; Layout sets a page's ScrollBarOffset to it when
        /// the visible items do not fit.
        /// </summary>
        public const int defaultScrollBarHeight = 11;
        private readonly ActionMenuItemCollection actionActionMenuItems;
        private IContainer components;
        /// <summary>
        /// Upper bound on a page's height; int.MaxValue leaves the layout rectangle and the item
        /// count as the only limits.
        /// </summary>
        private int maxHeight = int.MaxValue;
        /// <summary>
        /// The top of the stack is the page that gets keys and selection; the pages below are the
        /// parent levels that are still open.
        /// </summary>
        private readonly Stack<ActionMenuPage> pages = new Stack<ActionMenuPage>();
        /// <summary>
        /// Captured only when the first page is pushed onto an empty stack, and cleared again by
        /// RestoreFocus.
        /// </summary>
        private Control focusedBeforeMenu;
        private static readonly Logger logger = LogManager.GetLogger(typeof(ActionMenuControl).FullName);
 
        public ActionMenuControl()
        {
            // With None, Show selects nothing until the mouse moves or the page gets focus.
            AutoSelectItem = AutoSelectMode.None;
            InitializeComponent();
            // Runs after InitializeComponent, so this font replaces the one set there.
            Font = this.DefaultFontRegular;
            this.actionActionMenuItems = new ActionMenuItemCollection();
        }
        
        /// <summary>
        /// Sealed, so the Font assignment in the constructor cannot reach an override in a derived
        /// class.
        /// </summary>
        public sealed override Font Font
        {
            get { return base.Font; }

            set { base.Font = value; }
        }

        /// <summary>
        /// The parameters are passed by ref, so every handler in a multicast chain sees and can
        /// overwrite what earlier handlers wrote; the last write wins.
        /// </summary>
        public delegate void ItemStateCheckHandler(ActionMenuItem item, ref string text, ref bool available, ref bool enabled);
        public event ItemStateCheckHandler ItemStateCheck;

        /// <summary>
        /// With no handler attached, the values passed in come back unchanged, so the item ends up
        /// enabled and visible.
        /// </summary>
        protected internal void OnItemStateCheck(ActionMenuItem item, ref string text, ref bool available, ref bool enabled)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            if (ItemStateCheck != null)
                ItemStateCheck(item, ref text, ref available, ref enabled);
        }

        public event EventHandler SelectedItemChanged;
        public event EventHandler MenuClosed;

        protected internal void OnMenuClosed(EventArgs args)
        {
            if (args == null)
                throw new ArgumentNullException("args");

            if (MenuClosed != null)
                MenuClosed(this, args);
        }

        public AutoSelectMode AutoSelectItem { get; set; }

        /// <summary>
        /// Each item is reset to enabled and visible before the check, so a state cleared on an
        /// earlier run comes back unless a handler clears it again. Children are handled after
        /// their parent, so a parent's derived Visible reflects the children only after this call
        /// returns. The logged time covers the item and its whole subtree.
        /// </summary>
        private void UpdateItemState(IEnumerable<ActionMenuItem> collection)
        {
            foreach (ActionMenuItem item in collection)
            {
                DateTime t1 = DateTime.UtcNow;
                string text = item.Text;
                bool enabled = true;
                bool visible = true;
                this.OnItemStateCheck(item, ref text, ref visible, ref enabled);
                item.Text = text;
                item.Enabled = enabled;
                item.Visible = visible;

                if (item.MenuItems.Any())
                {
                    UpdateItemState(item.MenuItems);
                }
                DateTime t2 = DateTime.UtcNow;
                logger.Debug(String.Format("Evaluation of availability/visibility of '{0}' took {1}ms.", text, (t2 - t1).TotalMilliseconds));
            }
        }

        private ActionMenuPage ActivePage
        {
            get
            {
                if (!pages.Any())
                    return null;
                return pages.Peek();
            }
        }

        /// <summary>
        /// Pushing the page that is already on top is ignored, so the focus is not captured again
        /// and no event is raised.
        /// </summary>
        private void SetActivePage(ActionMenuPage value)
        {
            if (ActivePage != value)
            {
                if (!pages.Any())
                {
                    // Falls back to the control itself when it is not on a form.
                    focusedBeforeMenu = MessageDialog.FindFocusedControl(FindForm() ?? (Control)this);
                }
                pages.Push(value);
                value.PageForm.BringToFront();

                OnSelectedItemChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Pops without closing the form; CloseMenuPage closes it afterwards. MenuClosed is raised
        /// only when this pop leaves no page open.
        /// </summary>
        private void PreviousPage()
        {
            if (pages.Any())
                pages.Pop();

            if (ActivePage != null)
            {
                ActivePage.PageForm.BringToFront();
            }

            OnSelectedItemChanged(EventArgs.Empty);
            if (!pages.Any())
                OnMenuClosed(EventArgs.Empty);
        }

        /// <summary>
        /// Hides the base method with new, so only calls made through an ActionMenuControl
        /// reference also repaint the open page.
        /// </summary>
        public new void Invalidate()
        {
            base.Invalidate();

            if (ActivePage != null)
                ActivePage.Invalidate();
        }

        public ActionMenuItem CreateItem(string caption)
        {
            // A null or empty caption throws, so an item never starts with empty text.
            if (String.IsNullOrEmpty(caption))
                throw new ArgumentException("text");

            return new ActionMenuItem { Text = caption };
        }

        public ActionMenuItem CreateGroupCaption(string caption)
        {
            if (String.IsNullOrEmpty(caption))
                throw new ArgumentException("text");

            // Disabled so that OpenMenuPage never raises its Click; IsGroupCaption makes Paint
            // draw it in bold.
            return new ActionMenuItem { Enabled = false, IsGroupCaption = true, Text = caption };
        }

        protected void OnSelectedItemChanged(EventArgs e)
        {
            if (SelectedItemChanged != null)
                SelectedItemChanged(this, e ?? EventArgs.Empty);
        }

        public ActionMenuItemCollection ActionMenuItems
        {
            get
            {
                return this.actionActionMenuItems;
            }
        }

        /// <summary>
        /// Works like Show, but the page is built as a drop-down: it is at least half the screen
        /// width minus 16 wide, with 10 px spacing. Its bottom edge sits at point.Y. For example,
        /// five visible items give 120 px, so with point.Y 600 the top is at 480. Nothing opens
        /// when no item is visible after the state refresh.
        /// </summary>
        public void ShowAsDropDown(Point point, Rectangle layoutRectangle)
        {
            this.UpdateItems();
            if (!actionActionMenuItems.HasVisibleItems)
                return;

            var page = new ActionMenuPage(this, actionActionMenuItems, false, layoutRectangle, true);
            // MaxHeight is applied here as well as in Layout, so the page is moved up by the
            // height it will really get.
            int height = page.GetUnlayoutedSize().Height;
            height = Math.Min(height, this.MaxHeight);

            page.Layout(new Point(point.X, point.Y - height));

            SetActivePage(page);
            page.Show();
        }

        /// <summary>
        /// Opens the root page with 40 px of horizontal spacing. Its bottom edge is placed at
        /// point.Y, with the height capped by MaxHeight.
        /// </summary>
        public void Show(Point point, Rectangle layoutRectangle)
        {
            this.UpdateItems();
            if (!actionActionMenuItems.HasVisibleItems)
                return;
            ActionMenuPage page = new ActionMenuPage(this, actionActionMenuItems, false, layoutRectangle);

            int height = page.GetUnlayoutedSize().Height;
            height = Math.Min(height, this.MaxHeight);

            page.Layout(new Point(point.X, point.Y - height));

            SetActivePage(page);
            page.Show();
        }

        public int MaxHeight
        {
            get { return this.maxHeight; }
            set { this.maxHeight = value; }
        }

        /// <summary>
        /// Runs every ItemStateCheck handler for the whole tree; both Show methods call it before
        /// measuring.
        /// </summary>
        public void UpdateItems()
        {
            this.UpdateItemState(this.actionActionMenuItems);
        }

        public ActionMenuItem SelectedItem
        {
            get
            {
                if (ActivePage == null)
                    return null;
                return ActivePage.SelectedItem;
            }

            // A null value is ignored. An item that is not in the active page has IndexOf -1,
            // which SelectedItemIndex clamps to 0, so the first item gets selected.
            set
            {
                if (value == null)
                    return;

                ActivePage.SelectedItem = value;
            }
        }

        /// <summary>
        /// Closes from the top level down, raises SelectedItemChanged and MenuClosed even when no
        /// page was open, and only then hands the focus back.
        /// </summary>
        public void CloseMenu()
        {
            while (pages.Any())
            {
                ActionMenuPage page = pages.Pop();
                // Close raises the page's HandleFormClosed, which marks the page disposed and
                // frees its buffer and font; the form itself is disposed on the next line.
                page.PageForm.Close();
                // Mono ignores Close while a modal dialog is up (one opened by a menu entry), so the page stayed on the screen.
                page.PageForm.Dispose();
            }

            OnSelectedItemChanged(EventArgs.Empty);
            OnMenuClosed(EventArgs.Empty);
            RestoreFocus();
        }

        /// <summary>
        /// Gives the keyboard focus back to the control that had it when the menu opened (Mono on X11 leaves
        /// the terminal without focus when the menu's page closes), unless that control has left the screen.
        /// </summary>
        private void RestoreFocus()
        {
            Control focused = focusedBeforeMenu;
            focusedBeforeMenu = null;
            if (focused != null && !focused.IsDisposed && focused.Visible && focused.FindForm() == FindForm())
            {
                focused.Focus();
            }
        }

        /// <summary>
        /// The base call raises Disposed, which each still-open page handles by disposing itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a fixed Tahoma font, which the constructor then replaces with DefaultFontRegular.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// One menu level: a borderless form showing one item collection. When the items do not
        /// fit, it gets scroll strips at the top and bottom. A closed page releases its resources;
        /// an open page is disposed together with the owning control.
        /// </summary>
        internal class ActionMenuPage : IDisposable
        {
            private readonly ActionMenuControl control;
            private readonly ActionMenuItemCollection actionMenuItems;
            private readonly Font font;
            /// <summary>
            /// Every visible item takes this many pixels, whatever its text.
            /// </summary>
            internal const int itemHeight = 24;
            /// <summary>
            /// Pixels added to the widest text on a root page; a submenu page uses
            /// SubMenuSpacingWidth instead.
            /// </summary>
            internal const int spacingWidth = 40;
            internal const int SubMenuSpacingWidth = 20;
            /// <summary>
            /// Pixels added after a separator, counted only when a visible item came since the
            /// previous separator.
            /// </summary>
            internal const int separatorHeight = 6;
            private readonly Form form;
            private readonly bool subMenu;
            private readonly Rectangle layoutRectangle;
            /// <summary>
            /// Scroll position added to each item's top. It is 0 when the first item is at the top
            /// and goes negative as the items scroll up.
            /// </summary>
            private int yOffset;
            private int selectedItem = -1;      // -1 = invalid
            /// <summary>
            /// Back buffer for HandlePaint; it is freed by Dispose or when the form closes.
            /// </summary>
            private readonly OffScreen offScreen = new OffScreen();
            /// <summary>
            /// Set by whichever runs first, Dispose or HandleFormClosed, so the shared resources
            /// are freed only once.
            /// </summary>
            private volatile bool disposed;
            /// <summary>
            /// Kept in a field so that HandleFormClosed and UnregisterEventHandlers can detach the
            /// same delegate from the control.
            /// </summary>
            private readonly EventHandler controlDisposedHandler;
            private static readonly Logger logger = LogManager.GetLogger(typeof(ActionMenuPage).FullName);

            internal ActionMenuPage(ActionMenuControl control, ActionMenuItemCollection actionMenuItems, bool subMenu, Rectangle layoutRectangle) : this(control, actionMenuItems, subMenu, layoutRectangle, false) { }

            /// <summary>
            /// Takes the collection by reference, not a copy, so the page and the item or control
            /// that own it share the same list. The page clones the control's font so it can
            /// dispose its own copy, and it subscribes to control.Disposed so that an open page
            /// goes away together with the control.
            /// </summary>
            internal ActionMenuPage(ActionMenuControl control, ActionMenuItemCollection actionMenuItems, bool subMenu, Rectangle layoutRectangle, bool isDropDown)
            {
                if (control == null)
                    throw new ArgumentNullException("control");
                if (actionMenuItems == null)
                    throw new ArgumentNullException("actionMenuItems");

                this.control = control;
                this.controlDisposedHandler = (sender, args) => Dispose();
                this.control.Disposed += this.controlDisposedHandler;
                this.font = (Font)this.control.Font.Clone();
                this.actionMenuItems = actionMenuItems;
                this.form = new MenuForm(this);
                this.form.Closed += this.HandleFormClosed;
                this.layoutRectangle = layoutRectangle;
                this.subMenu = subMenu;
                this.IsDropDown = isDropDown;

                RegisterEventHandlers();
            }

            /// <summary>
            /// Runs past the guard only for a page whose form has not closed. Clear empties the
            /// shared collection passed to the constructor, which is the control's ActionMenuItems
            /// or an item's MenuItems.
            /// </summary>
            public void Dispose()
            {
                if (disposed)
                    return;

                disposed = true;

                UnregisterEventHandlers();
                actionMenuItems.Clear();
                form.Dispose();
                offScreen.Dispose();
                font.Dispose();
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Frees only the buffer and the font and detaches from the control. Setting disposed
            /// makes a later Dispose return without clearing the items.
            /// </summary>
            private void HandleFormClosed(object sender, EventArgs e)
            {
                if (disposed)
                    return;

                disposed = true;
                this.control.Disposed -= this.controlDisposedHandler;
                offScreen.Dispose();
                font.Dispose();
            }

            internal ActionMenuItemCollection MenuItems
            {
                get { return this.actionMenuItems; }
            }

            /// <summary>
            /// Clamps instead of rejecting: with 5 items, -1 becomes 0 and 9 becomes 4. With no
            /// items, Max gives 0 and Min gives -1, so the index stays -1. Hidden and disabled
            /// items are not skipped here. A change scrolls the item into view, raises
            /// SelectedItemChanged and repaints.
            /// </summary>
            internal int SelectedItemIndex
            {
                get { return this.selectedItem; }
                set
                {
                    value = Math.Max(0, value);         // behaviour: nothing before
                    value = Math.Min(this.actionMenuItems.Count - 1, value);    // post last items and stop
                    if ((this.selectedItem != value))
                    {
                        this.selectedItem = value;
                        this.BringToView(value);
                        if (!this.control.IsDisposed)
                        {
                            this.control.OnSelectedItemChanged(EventArgs.Empty);
                            this.control.Invalidate();
                        }
                    }
                }
            }

            internal ActionMenuItem SelectedItem
            {
                get
                {
                    // Returns null for -1 and for any index left over after the collection shrank.
                    if ((selectedItem < 0) || (selectedItem >= actionMenuItems.Count))
                        return null;
                    return this.actionMenuItems[this.selectedItem];
                }

                set
                {
                    SelectedItemIndex = actionMenuItems.IndexOf(value);
                }
            }

            internal bool IsDisposed
            {
                get
                {
                    return this.disposed;
                }
            }

            /// <summary>
            /// The client area minus both scroll strips when they are shown. For example, a height
            /// of 200 with 11 px strips gives Y 11 and height 178.
            /// </summary>
            internal Rectangle ContentRectangle
            {
                get
                {
                    int top;
                    int bottom;

                    var scrollBarOffset = this.ScrollBarOffset;

                    if (IsScrollingNeeded)
                    {
                        top = scrollBarOffset;
                        bottom = scrollBarOffset;
                    }
                    else
                    {
                        top = 0;
                        bottom = 0;
                    }

                    Rectangle bounds = this.PageForm.ClientRectangle;
                    return new Rectangle(bounds.X, bounds.Y + top, bounds.Width, bounds.Height - top - bottom);
                }
            }

            internal Rectangle LayoutRectangle
            {
                get
                {
                    return this.layoutRectangle;
                }
            }

            internal Font Font
            {
                get
                {
                    return this.font;
                }
            }

            internal Form PageForm
            {
                get
                {
                    return this.form;
                }
            }

            internal void Invalidate()
            {
                if (this.form != null)
                    this.form.Invalidate();
            }

            /// <summary>
            /// Width is cut at the layout rectangle's right edge. Height is cut by MaxHeight and by
            /// the layout rectangle's bottom edge. Setting the minimum, maximum and actual size to
            /// the same value fixes the form's size.
            /// </summary>
            internal void Layout(Point location)
            {
                if (this.IsDisposed || this.control.IsDisposed)
                    return;

                this.form.Location = location;
                Size size = this.GetUnlayoutedSize();

                int width = Math.Min(size.Width, this.layoutRectangle.Right - location.X);
                int height = Math.Min(Math.Min(this.control.MaxHeight, size.Height), this.layoutRectangle.Bottom - location.Y);

                // Only visible items count here, not separators. For example, 10 visible items
                // need 240 px, so a height of 200 gets scroll strips.
                if ((this.MenuItems.VisibleCount * itemHeight) > height)
                {
                    this.ScrollBarOffset = defaultScrollBarHeight;
                }

                var newSize = new Size(width, height);

                this.form.MaximumSize = this.form.MinimumSize = newSize;
                this.form.Size = newSize;
            }

            /// <summary>
            /// Expects Layout to have run first, because Layout sets the location and size.
            /// </summary>
            internal void Show()
            {
                if (this.IsDisposed || this.control.IsDisposed)
                    return;

                this.form.FormBorderStyle = FormBorderStyle.None;
                this.form.MaximizeBox = false;
                this.form.MinimizeBox = false;
                this.form.KeyPreview = true;
                this.form.WindowState = FormWindowState.Normal;
                this.form.StartPosition = FormStartPosition.Manual;
                // Owned by the terminal's form, so a click on the terminal does not hide the page behind it.
                this.form.Owner = this.control.FindForm();

                foreach (ActionMenuItem item in this.actionMenuItems)
                {
                    // Selected and Paint reach the page through this back-reference; until it is
                    // set, an item cannot report its selection or draw itself.
                    item.Page = this;
                }

                // The automatic choice skips items that are disabled or hidden. If no item
                // qualifies, the selection stays as it was.
                if (control.AutoSelectItem == AutoSelectMode.First)
                {
                    for (int index = 0; index < this.actionMenuItems.Count; index++)
                    {
                        if (this.actionMenuItems[index].Enabled && this.actionMenuItems[index].Visible)
                        {
                            this.SelectedItemIndex = index;
                            break;
                        }
                    }
                }
                else if (control.AutoSelectItem == AutoSelectMode.Last)
                {
                    for (int index = this.actionMenuItems.Count - 1; index >= 0; index--)
                    {
                        if (this.actionMenuItems[index].Enabled && this.actionMenuItems[index].Visible)
                        {
                            this.SelectedItemIndex = index;
                            break;
                        }
                    }
                }

                this.form.Show();
            }

            /// <summary>
            /// Returns 0 by 0 once the page or control is disposed. Otherwise the height is 24 px
            /// per visible item plus 6 px for each separator that follows at least one visible
            /// item. For example, with visible A, visible B with a separator, hidden C with a
            /// separator, and visible D, the height is 24+24+6+24=78; C's separator is skipped.
            /// </summary>
            internal Size GetUnlayoutedSize()
            {
                if (IsDisposed || control.IsDisposed)
                {
                    return new Size(0,0);
                }
                // Get width.
                float maxWidth = 0;
                int height = 0;
                int currentItem = 0;
                int visibleItemsSinceLastSeparator = 0;
                foreach (ActionMenuItem item in this.actionMenuItems)
                {
                    if (item.Visible)
                    {
                        height += itemHeight;
                        visibleItemsSinceLastSeparator++;
                    }

                    if (this.actionMenuItems.HasSeparator(currentItem) && visibleItemsSinceLastSeparator > 0)
                    {
                        height += separatorHeight;
                        visibleItemsSinceLastSeparator = 0;
                    }
                    currentItem++;
                }
                using (Graphics gr = Graphics.FromImage(new Bitmap(1, 1)))
                {
                    // The width is measured over all items, hidden ones included.
                    foreach (ActionMenuItem actionMenuItem in this.actionMenuItems)
                    {
                        SizeF size = new SizeF(0.0f, 0.0f);
                        try
                        {
                            size = gr.MeasureString(actionMenuItem.Text, Font);
                        }
                        catch (ObjectDisposedException ex)
                        {
                            // A disposed font or graphics makes that item count as zero width
                            // instead of failing the layout.
                            logger.ErrorException("Graphics.MeasureString(...,...) threw an ObjectDisposedException", ex);
                        }
                        if (size.Width > maxWidth)
                            maxWidth = size.Width;
                    }
                }
                int spacing = 0;
                if (IsDropDown)
                {
                    spacing = 10;
                    // Half the screen width minus 16. For example, on an 800 px screen this is
                    // 384, which becomes 394 after the 10 px spacing.
                    int LeftButtonMenuSize = UIConfiguration.ScreenSize.Width / 2-16;
                    if (maxWidth < LeftButtonMenuSize)
                        maxWidth=LeftButtonMenuSize;
                }
                else
                {
                    spacing = this.subMenu ? SubMenuSpacingWidth : spacingWidth;
                }

                maxWidth += spacing;

                // Rounds up so text that measures fractionally wider than a pixel boundary is not
                // cut off.
                return new Size((int)Math.Ceiling(maxWidth), height);
            }

		    private bool IsDropDown { get; set; }

            private bool IsScrollingNeeded
            {
                get
                {
                    return this.ScrollBarOffset > 0;
                }
            }

            /// <summary>
            /// Painting does not go through these handlers; MenuForm forwards it directly.
            /// UnregisterEventHandlers must detach the same set.
            /// </summary>
            private void RegisterEventHandlers()
            {
                this.form.KeyDown += this.HandleKeyDown;
                this.form.LostFocus += this.HandleLostFocus;
                this.form.GotFocus += this.HandleGotFocus;
                this.form.MouseDown += this.HandleMouseDown;
                this.form.MouseMove += this.HandleMouseMove;
                this.form.MouseWheel += this.HandleMouseWheel;
            }

            private void UnregisterEventHandlers()
            {
                this.form.KeyDown -= this.HandleKeyDown;
                this.form.LostFocus -= this.HandleLostFocus;
                this.form.GotFocus -= this.HandleGotFocus;
                this.form.MouseDown -= this.HandleMouseDown;
                this.form.MouseMove -= this.HandleMouseMove;
                this.form.MouseWheel -= this.HandleMouseWheel;
            }

            /// <summary>
            /// Treats every item as 24 px and ignores separators and hidden items. The test reduces
            /// to end + yOffset against the content height. For example, with a content height of
            /// 178 and index 8, end is 216, so yOffset becomes 178-216=-38 and item 8's bottom
            /// meets the content bottom. Moving above the top sets yOffset to -start. Without
            /// scroll strips nothing moves.
            /// </summary>
            private void BringToView(int index)
            {
                if (IsScrollingNeeded)
                {
                    int end = (index + 1) * itemHeight;
                    int start = index * itemHeight;

                    Rectangle visibleRect = this.ContentRectangle;
                    if (visibleRect.Top + end + this.yOffset >= visibleRect.Bottom)
                    {
                        this.yOffset = visibleRect.Bottom - visibleRect.Top - end;
                    }
                    else if (visibleRect.Top + start + this.yOffset <= visibleRect.Top)
                    {
                        this.yOffset = -start;
                    }
                }
            }

            /// <summary>
            /// Zero while the page has no scroll strips; otherwise the height of each strip.
            /// </summary>
            private int ScrollBarOffset { get; set; }

            private void HandleMouseMove(object sender, MouseEventArgs e)
            {
                this.SelectElementAt(new Point(e.X, e.Y));
            }

            private void SelectElementAt(Point point)
            {
                if (IsScrollingNeeded)
                {
                    // Positions over either scroll strip do not change the selection.
                    if (point.Y < this.ScrollBarOffset || point.Y > this.PageForm.Height - this.ScrollBarOffset)
                    {
                        return;
                    }
                }

                int index = GetIndexAtPoint(point);
                if (index >= 0 && index < this.actionMenuItems.Count)
                {
                    this.SelectedItemIndex = index;
                }
            }

            /// <summary>
            /// One wheel notch of 120 scrolls one item. For example, a Delta of -240 gives an
            /// increment of 2, so yOffset moves 48 px up. The offset is kept between 0 and
            /// -(Count*24 minus the content height); Count includes hidden items. Nothing happens
            /// unless something is selected and the strips are shown.
            /// </summary>
            private void HandleMouseWheel(object sender, MouseEventArgs e)
            {
                int increment = -e.Delta / 120;

                if (SelectedItem != null && IsScrollingNeeded)
                {
                    var y = yOffset - (increment * itemHeight);
                    y = Math.Min(y, 0);

                    Rectangle contentRect = ContentRectangle;
                    if (-y > actionMenuItems.Count * itemHeight - contentRect.Height)
                    {
                        y = -(actionMenuItems.Count * itemHeight - contentRect.Height);
                    }

                    yOffset = y;
                    // After scrolling, the item now under the cursor becomes selected.
                    SelectElementAt(new Point(e.X, e.Y));
                    Invalidate();
                }
            }

            // determines the index of the actionmenu item under the point given 
            private int GetIndexAtPoint(Point point)
            {
                int index = -1;
                
                // Walks a running bottom edge from the top strip down, adding the separator gap
                // before the test, so the gap counts as part of the item above it. For example,
                // with an offset of 11, yOffset 0 and y 40, item 0 ends at 35 and item 1 ends at
                // 59, so the result is 1. Points below the last visible item give -1.
                int top = ScrollBarOffset + this.yOffset;
                int visibleItemsSinceLastSeparator = 0;

                foreach (ActionMenuItem item in this.MenuItems)
                {
                    index++;
                    if (item.Visible)
                    {
                        top += itemHeight;
                        visibleItemsSinceLastSeparator++;
                    }

                    if (this.MenuItems.HasSeparator(index) && visibleItemsSinceLastSeparator > 0)
                    {
                        top += separatorHeight;
                        visibleItemsSinceLastSeparator = 0;
                    }

                    if (item.Visible && top > point.Y)
                        return index;
                }

                return -1;
            }

            private void HandleLostFocus(object sender, EventArgs e)
            {
                // A page that has just opened a submenu is no longer the active page; the focus
                // may leave it before the submenu's form is active (as under Mono on X11).
                if (!(Form.ActiveForm is MenuForm) && control.ActivePage == this)
                {
                    control.CloseMenu();
                }
            }

            /// <summary>
            /// Focusing a parent level closes every page stacked above it.
            /// </summary>
            private void HandleGotFocus(object sender, EventArgs e)
            {
                while (control.ActivePage != null && control.ActivePage != this)
                {
                    control.ActivePage.CloseMenuPage();
                }

                // -1 is clamped to 0 here, so this selects the first item, or stays at -1 when the
                // page has no items.
                this.SelectedItemIndex = -1;
                // A hidden first item (e.g. "Service issues" while there are none) is not selected.
                if (this.SelectedItem != null && !this.SelectedItem.Visible)
                    MoveToVisible(1);
            }

            /// <summary>
            /// A click on the top strip moves to the previous visible item and a click on the
            /// bottom strip to the next one. Without strips the offset is 0, so every click inside
            /// the form opens or runs the selected item.
            /// </summary>
            private void HandleMouseDown(object sender, MouseEventArgs e)
            {
                int yBarOffset = this.ScrollBarOffset;
                if (e.Y < yBarOffset)
                {
                    MoveToVisible(-1);
                }
                else if (e.Y > this.PageForm.Height - yBarOffset)
                {
                    MoveToVisible(+1);
                }
                else
                {
                    if (this.SelectedItemIndex >= 0)
                    {
                        this.OpenMenuPage();
                    }
                }
            }

            /// <summary>
            /// Escape closes only this level, Return and ButtonA both choose the selected item, and
            /// the two wheel keys move the selection. Any other key closes the whole menu and stays
            /// unhandled.
            /// </summary>
            private void HandleKeyDown(object sender, KeyEventArgs e)
            {
                e.Handled = false;

                if (form.IsDisposed)
                    return;

                if (e.KeyCode == UIConfiguration.WheelClockwise)
                {
                    MoveToVisible(-1);
                    e.Handled = true;
                }
                else if (e.KeyCode == UIConfiguration.WheelCounterClockwise)
                {
                    MoveToVisible(1);
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Return)
                {
                    OpenMenuPage();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    CloseMenuPage();
                    e.Handled = true;
                }
                else if (e.KeyCode == UIConfiguration.ButtonA)
                {
                    OpenMenuPage();
                    e.Handled = true;
                }
                else
                {
                    control.CloseMenu();
                }
            }

            /// <summary>
            /// Steps over hidden items in the direction of the increment but not over disabled
            /// ones. If no visible item is found, the selection stays. For example, with item 2
            /// selected, items 3 and 4 hidden and 5 items in all, +1 leads past the end and nothing
            /// changes.
            /// </summary>
            private void MoveToVisible(int increment)
            {
                int index = this.SelectedItemIndex + increment;
                while ((index >= 0) && (index < this.MenuItems.Count) && (!this.MenuItems[index].Visible))
                    index += Math.Sign(increment);
                if (index >= 0 && index < this.MenuItems.Count)
                {
                    this.SelectedItemIndex = index;
                }
            }

            private void OpenMenuPage()
            {
                ActionMenuItem selectedItem = this.SelectedItem;
                if (selectedItem != null)
                {
                    // An item with visible children opens its submenu whatever its Enabled value.
                    if (selectedItem.HasSubmenu)
                    {
                        var page = new ActionMenuPage(control, selectedItem.MenuItems, true, this.layoutRectangle);
                        ActionMenuPage activePage = control.ActivePage;
                        // The child page overlaps its parent's right edge by 3 px, and its top is
                        // lined up with the selected item's unscrolled position minus 3. For
                        // example, a parent at x=100 that is 200 px wide gives x=297.
                        int itemX = activePage.PageForm.Location.X + activePage.PageForm.Width - 3;
                        int itemY = activePage.PageForm.Location.Y + (this.GetRenderPosition(this.SelectedItemIndex).Y) - 3;

                        Point controlScreenLocation = control.PointToScreen(new Point(0, 0));
                        Size size = page.GetUnlayoutedSize();

                        // When the child would pass the screen's right edge, it moves to 5 px
                        // right of the control's left edge. When it would pass the bottom, it is
                        // placed so it ends at the control's top.
                        if (itemX + size.Width > UIConfiguration.ScreenRectangle.Right)
                        {
                            itemX = controlScreenLocation.X + 5;
                        }

                        if (itemY + size.Height > UIConfiguration.ScreenRectangle.Bottom)
                        {
                            itemY = controlScreenLocation.Y - size.Height;
                        }

                        page.Layout(new Point(itemX, itemY));
                        control.SetActivePage(page);
                        page.Show();
                    }
                    else if (selectedItem.Enabled && selectedItem.Visible)
                    {
                        // The Click handler runs while every page is still open; the whole menu
                        // closes only after it returns.
                        selectedItem.OnClick(EventArgs.Empty);
                        control.CloseMenu();
                    }
                }
            }

            /// <summary>
            /// Gives an item's top relative to the page, without scroll offset or strips. An index
            /// equal to Count is allowed and gives the bottom of the list. Separators count after
            /// every earlier item, hidden ones too. For example, index 2 with items 0 and 1 visible
            /// and a separator after item 0 gives 24+6+24=54.
            /// </summary>
            private Point GetRenderPosition(int itemIndex)
            {
                if (itemIndex > this.actionMenuItems.Count)
                {
                    throw new ArgumentOutOfRangeException("itemIndex");
                }

                int currentTop = 0;
                for (int i = 0; i < itemIndex; i++)
                {
                    if (this.actionMenuItems[i].Visible)
                        currentTop += itemHeight;
                    if (this.MenuItems.HasSeparator(i))
                        currentTop += separatorHeight;
                }

                return new Point(0, currentTop);
            }

            private void CloseMenuPage()
            {
                // Popping first makes ActivePage the level below by the time the focus is handed
                // over.
                if (!this.control.IsDisposed)
                {
                    this.control.PreviousPage();
                }
                this.form.Close();
                // The closed page's focus goes to its owner (the terminal's form); the page below takes it back.
                ActionMenuPage below = this.control.IsDisposed ? null : this.control.ActivePage;
                if (below != null)
                    below.PageForm.Focus();
                else if (!this.control.IsDisposed)
                    this.control.RestoreFocus();
            }

            /// <summary>
            /// Everything is drawn into the off-screen buffer and copied to the screen in one step;
            /// MenuForm skips background painting, so the whole client area comes from this copy.
            /// </summary>
            private void HandlePaint(object sender, PaintEventArgs e)
            {
                this.offScreen.SetSize(form.ClientSize);
                Graphics graphics = offScreen.GetGraphics();
                graphics.Clear(SystemColors.Window);
                int yBarOffset = this.ScrollBarOffset;

                int top = yBarOffset + this.yOffset;
                var pen = new Pen(Color.Black);
                Brush scrollBarBrush = new SolidBrush(SystemColors.Window);
                Brush checkBoxBrush = new SolidBrush(Color.Black);
                int topIncrement = 0;

                // Holds separator indices for lookup; a duplicate index in Separators would make
                // Add throw.
                var substractions = new Dictionary<int, int>();
                foreach (int substraction in MenuItems.Separators)
                {
                    substractions.Add(substraction, substraction);
                }
                // Set once a visible item has been painted and cleared once a separator line is
                // drawn, so a separator index on a hidden item still draws a line after the last
                // visible item, matching GetUnlayoutedSize.
                bool sepDrawingToDo = false;
                int i=0;
                foreach (ActionMenuItem item in MenuItems)
                {
                    if (item.Visible)
                    {
                        // Item rectangles start at the strip height plus yOffset, so items
                        // scrolled out of view fall outside the client area and are clipped.
                        var rect = new Rectangle(0, top + topIncrement, form.Width, itemHeight);
                        var pe = new PaintEventArgs(graphics, rect);
                        item.Paint(pe);
                        topIncrement += itemHeight;
                        sepDrawingToDo = true;
                    }

                    if (sepDrawingToDo)
                    {
                        if (substractions.ContainsKey(i))
                        {
                            int indentation = (int)(this.form.Width * 0.05);
                            graphics.DrawLine(pen, indentation, topIncrement + 3, form.Width - indentation, topIncrement + 3);
                            topIncrement += separatorHeight;
                            sepDrawingToDo = false;
                        }
                    }

                    i++;
                }

                // The strips are drawn after the items so they cover any item that overlaps them.
                if (IsScrollingNeeded)
                {
                    ScrollBarRenderer.PaintScrollBar(new PaintEventArgs(graphics, e.ClipRectangle), new Rectangle(0, 0, e.ClipRectangle.Width, yBarOffset), scrollBarBrush, checkBoxBrush, pen, DockStyle.Top, true, false, scrollArrowWidth, scrollArrowHeight);
                    ScrollBarRenderer.PaintScrollBar(new PaintEventArgs(graphics, e.ClipRectangle), new Rectangle(0, this.PageForm.Height - yBarOffset, e.ClipRectangle.Width, yBarOffset), scrollBarBrush, checkBoxBrush, pen, DockStyle.Bottom, true, false, scrollArrowWidth, scrollArrowHeight);
                }

                graphics.DrawRectangle(pen, 0, 0, form.Width - 1, form.Height - 1);
                pen.Dispose();
                scrollBarBrush.Dispose();
                checkBoxBrush.Dispose();
                offScreen.DrawTo(e.Graphics);
            }

            /// <summary>
            /// Sends the page's painting through HandlePaint and leaves the background unpainted.
            /// </summary>
            private class MenuForm : KeyPreviewForm
            {
                private readonly ActionMenuPage page;

                public MenuForm(ActionMenuPage page)
                {
                    this.page = page;
                }

                protected override void OnPaint(PaintEventArgs e)
                {
                    this.page.HandlePaint(this, e);
                }

                protected override void OnPaintBackground(PaintEventArgs e)
                {
                    // Do nothing
                }
            }
        }

        /// <summary>
        /// Chooses which item Show selects: none, the first enabled and visible item, or the last
        /// one.
        /// </summary>
        public enum AutoSelectMode
        {
            None,
            First,
            Last
        }

    }
}
