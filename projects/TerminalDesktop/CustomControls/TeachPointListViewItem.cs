/*
 * A list-view row with three columns: the caption, the saved value drawn in grey, and the current
 * value. Both numbers are turned into number and unit strings by Formatter, using the same range,
 * increment and unit. The strings are cached in UpdateDisplayNumber, so Paint only draws text that
 * is already prepared. The SavedValue setter clamps the value, rebuilds the cache, repaints and
 * raises the value-changed notification. The columns begin at fixed pixel offsets, and the last
 * column runs to the item's width.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    public class TeachPointListViewItem : NumericListViewItem
    {
        /// <summary>
        /// Both formats are built once in the constructor and reused on every Paint. NoWrap keeps
        /// each value on a single line.
        /// </summary>
        private readonly StringFormat centerAlignedFormat;
        private readonly StringFormat rightAlignedFormat;

        private const int margin = 2;

        /// <summary>
        /// These are the pixel x offsets where the columns start. They must be ascending, or
        /// GetColumnWidth returns negative widths.
        /// </summary>
        private readonly List<int> columns = new List<int>();

        private string cachedNumberString;
        private string cachedRestoreNumberString;

        private string cachedRestoreUnitString;
        private string cachedUnitString;
        private double savedValue;

        public TeachPointListViewItem()
        {
            centerAlignedFormat = new StringFormat
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Center,
            };
            centerAlignedFormat.FormatFlags |= StringFormatFlags.NoWrap;

            rightAlignedFormat = new StringFormat
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Far,
            };
            rightAlignedFormat.FormatFlags |= StringFormatFlags.NoWrap;

            // The columns start at 0, 40 and 140. For an item 300 pixels wide, the widths are 40,
            // 100 and 160.
            this.columns.Add(0);
            this.columns.Add(40);
            this.columns.Add(140);
        }

        protected override void UpdateDisplayNumber()
        {
            String numberString;
            String unitString;
            // Both strings are formatted here rather than in Paint, so repainting never reformats
            // the numbers.
            Formatter.Format(this.Value, this.MinValue, this.MaxValue, this.IncrementValue, this.Unit, out numberString, out unitString);
            this.cachedNumberString = numberString;
            this.cachedUnitString = unitString;

            Formatter.Format(this.SavedValue, this.MinValue, this.MaxValue, this.IncrementValue, this.Unit, out numberString, out unitString);
            this.cachedRestoreNumberString = numberString;
            this.cachedRestoreUnitString = unitString;
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(0)]
        public double SavedValue
        {
            get
            {
                return this.savedValue;
            }

            set
            {
                // The value is clamped to the range from MinValue to MaxValue. For a range of 0 to
                // 100, 150 becomes 100 and -5 becomes 0. Max is applied last, so if MinValue is
                // above MaxValue the result is MinValue.
                value = Math.Min(this.MaxValue, value);
                value = Math.Max(this.MinValue, value);
                // The check uses the clamped value. An out-of-range value that clamps to the
                // current saved value therefore changes nothing and raises no event.
                if (value != this.SavedValue)
                {
                    this.savedValue = value;
                    // The caches are rebuilt and the row repainted before the event, so handlers
                    // already see the new strings.
                    this.UpdateDisplayNumber();
                    this.Refresh();
                    this.OnValueChanged(EventArgs.Empty);
                }
            }
        }

        public int ColumnCount
        {
            get
            {
                return this.columns.Count;
            }
        }

        public Int32 GetColumnStart(int columnIndex)
        {
            // Only the upper bound is checked here. A negative index reaches the List indexer,
            // which throws ArgumentOutOfRangeException on its own.
            if (columnIndex >= columns.Count)
            {
                throw new ArgumentOutOfRangeException("columnIndex");
            }

            return columns[columnIndex];
        }

        public Int32 GetColumnEnd(int columnIndex)
        {
            if (columnIndex >= columns.Count)
            {
                throw new ArgumentOutOfRangeException("columnIndex");
            }

            // The last column has no next start, so it ends at the item's width.
            if (columnIndex + 1 < columns.Count)
            {
                return columns[columnIndex + 1];
            }
            else
            {
                return this.Width;
            }
        }

        public int GetColumnWidth(int columnIndex)
        {
            if (columnIndex >= columns.Count)
            {
                throw new ArgumentOutOfRangeException("columnIndex");
            }

            // Example: column 1 runs from 40 to 140, so its width is 100.
            return this.GetColumnEnd(columnIndex) - this.GetColumnStart(columnIndex);
        }

        protected internal override void Paint(PaintEventArgs args)
        {
            bool selected = this.IsSelected;
            Rectangle clip = args.ClipRectangle;

            if (selected)
            {
                args.Graphics.FillRectangle(this.Control.selectedBrush, args.ClipRectangle);
            }
            else
            {
                args.Graphics.FillRectangle(this.Control.unselectedBrush, args.ClipRectangle);
            }

            if (this.Control.DrawGrid)
            {
                // The horizontal line marks the bottom of the row. The vertical lines at the
                // starts of columns 1 and 2 separate the three columns.
                args.Graphics.DrawLine(this.Control.gridPen, 0, clip.Bottom, this.Width, clip.Bottom);

                args.Graphics.DrawLine(this.Control.gridPen, this.GetColumnStart(1), args.ClipRectangle.Y, this.GetColumnStart(1), args.ClipRectangle.Bottom);
                args.Graphics.DrawLine(this.Control.gridPen, this.GetColumnStart(2), args.ClipRectangle.Y, this.GetColumnStart(2), args.ClipRectangle.Bottom);
            }

            // The caption fills column 0 from TextMargin up to the start of column 1, centred in
            // both directions.
            Rectangle textRect = new Rectangle(this.Control.TextMargin, args.ClipRectangle.Y, this.GetColumnStart(1) - this.Control.TextMargin, args.ClipRectangle.Height);
            args.Graphics.DrawString(this.Caption ?? String.Empty, this.Control.CaptionFont, this.Control.textBrush, textRect, centerAlignedFormat);

            if (this.IsEditing)
            {
                // While editing, a bordered box sits inside column 2, inset by margin on every
                // side plus extra pixels on the left and right. Example: with a width of 160, the
                // box starts at x 143 and is 153 wide.
                Rectangle themeRect = new Rectangle(this.GetColumnStart(2) + 1 + margin, args.ClipRectangle.Y + margin, this.GetColumnWidth(2) - 3 - 2 * margin, args.ClipRectangle.Height - 1 - 2 * margin);
                args.Graphics.FillRectangle(this.Control.unselectedBrush, themeRect);
                EditControlRenderer.RenderSelectedBorder(args.Graphics, themeRect);
            }

            //// restore the saved value in grey, on the first column
            Brush textBrush = this.Control.disabledTextBrush;
            // The value is right-aligned with 10 pixels kept free on the right. Example: with a
            // TextMargin of 4, column 1 text starts at x 45 and is 82 pixels wide.
            Rectangle valueRect = new Rectangle(this.GetColumnStart(1) + this.Control.TextMargin + 1, args.ClipRectangle.Y, this.GetColumnWidth(1) - 2 * this.Control.TextMargin - 10, args.ClipRectangle.Height);
            args.Graphics.DrawString(this.cachedRestoreNumberString + " " + this.cachedRestoreUnitString, this.Control.Font, textBrush, valueRect, rightAlignedFormat);

            //// draw the actual value
            textBrush = this.IsReadOnly ? this.Control.disabledTextBrush : this.Control.textBrush;
            valueRect = new Rectangle(this.GetColumnStart(2) + this.Control.TextMargin + 1, args.ClipRectangle.Y, this.GetColumnWidth(2) - 2 * this.Control.TextMargin - 10, args.ClipRectangle.Height);
            args.Graphics.DrawString(this.cachedNumberString + " " + this.cachedUnitString, this.Control.Font, textBrush, valueRect, rightAlignedFormat);
        }
    }
}
