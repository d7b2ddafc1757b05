namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A progress bar drawn by the terminal itself: a frame filled with the foreground colour in
    /// proportion to <see cref="Value"/>, either as one bar or as <see cref="NumberOfTiles"/> tiles.
    /// </summary>
    public class CustomProgressBar : Control
    {
        private int minimum;
        private int maximum = 100;
        private int value;
        private int numberOfTiles;
        private Color foregroundColor = Color.LightBlue;

        public CustomProgressBar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, false);
            BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Gets or sets the lowest value.
        /// </summary>
        public int Minimum
        {
            get { return minimum; }
            set
            {
                minimum = value;
                if (maximum < minimum)
                {
                    maximum = minimum;
                }

                Value = this.value;
            }
        }

        /// <summary>
        /// Gets or sets the highest value.
        /// </summary>
        public int Maximum
        {
            get { return maximum; }
            set
            {
                maximum = Math.Max(value, minimum);
                Value = this.value;
            }
        }

        /// <summary>
        /// Gets or sets the value, kept between <see cref="Minimum"/> and <see cref="Maximum"/>.
        /// </summary>
        public int Value
        {
            get { return value; }
            set
            {
                int clipped = Math.Min(Math.Max(value, minimum), maximum);
                if (this.value != clipped)
                {
                    this.value = clipped;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of tiles the bar is divided into; 0 draws one continuous bar.
        /// </summary>
        public int NumberOfTiles
        {
            get { return numberOfTiles; }
            set
            {
                numberOfTiles = Math.Max(0, value);
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the colour of the filled part.
        /// </summary>
        public Color ForegroundColor
        {
            get { return foregroundColor; }
            set
            {
                foregroundColor = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            Rectangle frame = new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            if (frame.Width <= 2 || frame.Height <= 2)
            {
                return;
            }

            using (Brush background = new SolidBrush(BackColor))
            {
                g.FillRectangle(background, ClientRectangle);
            }

            Rectangle inner = new Rectangle(frame.X + 2, frame.Y + 2, frame.Width - 3, frame.Height - 3);
            int range = maximum - minimum;
            double fraction = range > 0 ? (double)(value - minimum) / range : 0;

            using (Brush brush = new SolidBrush(foregroundColor))
            {
                if (numberOfTiles > 0)
                {
                    // A tile is filled when the value reaches into it.
                    int filledTiles = (int)Math.Ceiling(fraction * numberOfTiles);
                    int tileWidth = inner.Width / numberOfTiles;
                    for (int i = 0; i < filledTiles; i++)
                    {
                        g.FillRectangle(brush, inner.X + (i * tileWidth), inner.Y, Math.Max(1, tileWidth - 2), inner.Height);
                    }
                }
                else
                {
                    int width = (int)Math.Round(inner.Width * fraction);
                    if (width > 0)
                    {
                        g.FillRectangle(brush, inner.X, inner.Y, width, inner.Height);
                    }
                }
            }

            using (Pen pen = new Pen(ForeColor))
            {
                g.DrawRectangle(pen, frame);
            }
        }
    }
}
