/*
 * Code-behind for a selector valve drive drawing: a ring of ports plus a rotating ellipse that
 * marks the drive's angle. Changing NumberOfPorts, OffsetPort1 or PortCountDirection rebuilds the
 * ports through CalculatePorts, with a port angle of CircleDegree divided by the port count. A
 * ValveDrivePosition change moves the ellipse straight to an angle, while a CurrentPort change
 * animates it along an arc to the matching port through StartStoryboard. CurrentAngle and
 * CurrentPoint carry the ellipse's state between these paths, and UpdateSize redraws everything
 * from the current dimensions.
 */
using System;
using System.Linq;
using System.Monads;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.WPF
{
    /// <summary>
    /// Interaction logic for SelectorValveDriveUserControl.xaml
    /// </summary>
    public partial class SelectorValveDriveUserControl
    {
        /// <summary>
        /// Every property-change callback below catches its exceptions and logs them here, so a bad
        /// value never escapes the change notification.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetLogger(typeof(SelectorValveDriveUserControl).FullName);

        /// <summary>
        /// A change rebuilds the ports, and the new offset is passed as both offset arguments of
        /// CalculatePorts.
        /// </summary>
        public static readonly DependencyProperty OffsetPort1Property =
            DependencyProperty.Register(
                "OffsetPort1",
                typeof(double),
                typeof(SelectorValveDriveUserControl),
                new PropertyMetadata(PropertyOffsetPort1ChangedCallback));

        /// <summary>
        /// Changing this flag rebuilds the ports, counting in the new direction.
        /// </summary>
        public static readonly DependencyProperty PortCountDirectionProperty =
            DependencyProperty.Register(
                "PortCountDirection",
                typeof(bool),
                typeof(SelectorValveDriveUserControl),
                new PropertyMetadata(PropertyPortCountDirectionChangedCallback));

        /// <summary>
        /// No default is given, so the value starts at 0 and the callback first runs when a
        /// non-zero count is set.
        /// </summary>
        public static readonly DependencyProperty NumberOfPortsProperty =
            DependencyProperty.Register(
                "NumberOfPorts",
                typeof(int),
                typeof(SelectorValveDriveUserControl),
                new PropertyMetadata(PropertyChangedNumberOfPortsCallback));

        /// <summary>
        /// A change jumps the ellipse to the new angle without animation.
        /// </summary>
        internal static readonly DependencyProperty ValveDrivePositionProperty = DependencyProperty.Register(
            "ValveDrivePosition",
            typeof(double),
            typeof(SelectorValveDriveUserControl),
            new PropertyMetadata(PropertyValveDrivePositionChangedCallback));

        /// <summary>
        /// A change animates the ellipse to the port with that number, if one exists.
        /// </summary>
        internal static readonly DependencyProperty CurrentPortProperty = DependencyProperty.Register(
            "CurrentPort",
            typeof(int),
            typeof(SelectorValveDriveUserControl),
            new PropertyMetadata(PropertyCurrentPortChangedCallback));

        public static readonly DependencyProperty SelectedPortProperty = DependencyProperty.Register(
            "SelectedPort",
            typeof(int),
            typeof(SelectorValveDriveUserControl),
            new PropertyMetadata(PropertyChangedTestPortCallback));

        /// <summary>
        /// Copies the selection into PortStatus. By the time WPF runs this callback, SelectedPort
        /// already returns the new value.
        /// </summary>
        private static void PropertyChangedTestPortCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var valveDriveControl = dependencyObject as SelectorValveDriveUserControl;
            if (valveDriveControl == null)
            {
                return;
            }

            try
            {
                valveDriveControl.PortStatus = valveDriveControl.SelectedPort;
            }
            catch (Exception ex)
            {
                Logger.ErrorException("Error while handling current port change.", ex);
                return;
            }
        }

        public int CurrentPort
        {
            get { return (int)this.GetValue(CurrentPortProperty); }
            set { this.SetValue(CurrentPortProperty, value); }
        }

        public int SelectedPort
        {
            get { return (int)this.GetValue(SelectedPortProperty); }
            set { this.SetValue(SelectedPortProperty, value); }
        }

        public bool PortCountDirection
        {
            get { return (bool)this.GetValue(PortCountDirectionProperty); }
            set { this.SetValue(PortCountDirectionProperty, value); }
        }

        public double OffsetPort1
        {
            get { return (double)this.GetValue(OffsetPort1Property); }
            set { this.SetValue(OffsetPort1Property, value); }
        }

        public int NumberOfPorts
        {
            get { return (int)this.GetValue(NumberOfPortsProperty); }
            set { this.SetValue(NumberOfPortsProperty, value); }
        }

        public double ValveDrivePosition
        {
            get { return (double)this.GetValue(ValveDrivePositionProperty); }
            set { this.SetValue(ValveDrivePositionProperty, value); }
        }

        /// <summary>
        /// ItemsSource is bound to Ports before any port property is set. The ellipse starts at
        /// angle 0, at the point CalculatePoint returns for 0.
        /// </summary>
        public SelectorValveDriveUserControl()
        {
            this.InitializeComponent();

            this.ItemsControlPorts.ItemsSource = this.Ports;

            this.CurrentPoint = this.CalculatePoint(0);
            this.CurrentAngle = 0;
            
            Canvas.SetTop(this.RotatingEllipse, this.CurrentPoint.Y);
            Canvas.SetLeft(this.RotatingEllipse, this.CurrentPoint.X);
        }

        /// <summary>
        /// Finds the first port whose PortNumber equals the new value. If none matches, for example
        /// before NumberOfPorts has built the list, nothing moves.
        /// </summary>
        private static void PropertyCurrentPortChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var valveDriveControl = dependencyObject as SelectorValveDriveUserControl;
            if (valveDriveControl == null)
            {
                return;
            }

            try
            {
                var portNumber = Convert.ToInt32(dependencyPropertyChangedEventArgs.NewValue);
                var port = valveDriveControl.Ports.FirstOrDefault(z => z.PortNumber == portNumber);

                if (port.IsNotNull())
                {
                    // EndPoint must be set before StartStoryboard, because the arc built there
                    // ends at EndPoint and the control then adopts it as CurrentPoint.
                    valveDriveControl.EndPoint = new Point(port.Point.X, port.Point.Y);
                    valveDriveControl.StartStoryboard(port.Angle);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException("Error while handling current port change.", e);
                return;
            }
        }
        
        private static void PropertyChangedNumberOfPortsCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var valveDriveControl = dependencyObject as SelectorValveDriveUserControl;
            if (valveDriveControl == null)
            {
                return;
            }

            try
            { 
                var numberOfPorts = (int)dependencyPropertyChangedEventArgs.NewValue;
                // The quotient is rounded to two decimal places, so for example 51.428... becomes
                // 51.43; the same rounding is used in every rebuild path.
                var portAngle = System.Math.Round((CircleDegree / numberOfPorts), 2);

                // PortRadius is fixed at 20.0 before CalculatePorts runs.
                valveDriveControl.PortRadius = 20.0;
                valveDriveControl.CalculatePorts(
                    numberOfPorts, 
                    valveDriveControl.OffsetPort1, 
                    valveDriveControl.PortCountDirection, 
                    portAngle,
                    valveDriveControl.OffsetPort1,
                    true);

                // PortList is pointed at the rebuilt Ports so that InitializeCurrentPort, which
                // scans PortList, compares the position against the new port angles.
                valveDriveControl.PortList = valveDriveControl.Ports;
                valveDriveControl.ValveDriveRadius = 200.0;
                valveDriveControl.Origin = valveDriveControl.OriginPoint;
                // Only this callback and the position callback re-derive PortStatus; the offset
                // and direction callbacks leave it unchanged.
                valveDriveControl.InitializeCurrentPort();
                
                // Reassigned so the ItemsControl lists the current Ports collection.
                valveDriveControl.ItemsControlPorts.ItemsSource = valveDriveControl.Ports;
            }
            catch (Exception e)
            {
                Logger.ErrorException("Error while handling number of ports change.", e);
                return;
            }
        }

        /// <summary>
        /// The cast of NewValue happens inside the try, before the type check on the sender, so any
        /// failure is logged rather than thrown.
        /// </summary>
        private static void PropertyValveDrivePositionChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            try
            {
                var valveDrivePosition = (double)dependencyPropertyChangedEventArgs.NewValue;

                // A negative angle is wrapped once by adding CircleDegree, so -90 becomes
                // CircleDegree - 90; this assumes the value is no lower than -CircleDegree.
                if (valveDrivePosition < 0)
                {
                    valveDrivePosition = CircleDegree + valveDrivePosition;
                }

                var valveDrive = dependencyObject as SelectorValveDriveUserControl;
                if (valveDrive != null)
                {
                    var newPoint = valveDrive.CalculatePoint(valveDrivePosition);

                    // Position and angle are set directly with no animation, so a later
                    // StartStoryboard starts its arc from this point.
                    valveDrive.CurrentPoint = newPoint;
                    valveDrive.CurrentAngle = valveDrivePosition;
                    valveDrive.InitializeCurrentPort();

                    Canvas.SetTop(valveDrive.RotatingEllipse, valveDrive.CurrentPoint.Y);
                    Canvas.SetLeft(valveDrive.RotatingEllipse, valveDrive.CurrentPoint.X);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException("Error while handling valve drive position change.", e);
                return;
            }
        }

        /// <summary>
        /// Rebuilds the ports with the new offset and the current count and direction. Unlike the
        /// NumberOfPorts callback, it neither re-derives PortStatus nor reassigns ItemsSource.
        /// </summary>
        private static void PropertyOffsetPort1ChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var valveDriveControl = dependencyObject as SelectorValveDriveUserControl;
            if (valveDriveControl == null)
            {
                return;
            }

            try
            {
                var offsetPort1 = (double)dependencyPropertyChangedEventArgs.NewValue;
                var portAngle = System.Math.Round((CircleDegree / valveDriveControl.NumberOfPorts), 2);

                valveDriveControl.PortRadius = 20.0;
                valveDriveControl.CalculatePorts(
                    valveDriveControl.NumberOfPorts,
                    offsetPort1, 
                    valveDriveControl.PortCountDirection, 
                    portAngle,
                    offsetPort1,
                    true);

                valveDriveControl.PortList = valveDriveControl.Ports;
                valveDriveControl.ValveDriveRadius = 200.0;
                valveDriveControl.Origin = valveDriveControl.OriginPoint;
            }
            catch (Exception e)
            {
                Logger.ErrorException("Error while handling offset port1 change.", e);
                return;
            }
        }

        /// <summary>
        /// Rebuilds the ports with the new direction and the current count and offset, in the same
        /// steps as the offset callback.
        /// </summary>
        private static void PropertyPortCountDirectionChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var valveDriveControl = dependencyObject as SelectorValveDriveUserControl;
            if (valveDriveControl == null)
            {
                return;
            }

            try
            {
                var portCountDirection = (bool)dependencyPropertyChangedEventArgs.NewValue;
                var portAngle = System.Math.Round((CircleDegree / valveDriveControl.NumberOfPorts), 2);

                valveDriveControl.PortRadius = 20.0;
                valveDriveControl.CalculatePorts(
                    valveDriveControl.NumberOfPorts,
                    valveDriveControl.OffsetPort1, 
                    portCountDirection, 
                    portAngle,
                    valveDriveControl.OffsetPort1,
                    true);

                valveDriveControl.PortList = valveDriveControl.Ports;
                valveDriveControl.ValveDriveRadius = 200.0;
                valveDriveControl.Origin = valveDriveControl.OriginPoint;
            }
            catch (Exception e)
            {
                Logger.ErrorException("Error while handling port count direction change.", e);
                return;
            }
        }

        /// <summary>
        /// The same LED rule as the portless drive control: blue while ShowLocation is set,
        /// otherwise off.
        /// </summary>
        public override void UpdateLEDStatus()
        {
            if (this.ShowLocation)
            {
                this.StatusLight.Content = Telbezo.Palplus.Integration.Controls.ValveDriveControl.Template.LEDColors.Blue;
            }
            else {
                this.StatusLight.Content = Telbezo.Palplus.Integration.Controls.ValveDriveControl.Template.LEDColors.Off;
            }
        }

        /// <summary>
        /// Redraws all geometry for the current size. CalculatePorts is passed false as its last
        /// argument here, where the property callbacks pass true.
        /// </summary>
        public override void UpdateSize()
        {
            this.Rectangle.Width = this.ValveDriveWidth;
            this.Rectangle.Height = this.ValveDriveHeight;

            this.OuterCircle.RadiusX = this.OuterRadius;
            this.OuterCircle.RadiusY = this.OuterRadius;
            this.OuterCircle.Center = this.OriginPoint;

            var portAngle = System.Math.Round((CircleDegree / this.NumberOfPorts), 2);

            this.CalculatePorts(
                this.NumberOfPorts, 
                this.OffsetPort1, 
                this.PortCountDirection, 
                portAngle,
                this.OffsetPort1,
                false);

            this.ItemsControlPorts.ItemsSource = this.Ports;
            
            Canvas.SetTop(this.LabelGrid, this.LabelPoint.Y);
            Canvas.SetLeft(this.LabelGrid, this.LabelPoint.X);

            this.ParentNameLabel.Width = this.ValveDriveWidth;
            
            Canvas.SetTop(this.StatusLight, this.StatusLightPoint.Y);
            Canvas.SetLeft(this.StatusLight, this.StatusLightPoint.X);

            // The ellipse is re-placed from CurrentAngle, so after a resize it stays at the same
            // angle on the new geometry without animating.
            this.CurrentPoint = this.CalculatePoint(this.CurrentAngle);
            
            Canvas.SetTop(this.RotatingEllipse, this.CurrentPoint.Y);
            Canvas.SetLeft(this.RotatingEllipse, this.CurrentPoint.X);
        }

        /// <summary>
        /// Sets PortStatus to the number of any port whose Angle lies within 1 of
        /// ValveDrivePosition, skipping port numbers 0 and 99; for example, position 59.5 matches a
        /// port at 60. If several ports match, the last in list order wins; if none match,
        /// PortStatus keeps its earlier value.
        /// </summary>
        private void InitializeCurrentPort()
        {
            if (this.PortList.IsNotNull() && this.PortList.Any())
            {
                foreach (var port in this.PortList)
                {
                    if (port.IsNotNull() && 
                        (port.PortNumber != 0) &&
                        (port.PortNumber != 99))
                    {
                        if (System.Math.Abs(this.ValveDrivePosition - port.Angle) < 1.0)
                        {
                            this.PortStatus = port.PortNumber;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Animates the ellipse along an arc from CurrentPoint to EndPoint, then takes angle and
        /// EndPoint as the new current state. A target angle of zero or below is raised by
        /// CircleDegree, so 0 is treated as CircleDegree.
        /// </summary>
        internal void StartStoryboard(double angle)
        {
            if (angle <= 0)
            {
                angle += CircleDegree;
            }

            var rotatingStoryboard = this.FindResource("RotatingStoryboard") as Storyboard;

            if (rotatingStoryboard.IsNull())
            {
                return;
            }

            // The storyboard needs at least two children, and both of the first two must be
            // DoubleAnimationUsingPath; otherwise the method returns without moving anything.
            if (rotatingStoryboard.Children.Count < 2)
            {
                return;
            }

            var rotatingAnimation1 = rotatingStoryboard.Children[0] as DoubleAnimationUsingPath;
            var rotatingAnimation2 = rotatingStoryboard.Children[1] as DoubleAnimationUsingPath;
            
            if (rotatingAnimation1.IsNull() ||
                rotatingAnimation2.IsNull())
            {
                return;
            }

            var pathGeometry = new PathGeometry();
            var pathFigure = new PathFigure {StartPoint = this.CurrentPoint};

            // Clockwise by default, switched to counterclockwise when that is the shorter way. For
            // example, current 30 and target 10 give a difference of 20, under 180, so the sweep
            // is counterclockwise.
            var sweepDirection = SweepDirection.Clockwise;

            if ((this.CurrentAngle > angle) && (System.Math.Abs(this.CurrentAngle - angle) < 180))
            {
                sweepDirection = SweepDirection.Counterclockwise;
            }

            // This case covers wrapping past zero: current 10 and target CircleDegree - 10 give
            // CircleDegree - target + current = 20, under 180, so the sweep is counterclockwise.
            if ((this.CurrentAngle < angle) && (System.Math.Abs(CircleDegree - angle + this.CurrentAngle) < 180))
            {
                sweepDirection = SweepDirection.Counterclockwise;
            }

            // The arc has a fixed 160 by 160 radius, no rotation, isLargeArc false and is not
            // stroked, so it takes the smaller of the two arcs between the points in the chosen
            // direction.
            pathFigure.Segments.Add(
                new ArcSegment(
                    this.EndPoint,
                    new Size(160.0, 160.0),
                    0.0,
                    false,
                    sweepDirection,
                    false));

            pathGeometry.Figures.Add(pathFigure);
            // Both animations share one path geometry, so they follow the same arc.
            rotatingAnimation1.PathGeometry = pathGeometry;
            rotatingAnimation2.PathGeometry = pathGeometry;

            // The path is assigned before this check, so a request for the current angle leaves
            // the storyboard unstarted and leaves CurrentAngle and CurrentPoint unchanged.
            var angleDifference = System.Math.Abs(this.CurrentAngle - angle);
            if (NearlyEqual(angleDifference, 0.0, Epsilon))
            {
                return;
            }

            // Differences over 180 are folded to the shorter way round; a difference of 300
            // becomes CircleDegree - 300.
            if (angleDifference > 180)
            {
                angleDifference = CircleDegree - angleDifference;
            }

            // The duration grows linearly with the folded angle, at SecondsPerDegree seconds per
            // degree, and both animations get the same duration.
            rotatingAnimation2.Duration = rotatingAnimation1.Duration = new Duration(TimeSpan.FromSeconds(SecondsPerDegree * angleDifference));
            
            rotatingStoryboard.Begin();

            // State is updated right after Begin, while the animation may still be running, so a
            // later call starts its arc from this target.
            this.CurrentAngle = angle;
            this.CurrentPoint = this.EndPoint;
        }
    }
}
