/*
 * A list-view row that shows a string in column 1. When the row is selected and the string is
 * wider than its column, Paint works out how many leading characters must be dropped and starts a
 * MarqueeTimer with that range. Each ScrollPositionChanged invalidates the row, and the next paint
 * draws the text from ScrollPosition onwards. The item never enters an edit state of its own:
 * Return or Escape raises Click and reports a StartEdit mode change instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    public class TextListViewItem : ParameterFormattedListViewItem
    {
        private readonly StringFormat leftAlignedFormat;
        private string value = String.Empty;
        /// <summary>
        /// The timer is owned by this item and is disposed in Dispose.
        /// </summary>
        private MarqueeTimer marqueeTimer = new MarqueeTimer();

        public TextListViewItem()
        {
            leftAlignedFormat = new StringFormat
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Near,
            };
            leftAlignedFormat.FormatFlags |= StringFormatFlags.NoWrap;

            this.KeyDown += this.ControlKeyDown;
            // Each scroll step forces a repaint, which draws the next substring.
            this.marqueeTimer.ScrollPositionChanged += this.Invalidate;
        }

        public event EventHandler ValueChanged;

        protected void OnValueChanged(EventArgs args)
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, args);
            }
        }

        private void ControlKeyDown(object sender, KeyEventArgs e)
        {
            // Return and Escape are both handled even on a read-only item, so they stop there. All
            // other keys are left unhandled.
            if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Escape))
            {
                e.Handled = true;
                if (!this.IsReadOnly)
                {
                    this.StartEdit();
                }
            }
            else
            {
                e.Handled = false;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(0)]
        public String Value
        {
            get
            {
                return this.value;
            }

            set
            {
                if (value != this.Value)
                {
                    this.value = value ?? String.Empty;
                    // Stopping the marquee means the next selected paint measures the new text and
                    // sets a new ScrollRange.
                    if (this.marqueeTimer.Running)
                    {
                        this.marqueeTimer.Stop();
                    }

                    this.Invalidate();
                    this.OnValueChanged(EventArgs.Empty);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Boolean IsEditing
        {
            get
            {
                // Always false, so the marquee branch in Paint depends only on whether the row is
                // selected.
                return false;
            }
        }

        public override void StartEdit()
        {
            // Editing here means raising Click, repainting and reporting a StartEdit mode change.
            // No edit state is kept.
            this.OnClick(EventArgs.Empty);
            this.Invalidate();
            this.OnEditModeChanged(new EditModeEventArgs(EditModeChangeReason.StartEdit));
        }

        public override void EndEdit()
        {
        }

        public override void CancelEdit()
        {
        }

        protected internal override void Paint(PaintEventArgs args)
        {
            base.Paint(args);

            Graphics g = args.Graphics;
            Rectangle valueRect = new Rectangle(this.GetColumnStart(1) + this.Control.TextMargin, args.ClipRectangle.Y, this.GetColumnWidth(1) - 2 * this.Control.TextMargin, args.ClipRectangle.Height);
            Brush textBrush = this.IsReadOnly ? this.Control.disabledTextBrush : this.Control.textBrush;

            // An unselected row stops any running marquee and draws the whole string from its
            // start.
            if (!this.IsSelected || this.IsEditing)
            {
                if (this.marqueeTimer.Running)
                {
                    this.marqueeTimer.Stop();
                }

                g.DrawString(this.Value, this.Control.Font, textBrush, valueRect, this.leftAlignedFormat);
            }
            else
            {
                // The scroll range is measured only when a marquee starts, not on every repaint.
                if (!this.marqueeTimer.Running)
                {
                    int scrollRange = this.DetermineScrollRange(g, valueRect.Width);
                    if (scrollRange > 0)
                    {
                        this.marqueeTimer.ScrollRange = scrollRange;
                        this.marqueeTimer.Start();
                    }
                }

                g.DrawString(this.Value.Substring(this.marqueeTimer.ScrollPosition), this.Control.Font, textBrush, valueRect, this.leftAlignedFormat);
            }
        }

        /// <summary>
        /// The method returns 0 if the whole string fits. Otherwise it finds the smallest number n
        /// of leading characters, from 1 up to Length minus 2, whose removal makes the rest fit,
        /// and returns n + 1. Example: if dropping 3 characters is enough, it returns 4. If nothing
        /// fits, the loop ends at Length minus 1 and the method returns Length.
        /// </summary>
        private Int32 DetermineScrollRange(Graphics graphics, Int32 textWidth)
        {
            int scrollRange = 0;

            if (graphics.MeasureString(this.Value, this.Control.Font).Width > textWidth)
            {
                scrollRange = 1;
                while (scrollRange < this.Value.Length - 1)
                {
                    string scrolledString = this.Value.Substring(scrollRange);
                    if (graphics.MeasureString(scrolledString, this.Control.Font).Width <= textWidth)
                    {
                        break;
                    }

                    scrollRange += 1;
                }

                scrollRange += 1;
            }
            
            return scrollRange;
        }

        protected override void Dispose(Boolean disposing)
        {
            // The base is disposed first, and the timer after it, only on an explicit dispose.
            base.Dispose(disposing);
            if (disposing)
            {
                this.marqueeTimer.Dispose();
            }
        }
    }
}
