namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;

    /// <summary>
    /// Draws the vials of a rack at their places on the tray and selects them by point or area,
    /// like <see cref="WellplateControl"/> does for a well plate.
    /// </summary>
    public class RackControl : UserControl
    {
        /// <summary>Device-independent points per meter (96 per inch).</summary>
        private const double PointsPerMeter = 96.0 / 0.0254;

        public static readonly DependencyProperty TrayProperty =
            DependencyProperty.Register("Tray", typeof(Tray), typeof(RackControl), new PropertyMetadata(null, HandleTrayChanged));

        private readonly Grid rackSurface = new Grid();
        private readonly Canvas vialCanvas = new Canvas();

        public RackControl()
        {
            this.rackSurface.Children.Add(this.vialCanvas);
            this.Content = this.rackSurface;
            this.Loaded += (sender, e) => this.UpdateVials();
        }

        /// <summary>
        /// Gets or sets the tray whose vials are drawn.
        /// </summary>
        public Tray Tray
        {
            get { return this.GetValue(TrayProperty) as Tray; }
            set { this.SetValue(TrayProperty, value); }
        }

        /// <summary>
        /// Gets the element whose coordinates the selection points and areas are given in.
        /// </summary>
        public FrameworkElement RackSurface
        {
            get { return this.rackSurface; }
        }

        private IEnumerable<RackVialItem> RackVialItems
        {
            get { return this.vialCanvas.Children.OfType<RackVialItem>(); }
        }

        /// <summary>
        /// Unselects all vials.
        /// </summary>
        internal void ClearSelection()
        {
            foreach (RackVialItem item in this.RackVialItems)
            {
                item.IsSelected = false;
            }
        }

        /// <summary>
        /// Gets the vial at the point; null when there is none.
        /// </summary>
        internal RackVialItem GetVialAt(Point point)
        {
            var hitTargets = new List<RackVialItem>();
            this.GetVialsAt(hitTargets, new PointHitTestParameters(point));
            return hitTargets.FirstOrDefault();
        }

        /// <summary>
        /// Selects (or unselects) the vial at the point; a selected vial that is clicked is
        /// unselected. Returns true when a vial was hit.
        /// </summary>
        internal bool UpdateVial(Point selectionPoint, bool preview, bool unselect)
        {
            var hitTargets = new List<RackVialItem>();
            this.GetVialsAt(hitTargets, new PointHitTestParameters(selectionPoint));
            RackVialItem selectedVial = hitTargets.FirstOrDefault();
            if (selectedVial == null)
            {
                return false;
            }

            if (selectedVial.IsSelected)
            {
                unselect = true;
            }

            UpdateVialInternal(selectedVial, hitTargets, preview, unselect);
            return true;
        }

        /// <summary>
        /// Selects (or unselects) the vials in the area; with preview only marks them. Returns the
        /// vials in the area.
        /// </summary>
        internal IEnumerable<RackVialItem> UpdateVials(Rect rect, bool preview, bool unselect)
        {
            var hitTargets = new HashSet<RackVialItem>();
            this.GetVialsAt(hitTargets, new GeometryHitTestParameters(new RectangleGeometry(rect)));
            foreach (RackVialItem item in this.RackVialItems)
            {
                UpdateVialInternal(item, hitTargets, preview, unselect);
            }

            return hitTargets.ToList();
        }

        private static void UpdateVialInternal(RackVialItem target, ICollection<RackVialItem> hitTargets, bool preview, bool unselect)
        {
            if (preview)
            {
                target.IsPreview = (unselect ? target.IsSelected : !target.IsSelected) && hitTargets.Contains(target);
                return;
            }

            target.IsSelected = unselect
                ? target.IsSelected && !hitTargets.Contains(target)
                : target.IsSelected || hitTargets.Contains(target);
            target.IsPreview = false;
        }

        private void GetVialsAt(ICollection<RackVialItem> hitTargets, HitTestParameters parameters)
        {
            HitTestFilterCallback hitTestFilter = potentialTarget =>
            {
                var targetElement = potentialTarget as RackVialItem;
                if (targetElement != null)
                {
                    if (!hitTargets.Contains(targetElement))
                    {
                        hitTargets.Add(targetElement);
                    }
                    return HitTestFilterBehavior.ContinueSkipChildren;
                }
                return HitTestFilterBehavior.Continue;
            };
            VisualTreeHelper.HitTest(this.vialCanvas, hitTestFilter, result => HitTestResultBehavior.Stop, parameters);
        }

        private static void HandleTrayChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as RackControl;
            if (control != null)
            {
                control.UpdateVials();
            }
        }

        /// <summary>
        /// Places one vial item per position of the tray, in points.
        /// </summary>
        private void UpdateVials()
        {
            foreach (RackVialItem item in this.RackVialItems.ToList())
            {
                item.Position = null;
            }
            this.vialCanvas.Children.Clear();

            Tray tray = this.Tray;
            if (tray == null || tray.IsEmpty)
            {
                return;
            }

            double vialDiameter = tray.TrayType.VialDiameter;
            this.vialCanvas.Width = tray.TrayType.LengthX * PointsPerMeter;
            this.vialCanvas.Height = tray.TrayType.LengthY * PointsPerMeter;
            foreach (Position position in tray.Positions)
            {
                Point vialPosition = tray.TrayType.GetVialPosition(position);
                var item = new RackVialItem
                {
                    DataContext = position,
                    Position = position,
                    Width = vialDiameter * PointsPerMeter,
                    Height = vialDiameter * PointsPerMeter
                };
                item.SetValue(Canvas.LeftProperty, (vialPosition.X - vialDiameter / 2) * PointsPerMeter);
                item.SetValue(Canvas.TopProperty, (vialPosition.Y - vialDiameter / 2) * PointsPerMeter);
                this.vialCanvas.Children.Add(item);
            }
        }
    }
}
