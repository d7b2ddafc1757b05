namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    using System.Globalization;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;

    /// <summary>
    /// Draws over the tray holder: the area being dragged (Area mode) and a label with the vial(s)
    /// concerned, next to the cursor in Point mode.
    /// </summary>
    public class SelectionRectangleAdorner : Adorner
    {
        private static readonly Brush AreaFill = CreateFrozen(new SolidColorBrush(Color.FromArgb(0x30, 0x33, 0x66, 0xFF)));
        private static readonly Pen AreaPen = CreateFrozen(new Pen(Brushes.RoyalBlue, 1));
        private static readonly Brush LabelFill = CreateFrozen(new SolidColorBrush(Color.FromArgb(0xE0, 0xFF, 0xFF, 0xE1)));
        private static readonly Pen LabelPen = CreateFrozen(new Pen(Brushes.DimGray, 1));

        public SelectionRectangleAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            this.IsHitTestVisible = false;
            this.Mode = Integration.Controls.SelectionMode.Point;
        }

        /// <summary>
        /// Gets or sets the dragged area (Area mode) or the cursor position as an empty rectangle
        /// (Point mode), in the coordinates of the adorned element.
        /// </summary>
        public Rect Rectangle { get; set; }

        /// <summary>
        /// Gets or sets what is drawn.
        /// </summary>
        public Integration.Controls.SelectionMode Mode { get; set; }

        /// <summary>
        /// Gets or sets the label text.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets whether a gas bench tray holder is adorned: its vials sit in one row along
        /// the bottom, so the label goes above the cursor instead of below it.
        /// </summary>
        public bool IsGasbenchTrayHolder { get; set; }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (this.Mode == Integration.Controls.SelectionMode.Area)
            {
                drawingContext.DrawRectangle(AreaFill, AreaPen, this.Rectangle);
            }

            if (string.IsNullOrEmpty(this.Text))
            {
                return;
            }

            var text = new FormattedText(this.Text, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                new Typeface(SystemFonts.MessageFontFamily.Source), SystemFonts.MessageFontSize, Brushes.Black);
            Point anchor = this.Mode == Integration.Controls.SelectionMode.Area ? this.Rectangle.BottomRight : this.Rectangle.TopLeft;
            double top = this.IsGasbenchTrayHolder ? anchor.Y - text.Height - 12 : anchor.Y + 16;
            var labelRect = new Rect(anchor.X + 12, top, text.Width + 8, text.Height + 4);
            drawingContext.DrawRectangle(LabelFill, LabelPen, labelRect);
            drawingContext.DrawText(text, new Point(labelRect.X + 4, labelRect.Y + 2));
        }

        private static T CreateFrozen<T>(T freezable) where T : Freezable
        {
            freezable.Freeze();
            return freezable;
        }
    }
}
