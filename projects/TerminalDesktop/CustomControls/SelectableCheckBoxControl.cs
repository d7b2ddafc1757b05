/*
 * A settings row pairing a caption label with a check box; selection is tracked by the label's
 * focus. One key handler is attached to the control, the label and the check box, so Return from
 * any of them flips Value unless IsReadOnly. That raises ValueChanged, then EditModeChanged with
 * Toggle, then Click. Focus changes on the control or the label recolour the row and raise
 * SelectionChanged. IsEditing is always false, and DrawLine adds a bottom rule in OnPaint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Telbezo.Palplus.LocalTerminal;

namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    public class SelectableCheckBoxControl : UserControl, ISelectableEditControl
    {
        private const float DesignDpi = 96f;
        private Color selectedColor = Color.LightBlue;
        private Color unselectedColor = SystemColors.Window;

        private IContainer components = null;
        private TitledLabel descriptionLabel;
        private CheckBox editControl;

        public event EventHandler ValueChanged;
        public event EventHandler<EditModeEventArgs> EditModeChanged;
        public event EventHandler SelectionChanged;

        protected void OnValueChanged(EventArgs args)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, args);
            }
        }

        protected void OnEditModeChanged(EditModeEventArgs args)
        {
            if (EditModeChanged != null)
            {
                EditModeChanged(this, args);
            }
        }

        protected void OnSelectedChanged(EventArgs args)
        {
            if (this.SelectionChanged != null)
            {
                this.SelectionChanged(this, args);
            }
        }

        private void ControlKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Return is consumed even when read-only, so in that case it does nothing at all.
                e.Handled = true;

                if(!this.IsReadOnly)
                {
                    // Value is set through the property, so ValueChanged is raised along with the
                    // Toggle edit change and Click.
                    this.Value = !this.Value;
                    OnEditModeChanged(new EditModeEventArgs(EditModeChangeReason.Toggle));
                    this.OnClick(EventArgs.Empty);
                }
            }
            // Do not process mouse wheel
            else if (e.KeyCode == UIConfiguration.WheelCounterClockwise)
            {
                e.Handled = true;
            }
            else if (e.KeyCode == UIConfiguration.WheelClockwise)
            {
                e.Handled = true;
            }
            else
            {
                // All other keys are left unhandled for the normal key processing.
                e.Handled = false;
            }
        }

        public SelectableCheckBoxControl()
        {
            this.InitializeComponent();
            this.SetFont();
            this.unselectedColor = this.BackColor;
            // Captured after InitializeComponent so that clearing IsReadOnly can restore the check
            // box's original text colour.
            editControlForeColor = editControl.ForeColor;
            // The row itself takes tab focus, while the check box has TabStop switched off in
            // InitializeComponent.
            this.TabStop = true;
            this.GotFocus += new EventHandler(ControlGotFocus);
            this.LostFocus += new EventHandler(ControlLostFocus);
            // The label's focus events are hooked too, since IsSelected reads the label's focus.
            this.descriptionLabel.GotFocus += new EventHandler(ControlGotFocus);
            this.descriptionLabel.LostFocus += new EventHandler(ControlLostFocus);
            this.KeyDown += new KeyEventHandler(ControlKeyDown);
            this.editControl.KeyDown += new KeyEventHandler(ControlKeyDown);
            this.descriptionLabel.KeyDown += new KeyEventHandler(ControlKeyDown);
            this.Resize += new EventHandler(HandleResize);

            // Applies the starting colours before the control is first shown.
            UpdateView();
        }

        /// <summary>
        /// Same scaling as the button: 10 pt divided by DpiX / 96, e.g. 8 pt at 120 DPI.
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

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.DrawLine == true)
            {
                using (Pen pen = new Pen(this.ForeColor, 1))
                {
                    // The rule sits on the last pixel row across the full width, e.g. y 24 for the
                    // 25-pixel designer height.
                    e.Graphics.DrawLine(pen, 0, this.Height - 1, this.Width, this.Height - 1);
                }
            }
        }

        private void HandleResize(object sender, EventArgs e)
        {
            // Keeps a 6-pixel gap before the check box: with the box at x 125 the label is 119
            // wide, matching the designer size. The check box itself is not moved on resize.
            this.descriptionLabel.Width = this.editControl.Left - 6;
        }

        private void ControlLostFocus(object sender, EventArgs e)
        {
            UpdateView();
            OnSelectedChanged(EventArgs.Empty);
        }

        private void ControlGotFocus(object sender, EventArgs e)
        {
            UpdateView();
            OnSelectedChanged(EventArgs.Empty);
        }

        private void UpdateView()
        {
            if (IsSelected)
            {
                this.BackColor = selectedColor;
                this.descriptionLabel.BackColor = selectedColor;
            }
            else
            {
                this.BackColor = unselectedColor;
                this.descriptionLabel.BackColor = unselectedColor;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color SelectedColor
        {
            get
            {
                return selectedColor;
            }
            set
            {
                // Unlike the button, nothing is repainted or recoloured here; the colour shows on
                // the next focus change.
                selectedColor = value;
            }
        }

        #region Properties
        private bool isReadOnly = false;
        private Color editControlForeColor;

        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(false)]
        public bool IsReadOnly 
        {
            get
            {
                return this.isReadOnly;
            }
            set
            {
                if (this.isReadOnly != value)
                {
                    if (!this.descriptionLabel.Focused)
                    {
                        // Set the focus to something
                        this.descriptionLabel.Focus();
                    }
                    // Read-only only greys the check box text; it is the Return handler that
                    // refuses changes.
                    this.isReadOnly = value;
                    if (this.isReadOnly)
                    {
                        this.editControl.ForeColor = SystemColors.GrayText;
                    }
                    else
                    {
                        this.editControl.ForeColor = editControlForeColor;
                    }
                }
            }
        }


        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(0)]
        public bool Value
        {
            get
            {
                return this.editControl.Checked;
            }
            set
            {
                // ValueChanged is raised only from this setter and only on an actual change, so
                // assigning the same value is silent.
                if (value != this.Value)
                {
                    this.editControl.Checked = value;
                    OnValueChanged(EventArgs.Empty);
                }
            }

        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue("")]
        public string Caption
        {
            get
            {
                return this.descriptionLabel.Text;
            }
            set
            {
                this.descriptionLabel.Text = value;
            }
        }

        private bool drawLine;
        public bool DrawLine
        {
            get
            {
                return this.drawLine;
            }
            set
            {
                if (this.drawLine != value)
                {
                    this.drawLine = value;
                    // The repaint makes OnPaint add or drop the bottom rule at once.
                    this.Refresh();
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsEditing
        {
            // Always false; this control has no separate edit mode.
            get { return false; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsSelected
        {
            get
            {
                return descriptionLabel.Focused;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the label at x 0 (119 wide) and the check box at x 125 inside a 242x25 row.
        /// </summary>
        private void InitializeComponent()
        {
            this.editControl = new CheckBox();
            this.descriptionLabel = new TitledLabel();
            this.SuspendLayout();
            // 
            // editControl
            // 
            this.editControl.Location = new Point(125, 3);
            this.editControl.Name = "editControl";
            this.editControl.Size = new Size(114, 20);
            this.editControl.TabIndex = 2;
            this.editControl.TabStop = false;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.BackColor = SystemColors.Window;
            this.descriptionLabel.DrawLine = false;
            this.descriptionLabel.Location = new Point(0, 3);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new Size(119, 19);
            this.descriptionLabel.TabIndex = 0;
            this.descriptionLabel.Text = "caption";
            this.descriptionLabel.TextMargin = 2;
            this.descriptionLabel.Title = "";
            // 
            // SelectableCheckBoxControl
            // 
            this.AutoScaleDimensions = new SizeF(DesignDpi, DesignDpi);
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.editControl);
            this.Controls.Add(this.descriptionLabel);
            this.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.Name = "SelectableCheckBoxControl";
            this.Size = new Size(242, 25);
            this.ResumeLayout(false);
        }
    }
}
