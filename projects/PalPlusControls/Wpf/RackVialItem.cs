namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;

    /// <summary>
    /// One vial of a rack or well plate drawing: a circle filled by the vial state, outlined when
    /// the vial is selected or would be selected by the drag in progress (preview), with the vial
    /// index in it when there is room for it.
    /// </summary>
    public class RackVialItem : Grid
    {
        /// <summary>Below this size (points) the index is not drawn.</summary>
        private const double MinimumSizeForNumber = 16.0;

        public static readonly DependencyProperty IsPreviewProperty =
            DependencyProperty.Register("IsPreview", typeof(bool), typeof(RackVialItem), new PropertyMetadata(false, HandleVisualStateChanged));

        private static readonly VialStatusToColorConverter VialStateBrushConverter = new VialStatusToColorConverter();

        private readonly Ellipse vial = new Ellipse { StrokeThickness = 1, Stroke = Brushes.DimGray };
        private readonly TextBlock number = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, IsHitTestVisible = false };
        private Position position;

        public RackVialItem()
        {
            this.Children.Add(this.vial);
            this.Children.Add(this.number);
            this.SizeChanged += (sender, e) => this.UpdateVisual();
        }

        /// <summary>
        /// Gets or sets the vial position shown.
        /// </summary>
        public Position Position
        {
            get
            {
                return this.position;
            }
            set
            {
                if (this.position != null)
                {
                    this.position.PropertyChanged -= this.HandlePositionChanged;
                }

                this.position = value;
                if (this.position != null)
                {
                    this.position.PropertyChanged += this.HandlePositionChanged;
                    this.number.Text = this.position.Index.ToString(CultureInfo.CurrentCulture);
                }

                this.UpdateVisual();
            }
        }

        /// <summary>
        /// Gets or sets whether the vial is selected (the selection of its position).
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return this.position != null && this.position.IsSelected;
            }
            set
            {
                if (this.position != null)
                {
                    this.position.IsSelected = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the vial is marked as changing its selection when the drag ends.
        /// </summary>
        public bool IsPreview
        {
            get { return (bool)this.GetValue(IsPreviewProperty); }
            set { this.SetValue(IsPreviewProperty, value); }
        }

        /// <summary>
        /// Gets whether the vial index is drawn in the vial.
        /// </summary>
        public bool IsNumberVisible
        {
            get
            {
                return this.number.Visibility == Visibility.Visible;
            }
        }

        private static void HandleVisualStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = d as RackVialItem;
            if (item != null)
            {
                item.UpdateVisual();
            }
        }

        private void HandlePositionChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke((System.Action)this.UpdateVisual);
                return;
            }

            this.UpdateVisual();
        }

        private void UpdateVisual()
        {
            var fill = this.position != null
                ? VialStateBrushConverter.Convert(this.position.VialState, typeof(Brush), null, CultureInfo.CurrentCulture) as Brush
                : null;
            this.vial.Fill = fill ?? Brushes.White;

            if (this.IsPreview)
            {
                this.vial.Stroke = Brushes.Orange;
                this.vial.StrokeThickness = 2;
            }
            else if (this.IsSelected)
            {
                this.vial.Stroke = Brushes.Blue;
                this.vial.StrokeThickness = 3;
            }
            else
            {
                this.vial.Stroke = Brushes.DimGray;
                this.vial.StrokeThickness = 1;
            }

            bool hasRoom = this.ActualWidth >= MinimumSizeForNumber && this.ActualHeight >= MinimumSizeForNumber;
            this.number.Visibility = hasRoom && this.position != null ? Visibility.Visible : Visibility.Collapsed;
            this.number.FontSize = hasRoom ? this.ActualHeight / 2.5 : 1;
        }
    }
}
