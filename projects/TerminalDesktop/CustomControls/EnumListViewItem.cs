using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Tuple = Telbezo.Palplus.LocalTerminal.Application.Screens.Tuple;

namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    /// <summary>
    /// Class to manage how enumerate options are displayed in a ListViewItem
    /// </summary>
    public class EnumListViewItem : ParameterFormattedListViewItem
    {
        /// <summary>
        /// Represents the max number of characters allowed for an item in a dropdown menu inside the list view.<br/>
        /// REMARKS:<br/>
        /// <para>This excludes 2 additional trailing characters respresenting "..".</para>
        /// </summary>
        public const int DROPDOWNMENUITEM_MAX_CHARS = 32;
        /// <summary>
        /// Both values are pixels used when placing the drop-down beside the value column.
        /// </summary>
        internal const int DropDownSpacingWidth = 10;
        internal const int DropDownOffset = 6;

        /// <summary>
        /// A non-null menu is exactly what IsEditing reports as edit mode.
        /// </summary>
        private ActionMenuControl optionListControl = null;
        private readonly StringFormat leftAlignedFormat;
        /// <summary>
        /// -1 means no option is selected.
        /// </summary>
        private int selectedIndex = -1;
        /// <summary>
        /// This is recorded at StartEdit so that CancelEdit and SetSelectedIndexToPreviousIndex can
        /// go back to it.
        /// </summary>
        private int previousSelectedIndex = -1;
        private IList<Tuple> options = new List<Tuple>();
        
        private MarqueeTimer marqueeTimer = new MarqueeTimer();

        /// <summary>
        /// Constructs a new instance of the item in the ListView
        /// </summary>
        public EnumListViewItem()
        {
            leftAlignedFormat = new StringFormat();
            leftAlignedFormat.LineAlignment = StringAlignment.Center;
            leftAlignedFormat.Alignment = StringAlignment.Near;
            leftAlignedFormat.FormatFlags |= StringFormatFlags.NoWrap;

            KeyDown += new KeyEventHandler(ControlKeyDown);
            // Each marquee step repaints the item with the text shifted further.
            marqueeTimer.ScrollPositionChanged += Invalidate;
        }

        /// <summary>
        /// Event handler for the key down event that begins edit
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">event parameter</param>
        private void ControlKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Return is consumed even on a read-only item, so it never reaches other handlers.
                // Other keys pass on.
                e.Handled = true;

                if (!IsReadOnly)
                {
                    this.StartEdit();
                    Control.Refresh();
                }
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Shows the drop down list used to switch between list options
        /// </summary>
        private void ShowDropDown()
        {
            // Any menu left from an earlier show is disposed before a new one is built.
            if (this.optionListControl != null)
            {
                this.optionListControl.Dispose();
                this.optionListControl = null;
            }

            this.optionListControl = new ActionMenuControl();

            this.optionListControl.MenuClosed += HandleMenuClosed;
            ActionMenuItem selectedMenuItem = null;

            // The first option's group is taken as current, so no caption is shown above the first
            // group. A caption only appears where the group name changes.
            string currentGroup = options.Any() ? options[0].ParentName : null;

            // The 1x1 bitmap only supplies a Graphics for measuring option text in the menu's
            // font.
            Graphics graphics = Graphics.FromImage(new Bitmap(1, 1));
            float maxStringLength = 0;
            foreach (Tuple option in options)
            {
                SizeF length = graphics.MeasureString(option.OptionDescription, this.optionListControl.Font);

                if (length.Width > maxStringLength) maxStringLength = length.Width;
            }

            bool isContextPopUpMenuTruncated = false;
            Point listItemLocation = this.Location;
            listItemLocation.X += GetColumnStart(1) + DropDownOffset;

            // This is the room left to the right of the menu. For example, with a screen 240 wide
            // and X at 100 it is 240 - 110 = 130. A widest option of 150 overlaps by 20, so X
            // moves to 80.
            int compareToRightEdgeOfScreen = UIConfiguration.ScreenSize.Width - (listItemLocation.X + DropDownSpacingWidth);
            if (maxStringLength > (compareToRightEdgeOfScreen))
            {
                //This is the Distance that the menu goes past the right edge of the screen
                int overlapDistance = Convert.ToInt32(maxStringLength - (compareToRightEdgeOfScreen));

                // If shifting left would reach the screen edge or beyond, the menu is pinned at
                // DropDownOffset and the item texts are cut instead.
                if ((listItemLocation.X - overlapDistance) > 0)
                    listItemLocation.X = listItemLocation.X - overlapDistance;
                else
                {
                    listItemLocation.X = DropDownOffset;
                    isContextPopUpMenuTruncated = true;
                }
            }

            for (int idx = 0; idx < this.options.Count; ++idx)
            {
                // This is a per-iteration copy for the click handler. Capturing idx directly would
                // make every handler see the final loop value.
                int selectedIdx = idx;
                // Options with an empty group keep the current group, so they stay indented under
                // the last caption.
                if (!string.IsNullOrEmpty(this.options[idx].ParentName) && !this.options[idx].ParentName.Equals(currentGroup))
                {
                    currentGroup = this.options[idx].ParentName;
                    // Group captions are passed through TrimString with 15.
                    this.optionListControl.ActionMenuItems.Add(this.optionListControl.CreateGroupCaption(currentGroup.TrimString(15)));
                }

                ActionMenuItem itemMenu = null;

                // Truncate each individual dropdown item if the whole context popup menu do not fit
                // in the display -> We must also change the spacing of the items in case it has a
                // group caption so that the spacing is also truncated
                if (isContextPopUpMenuTruncated)
                    itemMenu = this.optionListControl.CreateItem(string.IsNullOrEmpty(currentGroup) ?
                        this.options[idx].OptionDescription.TrimString(DROPDOWNMENUITEM_MAX_CHARS + "..".Length) :
                        " " + this.options[idx].OptionDescription.TrimString(DROPDOWNMENUITEM_MAX_CHARS + "..".Length - 1));
                else //Don't truncate the dropdown item in any other case
                    itemMenu = this.optionListControl.CreateItem(string.IsNullOrEmpty(currentGroup) ?
                        this.options[idx].OptionDescription :
                        " " + this.options[idx].OptionDescription);
                // Choosing an item commits it and clears the menu field. HandleMenuClosed then
                // finds null and does not raise a second, cancelling edit-mode event.
                itemMenu.Click += (sender, args) => 
                {
                    this.SelectedIndex = selectedIdx;
                    this.optionListControl.Dispose();
                    this.optionListControl = null;
                    // The list takes the keys again (Mono on X11 leaves no control focused when the menu's page closes).
                    this.Control.Focus();
                    OnEditModeChanged(new EditModeEventArgs(EditModeChangeReason.EndEdit));
                };
                this.optionListControl.ActionMenuItems.Add(itemMenu);

                if (idx == this.SelectedIndex)
                {
                    selectedMenuItem = itemMenu;
                }
            }

            // If there are more than 5 options show a scrolling menu, else show the entire menu
            int maxHeight;
            // Each row is taken as 24 pixels. Above 5 options the height is capped at 120 (5 rows)
            // and the menu scrolls. For example, 3 options give 72.
            if (this.options.Count > 5)
            {
                maxHeight = 120;
            }
            else
            {
                maxHeight = this.options.Count * 24;
            }

            // The anchor point is moved down by the menu height before it is converted to screen
            // coordinates.
            listItemLocation.Y += maxHeight;

            Point parentLocation = UIConfiguration.TerminalPointToScreen(Control, new Point(0, 0));
            Rectangle parentRectangle = new Rectangle(parentLocation.X, parentLocation.Y, UIConfiguration.ScreenSize.Width, UIConfiguration.ScreenSize.Height);

            this.optionListControl.MaxHeight = maxHeight;
            this.optionListControl.ShowAsDropDown(Control.PointToScreen(listItemLocation), parentRectangle);

            // The current option is highlighted after the menu is shown. It stays null when
            // nothing is selected.
            this.optionListControl.SelectedItem = selectedMenuItem;
        }

        /// <summary>
        /// Event handler used for menu close
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">Event parameter</param>
        private void HandleMenuClosed(object sender, EventArgs e)
        {
            // If any menu item in the list viewcontrol's drop-down has received a click,
            // the optionListControlwill have been disposed. This check is necessary to prevent double disposing.
            // further since this method requires the object to be disposed, this is the appropriate place to handle it
            if (this.optionListControl != null)
            {
                this.optionListControl.Dispose();
                this.optionListControl = null;
                this.Invalidate();
                OnEditModeChanged(new EditModeEventArgs(EditModeChangeReason.CancelEdit));
            }
        }

        /// <summary>
        /// Adds an option to the list
        /// </summary>
        /// <param name="option">The option.</param>
        /// <param name="parentName">Name of the group</param>
        /// <param name="description">The string to show for the option.</param>
        public void AddOption(object option, string parentName, string description)
        {
            Tuple tuple;
            tuple.Option = option;
            tuple.ParentName = parentName;
            tuple.OptionDescription = description;
            this.options.Add(tuple);
        }

        /// <summary>
        /// Adds an option to the list
        /// </summary>
        /// <param name="option">The option.</param>
        /// <param name="description">The string to show for the option.</param>
        public void AddOption(object option, string description)
        {
            // An option without a group. A null description is stored as empty so measuring and
            // drawing get a string.
            this.AddOption(option, null, description == null ? string.Empty : description);
        }

        /// <summary>
        /// Add a list of options
        /// </summary>
        /// <param name="options">The options.</param>
        internal void AddOptions(IEnumerable<Tuple> options)
        {
            // Options are appended as given, without checking for duplicates.
            foreach (Tuple tuple in options)
            {
                this.options.Add(tuple);
            }
        }

        /// <summary>
        /// Remove an option from the list
        /// </summary>
        /// <param name="option">The option to remove.</param>
        public void RemoveOption(object option)
        {
            int index = 0;
            while (index < options.Count)
            {
                // Options are matched by reference, not Equals, and only the first match is
                // removed.
                if (options[index].Option == option)
                {
                    options.RemoveAt(index);
                    break;
                }

                index++;
            }
        }

        /// <summary>
        /// Gets the number of options in the list
        /// </summary>
        public int OptionsCount
        {
            get { return options.Count; }
        }

        /// <summary>
        /// Clears the list all options
        /// </summary>
        public void Clear()
        {
            options.Clear();
        }

        /// <summary>
        /// Gets or sets the selectedValue using its value.
        /// </summary>
        public object SelectedValue
        {
            get
            {
                int index = this.SelectedIndex;
                if (index < 0)
                {
                    return null;
                }

                return options[index].Option;
            }
            set
            {
                // The first TakeWhile stops at the first null option only when value is null. The
                // second stops at the first option equal to value. For example, with options [A,
                // null, B], null gives 1 and B gives 2. If nothing matches, the count equals
                // options.Count and the index becomes -1.
                int index = options.TakeWhile(option => option.Option != null || value != null).TakeWhile(option => option.Option == null || !option.Option.Equals(value)).Count();
                this.SelectedIndex = index == options.Count ? -1 : index;
            }
        }

        /// <summary>
        /// Gets or sets the selected index.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                // The stored index may be stale after options were removed or cleared, so it is
                // range-checked on every read.
                if (selectedIndex < 0 || selectedIndex >= options.Count)
                {
                    return -1;
                }

                return selectedIndex;
            }
            set
            {
                // Out-of-range values become "no selection" instead of throwing. A repaint only
                // happens on a real change.
                if (value < 0 || value >= options.Count)
                {
                    value = -1;
                }

                if (this.selectedIndex != value)
                {
                    this.selectedIndex = value;
                    Invalidate();
                }
            }
        }
        
        /// <summary>
        /// Gets the text of the control.
        /// </summary>
        private string Text
        {
            get
            {
                if (this.SelectedIndex >= 0)
                {
                    return options.ElementAt(this.SelectedIndex).OptionDescription;
                }

                return string.Empty;
            }
            
        }

        /// <summary>
        /// Gets whether it's in edit mode or not
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool IsEditing
        {
            get
            {
                return (this.optionListControl != null);
            }
        }


        /// <summary>
        /// Gets a value indicating whether or not the selected index has been changed by the user
        /// </summary>
        /// <remarks>
        /// The selected index recorded when the edit mode began is compared
        /// with the current selected index.
        /// </remarks>
        public bool HasSelectionIndexChanged
        {
            // This compares the range-checked current index with the raw index recorded at
            // StartEdit.
            get { return !(this.SelectedIndex == this.previousSelectedIndex); }
        }

        /// <summary>
        /// Begins the edit mode
        /// </summary>
        public override void StartEdit()
        {
            // Without options no menu opens and no edit-mode event is raised.
            if (!IsEditing && options.Count > 0)
            {
                previousSelectedIndex = selectedIndex;
                ShowDropDown();
                OnEditModeChanged(new EditModeEventArgs(EditModeChangeReason.StartEdit));
            }
        }

        /// <summary>
        /// Sets the selected index to the index recorded before edit mode started
        /// </summary>
        public void SetSelectedIndexToPreviousIndex()
        {
            SelectedIndex = previousSelectedIndex;
        }

        /// <summary>
        /// Performs actions for ending edit mode
        /// </summary>
        public override void EndEdit()
        {
            if (IsEditing)
            {
                // Committing reuses the item's click handler, so the same selection, disposal and
                // EndEdit event apply.
                if (this.optionListControl.SelectedItem != null)
                {
                    this.optionListControl.SelectedItem.OnClick(EventArgs.Empty);
                }
                else
                {
                    CancelEdit();
                }
            }
        }

        /// <summary>
        /// Performs actions for canceling edit mode
        /// </summary>
        public override void CancelEdit()
        {
            if (IsEditing)
            {
                this.optionListControl.CloseMenu();

                // This is checked again so the menu is disposed only once if closing it has
                // already cleared the field.
                if (this.optionListControl != null)
                {
                    this.optionListControl.Dispose();
                    this.optionListControl = null;
                }
                // The selection recorded at StartEdit is restored.
                SelectedIndex = previousSelectedIndex;

                OnEditModeChanged(new EditModeEventArgs(EditModeChangeReason.CancelEdit));
            }
        }

        /// <summary>
        /// Paints inside of ListViewItem bounds with customized layout
        /// </summary>
        /// <param name="args">EventArgs used to paint ListViewItem</param>
        protected internal override void Paint(PaintEventArgs args)
        {
            base.Paint(args);

            Rectangle paintRect = new Rectangle(
                GetColumnStart(1) + Control.TextMargin + 1,
                args.ClipRectangle.Y,
                GetColumnWidth(1) - 2 * Control.TextMargin,
                args.ClipRectangle.Height);
            Brush fillBrush = (IsReadOnly) ? Control.disabledTextBrush : Control.textBrush;

            Graphics gObj = args.Graphics;

            // The marquee only runs for the selected item outside edit mode. Anywhere else it is
            // stopped and the full text is drawn from its start.
            if (!this.IsSelected || IsEditing)
            {
                if (this.marqueeTimer.Running) this.marqueeTimer.Stop();
                
                gObj.DrawString(Text, Control.Font, fillBrush, paintRect, leftAlignedFormat);
            }
            else
            {
                if (!this.marqueeTimer.Running) 
                {
                    // The range is measured only when the timer starts. A result of 0 means the
                    // text fits and no marquee runs.
                    int scrollRange = DetermineScrollRange(gObj, paintRect.Width);

                    if (scrollRange > 0)
                    {
                        this.marqueeTimer.ScrollRange = scrollRange;
                        this.marqueeTimer.Start();
                    }
                }

                // Scrolling is done by dropping the first ScrollPosition characters from the drawn
                // text.
                gObj.DrawString(
                    Text.Substring(
                    Math.Min(this.marqueeTimer.ScrollPosition, Text.Length)), Control.Font, fillBrush, paintRect, leftAlignedFormat);
            }
        }

        /// <summary>
        /// Determines how many characters to coast while displaying text within a specified width.
        /// </summary>
        /// <param name="graphics">The graphics to be used to paint the text</param>
        /// <param name="textWidth">The width of the rectangle surrounding the text</param>
        /// <returns>The number of characters to coast before marquee begins from a position within the string</returns>
        private int DetermineScrollRange(Graphics graphics, int textWidth)
        {
            // This finds the first start index whose remaining text fits in the width, then adds
            // one. For example, with a 10-character text whose tail from index 3 fits, it returns
            // 4. The search stops at Length - 1. Text that fits returns 0.
            int scrollRange = 0;
            if (graphics.MeasureString(Text, Control.Font).Width > textWidth)
            {
                scrollRange = 1;
                while (scrollRange < Text.Length - 1)
                {
                    string substring = Text.Substring(scrollRange);
                    int substringWidth = (int)graphics.MeasureString(substring, Control.Font).Width;
                    if (substringWidth <= textWidth)
                    {
                        break;
                    }

                    scrollRange++;
                }

                scrollRange++;
            }
            
            return scrollRange;
        }

        /// <summary>
        /// Cleanup this control
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The marquee timer is released when disposing, after the base cleanup.
            if (disposing)
            {
                this.marqueeTimer.Dispose();
            }
        }
    }
}
