namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Messaging;
    using Telbezo.Palplus.Base.Units;
    using System.ComponentModel;
    using System.Diagnostics;
    using NLog;
    using Telbezo.Palplus.LocalTerminal.Application.Utilities;
    public class MenuItemsControl : ControlBase
    {
        internal const int itemHeight = 24;

        private System.ComponentModel.IContainer components = null;

        public MenuItemsControl()
        {
            InitializeComponent();
            // This replaces the font set in InitializeComponent.
            this.Font = this.DefaultFontRegular;
            KeyDown += new KeyEventHandler(this.HandleKey);
            Paint += new PaintEventHandler(this.HandlePaint);
            MouseMove += new MouseEventHandler(this.HandleMouseMove);
            MouseDown += new MouseEventHandler(this.HandleMouseDown);
        }

        /// <summary>
        /// Sealed so a derived class cannot override the setter that the constructor calls.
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

        public int ItemHeight
        {
            get { return MenuItemsControl.itemHeight; }
        }

        public int Count
        {
            get { return this.menuItems.Count; }
        }

        /// <summary>
        /// Triggers the event handler of the currently selected menu item.
        /// The currently selected index is managed by the control and
        /// depending on the UI configration of the terminal.
        /// </summary>
        public void SelectCurrent()
        {
            MenuItemsControl.MenuItem item = SelectedItem;
            if (item != null)
            {
                item.OnClick(EventArgs.Empty);
            }
        }

        private void HandleKey(object sender, KeyEventArgs e)
        {
            // Clockwise and Page Up move the selection up the list, stopping at the first item.
            if (e.KeyCode == UIConfiguration.WheelClockwise || e.KeyCode == Keys.Prior)
            {
                e.Handled = true;
                SelectedIndex = Math.Max(this.selectedIndex - 1, 0);
            }
            else if (e.KeyCode == UIConfiguration.WheelCounterClockwise || e.KeyCode == Keys.Next)
            {
                e.Handled = true;
                // On an empty list this is -1, which the setter turns into 0.
                SelectedIndex = Math.Min(this.selectedIndex + 1, this.menuItems.Count - 1);
            }
            else if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                SelectCurrent();                
            }
            else
            {
                e.Handled = false;
            }
        }

        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            int index = GetIndexAtPoint(new Point(e.X, e.Y));
            if (index >= 0 && index < Count)
            {
                SelectedIndex = index;
            }            
        }

        /// <summary>
        /// Mouse movement has already selected the row under the pointer. A press outside the rows
        /// activates the current selection.
        /// </summary>
        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            SelectCurrent();
        }

        /// <summary>
        /// Y is a pixel offset and rows are 24 pixels high, so Y = 50 gives row 2. Rows below the
        /// last item give an index that HandleMouseMove discards.
        /// </summary>
        private int GetIndexAtPoint(Point point)
        {
            return point.Y / ItemHeight;
        }


        #region MenuItems-Logic

        public class MenuItem
        {
            private readonly string text;
            private readonly MenuItemsControl control;
            public event EventHandler Click;

            internal MenuItem(MenuItemsControl control, string text)
            {
                if (string.IsNullOrEmpty(text))
                {
                    throw new System.ArgumentException("invalid item text specified");
                }
                if (control == null)
                {
                    throw new System.ArgumentNullException("control");
                }
                this.text = text;
                this.control = control;
            }

            public string Text
            {
                get { return text; }
            }

            public bool Selected
            {
                // MenuItem does not override Equals, so this is reference identity.
                get { return object.Equals(this, control.SelectedItem); }
            }

            protected internal void OnClick(EventArgs args)
            {
                if (Click != null)
                {
                    Click(control, args);
                }
            }

            protected internal void Paint(PaintEventArgs e)
            {
                Brush textBrush;
                Brush backgroundBrush;
                if (Selected)
                {
                    textBrush = new SolidBrush(Color.Black);
                    backgroundBrush = new SolidBrush(Color.LightBlue);
                }
                else
                {
                    textBrush = new SolidBrush(SystemColors.MenuText);
                    backgroundBrush = new SolidBrush(SystemColors.Window);
                }
                e.Graphics.FillRectangle(backgroundBrush, e.ClipRectangle);
                StringFormat textFormat = new StringFormat(StringFormatFlags.NoWrap);
                textFormat.LineAlignment = StringAlignment.Center;
                // The text starts 4 pixels in from the row's left edge and is vertically centred.
                Rectangle textRect = new Rectangle(e.ClipRectangle.X + 4, e.ClipRectangle.Y,
                    e.ClipRectangle.Width - 4, e.ClipRectangle.Height);
                e.Graphics.DrawString(Text, control.Font, textBrush, textRect, textFormat);
                textBrush.Dispose();
                backgroundBrush.Dispose();
            }
        }
        #endregion

        private readonly List<MenuItem> menuItems = new List<MenuItem>();
        private int selectedIndex = -1;
        /// <summary>
        /// Returns the list of menu items that currently are added to this control.
        /// The list is read only; to add items to the list use the method <see cref="Add(string)"/>
        /// </summary>
        public IEnumerable<MenuItem> MenuItems
        {
            get
            {
                return this.menuItems;
            }
        }

        /// <summary>
        ///  Adds a new menu items to this control. 
        /// </summary>
        /// <param name="text">the text displayed for the added menu item. Cannot be null or empty</param>
        /// <returns>the new menu item object</returns>
        public MenuItem Add(string text)
        {
            if(string.IsNullOrEmpty(text))
            {
                throw new ArgumentException("invalid text specified");
            }
            MenuItem item = new MenuItem(this, text);
            menuItems.Add(item);
            return item;
        }

        /// <summary>
        /// Removes the item from the menu.
        /// </summary>
        /// <param name="item">the item to remove</param>
        public void Remove(MenuItem item)
        {
            if (menuItems.Contains(item))
            {
                menuItems.Remove(item);
                // Selection always resets to the first item, or -1 when the list is empty,
                // whichever item was removed. The field is set directly, so there is no repaint.
                selectedIndex = menuItems.Any() ? 0 : -1;
            }
        }

        public int IndexOf(MenuItem item)
        {
            return menuItems.IndexOf(item);
        }

        public MenuItem SelectedItem
        {
            get 
            {
                if (selectedIndex < 0 || selectedIndex >= menuItems.Count)
                {
                    return null;
                }
                return menuItems[selectedIndex]; 
            }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set 
            {
                int newIndex = value; 
                // An empty list clamps to -1 and then to 0. SelectedItem still returns null
                // because 0 is not below Count.
                newIndex = Math.Min(newIndex, menuItems.Count - 1);
                newIndex = Math.Max(newIndex, 0);
                if (selectedIndex != newIndex)
                {
                    selectedIndex = newIndex;
                    // Refresh repaints synchronously and only when the index really changed.
                    Refresh();
                }
            }
        }

        private void HandlePaint(object sender, PaintEventArgs e)
        {
            // index is the row's top in pixels, not the item's position in the list.
            int index = 0;
            foreach(MenuItem item in MenuItems)
            {
                Rectangle itemRect = new Rectangle(0, index, Width, MenuItemsControl.itemHeight);
                PaintEventArgs itemArgs = new PaintEventArgs(e.Graphics, itemRect);
                item.Paint(itemArgs);
                using(Pen forePen = new Pen(this.ForeColor))
                {
                    // The separator is drawn after the item, so it stays on top of the item's
                    // background.
                    e.Graphics.DrawLine(forePen, 0, index, Width, index);
                }
                index += MenuItemsControl.itemHeight;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MenuItemsControl
            // 
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.Size = new System.Drawing.Size(173, 86);
            this.ResumeLayout(false);
        }
    }

    public class MessageDialog : KeyPreviewForm
    {
        private static readonly Stack<MessageDialog> openDialogs = new Stack<MessageDialog>();
        private const float DesignDpi = 96.0f;
        private MessageAction[] messagingActions;
        private int defaultAction;
        private MessageAction result = null;        
        private System.Windows.Forms.MessageBoxIcon icon = MessageBoxIcon.Asterisk;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label promptLabel;
        private System.Windows.Forms.PictureBox iconControl;
        private MenuItemsControl menuControl;
        [DllImport("coredll.dll", EntryPoint = "GetWindowLong")]
        public static extern IntPtr GetWindowLongCE(IntPtr hWnd, int nIndex); 
        [DllImport("coredll.dll", EntryPoint = "SetWindowLong")]
        public static extern IntPtr SetWindowLongCE(IntPtr hWnd, int nIndex, IntPtr dwNewLong); 

        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        public static extern IntPtr GetWindowLong(IntPtr hWnd, int nIndex); 
        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        public static extern IntPtr SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong); 
        // flag for Style
        private const uint WS_SYSMENU = 0x00080000;
        // flag for index
        private const int GWL_STYLE = (-16);        

        public MessageDialog()
        {
            InitializeComponent();
            // OK is preset as the dialog result.
            this.DialogResult = DialogResult.OK;
            this.promptLabel.UseCompatibleTextRendering = true;
            SetFont();
        }

        private void SetFont()
        {
            using (var g = this.CreateGraphics())
            {
                if (g.DpiX >= 0) 
                {
                    // Point sizes already grow with DPI, so dividing by the DPI factor keeps the
                    // pixel size it has at 96 DPI. At 192 DPI the factor is 2 and 10pt becomes
                    // 5pt, still about 13 pixels.
                    var factor = g.DpiX / DesignDpi;
                    promptLabel.Font = new Font("Tahoma", 10F / factor, FontStyle.Regular);
                    menuControl.Font = new Font("Tahoma", 10F / factor, FontStyle.Bold);
                    this.Font = new Font("Tahoma", 10F / factor, FontStyle.Regular);
                }
                else
                {
                    promptLabel.Font = new Font("Tahoma", 10F, FontStyle.Regular);
                    menuControl.Font = new Font("Tahoma", 10F, FontStyle.Bold);
                    this.Font = new Font("Tahoma", 10F, FontStyle.Regular);
                }
            }
        }

        public static MessageAction Show(Control parent, object id,
            string text, string caption,
            IEnumerable<MessageAction> messagingActions, MessageBoxIcon icon, 
            int defaultAction, bool modal)
        {
            // Tag and id are compared as object references, so an equal string or a boxed value
            // that is a different instance does not count as the same dialog. A duplicate id
            // returns null without showing anything.
            if (FindDialogWithId(id) != null)
            {
                return null;
            }
            MessageDialog dlg = new MessageDialog();
            openDialogs.Push(dlg);
            dlg.Tag = id;	    
            dlg.messagingActions = new List<MessageAction>(messagingActions).ToArray();
            dlg.defaultAction = defaultAction;
            dlg.icon = icon;
            dlg.Text = caption;
            dlg.promptLabel.Text = text;
            dlg.ControlBox = false;
            dlg.MinimizeBox = false;
            dlg.MaximizeBox = false;
            Point relPoint = parent.PointToScreen(new Point(0, 0));
            Rectangle rect = new Rectangle(
                relPoint.X, relPoint.Y, 
                parent.Bounds.Width, parent.Bounds.Height);
            dlg.FormBorderStyle = FormBorderStyle.FixedDialog;            
            dlg.StartPosition = FormStartPosition.Manual;
            // UpdateView sets the dialog height, so it must run before the position is centred.
            dlg.UpdateView();
            Point loc = dlg.Location;
            // Centres the dialog on rect. For example, Left 100 and Right 420 give a centre of
            // 260, and a 218-pixel-wide dialog is placed at X = 151.
            loc.X = (rect.Left + rect.Right) / 2 -  (dlg.Width / 2);
            loc.Y = (rect.Top + rect.Bottom) /2 - (dlg.Height / 2);
            dlg.Location = loc;
            // The control that has the keyboard focus (else the dialog's parent) gets it back when
            // the dialog closes (Mono on X11 does not return it to the terminal, which then takes no keys).
            Control focused = FindFocusedControl(parent.FindForm() ?? parent) ?? parent;
            // A non-modal dialog is shown and left at once (the result returned is null); it leaves
            // the stack when it closes.
            if (modal)
            {
                dlg.ShowDialog();
                // Pop assumes this dialog is still on top of the stack. result stays readable
                // after Dispose because it is a plain field.
                openDialogs.Pop();
                dlg.Dispose();
                if (!focused.IsDisposed)
                {
                    focused.Focus();
                }
            }
            else
            {
                // Closing a dialog shown this way disposes it; the focus goes back as after a modal one.
                dlg.FormClosed += (sender, e) =>
                {
                    MessageDialog[] others = openDialogs.Where(d => d != dlg).Reverse().ToArray();
                    openDialogs.Clear();
                    Array.ForEach(others, openDialogs.Push);
                    if (!focused.IsDisposed)
                    {
                        focused.Focus();
                    }
                };
                dlg.Show();
            }
            return dlg.result;
        }
        
        public static MessageAction Show(Control parent, 
            string text, string caption,
            IEnumerable<MessageAction> messagingActions, MessageBoxIcon icon, 
            int defaultAction, bool modal) 
        {
            // A new object as id never matches the Tag of an open dialog, so this overload always
            // shows a dialog.
            return Show(parent, new object(), text, caption, messagingActions, icon, defaultAction, modal);
        }

        public static void Close(object id) 
        {
            if (openDialogs.Count <= 0)
            {
                return;
            }
            // Only the top dialog can be closed, and only if its Tag is the same reference. The
            // stack entry is removed by Show after ShowDialog returns, or as a non-modal dialog closes.
            if (openDialogs.Peek().Tag == id)
            {
                openDialogs.Peek().Close();
            }
        }

        /// <summary>
        /// Gets the control that has the keyboard focus within the control (or the control itself), or null.
        /// </summary>
        internal static Control FindFocusedControl(Control control)
        {
            if (control.Focused)
            {
                return control;
            }
            return control.Controls.Cast<Control>().Select(FindFocusedControl).FirstOrDefault(found => found != null);
        }

        private static MessageDialog FindDialogWithId(object id)
        {
            MessageDialog finding = null;
            foreach (MessageDialog md in openDialogs)
            {
                if (md.Tag == id)
                {
                    finding = md;
                    break;
                }
            }
            return finding;
        }

        private void UpdateView()
        {
            // Information, Warning and Error are the same MessageBoxIcon values as Asterisk,
            // Exclamation and Hand, so they map to the same images. Any other value shows no
            // image.
            switch(icon)
            {
                case MessageBoxIcon.Asterisk:
                    iconControl.Image = Telbezo.Palplus.Resources.TerminalImages.Information;
                    break;
                case MessageBoxIcon.Exclamation:
                    iconControl.Image = Telbezo.Palplus.Resources.TerminalImages.Warning;
                    break;
                case MessageBoxIcon.Question:
                    iconControl.Image = Telbezo.Palplus.Resources.TerminalImages.Question;
                    break;
                case MessageBoxIcon.Hand:
                    iconControl.Image = Telbezo.Palplus.Resources.TerminalImages.Error;
                    break;
                default:
                    iconControl.Image = null;
                    break;
            }
            foreach (MessageAction messageAction in messagingActions)
            {
                MenuItemsControl.MenuItem item = this.menuControl.Add(messageAction.LocalizedAction);
                // Needed for lambda expression to access underlying MessageAction with its prompt.
                MessageAction localCopy = messageAction;
                item.Click += (obj, args) =>
                {
                    result = localCopy;
                    Close();
                };
            }
            // Select the menu item igiven in defaultAction parameter.
            if (messagingActions.Length > 0)
            {
                // The setter clamps defaultAction into 0..Count-1.
                this.menuControl.SelectedIndex = this.defaultAction;
            }
            // Each action gets one 24-pixel row. For example, 3 actions give 72 pixels and a
            // dialog height of 220.
            menuControl.Height = menuControl.Count * menuControl.ItemHeight;
            // size of prompt/text box + menu height.
            this.Height = 148 + menuControl.Height;
        }

        /// <summary>
        /// Clearing WS_SYSMENU after the handle exists removes the caption's system menu and close
        /// box. Windows CE takes the style calls from coredll, the desktop from user32.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            uint flag; 
            if (AppEnvironment.IsWindowsCE)
            {
                flag = unchecked((uint)GetWindowLongCE(this.Handle, GWL_STYLE)); 
                flag &= ~WS_SYSMENU;
                SetWindowLongCE(this.Handle, GWL_STYLE, (IntPtr)flag); 
            }
            else
            {
                flag = unchecked((uint)GetWindowLong(this.Handle, GWL_STYLE)); 
                flag &= ~WS_SYSMENU;
                SetWindowLong(this.Handle, GWL_STYLE, (IntPtr)flag); 
            }
        }

        public static bool IsDialogActive
        {
            get { return openDialogs.Count > 0; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageDialog));
            promptLabel = new System.Windows.Forms.Label();
            iconControl = new System.Windows.Forms.PictureBox();
            menuControl = new Telbezo.Palplus.LocalTerminal.CustomControls.MenuItemsControl();
            this.SuspendLayout();
            // 
            // promptLabel
            // 
            promptLabel.Location = new System.Drawing.Point(38, 3);
            promptLabel.Name = "promptLabel";
            promptLabel.Size = new System.Drawing.Size(180, 116);
            promptLabel.Text = "Test";
            // 
            // iconControl
            // 
            iconControl.Image = ((System.Drawing.Image)(resources.GetObject("iconControl.Image")));
            iconControl.Location = new System.Drawing.Point(3, 3);
            iconControl.Name = "iconControl";
            iconControl.Size = new System.Drawing.Size(32, 32);
            // 
            // menuControl
            // 
            menuControl.BackColor = System.Drawing.SystemColors.Window;
            menuControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            menuControl.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            menuControl.Location = new System.Drawing.Point(0, 131);
            menuControl.Name = "menuControl";
            menuControl.SelectedIndex = 0;
            menuControl.Size = new System.Drawing.Size(218, 24);
            menuControl.TabIndex = 2;
            // 
            // MessageDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(DesignDpi, DesignDpi);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(218, 155);
            this.Controls.Add(this.menuControl);
            this.Controls.Add(this.iconControl);
            this.Controls.Add(this.promptLabel);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(1, 1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageDialog";
            this.Text = "MessageDialog";
            this.TopMost = true;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// Represents a value with an associated unit. The value can be incremented / 
    /// decremented by key presses. 
    /// </summary>
    public class NumericListViewItem : ParameterFormattedListViewItem
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(NumericListViewItem).FullName);

        /// <summary>
        /// Occurs after the value of this item changed.
        /// </summary>
        public event EventHandler ValueChanged;

        #region fields

        private decimal value;

        private decimal maxValue = (decimal)1000;

        private decimal minValue = (decimal)-1000;

        private decimal incrementValue = decimal.One;

        private Unit unit = UnitPool.NoUnit;

        private decimal previousValue;

        private bool relativePrecision = false;

        private bool editing = false;

        private IValueFormatter formatter;

        private decimal incrementFactor = decimal.One;

        private string cachedNumberString;

        private string cachedUnitString;

        private readonly StringFormat leftAlignedFormat = new StringFormat();

        #region static members

        /// <summary>
        /// Formats a value such that it fit in the display.
        /// </summary>
        private class DefaultFormatter : IValueFormatter
        {
            /// <summary>
            /// Sets numberString to the value text and unitString to the
            /// unit string for the display.
            /// </summary>
            /// <param name="value">the value to format</param>
            /// <param name="minValue">the minimum value of the value</param>
            /// <param name="maxValue">the maximum value of the control</param>
            /// <param name="incrementValue">the increment of the value</param>
            /// <param name="unit">the unit of the value</param>
            /// <param name="numberString">the number string for the display(without the unit).</param>
            /// <param name="unitString">the unit string for the display</param>
            public void Format(double value, double minValue, double maxValue, double incrementValue, Unit unit, out string numberString, out string unitString)
            {
                // Always two decimals in invariant culture, for example 3.14159 becomes "3.14".
                // The unit string is empty, so Paint shows the number followed by a space.
                numberString = string.Format(CultureInfo.InvariantCulture, "{0:f2}", value);
                unitString = String.Empty;
            }
        }

        #endregion


        /// <summary>
        /// The formatter used for formatting a value to a display representation if no formatter
        /// has been set by the user.
        /// </summary>
        private static readonly DefaultFormatter DefaultFormatterObject = new DefaultFormatter();

        #endregion fields

        /// <summary>
        /// Creates a new numeric list view item.
        /// </summary>
        public NumericListViewItem()
        {
            this.formatter = DefaultFormatterObject;
            this.leftAlignedFormat.LineAlignment = StringAlignment.Center;
            this.leftAlignedFormat.Alignment = StringAlignment.Near;
            this.leftAlignedFormat.FormatFlags |= StringFormatFlags.NoWrap;
            // UpdateDisplayNumber is virtual. An override runs here, before the derived
            // constructor body.
            UpdateDisplayNumber();
            this.KeyDown += new KeyEventHandler(ControlKeyDown);
            MouseWheel += new MouseEventHandler(HandleMouseWheel);
        }

        #region properties

        /// <summary>
        /// The value of this view item.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(0)]
        public double Value
        {
            get { return Decimal.ToDouble(this.value); }
            set { SetValueInternal(ToDecimal(value, false)); }
        }

        /// <summary>
        /// The maximum value of this view item.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(1000)]        
        public double MaxValue
        {
            get { return Decimal.ToDouble(this.maxValue); }
            set { SetMaxValueInternal(ToDecimal(value, true)); }
        }

        /// <summary>
        /// The minimum value of this view item.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(-1000)]
        public double MinValue
        {
            get { return Decimal.ToDouble(this.minValue); }
            set { SetMinValueInternal(ToDecimal(value, true)); }
        }

        /// <summary>
        /// The increment of the value.
        /// </summary>
        public double IncrementValue
        {
            get { return Decimal.ToDouble(this.incrementValue); }
            // The increment is stored without the min/max mapping and causes no redraw.
            set { incrementValue = ToDecimal(value, false); }
        }

        /// <summary>
        /// If true the key increment stepping will depend on the precision of the current value.
        /// When the value is about 10 the step will be also 10, when the value is 1k, the step will be 100.
        /// Default value is false.
        /// </summary>
        public bool RelativePrecision
        {
            get { return relativePrecision; }
            set 
            { 
                if(relativePrecision != value)
                {
                    relativePrecision = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The unit of the value of this view item.
        /// </summary>
        public Unit Unit
        {
            get
            {
                return unit;
            }
            set
            {
                if (!object.Equals(unit, value))
                {
                    unit = value;
                    UpdateDisplayNumber();
                }
            }
        }

        /// <summary>
        /// Returns true if the control currently is, when
        /// <see cref="StartEdit"/> has been called.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool IsEditing
        {
            get { return this.editing; }
        }

        /// <summary>
        /// Gets and sets the formatter used to convert the value to a display representation. The value will
        /// never be null. If a value set to this property, such that this is null, a <see cref="System.ArgumentNullException"/>
        /// is thrown.
        /// </summary>
        public IValueFormatter Formatter
        {
            get
            {
                return this.formatter;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                if (this.formatter != value)
                {
                    this.formatter = value;
                    UpdateDisplayNumber();
                }
            }
        }

        /// <summary>
        /// If true, than the value is increased / decreased in steps.
        /// The IncrementValue property will be used as step length.
        /// </summary>
        public bool SlowMode { get; set; }
        #endregion properties

        #region methods

        /// <summary>
        /// Starts the editing of this item.
        /// </summary>
        /// <remarks> If the control is in edit mode this function
        /// does not have and effect. </remarks>
        public override void StartEdit()
        {
            if (IsEditing)
            {
                return;
            }
            // previousValue is what CancelEdit restores.
            this.previousValue = value;
            // Subscribe before starting the knob measurement so that no update is missed. EndEdit
            // and CancelEdit stop first and then unsubscribe.
            TerminalHelper.MeasurementChanged += HandleKnobUpdate;
            TerminalHelper.StartMeasureKnobSpeed();
            // The guard above makes this toggle always set editing to true.
            editing = !editing;
            Invalidate();
            OnEditModeChanged(new EditModeEventArgs(EditModeChangeReason.StartEdit));
        }

        /// <summary>
        /// Ends the editing of this item and keeps the changed value 
        /// changed.
        /// </summary>
        /// <remarks>
        /// If the control is not in edit mode, this function
        /// does not have any effect. 
        /// </remarks>
        public override void EndEdit()
        {
            if (!IsEditing)
            {
                return;
            }
            TerminalHelper.StopMeasureKnobSpeed();
            TerminalHelper.MeasurementChanged -= HandleKnobUpdate;
            editing = !editing;
            Invalidate();
            OnEditModeChanged(new EditModeEventArgs(EditModeChangeReason.EndEdit));
        }

        /// <summary>
        /// Ends the editing of this item, and resets it to its
        /// old value.
        /// </summary>
        /// <remarks>
        /// If the control is not in edit mode, this function
        /// does not have any effect.
        /// </remarks>
        public override void CancelEdit()
        {
            if (!IsEditing)
            {
                return;
            }
            TerminalHelper.StopMeasureKnobSpeed();
            TerminalHelper.MeasurementChanged -= HandleKnobUpdate;
            // Restoring goes through SetValueInternal, so the old value is clamped to the current
            // limits and ValueChanged is raised.
            if (this.value != this.previousValue)
            {
                SetValueInternal(this.previousValue);
            }
            editing = !editing;
            this.Invalidate();
            OnEditModeChanged(new EditModeEventArgs(EditModeChangeReason.CancelEdit));
        }
 
		/// <summary>
        /// Paints <see cref="NumericListViewItem"/> instance to the paint event args provided
        /// in the <paramref name="args"/> paramter.
        /// </summary>
        /// <param name="args"> Graphics and clipping area to paint to. </param>
        protected internal override void Paint(PaintEventArgs args)
        {
            // Paint shows the cached strings, so they must be refreshed whenever the value, unit
            // or formatter changes.
            base.Paint(args);
            // new clip rectangle
            Rectangle rect = new Rectangle(
                                    GetColumnStart(1) + Control.TextMargin + 1,
                                    args.ClipRectangle.Y,
                                    GetColumnWidth(1) - 2 * Control.TextMargin,
                                    args.ClipRectangle.Height); 
            Brush brush = IsReadOnly ? Control.disabledTextBrush : Control.textBrush;
            args.Graphics.DrawString(cachedNumberString + " " + cachedUnitString, Control.Font, brush, 
                rect, leftAlignedFormat);
        }

        #endregion methods

        /// <summary>
        /// Raises the <see cref="ValueChanged"/> event.
        /// </summary>
        /// <param name="args"> the arguments for the event. </param>
        protected void OnValueChanged(EventArgs args)
        {
            if(ValueChanged != null)
            {
                ValueChanged(this, args);
            }                 
        }

        protected virtual void UpdateDisplayNumber()
        {
            string numberString;
            string unitString;
            Formatter.Format(this.Value, this.MinValue, this.MaxValue, this.IncrementValue, this.Unit, out numberString, out unitString);
            this.cachedNumberString = numberString;
            this.cachedUnitString = unitString;
        }

        /// <summary>
        /// Max is applied before min, so if min exceeds max the value ends up at min. For example,
        /// with min 0 and max 10, a value of 12 becomes 10. Display, repaint and ValueChanged
        /// happen only when the clamped value differs.
        /// </summary>
        private void SetValueInternal(decimal val)
        {
            val = Math.Min(maxValue, val);
            val = Math.Max(minValue, val);
            if(val != value)
            {                
                value = val;
                UpdateDisplayNumber();
                Refresh();
                OnValueChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Only the stored value is clamped here. The cached display text is not recomputed,
        /// nothing is repainted and ValueChanged is not raised. No check keeps min below max.
        /// </summary>
        private void SetMinValueInternal(decimal min)
        {
            if(minValue == min)
            {
                return;
            }
            minValue = min;
            value = Math.Max(min, value);
        }

        private void SetMaxValueInternal(decimal max)
        {
            if (maxValue == max)
            {
                return;
            }
            maxValue = max;
            value = Math.Min(max, value);
        }

        ///<summary>
        /// Converts the value <paramref name="val"/> to a decimal value.        
        /// If the parameter <paramref name="minValueOrMaxValueIsDefault"/> is set to
        /// true and the value of <paramref name="val"/> is equal to <see cref="double.MinValue"/>
        /// then <see cref="Decimal.MinValue"/> is returned. If the parameter <paramref name="minValueOrMaxValueIsDefault"/> is set to
        /// true and the value of <paramref name="val"/> is equal to <see cref="double.MaxValue"/>
        /// then <see cref="Decimal.MaxValue"/> is returned.
        /// </summary>
        /// <param name="val"> the vlaue to convert to a decimal value. </param>
        /// <param name="minValueOrMaxValueIsDefault">
        /// Set this to true, if the implicit conversions with the representation of
        /// <see cref="double.MaxValue"/> / <see cref="double.MinValue"/> represent the 
        /// maximum / minmum value of the decimal type as well.
        /// </param>        
        private decimal ToDecimal(double val, bool minValueOrMaxValueIsDefault)
        {
            // double.MinValue and double.MaxValue are outside the decimal range, so they map to
            // the decimal limits instead of overflowing. This applies only for the limit setters.
            if(minValueOrMaxValueIsDefault && val.Equals(double.MinValue))
            {
                return Decimal.MinValue;
            }
            if (minValueOrMaxValueIsDefault && val.Equals(double.MaxValue))
            {
                return Decimal.MaxValue;
            }            
            // Other out-of-range doubles, for example 1e30, are logged and become zero.
            // Convert.ToDecimal also rounds to 15 significant digits.
            try
            {
                return Convert.ToDecimal(val);
            }
            catch (OverflowException e)
            {
                logger.ErrorException(string.Format("Unable convert {0} to a decimal because it is too small or too large.", val), e);
                return Decimal.Zero;
            }
        }

        private void HandleKnobUpdate(object sender, EventArgs e)
        {
            // Knob measurements may arrive off the UI thread. Invoke re-enters this handler
            // synchronously on the control's thread before any state is read.
            if(this.Control.InvokeRequired)
            {
                this.Control.Invoke(new EventHandler(HandleKnobUpdate), sender, e);                
                return;
            }            
            // A knob speed of zero or below produces no step.
            if (TerminalHelper.CurrentKnobSpeed <= 0)
            {
                return;
            }
            decimal stepVal;
            // Without a unit symbol the configured increment is used whether or not
            // RelativePrecision is set.
            if(Unit.UnitSymbol.Equals(""))
            {
                stepVal = this.incrementValue;
            }
            else if (this.RelativePrecision)
            {
                // When RelativePrecision = true, then stepVal is calculated. Otherwise, use incrementValue for stepVal.                  
                int precision = unit.Precision;
                stepVal = this.incrementValue;
                // Math.Round(double, digits) throws for more than 15 digits, so larger unit
                // precisions are capped to 10.
                if (unit.Precision > 15)
                {
                    precision = 10;
                }
                Unit relativeUnit;
                double normalized;
                // The decade is taken in engineering units. At zero it is taken from one
                // increment, because zero itself would always give the smallest step.
                if (value == Decimal.Zero)
                {
                    normalized = Math.Round(Unit.ConvertToENG(this.IncrementValue, out relativeUnit), precision);                    
                }
                else if (TerminalHelper.Direction == KnobDirection.Up)
                {
                    normalized = Math.Round(this.Unit.ConvertToENG(this.Value - this.IncrementValue, out relativeUnit), precision);
                }                
                else
                {
                    normalized = Math.Round(Unit.ConvertToENG(this.Value , out relativeUnit),precision);
                }
                decimal relativeStepVal;
                // The step is a fixed fraction of the engineering unit per decade: 0.001 below 1,
                // 0.01 below 10, 0.1 below 100, else 1. For example, a normalized 47 gives 0.1 of
                // the engineering unit, converted back to SI.
                if (Math.Abs(normalized) < 1.0D)
                {
                    relativeStepVal = Convert.ToDecimal(relativeUnit.ConvertToSI(0.001D));
                }
                else if (Math.Abs(normalized) < 10.0D)
                {
                    relativeStepVal = Convert.ToDecimal(relativeUnit.ConvertToSI(0.01D));
                }
                else if (Math.Abs(normalized) < 100.0D)
                {
                    relativeStepVal = Convert.ToDecimal(relativeUnit.ConvertToSI(0.1D));
                }
                else
                {
                    relativeStepVal = Convert.ToDecimal(relativeUnit.ConvertToSI(1.0D));
                }
                // The relative step never falls below the configured increment.
                if(relativeStepVal > stepVal)
                {
                    stepVal = relativeStepVal;
                }                
            }
            else
            {
                stepVal = incrementValue;
            }
            // If the dynamic increment cannot be computed, the static step found above is used
            // unchanged.
            try
            {
                stepVal = TerminalHelper.GetDynamicIncrement(stepVal, this.minValue, this.maxValue, this.SlowMode);                
            }
            catch(Exception ex)
            {
                logger.Debug("Error while calculating dynamic increment. {0}", ex.Message);
            }
            // KnobDirection.Down increases the value and Up decreases it. The result is clamped by
            // SetValueInternal.
            decimal newVal = TerminalHelper.Direction == KnobDirection.Down ? value + stepVal : value - stepVal;
            SetValueInternal(newVal);
        }

        private void ControlKeyDown(object sender, KeyEventArgs e)
        {
            // Return and Escape both toggle editing. Escape goes through EndEdit, so the edited
            // value is kept, not restored. On a read-only item the key is still consumed.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                if (!IsReadOnly)
                {
                    if (!IsEditing)
                    {
                        StartEdit();
                    }
                    else
                    {
                        EndEdit();
                    }
                }                
            }
            else if (e.KeyCode == UIConfiguration.WheelClockwise)
            {
                e.Handled = true;
                SetValueInternal(value + this._HandlingIncrementationFactor(e.KeyCode));
            }
            else if (e.KeyCode == UIConfiguration.WheelCounterClockwise)
            {
                e.Handled = true;
                SetValueInternal(value - this._HandlingIncrementationFactor(e.KeyCode));
            }
            else
            {
                e.Handled = false;
            }
        }

        private DateTime? previousKeyDownOccured = null;
        private System.Windows.Forms.Keys currentKeyPress;
        private decimal _HandlingIncrementationFactor(System.Windows.Forms.Keys key)
        {            
            // SlowMode returns the plain increment and leaves the timing state and incrementFactor
            // untouched.
            if(this.SlowMode)
            {
                return this.incrementValue;
            }
            // The very first key press only records the time and returns the plain increment.
            // currentKeyPress is still Keys.None then, so the next press also takes the reset
            // branch.
            if (!previousKeyDownOccured.HasValue)
            {
                this.previousKeyDownOccured = DateTime.Now;
                return this.incrementValue;
            }          
            // KeyboardSpeed is a value between 0 and 32.
            // According to msdn documentation, the duration between repeats of the key is between
            // 2.5Hz and 30Hz. The parameter below controls how long the factor are not incremented in ms.
            // Factor is not incremented if the time between key pressed events is larger than this.
            double parameterNotToIncrementFactor = 20 * (60 - SystemInformation.KeyboardSpeed);            
            // If the key is not pressed in a two ways, or the time between two pressed is too long, reset the incrementation
            // factor.
            if(key != currentKeyPress || ((DateTime.Now - previousKeyDownOccured.Value).TotalMilliseconds > parameterNotToIncrementFactor))
            {
                this.incrementFactor = 1;
                this.previousKeyDownOccured = null;
            }
            else
            {
                // Each repeat within the threshold grows the factor by 5 %. Math.Round on a
                // decimal rounds half to even, so 1.05^8 = 1.48 still gives 1x. 1.05^9 = 1.55
                // gives 2x, and 1.05^19 = 2.53 gives 3x.
                this.incrementFactor *= 1.05M;
            }

            this.currentKeyPress = key;
            this.previousKeyDownOccured = DateTime.Now;
            return incrementValue * Math.Round(this.incrementFactor, 0);
        }

        private void HandleMouseWheel(object sender, MouseEventArgs e)
        {
            // One wheel notch is a delta of 120. Integer division drops partial deltas, so a delta
            // of 60 changes nothing. Each notch passes through the key acceleration, with the
            // wheel direction standing in for the key, so reversing direction resets the factor.
            int mouseDelta = e.Delta / 120;
            int unsignedDelta = mouseDelta < 0 ? -mouseDelta : mouseDelta;
            for (int i = 0; i < unsignedDelta; ++i)
            {
                if (mouseDelta < 0)
                {
                    SetValueInternal(value - this._HandlingIncrementationFactor(UIConfiguration.WheelCounterClockwise));
                }
                else
                {
                    SetValueInternal(value + this._HandlingIncrementationFactor(UIConfiguration.WheelClockwise));
                }            
            } 
        }      
    }

    internal class OffScreen : IDisposable
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(OffScreen).FullName);
        private Bitmap bitmap;
        /// <summary>
        /// The bitmap is reallocated only when the size changes. Bitmap throws for a zero or
        /// negative width or height.
        /// </summary>
        public void SetSize(Size size)
        {
            if (bitmap == null)
            {
                bitmap = new Bitmap(size.Width, size.Height);
            }
            else if (size.Width != bitmap.Width || size.Height != bitmap.Height)
            {
                bitmap.Dispose();
                bitmap = new Bitmap(size.Width, size.Height);
            }
        }

        /// <summary>
        /// Returns null before SetSize. The caller owns the returned Graphics and must dispose it.
        /// </summary>
        public Graphics GetGraphics()
        {
            if (this.bitmap == null)
            {
                logger.Warn("The size of the offscreen has to be specified before drawing.");
                return null;
            }
            return Graphics.FromImage(bitmap);
        }

        public void DrawTo(Graphics graphics)
        {
            if (graphics == null)
            {
                throw new ArgumentNullException("graphics");
            }
            // Nothing is drawn before SetSize. The bitmap is drawn at the origin.
            if (bitmap != null)
            {
                graphics.DrawImage(bitmap, 0, 0);
            }
        }

        #region IDisposable Members
        ~OffScreen()
        {
            this.Dispose();
        }
        /// <summary>
        /// Repeated calls are harmless because the bitmap reference is cleared.
        /// </summary>
        public void Dispose()
        {
            if (this.bitmap != null)
            {
                this.bitmap.Dispose();
                this.bitmap = null;
            }
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
