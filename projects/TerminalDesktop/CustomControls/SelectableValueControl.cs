/*
 * Owner-draws a numeric value that the user steps within MinValue and MaxValue while in edit mode,
 * using the mouse wheel, two configured keys, or knob measurements from TerminalHelper. Return,
 * Escape or a double-click toggles edit mode when the control is not read-only. Entering edit mode
 * subscribes UpdateValue to TerminalHelper.MeasurementChanged, starts knob measurement and
 * remembers the value for CancelEdit; leaving or cancelling stops measurement and unsubscribes.
 * Every change goes through the Value setter, which clamps, raises ValueChanged and repaints.
 * Painting goes through an OffScreen buffer with background painting suppressed, and selection is
 * tracked from focus events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;

namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    public class SelectableValueControl : ControlBase, ISelectableEditControl
    {
        private double maxValue = 1000;
        private double minValue = -1000;
        private double increment = 1;
        /// <summary>
        /// Off-screen buffer that is resized and redrawn on each paint, then copied to the screen
        /// in one step.
        /// </summary>
        private readonly OffScreen offsreen = new OffScreen();
        private Color selectedColor = Color.LightBlue;
        private Color unselectedColor = SystemColors.Window;
        private bool isReadOnly;
        private bool isEditing;
        private bool isSelected;
        /// <summary>
        /// The value at the moment editing started, which CancelEdit restores.
        /// </summary>
        private double previousValue;
        private double value;
        private System.ComponentModel.IContainer components;

        public event EventHandler ValueChanged;
        public event EventHandler<EditModeEventArgs> EditModeChanged;
        public event EventHandler SelectionChanged;

        public SelectableValueControl()
        {
            InitializeComponent();

            // DefaultFontRegular comes from ControlBase and replaces the font set in
            // InitializeComponent.
            Font = DefaultFontRegular;
            TabStop = true;
            GotFocus += ControlGotFocus;
            LostFocus += ControlLostFocus;
            KeyDown += ControlKeyDown;
            MouseDown += ControlMouseDown;
            MouseWheel += ControlMouseWheel;

        }

        /// <summary>
        /// フォントを半固定にする
        /// 
        /// </summary>
        public sealed override Font Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The buffer is matched to the current client size before drawing, so a resize is
            // picked up on the next paint.
            offsreen.SetSize(ClientSize);
            var gg = offsreen.GetGraphics();
            gg.Clear(IsSelected ? selectedColor : unselectedColor);

            var rec = TextRectangle;
            using (var pen = new Pen(Color.LightGray, 1))
            {
                gg.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
            // The white edit box with a selection border appears only while the control is both
            // selected and editing.
            if (IsSelected && IsEditing)
            {
                using (var br = new SolidBrush(Color.White))
                {
                    gg.FillRectangle(br, EditRectangle);
                }
                EditControlRenderer.RenderSelectedBorder(gg, EditRectangle);
            }
            var sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Near;
            // Grey text marks the control as read-only. The text is drawn inside TextRectangle,
            // vertically centred and left aligned.
            var brush = IsReadOnly ? new SolidBrush(Color.Gray) : new SolidBrush(Color.Black);
            gg.DrawString(StringValue, Font, brush, rec, sf);
            offsreen.DrawTo(e.Graphics);
        }

        private Rectangle EditRectangle
        {
            get
            {
                var rc = ClientRectangle;
                // Inset 3 pixels on each side, so at the designer size of 36 x 24 this is (3, 3,
                // 30, 18).
                return new Rectangle(rc.X + 3, rc.Y + 3, rc.Width - 6, rc.Height - 6);
            }
        }

        private Rectangle TextRectangle
        {
            get
            {
                var rc = EditRectangle;
                // Inset 2 more pixels on the left and 1 at the top and bottom, flush on the right,
                // so (3, 3, 30, 18) becomes (5, 4, 28, 16).
                return new Rectangle(rc.X + 1 + 1, rc.Y + 1, rc.Width - 2, rc.Height - 2);
            }
        }

        protected void OnValueChanged(EventArgs args)
        {
            if (ValueChanged != null)
            {
                ValueChanged.Invoke(this, args);
            }
        }

        protected void OnEditModeChanged(EditModeEventArgs args)
        {
            // 編集状況が変わったことを通知
            if (EditModeChanged != null)
            {
                EditModeChanged.Invoke(this, args);
            }
        }

        protected void OnSelectedChanged(EventArgs args)
        {
            // 選択状況が変わったことを通知
            if (SelectionChanged != null)
            {
                SelectionChanged.Invoke(this, args);
            }
        }

        private void ControlMouseWheel(object sender, MouseEventArgs e)
        {
            if (!IsEditing) return;
            // Integer division by 120, the standard wheel notch: a Delta of 240 gives two steps
            // up, -120 gives one step down, and a partial Delta below 120 gives none.
            var step = e.Delta / 120;
            if (step > 0)
            {
                for (var i = 0; i < step; i++)
                {
                    // Stepping one Increment at a time runs the clamping setter for each step, so
                    // ValueChanged fires once for each step that actually moves the value.
                    Value += Increment;
                }
            }
            else if (step < 0)
            {
                for (var i = 0; i < -step; i++)
                {
                    Value -= Increment;
                }
            }
        }

        private void ControlMouseDown(object sender, MouseEventArgs e)
        {
            // A single click only takes focus, which selects the control. A double click toggles
            // editing unless the control is read-only.
            if (e.Clicks == 1)
            {
                Focus();
            }
            else if (e.Clicks == 2 && !IsReadOnly)
            {
                ToggleEditing();
            }
        }

        private void ControlKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                if (!IsReadOnly)
                {
                    ToggleEditing();
                }
            }
            else if (e.KeyCode == UIConfiguration.WheelCounterClockwise)
            {
                // These keys from UIConfiguration act as knob turns. They are always consumed but
                // change the value only while editing and not read-only.
                e.Handled = true;
                if (IsEditing && !IsReadOnly) Value -= Increment;
            }
            else if (e.KeyCode == UIConfiguration.WheelClockwise)
            {
                e.Handled = true;
                if (IsEditing && !IsReadOnly) Value += Increment;
            }
            else e.Handled = false;
        }

        private void ToggleEditing()
        {
            if (IsEditing)
            {
                // 編集終了するときに回転計測を止める
                TerminalHelper.StopMeasureKnobSpeed();
                TerminalHelper.MeasurementChanged -= UpdateValue;
                IsEditing = false;
                OnEditModeChanged(new EditModeEventArgs(EditModeChangeReason.EndEdit));
            }
            else
            {
                // Subscribing before measurement starts means no measurement event arrives
                // unhandled. On the end path, measurement is stopped before unsubscribing.
                TerminalHelper.MeasurementChanged += UpdateValue;
                // 編集開始するときに回転計測し始める
                TerminalHelper.StartMeasureKnobSpeed();
                IsEditing = true;
                // Saved for CancelEdit; ToggleEditing itself never restores it.
                previousValue = Value;
                OnEditModeChanged(new EditModeEventArgs(EditModeChangeReason.StartEdit));
            }
        }

        private void UpdateValue(object sender, EventArgs e)
        {
            // MeasurementChanged may be raised on another thread, so when InvokeRequired is true
            // the work is posted to the UI thread with BeginInvoke.
            Action act = () =>
            {
                var timeLag = TerminalHelper.CurrentKnobSpeed;
                // A knob speed of zero or less changes nothing. Otherwise,
                // TerminalHelper.GetDynamicIncrement picks the step from Increment and the range.
                if (timeLag > 0)
                {
                    var increment = TerminalHelper.GetDynamicIncrement(Increment, MinValue, MaxValue, false);
                    // (値が増えるとき)
                    if (TerminalHelper.Direction == KnobDirection.Down)
                    {
                        // KnobDirection.Down raises the value and any other direction lowers it,
                        // both through the clamping setter.
                        Value = Value + increment;
                    }
                    // (値が減るとき)
                    else
                    {
                        Value = Value - increment;
                    }
                }
            };

            if (this.InvokeRequired)
            {
                this.BeginInvoke(act);
            }
            else
            {
                act();
            }

        }


        private void ControlLostFocus(object sender, EventArgs e)
        {
            isSelected = false;
            Invalidate();
            OnSelectedChanged(EventArgs.Empty);
        }

        private void ControlGotFocus(object sender, EventArgs e)
        {
            // isSelected mirrors focus so that painting can read it, and Invalidate repaints with
            // the new background.
            isSelected = true;
            Invalidate();
            OnSelectedChanged(EventArgs.Empty);
        }

        /// <summary>
        /// 背景の描画を抑制して、ちらつきを抑える
        /// 
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color SelectedColor
        {
            get { return selectedColor; }
            set { selectedColor = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(false)]
        public bool IsReadOnly
        {
            get { return isReadOnly; }
            set
            {
                if (isReadOnly != value)
                {
                    isReadOnly = value;
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(0)]
        public double Value
        {
            get { return value; }
            set
            {
                // Clamps by MaxValue first, then by MinValue. With the default range, 1500 becomes
                // 1000 and -2000 becomes -1000; if MinValue exceeds MaxValue, MinValue wins.
                value = Math.Min(MaxValue, value);
                value = Math.Max(MinValue, value);
                // Unchanged values raise no ValueChanged and cause no repaint.
                if (this.value != value)
                {
                    this.value = value;
                    OnValueChanged(EventArgs.Empty);
                    Invalidate();
                }
            }
        }

        private String StringValue
        {
            // Shown with no decimals in the invariant culture and rounded by the f0 format, so
            // 12.6 shows as 13.
            get { return string.Format(CultureInfo.InvariantCulture, "{0:f0}", value); }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(1000)]
        public double MaxValue
        {
            get { return maxValue; }
            set
            {
                if (maxValue != value)
                {
                    // Changing a bound does not re-clamp the current value; the new bound takes
                    // effect on the next Value assignment.
                    maxValue = value;
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(1)]
        public double Increment
        {
            get { return increment; }
            set { if (increment != value) increment = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(-1000)]
        public double MinValue
        {
            get { return minValue; }
            set
            {
                if (minValue != value)
                {
                    minValue = value;
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsEditing
        {
            get { return isEditing; }
            protected set
            {

                // Repaints only on a real change, since the edit frame depends on this flag.
                if (value != isEditing)
                {
                    isEditing = value;
                    Invalidate();
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsSelected
        {
            // Read-only to callers; only the focus handlers set it.
            get { return isSelected; }
        }

        public void CancelEdit()
        {
            if (IsEditing)
            {
                TerminalHelper.StopMeasureKnobSpeed();
                TerminalHelper.MeasurementChanged -= UpdateValue;
                // Restored through the setter, so it is clamped to the current bounds and raises
                // ValueChanged if it differs.
                Value = previousValue;
                // isEditing is true inside this branch, so this sets it to false.
                IsEditing = !isEditing;
                OnEditModeChanged(new EditModeEventArgs(EditModeChangeReason.CancelEdit));
            }
        }

        protected override void Dispose(bool disposing)
        {
            // When the control is disposed mid-edit, this stops measurement and removes
            // UpdateValue from the TerminalHelper event, so the event no longer holds a delegate
            // to the disposed control.
            if (disposing && IsEditing)
            {
                TerminalHelper.StopMeasureKnobSpeed();
                TerminalHelper.MeasurementChanged -= UpdateValue;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SelectableValueControl
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.Name = "SelectableValueControl";
            this.Size = new System.Drawing.Size(36, 24);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
