/*
 * A button-like control whose selection follows keyboard focus; it counts as editing only while
 * focused and the active flag is set. Return or SetActive runs ToggleActive, which flips active
 * and raises Toggled only when Toggle is set, then always raises Click and restyles. Gaining focus
 * clears active. Losing focus raises EditModeChanged with Toggle if the button was active, then
 * clears active. Both focus changes raise SelectionChanged and call UpdateView, which colours the
 * caption label and shows a border while editing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    /// <summary>
    /// A user control that can be used as a menu item in the tabbed UI.
    /// </summary>
    public partial class SelectableButtonControl : UserControl, ISelectableEditControl
    {
        private const float DesignDpi = 96f;

        private Color selectedColor = Color.LightBlue;
        private Color unselectedColor = SystemColors.Window;
        private bool active = false;
        private bool toggleMode = false;

        /// <summary>
        /// EditModeChanged is raised only when focus is lost while active; Toggled is raised only
        /// from ToggleActive in toggle mode.
        /// </summary>
        public event EventHandler<EditModeEventArgs> EditModeChanged;
        public event EventHandler SelectionChanged;
        public event EventHandler Toggled;

        // ------------------------------------------------------------------------
        /// <summary>
        /// User control constructor.
        /// </summary>
        public SelectableButtonControl()
        {
            InitializeComponent();
            // SetFont runs after InitializeComponent and replaces the fixed 10 pt font set there.
            SetFont();
            // The unselected colour is taken from the designer's background, so UpdateView
            // restores exactly that colour.
            this.unselectedColor = this.BackColor;
            this.captionLabel.BackColor = this.unselectedColor;

            // subscribe to event to detect special keys
            this.KeyDown += new KeyEventHandler(HandleKeyDown);
            this.LostFocus += new EventHandler(HandleLostFocus);
            this.GotFocus += new EventHandler(HandleGotFocus);
        }

        /// <summary>
        /// Scales the 10 pt design size down by DpiX / 96: at 120 DPI the ratio is 1.25 and the
        /// font becomes 8 pt, while at 96 DPI it stays 10 pt.
        /// </summary>
        private void SetFont()
        {
            using (Graphics g = this.CreateGraphics())
            {
                float hDpi = g.DpiX;
                if (hDpi >= 0)
                {
                    float dpiRatio = hDpi / DesignDpi;
                this.Font = new Font("Tahoma", 10 / dpiRatio, FontStyle.Regular);
                }
                else
                {
                    this.Font = new Font("Tahoma", 10, FontStyle.Regular);
            }
        }
        }

        /// <summary>
        /// Without Toggle set, ToggleActive leaves active unchanged. SetActive(true) then only
        /// focuses and clicks, and the false branch never runs because IsEditing stays false.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value && !IsEditing)
            {
                // Focus comes first because IsEditing requires the control to be focused, and the
                // got-focus handler clears active.
                Focus();
                ToggleActive();
            }
            else if (!value && IsEditing)
            {
                ToggleActive();
            }
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Event handler that gets called when the control gets the focus.
        /// </summary>
        private void HandleGotFocus(object sender, EventArgs e)
        {
            // A newly focused button always starts out not editing.
            this.active = false;
            NotifySelectionChanged(EventArgs.Empty);
            UpdateView();
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Event handler that gets called when the control lost the focus.
        /// </summary>
        private void HandleLostFocus(object sender, EventArgs e)
        {
            // The edit end is reported before the flag is cleared, and only for a button that was
            // active.
            if(this.active)
            {
                NotifyEditChanged(new EditModeEventArgs(EditModeChangeReason.Toggle));
            }
            this.active = false;
            NotifySelectionChanged(EventArgs.Empty);
            UpdateView();
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Notifies listeners that the button was toggled.
        /// </summary>
        private void NotifyToggled(EventArgs args)
        {
            if (Toggled != null)
            {
                this.Toggled(this, args);
            }
        }

        private void NotifySelectionChanged(EventArgs args)
        {
            if (this.SelectionChanged != null)
            {
                this.SelectionChanged(this, args);
            }
        }

        private void NotifyEditChanged(EditModeEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }

            if (this.EditModeChanged != null)
            {
                EditModeChanged(this, args);
            }
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Event handler that gets called when a special key is pressed.
        /// </summary>
        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ToggleActive();
            }
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Change the active state.
        /// </summary>
        private void ToggleActive()
        {
            if(this.toggleMode)
            {
                this.active = !this.active;
                NotifyToggled(EventArgs.Empty);
            }

            // Click is raised even when Toggle is off, so Return makes the control act as a plain
            // button.
            this.OnClick(EventArgs.Empty);
            UpdateView();
        }

        #region Properties
        // ------------------------------------------------------------------------
        /// <summary>
        /// If this flag is set the button will be toggled when pressed.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue("false")]
        public bool Toggle
        {
            get
            {
                return this.toggleMode;
            }
            set
            {
                if (this.toggleMode != value)
                {
                    this.toggleMode = value;
                }
            }
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Text of the button.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue("Caption")]
        public string Caption
        {
            get
            {
                return this.captionLabel.Text;
            }
            set
            {
                // Caption and Title are stored on the label, and each setter repaints only when
                // the value actually changes.
                if (value != this.captionLabel.Text)
                {
                    this.captionLabel.Text = value;
                    Refresh();
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue("")]
        public string Title
        {
            get
            {
                return this.captionLabel.Title;
            }
            set
            {
                if(value != this.captionLabel.Title)
                {
                    this.captionLabel.Title = value;
                    Refresh();
                }
            }
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Indicates whether a line should be drawn a the bottom of the control.
        /// </summary>
        public bool DrawLine
        {
            get
            {
                return this.captionLabel.DrawLine;
            }
            set
            {
                if (value != this.captionLabel.DrawLine)
                {
                    this.captionLabel.DrawLine = value;
                }
            }
        }
        private void UpdateView()
        {
            if (IsSelected)
            {
                this.captionLabel.BackColor = SelectedColor;
            }
            else
            {
                this.captionLabel.BackColor = this.unselectedColor;
            }

            // The control's own background follows the label's, so the whole row shows one colour.
            this.BackColor = this.captionLabel.BackColor;
            // The single border is the only visual sign of the editing state.
            this.BorderStyle = this.IsEditing ? BorderStyle.FixedSingle : BorderStyle.None;
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Background color of the control when it has the focus.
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
                if (value != selectedColor)
                {
                    // Setting the colour only repaints; the label takes it the next time
                    // UpdateView runs on a focus change or toggle.
                    selectedColor = value;
                    this.Refresh();
                }
            }
        }

        public bool IsEditing
        {
            get { return IsSelected && active; }
        }

        /// <summary>
        /// Always read-only; the setter ignores its value.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        public bool IsSelected
        {
            get
            {
                // Selection is the control's own focus, not the label's.
                return this.Focused;
            }
        }
        #endregion
    }
}
