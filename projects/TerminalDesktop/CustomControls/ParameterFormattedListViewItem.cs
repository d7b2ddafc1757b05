/*
 * Base for a list item with a caption column and an edit column. sa holds column start x-positions
 * (0 and 120 by default); the column start, end and width helpers derive from it, with the last
 * column ending at Width. Paint fills the background and grid. When the item is selected but not
 * editing, Paint measures the caption, starts a MarqueeTimer whose ticks call Invalidate, and
 * draws the caption from the timer's ScrollPosition onward; otherwise it stops the timer and draws
 * the whole caption. Disposing the item disposes the timer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;

namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    // ------------------------------------------------------------------------
    /// <summary>
    /// A ListView item for key/value pair parameters.
    /// </summary>
    public abstract class ParameterFormattedListViewItem : FormattedListViewItem, IDisposable
    {
        private const int margin = 2;

        protected const int unitAreaLength = 35;
        protected const int rightMargin = 5;
        protected List<int> sa = new List<int>();

        private bool textFitsInRectangle;
        private MarqueeTimer marqueeTimer = new MarqueeTimer();

        private bool scrollingEnabled;


        private readonly StringFormat leftAlignedFormat;

        protected ParameterFormattedListViewItem()
        {
            sa.Add(0);
            sa.Add(120);

            leftAlignedFormat = new StringFormat();
            leftAlignedFormat.LineAlignment = StringAlignment.Center;
            leftAlignedFormat.Alignment = StringAlignment.Near;
            leftAlignedFormat.FormatFlags |= StringFormatFlags.NoWrap;

            textFitsInRectangle = true;
            // Each position change invalidates the item, so Paint redraws the caption shifted by
            // one more character.
            marqueeTimer.ScrollPositionChanged += new Action(Invalidate);
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Starts editing the item.
        /// </summary>
        public abstract void StartEdit();

        // ------------------------------------------------------------------------
        /// <summary>
        /// Ends editing the item.
        /// </summary>
        public abstract void EndEdit();

        // ------------------------------------------------------------------------
        /// <summary>
        /// Cancels editing the item.
        /// </summary>
        public abstract void CancelEdit();

        // ------------------------------------------------------------------------
        /// <summary>
        /// Returns the number of columns.
        /// </summary>
        public int ColumnCount
        { 
            get
            {
                return sa.Count;
            }
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Returns the starting x-position of a column using a column index.
        /// </summary>
        public int GetColumnStart(int columnIndex)
        {
            // Only the upper bound is checked here; a negative index still throws
            // ArgumentOutOfRangeException from the List indexer.
            if (columnIndex >= sa.Count)
            {
                throw new ArgumentOutOfRangeException("columnIndex");
            }

            return sa[columnIndex];
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Returns the ending x-position of a column using a column index.
        /// </summary>
        public int GetColumnEnd(int columnIndex)
        {
            if (columnIndex >= sa.Count)
            {
                throw new ArgumentOutOfRangeException("columnIndex");
            }

            if (columnIndex + 1 < sa.Count)
            {
                return sa[columnIndex + 1];
            }

            // The last column runs to the item's Width. E.g. with starts {0, 120}, column 0 ends
            // at 120 and column 1 ends at Width.
            return Width;
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Returns the width of a column using a column index.
        /// </summary>
        public int GetColumnWidth(int columnIndex)
        {
            if (columnIndex >= sa.Count)
            {
                throw new ArgumentOutOfRangeException("columnIndex");
            }

            return GetColumnEnd(columnIndex) - GetColumnStart(columnIndex);
        }

        #region FormattedListViewItem overrides
        // ------------------------------------------------------------------------
        /// <summary>
        /// Paints the item.
        /// </summary>
        protected internal override void Paint(PaintEventArgs args)
        {
            bool selected = IsSelected;
            Graphics g = args.Graphics;
            Rectangle area = args.ClipRectangle;

            // Is the item currently being painted selected (and has focus)?
            if (selected)
            {
                g.FillRectangle(Control.selectedBrush, args.ClipRectangle);
            }
            else
            {
                g.FillRectangle(Control.unselectedBrush, args.ClipRectangle);
            }
            
            if (Control.DrawGrid == true)
            {
                g.DrawLine(Control.gridPen, 0, area.Bottom, Width, area.Bottom); // draw bottom line

                for (int i = 1; i < sa.Count; i++)
                {
                    g.DrawLine(Control.gridPen, GetColumnStart(i), args.ClipRectangle.Y, GetColumnStart(i), args.ClipRectangle.Bottom);
                }
            }

            // The caption is inset by TextMargin on the left. E.g. with column 1 at 120 and a
            // margin of 2, the caption gets 118 pixels.
            int captionWidth = GetColumnStart(1) - Control.TextMargin;
            Rectangle captionLabelBounds = new Rectangle(Control.TextMargin, args.ClipRectangle.Y, captionWidth, args.ClipRectangle.Height);
            if (!selected || IsEditing) // not selected or editing. do not scroll.
            {
                // Stopping resets the scroll position, so the next selection starts again from the
                // full caption.
                if (this.marqueeTimer.Running)
                {
                    this.marqueeTimer.Stop();
                }

                g.DrawString(Caption, Control.CaptionFont, Control.textBrush, captionLabelBounds, leftAlignedFormat);
            }
            else
            {
                // item got selected
                if (!this.marqueeTimer.Running)
                {
                    // The range is measured only when the timer is not running, so it is computed
                    // once per selection rather than on every repaint.
                    int scrollRange = DetermineScrollRange(g, captionWidth);

                    // A range of 0 means the caption fits, so no timer starts; ScrollPosition
                    // stays 0 and the whole caption is drawn.
                    if (scrollRange > 0)
                    {
                        marqueeTimer.ScrollRange = scrollRange;
                        marqueeTimer.Start();
                    }
                }

                // draw string scrolled
                g.DrawString(Caption.Substring(marqueeTimer.ScrollPosition), Control.CaptionFont, Control.textBrush, captionLabelBounds, leftAlignedFormat);
            }
            
            if (this.IsEditing)
            {
                 // Edit box trace: with column 1 at x 120, the box starts at 120 + 1 + 2 = 123.
                 // Its width is the column width less 1 + 2 + 4 (e.g. 200 becomes 193), its top is
                 // 2 below the row and its height is the row height less 5.
                 Rectangle editBounds = new Rectangle(GetColumnStart(1) + 1 /*Pen line width of 1*/ + margin, args.ClipRectangle.Y + margin, GetColumnWidth(1) - 1 - margin - 2 * margin, args.ClipRectangle.Height - 1 - 2 * margin);
                 g.FillRectangle(Control.unselectedBrush, editBounds);
                EditControlRenderer.RenderSelectedBorder(g, editBounds);
            }
        }
        #endregion

        /// <summary>
        /// Returns how many scroll positions the marquee needs: 0 when the whole caption fits
        /// captionWidth, otherwise k + 1, where k is the first start index from 1 whose remaining
        /// text fits. E.g. for an 8-character caption whose Substring(3) is the first suffix to
        /// fit, the result is 4, giving positions 0 to 3. For captions of two or more characters
        /// where no suffix up to index Length - 2 fits, the loop stops at Length - 1 and the result
        /// is Length.
        /// </summary>
        private int DetermineScrollRange(Graphics graphics, int captionWidth)
        {
            int scrollRange = 0;
            SizeF captionSize = graphics.MeasureString(Caption, Control.CaptionFont);
            if (captionSize.Width > captionWidth)
            {
                scrollRange = 1;
                for (; scrollRange < Caption.Length - 1; scrollRange++)
                {
                    string partialString = this.Caption.Substring(scrollRange);
                    SizeF partialStringSize = graphics.MeasureString(partialString, this.Control.CaptionFont);

                    if (partialStringSize.Width <= captionWidth)
                    {
                        break;
                    }
                }
                scrollRange++;

            }

            return scrollRange;
        }

        #region IDisposable Members

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        void IDisposable.Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);            
        }

        /// <summary>
        /// Derived classes that override this must call the base, or the marquee timer is never
        /// disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.marqueeTimer.Dispose();
            }
        }

        #endregion
    }

}
