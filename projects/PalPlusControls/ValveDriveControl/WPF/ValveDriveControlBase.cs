using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.WPF
{
    /// <summary>
    /// Represents base class for valve drive control.
    /// </summary>
    public class ValveDriveControlBase : UserControl
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetLogger(typeof(SelectorValveDriveUserControl).FullName);

        /// <summary>
        /// The show location property.
        /// </summary>
        internal static readonly DependencyProperty ShowLocationProperty = DependencyProperty.Register("ShowLocation", typeof(bool), typeof(ValveDriveControlBase), new PropertyMetadata(PropertyShowLocationChangedCallback));

        /// <summary>
        /// The valve drive height property.
        /// </summary>
        public static readonly DependencyProperty ValveDriveHeightProperty = DependencyProperty.Register("ValveDriveHeight", typeof(double), typeof(ValveDriveControlBase), new PropertyMetadata(PropertyValveSizeChangedCallback));

        /// <summary>
        /// The valve drive width property.
        /// </summary>
        public static readonly DependencyProperty ValveDriveWidthProperty = DependencyProperty.Register("ValveDriveWidth", typeof(double), typeof(ValveDriveControlBase), new PropertyMetadata(PropertyValveSizeChangedCallback));

        /// <summary>
        /// The port radius value.
        /// </summary>
        protected const double PortRadiusValue = 20;

        /// <summary>
        /// The outer radius value.
        /// </summary>
        protected const double OuterRadiusValue = 200;

        /// <summary>
        /// The inner radius value.
        /// </summary>
        protected const double InnerRadiusValue = 120;

        /// <summary>
        /// The radius.
        /// </summary>
        protected const double Radius = 160;

        /// <summary>
        /// The bottom distance.
        /// </summary>
        protected const double BottomDistance = 200;

        /// <summary>
        /// The current angle.
        /// </summary>
        private double currentAngle;

        /// <summary>
        /// The status light offset x.
        /// </summary>
        private int statusLightOffsetX = 70;

        /// <summary>
        /// The status light offset y.
        /// </summary>
        private int statusLightOffsetY = 70;

        /// <summary>
        /// The seconds per degree.
        /// </summary>
        protected const double SecondsPerDegree = 25d / 22500d;

        /// <summary>
        /// The circle degree.
        /// </summary>
        internal const double CircleDegree = 360;

        /// <summary>
        /// The half circle degree.
        /// </summary>
        internal const double HalfCircleDegree = 180;


        /// <summary>
        /// The end point.
        /// </summary>
        protected Point EndPoint;

        /// <summary>
        /// The epsilon.
        /// </summary>
        protected const double Epsilon = 0.000001;

        /// <summary>
        /// The great epsilon.
        /// </summary>
        protected const double GreatEpsilon = 1.0;

        /// <summary>
        /// The status light radius.
        /// </summary>
        internal const double StatusLightRadius = 14d;

        /// <summary>
        /// The port list property.
        /// </summary>
        /// <value>The port list property.</value>
        internal static readonly DependencyProperty PortListProperty =
            DependencyProperty.Register("PortList", typeof(IEnumerable<Port>), typeof(ValveDriveControlBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// The valve drive radius property.
        /// </summary>
        internal static readonly DependencyProperty ValveDriveRadiusProperty =
            DependencyProperty.Register("ValveDriveRadius", typeof(double), typeof(ValveDriveControlBase),
                new FrameworkPropertyMetadata(0d,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// The origin property.
        /// </summary>
        internal static readonly DependencyProperty OriginProperty =
            DependencyProperty.Register("Origin", typeof(Point), typeof(ValveDriveControlBase),
                new FrameworkPropertyMetadata(new Point(0, 0),
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// The port radius property.
        /// </summary>
        internal static readonly DependencyProperty PortRadiusProperty =
            DependencyProperty.Register("PortRadius", typeof(double), typeof(ValveDriveControlBase),
                new FrameworkPropertyMetadata(0d,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// The active grooves property.
        /// </summary>
        internal static readonly DependencyProperty ActiveGroovesProperty =
            DependencyProperty.Register("ActiveGrooves", typeof(IEnumerable<Groove>), typeof(ValveDriveControlBase),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// The standby grooves property.
        /// </summary>
        internal static readonly DependencyProperty StandbyGroovesProperty =
            DependencyProperty.Register("StandbyGrooves", typeof(IEnumerable<Groove>), typeof(ValveDriveControlBase),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// The status is active property.
        /// </summary>
        internal static readonly DependencyProperty StatusIsActiveProperty =
            DependencyProperty.Register("StatusIsActive", typeof(string), typeof(ValveDriveControlBase),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// The port status property.
        /// </summary>
        internal static readonly DependencyProperty PortStatusProperty =
            DependencyProperty.Register("PortStatus", typeof(int), typeof(ValveDriveControlBase),
                new FrameworkPropertyMetadata(0,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Initializes a new instance of the <see cref="ValveDriveControlBase" /> class.
        /// </summary>
        public ValveDriveControlBase()
        {
            // Starts at a full turn, 360 degrees, rather than 0. The value is stored as given and
            // never wrapped into a range.
            this.CurrentAngle = CircleDegree;
            this.Ports = new ObservableCollection<Port>();
        }


        /// <summary>
        /// Property show location changed callback.
        /// </summary>
        /// <param name="dependencyObject">The dependency object.</param>
        /// <param name="dependencyPropertyChangedEventArgs">The dependency property changed event args.</param>
        private static void PropertyShowLocationChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // Both callbacks are registered only on this class, but the cast guards against any
            // other DependencyObject reaching them.
            var control = dependencyObject as ValveDriveControlBase;
            if (control != null)
            {
                // Exceptions are caught here because they come from a property change raised by
                // WPF. They are logged so that a failing subclass update cannot escape into the
                // binding system.
                try
                {
                    control.UpdateLEDStatus();
                }
                catch (Exception exception)
                {
                    Logger.ErrorException("Error while handling show location change.", exception);
                }
            }
        }

        /// <summary>
        /// Properties the valve size changed callback.
        /// </summary>
        /// <param name="dependencyObject">The dependency object.</param>
        /// <param name="dependencyPropertyChangedEventArgs">The dependency property changed event args.</param>
        private static void PropertyValveSizeChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // Fires for a change of either ValveDriveHeight or ValveDriveWidth, so UpdateSize runs
            // once for each dimension that changes.
            var control = dependencyObject as ValveDriveControlBase;
            if (control != null)
            {
                try
                {
                    control.UpdateSize();
                }
                catch (Exception exception)
                {
                    Logger.ErrorException("Error while handling valve size change.", exception);
                }
            }
        }

        /// <summary>
        /// Gets or sets the current point.
        /// </summary>
        /// <value>The current point.</value>
        internal Point CurrentPoint { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [show location].
        /// </summary>
        /// <value><c>true</c> if [show location]; otherwise, <c>false</c>.</value>
        public bool ShowLocation
        {
            get { return (bool)GetValue(ShowLocationProperty); }
            set { SetValue(ShowLocationProperty, value); }
        }

        /// <summary>
        /// Gets or sets the height of the valve drive.
        /// </summary>
        /// <value>The height of the valve drive.</value>
        public double ValveDriveHeight
        {
            get { return (double)GetValue(ValveDriveHeightProperty); }
            set { SetValue(ValveDriveHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the width of the valve drive.
        /// </summary>
        /// <value>The width of the valve drive.</value>
        public double ValveDriveWidth
        {
            get { return (double)GetValue(ValveDriveWidthProperty); }
            set { SetValue(ValveDriveWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the port list.
        /// </summary>
        /// <value>The port list.</value>
        public IEnumerable<Port> PortList
        {
            get { return (IEnumerable<Port>)GetValue(PortListProperty); }
            set { SetValue(PortListProperty, value); }
        }

        /// <summary>
        /// Gets or sets the valve drive radius.
        /// </summary>
        /// <value>The valve drive radius.</value>
        public double ValveDriveRadius
        {
            get { return (double)GetValue(ValveDriveRadiusProperty); }
            set { SetValue(ValveDriveRadiusProperty, value); }
        }

        /// <summary>
        /// Gets or sets the origin.
        /// </summary>
        /// <value>The origin.</value>
        public Point Origin
        {
            get { return (Point)GetValue(OriginProperty); }
            set { SetValue(OriginProperty, value); }
        }

        /// <summary>
        /// Gets or sets the active grooves.
        /// </summary>
        /// <value>The active grooves.</value>
        public IEnumerable<Groove> ActiveGrooves
        {
            get { return (IEnumerable<Groove>)GetValue(ActiveGroovesProperty); }
            set { SetValue(ActiveGroovesProperty, value); }
        }

        /// <summary>
        /// Gets or sets the standby grooves.
        /// </summary>
        /// <value>The standby grooves.</value>
        public IEnumerable<Groove> StandbyGrooves
        {
            get { return (IEnumerable<Groove>)GetValue(StandbyGroovesProperty); }
            set { SetValue(StandbyGroovesProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [status is active]. This is used when port of the selector valve is changed, 
        /// but the valve is still moving to the new position.
        /// </summary>
        /// <value><c>true</c> if [status is active]; otherwise, <c>false</c>.</value>
        public string StatusIsActive
        {
            get { return (string)GetValue(StatusIsActiveProperty); }
            set { SetValue(StatusIsActiveProperty, value); }
        }

        /// <summary>
        /// Gets or sets the port status.
        /// </summary>
        /// <value>The port status.</value>
        public int PortStatus
        {
            get { return (int)GetValue(PortStatusProperty); }
            set { SetValue(PortStatusProperty, value); }
        }

        /// <summary>
        /// Gets or sets the port radius.
        /// </summary>
        /// <value>The port radius.</value>
        public double PortRadius
        {
            get { return (double)GetValue(PortRadiusProperty); }
            set { SetValue(PortRadiusProperty, value); }
        }

        /// <summary>
        /// Calculates the point.
        /// </summary>
        /// <param name="angle">The angle.</param>
        /// <returns>Point.</returns>
        protected Point CalculatePoint(double angle)
        {
            // Degrees-to-radians factor, pi / 180.
            double radiansPerDegree = Math.PI / HalfCircleDegree;
            // Subtracting 90 puts angle 0 at the top of the circle. Because screen Y grows
            // downward, a growing angle then moves clockwise. Example: angle 90 gives radians 0,
            // so the point lies Radius to the right of the origin.
            double angleInRadians = radiansPerDegree * ((angle) - 90);
            double x = (OriginPoint.X + Radius * Math.Cos(angleInRadians));
            double y = (OriginPoint.Y + Radius * Math.Sin(angleInRadians));

            // Returns the top-left corner of the port's bounding box rather than its centre,
            // offset by the fixed PortRadiusValue of 20. The box is 40 wide, matching
            // PortDiameter.
            return new Point(x - PortRadiusValue, y - PortRadiusValue);
        }

        /// <summary>
        /// Calculates the ports.
        /// </summary>
        /// <param name="numberOfPorts">The number of ports.</param>
        /// <param name="offsetAngle">The offset angle.</param>
        /// <param name="isClockwise">if set to <c>true</c> [is clockwise].</param>
        /// <param name="anglePerPort">The angle per port.</param>
        /// <param name="startAngleUsuallyStandbyPort">The start angle usually standby port.</param>
        /// <param name="isSelectorValveDrive">if set to <c>true</c> [is selector valve drive].</param>
        protected void CalculatePorts(int numberOfPorts, double offsetAngle, bool isClockwise, double anglePerPort, double startAngleUsuallyStandbyPort, bool isSelectorValveDrive = false)
        {
            // Ports are placed from the start angle, stepping by anglePerPort in the counting
            // direction. Example: 6 ports, start 0, 60 per port, clockwise gives angles 0, 60,
            // 120, 180, 240, 300.
            double angle = startAngleUsuallyStandbyPort;
            int portNumber = 1;

            // The collection is rebuilt from scratch on each call, so bound views see a Clear
            // followed by one Add per port.
            Ports.Clear();

            for (int index = 1; index <= numberOfPorts; index++)
            {
                Port port = new Port(CalculatePoint(angle), portNumber, angle);

                if (isClockwise)
                {
                    // Renumbering applies only when the start angle is non-zero and smaller than
                    // one port step. In that case port numbers shift down by one when clockwise
                    // and up by one when counter-clockwise, wrapping around at the ends.
                    if (startAngleUsuallyStandbyPort - anglePerPort < 0 && Math.Abs(startAngleUsuallyStandbyPort) > Epsilon)
                    {
                        if (portNumber == 1)
                        {
                            port = new Port(CalculatePoint(angle), numberOfPorts, angle);
                        }
                        else
                        {
                            port = new Port(CalculatePoint(angle), portNumber - 1, angle);
                        }
                    }
                }
                else
                {
                    if (startAngleUsuallyStandbyPort - anglePerPort < 0 && Math.Abs(startAngleUsuallyStandbyPort) > Epsilon)
                    {
                        if (portNumber == numberOfPorts)
                        {
                            port = new Port(CalculatePoint(angle), 1, angle);
                        }
                        else
                        {
                            port = new Port(CalculatePoint(angle), portNumber + 1, angle);
                        }
                    }
                }

                portNumber++;
                if (isClockwise)
                {
                    angle += anglePerPort;
                }
                else
                {
                    angle -= anglePerPort;
                }

                Ports.Add(port);
            }

            // The selector layout adds two extra entries after the real ports: number 0 at the
            // centre and number 99 on the circle. Code that counts Ports or looks up by number
            // must allow for them.
            if (isSelectorValveDrive)
            {
                //Add Dummy port in the middle
                var dummyOriginPort = new Port(new Point(OriginPoint.X - PortRadius, OriginPoint.Y - PortRadius), 0, 0);
                Ports.Add(dummyOriginPort);

                //Port that lies in the middle of port 1 and 2. This is to show the position of port 1 as being passive
                Port port1 = Ports.FirstOrDefault(x => x.PortNumber == 1);
                Port port2 = Ports.FirstOrDefault(x => x.PortNumber == 2);
                if (port1 != null && port2 != null)
                {
                    double angle1 = port1.Angle;
                    double angle2 = port2.Angle;
                    // The angle midway between the two ports along the shorter arc. Example: port 1
                    // at 0 and port 2 at 60 give 30.
                    double angleDelta = angle2 - angle1;
                    angleDelta -= CircleDegree * Math.Round(angleDelta / CircleDegree);
                    double angleOfPort1Half = angle1 + angleDelta / 2;

                    var dummy1Port = new Port(CalculatePoint(angleOfPort1Half), 99, angleOfPort1Half);
                    Ports.Add(dummy1Port);
                }
            }
        }

        /// <summary>
        /// Nearlies the equal.
        /// </summary>
        /// <param name="a">a.</param>
        /// <param name="b">The b.</param>
        /// <param name="epsilon">The epsilon.</param>
        /// <returns><c>true</c> if equal, <c>false</c> otherwise.</returns>
        public static bool NearlyEqual(double a, double b, double epsilon)
        {
            double absA = Math.Abs(a);
            double absB = Math.Abs(b);
            double diff = Math.Abs(a - b);

            // The product is zero when either input is zero. In that case relative error is
            // undefined, so the test falls back to an absolute bound of epsilon squared. Example:
            // epsilon 0.001 gives a bound of 0.000001.
            if (a * b == 0)
            {
                // a or b or both are zero; relative error is not meaningful here
                return diff < (epsilon * epsilon);
            }

            // use relative error
            return diff / (absA + absB) < epsilon;
        }

        /// <summary>
        /// Gets the port diameter.
        /// </summary>
        /// <value>The port diameter.</value>
        public double PortDiameter
        {
            get { return 40; }
        }

        /// <summary>
        /// Gets the outer radius.
        /// </summary>
        /// <value>The outer radius.</value>
        public double OuterRadius
        {
            get { return OuterRadiusValue; }
        }

        /// <summary>
        /// Gets the inner radius.
        /// </summary>
        /// <value>The inner radius.</value>
        public double InnerRadius
        {
            get { return InnerRadiusValue; }
        }

        /// <summary>
        /// Gets the origin point.
        /// </summary>
        /// <value>The origin point.</value>
        public Point OriginPoint
        {
            // The centre is horizontally central and sits OuterRadiusValue plus BottomDistance
            // (400 in total) above the bottom edge. Example: height 1000 gives Y = 600. A height
            // under 400 puts the centre above the top edge.
            get { return new Point(ValveDriveWidth / 2.0, ValveDriveHeight - OuterRadiusValue - BottomDistance); }
        }

        /// <summary>
        /// Gets the label point.
        /// </summary>
        /// <value>The label point.</value>
        public Point LabelPoint
        {
            // Top-left of the square bounding the outer circle.
            get { return new Point(this.OriginPoint.X - OuterRadiusValue, this.OriginPoint.Y - OuterRadiusValue); }
        }

        /// <summary>
        /// Gets the status light point.
        /// </summary>
        /// <value>The status light point.</value>
        public Point StatusLightPoint
        {
            // Sits a further 70 left and 70 up from LabelPoint.
            get { return new Point(this.LabelPoint.X - this.statusLightOffsetX, this.LabelPoint.Y - this.statusLightOffsetY); }
        }

        /// <summary>
        /// Gets the diameter of the status light.
        /// </summary>
        /// <value>The diameter of the status light.</value>
        public double StatusLightDiameter
        {
            // 28.
            get { return StatusLightRadius * 2d; }
        }

        /// <summary>
        /// Gets or sets the ports.
        /// </summary>
        /// <value>The ports.</value>
        internal ObservableCollection<Port> Ports { get; private set; }

        /// <summary>
        /// Gets the outer diameter.
        /// </summary>
        /// <value>The outer diameter.</value>
        public double OuterDiameter
        {
            get { return OuterRadiusValue * 2; }
        }

        /// <summary>
        /// Gets or sets the current angle.
        /// </summary>
        /// <value>The current angle.</value>
        public double CurrentAngle
        {
            get { return currentAngle; }
            set { currentAngle = value; }
        }

        /// <summary>
        /// Updates the LED status.
        /// </summary>
        public virtual void UpdateLEDStatus()
        {
        }

        /// <summary>
        /// Updates the size.
        /// </summary>
        public virtual void UpdateSize()
        {
        }
    }
}
