/*
 * Draws one RackVialItem per well of the assigned Wellplate on a canvas. Each item's size and
 * position come from the tray type's geometry in meters, converted to device-independent units.
 * The canvas is rebuilt on Loaded and whenever Tray changes. Selection runs a point or rectangle
 * hit test over the canvas, and UpdateVialInternal then sets each vial's preview or selected flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    /// <summary>
    /// Interaction logic for WellplateControl.xaml
    /// </summary>
    public partial class WellplateControl
    {
        /// <summary>
        /// The change callback rebuilds the vial canvas for the new tray.
        /// </summary>
        public static readonly DependencyProperty TrayProperty = DependencyProperty.Register("Tray", typeof(Wellplate), typeof(WellplateControl), new PropertyMetadata(default(Wellplate), HandleGridChanged));

        public WellplateControl()
        {
            this.InitializeComponent();
            this.Loaded += HandleLoaded;
            this.MouseEnter += HandleMouseEnterLeave;
            this.MouseLeave += HandleMouseEnterLeave;
        }

        public Wellplate Tray
        {
            get { return this.GetValue(WellplateControl.TrayProperty) as Wellplate; }
            set { this.SetValue(WellplateControl.TrayProperty, value); }
        }

        public FrameworkElement ViewBox
        {
            get { return this.viewBox; }
        }

        public FrameworkElement RackSurface
        {
            get { return this.wellplateSurface; }
        }

        private void UpdateMatrix()
        {
            // Clearing first keeps a rebuild from duplicating items. A null or empty tray leaves
            // the canvas blank.
            this.vialCanvas.Children.Clear();

            Wellplate tray = this.Tray;
            if (tray != null && !tray.IsEmpty)
            {
                for (Int32 row = 0; row < tray.TrayType.Rows; row++)
                {
                    for (Int32 column = 0; column < tray.TrayType.Columns; column++)
                    {
                        RackVialItem item = new RackVialItem();
                        // Loops run rows outer and columns inner, but GetPosition takes the column
                        // first.
                        Position position = tray.GetPosition(column, row);
                        Double vialDiameter = tray.TrayType.VialDiameter;
                        Point vialPosition = tray.TrayType.GetVialPosition(position);
                        // GetVialPosition gives the vial's center. Subtracting the radius gives
                        // the top-left corner that Canvas.Left and Canvas.Top need.
                        Point vialCorner = new Point(vialPosition.X - vialDiameter / 2, vialPosition.Y - vialDiameter / 2);
                        item.DataContext = position;
                        item.Position = position;
                        // 96 units per inch divided by 0.0254 meters per inch converts meters to
                        // units. For example, a 0.006 m vial becomes about 22.68 units across.
                        item.Width = vialDiameter * 96.0 / 0.0254; // points are necessary, not meters.
                        item.Height = vialDiameter * 96.0 / 0.0254;
                        item.SetValue(Canvas.LeftProperty, vialCorner.X * 96.0 / 0.0254);
                        item.SetValue(Canvas.TopProperty, vialCorner.Y * 96.0 / 0.0254);
                        this.vialCanvas.Children.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Lazily yields only the RackVialItem children of the canvas and skips any other element.
        /// </summary>
        private IEnumerable<RackVialItem> RackVialItems
        {
            get
            {
                foreach (UIElement element in this.vialCanvas.Children)
                {
                    RackVialItem item = element as RackVialItem;
                    if (item != null)
                    {
                        yield return item;
                    }
                }
            }
        }

        internal void ClearSelection()
        {
            foreach (RackVialItem vItem in this.RackVialItems)
            {
                vItem.IsSelected = false;
            }
        }
        private void GetVialsAt(ICollection<RackVialItem> hitTargets, HitTestParameters parameters)
        {
            // Collects items as the filter callback reaches them, skipping each item's children so
            // inner visuals are not tested separately.
            HitTestFilterCallback hitTestFilter = potentialTarget =>
            {
                RackVialItem targetElement = potentialTarget as RackVialItem;
                if (targetElement != null)
                {
                    hitTargets.Add(targetElement);
                    return HitTestFilterBehavior.ContinueSkipChildren;
                }
                return HitTestFilterBehavior.Continue;
            };
            // The result callback returns Stop, ending the walk at the first visual that reports a
            // hit.
            VisualTreeHelper.HitTest(this.vialCanvas, hitTestFilter, new HitTestResultCallback(o => HitTestResultBehavior.Stop), parameters);
        }
        private void UpdateVialInternal(RackVialItem target, ICollection<RackVialItem> hitTargets, Boolean preview, Boolean unselect)
        {
            if (preview)
            {
                // In preview mode, a vial is marked only if it is hit and would change. When
                // selecting that means it is unselected now; when unselecting it means it is
                // selected now.
                target.IsPreview = ((unselect)?target.IsSelected:!target.IsSelected) && hitTargets.Contains(target);
                return;
            }

            if (!unselect)
            {
                // Selecting adds hit vials to the existing selection, and unselecting removes
                // them. Both clear the preview flag.
                target.IsSelected = target.IsSelected || hitTargets.Contains(target);
                target.IsPreview = false;
            }
            else
            {
                target.IsSelected = target.IsSelected && !hitTargets.Contains(target);
                target.IsPreview = false;
            }
        }

        internal Boolean UpdateVial(Point selectionPoint, Boolean preview, Boolean unselect)
        {
            List<RackVialItem> hitTargets = new List<RackVialItem>();
            this.GetVialsAt(hitTargets, new PointHitTestParameters(selectionPoint));

            RackVialItem selectedVial = hitTargets.FirstOrDefault();
            //Unselect when selected vial is touched
            if (null != selectedVial)
            {
                // Touching a vial that is already selected forces unselect, so a click toggles
                // that vial.
                if (selectedVial.IsSelected){
                    unselect = true;
                }

                this.UpdateVialInternal(selectedVial, hitTargets, preview, unselect);   
                // Returns whether any vial was under the point. Only the first collected vial is
                // changed.
                return true;
            }

            return false;
        }

        internal void UpdateVials(Rect rect, Boolean preview, Boolean unselect)
        {
            // A HashSet keeps the per-vial Contains checks below cheap.
            HashSet<RackVialItem> hitTargets = new HashSet<RackVialItem>();
            this.GetVialsAt(hitTargets, new GeometryHitTestParameters(new RectangleGeometry(rect)));

            foreach (RackVialItem position in this.RackVialItems)
            {
                // Every vial is visited, not just the hit ones. Vials outside the rectangle lose
                // their preview flag and keep their selection.
                this.UpdateVialInternal(position, hitTargets, preview, unselect);
            }
        }

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            this.UpdateMatrix();
        }

        private static void HandleGridChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            WellplateControl control = d as WellplateControl;
            if (control != null)
            {
                control.UpdateMatrix();
            }
        }

        private void HandleMouseEnterLeave(object sender, MouseEventArgs e)
        {
            // One handler serves both MouseEnter and MouseLeave by checking IsMouseOver.
            if (this.IsMouseOver)
            {
                this.Cursor = Cursors.Cross;
            }
            else
            {
                this.Cursor = Cursors.Arrow;
            }
        }
    }
}
