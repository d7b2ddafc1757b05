/*
 * Drives a two-label menu bar over a pop-up actions menu: the left label opens the menu and the
 * right label runs a single default action. Callers build the menu by path with AddToMenu and
 * AddSeparator, set the default action, and refresh or empty it with UpdateMenu or ClearMenu; each
 * of these except AddSeparator ends in UpdateLabel, which rewrites both labels' text and colour.
 * Availability and enabled state come from UserActionManager when it is set, otherwise from the
 * action itself. The same check feeds the menu's state callback, the right label and
 * ExecuteDefaultAction. Clicking a leaf item runs its tagged action through UserActionManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.Resources;
using System.Drawing;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    public partial class MenuBarControl : UserControl
    {
        /// <summary>
        /// Reference DPI; the screen's horizontal DPI divided by this gives the font scaling
        /// factor, e.g. 120 / 96 = 1.25.
        /// </summary>
        private const float DesignDpi = 96.0F;

        /// <summary>
        /// Action run by the right label; while null the right label is blank and
        /// ExecuteDefaultAction returns at once.
        /// </summary>
        private IUserAction defaultAction;
        private readonly string optionsString =  TerminalResources.MenuBar_Options;
        /// <summary>
        /// Starts at 1, so the grow-only setter accepts a factor of 1 or more and ignores smaller
        /// ones.
        /// </summary>
        private float fontScalingFactor = 1f;

        public MenuBarControl()
        {
            // Must run first, because the handlers attached below belong to the labels and menu it
            // creates.
            InitializeComponent();

            // Keep the size of the control consistent with VGA and wVGA screens regardless of the DPI
            this.actionsMenu.AutoSelectItem = ActionMenuControl.AutoSelectMode.First;
            this.actionsMenu.SelectedItemChanged += new EventHandler(HandleMenuItemChanged);
            this.actionsMenu.ItemStateCheck += new ActionMenuControl.ItemStateCheckHandler(HandleStateCheck);

            this.leftButtonLabel.UseCompatibleTextRendering = true;
            this.rightButtonLabel.UseCompatibleTextRendering = true;

            this.leftButtonLabel.MouseDown += new MouseEventHandler(HandleLeftMenuMouseDown);
            this.rightButtonLabel.MouseDown += new MouseEventHandler(HandleRightMenuMouseDown);
            using (var graphics = this.CreateGraphics())
            {
                // A zero DPI reading gives a factor of 0, which the grow-only setter then rejects,
                // leaving the fonts at 10 pt.
                if (graphics.DpiX >= 0)
                {
                    this.FontScalingFactor = graphics.DpiX / DesignDpi;
                }
            }

        }

        private float FontScalingFactor
        {
            get
            {
                return fontScalingFactor;
            }
            set
            {
                // Rescale fonts only when the scaling factor grows
                if (fontScalingFactor <= value)
                {
                    // Fonts are divided by the factor so text keeps its pixel height: 10 pt at 96
                    // DPI is about 13.3 px, and 10 / 1.25 = 8 pt at 120 DPI is also about 13.3 px.
                    fontScalingFactor = value;

                    // This solution is a bit quick, but works for foreseen scaling levels of 1.0/1.25
                    leftButtonLabel.Font = new Font("Tahoma", 10 / fontScalingFactor, FontStyle.Bold);
                    rightButtonLabel.Font = new Font("Tahoma", 10 / fontScalingFactor, FontStyle.Bold);
                    this.Font = new Font("Tahoma", 10 / fontScalingFactor, FontStyle.Regular);
                }
            }
        }

        /// <summary>
        /// When null, neither menu items nor the default action can run, and state checks fall back
        /// to each action's own IsAvailable and IsExecutable.
        /// </summary>
        public IUserActionManager UserActionManager { get; set; }

        private void HandleLeftMenuMouseDown(object sender, MouseEventArgs e)
        {
            ShowActions();
        }

        private void HandleRightMenuMouseDown(object sender, MouseEventArgs e)
        {
            ExecuteDefaultAction();
        }

        public void ShowActions()
        {
            // The menu is bounded by the terminal's screen area, whose origin is this control's
            // origin mapped by UIConfiguration and whose size is the configured ScreenSize, while
            // the menu opens at the bar's own screen position.
            var terminalPoint = UIConfiguration.TerminalPointToScreen(this, new Point(0, 0));
            var relativeScreenSize = new Rectangle(terminalPoint.X, terminalPoint.Y, UIConfiguration.ScreenSize.Width, UIConfiguration.ScreenSize.Height);

            var buttonMenuBarScreenLocation = this.PointToScreen(new Point(0, 0));

            actionsMenu.Show(buttonMenuBarScreenLocation, relativeScreenSize);
        }

        public void ExecuteDefaultAction()
        {
            if (defaultAction == null)
            {
                return;
            }

            // A default action shown blank or grey (e.g. OK before a valid entry) does not run.
            bool available, enabled;
            this.CheckUserActionState(defaultAction, out available, out enabled);
            // Besides being available and enabled, the action needs a UserActionManager, since
            // only the manager executes it.
            if (this.UserActionManager != null && available && enabled)
            {
                this.UserActionManager.Execute(defaultAction);
            }
        }

        public void ClearMenu()
        {
            // Clearing also drops the default action, so both labels go blank until items or a
            // default action are set again.
            actionsMenu.ActionMenuItems.Clear();
            defaultAction = null;
            UpdateLabel();
        }

        public void CloseMenu()
        {
            actionsMenu.CloseMenu();
        }

        public void SetDefaultAction(IUserAction action)
        {
            defaultAction = action;
            UpdateLabel();
        }

        public void AddToMenu(string text, IUserAction action)
        {
            if (text == null)
            {
                throw new ArgumentNullException("text");
            }

            // A single text is a one-level path, which places a leaf at the top level.
            AddToMenu(new string[] { text }, action);
        }

        public void AddToMenu(IEnumerable<string> path, IUserAction action)
        {
            if (path == null || !path.Any())
            {
                throw new ArgumentException("The specified path is invalid (null or empty)");
            }

            // Example: path {"Tools", "Setup"} reuses or creates a top-level "Tools" folder and
            // adds a leaf "Setup" inside it.
            CreateMenuItem(actionsMenu.ActionMenuItems, path.ToArray(), 0, action);
            // After an add the top level cannot be empty, since it receives either the new leaf or
            // a folder, so this shows the left label.
            leftButtonLabel.Visible = actionsMenu.ActionMenuItems.Any();

            UpdateLabel();
        }

        public void AddSeparator()
        {
            actionsMenu.ActionMenuItems.AddSeparator();
        }

        /// <summary>
        /// Walks the path one level per call from startIndex. Each non-final segment reuses the
        /// first item at this level with equal text, or creates it. The final segment always
        /// becomes a new leaf carrying tag and the click handler, so adding the same path twice
        /// gives two leaves. Returns that leaf.
        /// </summary>
        private ActionMenuItem CreateMenuItem(ICollection<ActionMenuItem> menuItems, string[] path, int startIndex, object tag)
        {
            string text = path[startIndex];
            ActionMenuItem item;

            if (startIndex == path.Length - 1)
            {
                item = actionsMenu.CreateItem(text);

                item.Tag = tag;
                item.Click += new EventHandler(HandleItemClick);
                menuItems.Add(item);
                return item;
            }

            // Check whether an item with this text already exists at the current level
            ActionMenuItem folder = null;

            foreach (ActionMenuItem menuItem in menuItems)
            {
                if (menuItem.Text == text)
                {
                    folder = menuItem;
                    break;
                }
            }

            // No item found; create new item
            if (folder == null)
            {
                folder = actionsMenu.CreateItem(text);
                menuItems.Add(folder);
            }

            return CreateMenuItem(folder.MenuItems, path, startIndex + 1, tag);
        }

        public void UpdateMenu()
        {
            // Items are refreshed before the labels, which read the menu's selection and its
            // visible items.
            actionsMenu.UpdateItems();
            UpdateLabel();
        }

        private void HandleMenuItemChanged(object sender, EventArgs e)
        {
            UpdateLabel();
        }

        /// <summary>
        /// State callback from the actions menu. Items tagged with an IUserAction take the action's
        /// current text and state. Untagged items such as folders keep the values the menu passed
        /// in.
        /// </summary>
        private void HandleStateCheck(ActionMenuItem item, ref string text, ref bool available, ref bool enabled)
        {
            IUserAction action = item.Tag as IUserAction;

            if (action != null)
            {
                text = action.Text;
                CheckUserActionState(action, out available, out enabled);
            }
        }

        private void CheckUserActionState(IUserAction action, out bool available, out bool enabled)
        {
            if (this.UserActionManager != null)
            {
                available = this.UserActionManager.IsAvailable(action);
                enabled = this.UserActionManager.IsExecutable(action);
            }
            else
            {
                // Use global context if there's no action manager specified
                available = action.IsAvailable;
                enabled = action.IsExecutable;
            }
        }

        private void HandleItemClick(object sender, EventArgs e)
        {
            // Only leaves created by CreateMenuItem have this handler. A tag that is not an
            // action, or a missing UserActionManager, makes the click do nothing.
            ActionMenuItem item = sender as ActionMenuItem;

            if (item != null)
            {
                IUserAction action = item.Tag as IUserAction;

                if (action != null && this.UserActionManager != null)
                {
                    this.UserActionManager.Execute(action);
                }
            }
        }

        private void UpdateLabel()
        {
            // While a menu item is selected the left label shows the select text. Otherwise it
            // shows the options text when any item is visible, else nothing, and is reset to
            // black.
            if (actionsMenu.SelectedItem != null)
            {
                this.LeftLabel = TerminalResources.MenuItem_Select;
            }
            else
            {
                if (actionsMenu.ActionMenuItems.HasVisibleItems)
                {
                    this.LeftLabel = optionsString;
                }
                else
                {
                    this.LeftLabel = String.Empty;
                }

                this.LeftLabelColor = Color.Black;
            }

            bool available = false;
            bool enabled = false;

            if (defaultAction != null)
            {
                this.CheckUserActionState(defaultAction, out available, out enabled);
            }

            // The right label shows the default action's text only when it is available, and is
            // black only when it is enabled, so an available but disabled action appears dark
            // grey.
            this.RightLabel = defaultAction != null && available ? defaultAction.Text : String.Empty;
            this.RightLabelColor = defaultAction != null && enabled ? Color.Black : Color.DarkGray;

        }

        private ActionMenuItem SingleMenuItem
        {
            get
            {
                foreach (ActionMenuItem item in actionsMenu.ActionMenuItems)
                {
                    if (item.Visible)
                    {
                        return item;
                    }
                }

                return null;
            }
        }

        private string LeftLabel
        {
            get
            {
                return leftButtonLabel.Text;
            }
            set
            {
                if (leftButtonLabel.Text != value)
                {
                    // Text longer than 15 characters is shortened to 15 with a trailing "..", and
                    // null becomes empty.
                    leftButtonLabel.Text = value != null ? TrimString(value, 15, "..") : String.Empty;
                }
            }
        }

        private string RightLabel
        {
            get
            {
                return rightButtonLabel.Text;
            }
            set
            {
                if (rightButtonLabel.Text != value)
                {
                    rightButtonLabel.Text = value != null ? TrimString(value, 15, "..") : String.Empty;
                }
            }
        }

        private Color RightLabelColor
        {
            set
            {
                if (value != rightButtonLabel.ForeColor)
                {
                    rightButtonLabel.ForeColor = value;
                }
            }
        }

        private Color LeftLabelColor
        {
            set
            {
                if (value != leftButtonLabel.ForeColor)
                {
                    leftButtonLabel.ForeColor = value;
                }
            }
        }

        /// <summary>
        /// Returns source unchanged up to length characters. Longer strings keep length minus
        /// marker length characters plus the marker, e.g. a 20-character text with length 15 and
        /// ".." gives its first 13 characters followed by "..".
        /// </summary>
        private static string TrimString(string source, int length, string marker)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (marker == null)
            {
                throw new ArgumentNullException("marker");
            }

            if (source.Length <= length)
            {
                return source;
            }
            else
            {
                return source.Substring(0, length - marker.Length) + marker;
            }
        }
    }
}
