/*
 * A label that draws an optional bold "Title: " prefix and then its text in the regular font,
 * starting at TextMargin and centred vertically. It can also draw a one-pixel line in ForeColor
 * along the bottom edge. Drawing happens in its own Paint handler, and each property setter calls
 * Refresh only when the value changes. Fonts and brushes are created for each paint inside using
 * blocks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    public class TitledLabel : Control
    {
        private bool _line;
        private int _textMargin;
        private string _text = String.Empty;
        private string _title = String.Empty;

        public TitledLabel()
        {
            this.Paint += this.PaintControl;
        }

        private void PaintControl(object sender, PaintEventArgs e)
        {
            // Only LineAlignment is set, so the text stays near-aligned (left) horizontally.
            StringFormat tempFormat = new StringFormat
            {
                LineAlignment = StringAlignment.Center,
            };

            // Both the title and the text are laid out from TextMargin to the right edge, across
            // the full height.
            Rectangle backRect = new Rectangle(this.TextMargin, 0, this.ClientRectangle.Width - this.TextMargin, this.ClientRectangle.Height);

            Graphics g = e.Graphics;
            g.Clear(this.BackColor);

            String drawString = !String.IsNullOrEmpty(this.Title) ? this.Title + ": " : String.Empty;
            if (!String.IsNullOrEmpty(drawString))
            {
                // The bold font takes the family and size of the control's Font.
                using (Font tempFont = new Font(this.Font.Name, this.Font.Size, FontStyle.Bold))
                {
                    using (Brush tempBrush = new SolidBrush(this.ForeColor))
                    {
                        g.DrawString(drawString, tempFont, tempBrush, backRect, tempFormat);
                    }

                    // The text starts where the measured prefix ends. Example: with a TextMargin
                    // of 4 and a prefix measured at 42.5 pixels, the text starts at x 46.5 and the
                    // space for it shrinks by the same amount.
                    SizeF measuredSize = g.MeasureString(drawString, tempFont);
                    RectangleF valueRect = new RectangleF(backRect.X + measuredSize.Width, backRect.Y, backRect.Width - measuredSize.Width, backRect.Height);

                    using (Brush tempBrush = new SolidBrush(this.ForeColor))
                    {
                        g.DrawString(this.Text ?? String.Empty, this.Font, tempBrush, valueRect, tempFormat);
                    }
                }
            }
            else
            {
                using (Brush tempBrush = new SolidBrush(this.ForeColor))
                {
                    g.DrawString(this.Text ?? String.Empty, this.Font, tempBrush, backRect, tempFormat);
                }
            }

            if (this.DrawLine)
            {
                // add a line on the bottom
                using (Pen tempPen = new Pen(this.ForeColor, 1))
                {
                    // Height - 1 is the last row of pixels inside the control.
                    g.DrawLine(tempPen, 0, this.Height - 1, this.Width, this.Height - 1);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(0)]
        public int TextMargin
        {
            get
            {
                return this._textMargin;
            }

            set
            {
                if (this._textMargin != value)
                {
                    this._textMargin = value;
                    // Refresh repaints at once, so the new margin shows immediately.
                    this.Refresh();
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue("")]
        public String Title
        {
            get
            {
                return this._title;
            }

            set
            {
                // The value is compared before null is turned into an empty string, and the empty
                // string is what gets stored.
                if (this._title != value)
                {
                    this._title = value ?? String.Empty;
                    this.Refresh();
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(false)]
        public bool DrawLine
        {
            get
            {
                return this._line;
            }

            set
            {
                if (this._line != value)
                {
                    this._line = value;
                    this.Refresh();
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue("")]
        public override String Text
        {
            get
            {
                // Text is kept in its own field, and the setter does not call base.Text, so the
                // painted text comes only from this field.
                return this._text;
            }

            set
            {
                if (this._text != value)
                {
                    this._text = value ?? String.Empty;
                    this.Refresh();
                }
            }
        }
    }
}
