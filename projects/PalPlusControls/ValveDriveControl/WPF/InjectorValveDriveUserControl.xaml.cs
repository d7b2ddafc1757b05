/*
 * Draws an injector valve drive as a WPF control: a ring of ports plus arc-shaped grooves that
 * join neighbouring ports in one of two pairings, with a status light. The two dependency
 * properties ActiveLoadPosition and StandbyInjectPosition set the port spacing. SetPorts checks
 * that spacing, asks the base class to lay out the ports, and
 * HandleActiveLoadAndStandbyPositionChange finds which port numbers belong to each position.
 * InitializeGroovePaths then rebuilds both groove sets and puts only one set on the canvas.
 * ValveDrivePosition and CurentPosition changes pick the current port and switch which set is
 * visible. The port numbers, path lists and groove collections are shared fields, so the drawing
 * methods must run after SetPorts has refreshed Ports.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using Telbezo.Palplus.Integration.Controls.ValveDriveControl.Template;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.WPF
{
    /// <summary>
    /// Interaction logic for InjectorValveDriveUserControl.xaml
    /// </summary>
    public partial class InjectorValveDriveUserControl : ValveDriveControlBase
    {
        #region Valve Drive Properties

        /// <summary>
        /// Half the drawn groove width: it offsets each arc end point in both axes and is half of
        /// the 38 stroke thickness used in CalculatePaths.
        /// </summary>
        public const double GrooveThickness = 19;
        private const string WarningToolTip = "Invalid Valve Type";
        private const int PathZIndex = 50;
        private readonly Brush specialGroovePath = Brushes.SlateGray;
        private readonly Brush groovePath = Brushes.DimGray;
        /// <summary>
        /// Groove shapes for the active-load state; they are removed from the canvas through this
        /// reference before the field is replaced, so it must keep pointing at the shapes currently
        /// shown.
        /// </summary>
        private IEnumerable<Path> activeLoadPaths = new List<Path>();
        private IEnumerable<Path> standbyPaths = new List<Path>();

        /// <summary>
        /// Number of the port matched to ActiveLoadPosition; 0 until a match is found, and
        /// InitializeGroovePaths draws nothing while it is 0.
        /// </summary>
        private int activePort;

        /// <summary>
        /// Filled by CalculatePaths and published as ActiveGrooves; the same instance is cleared
        /// and refilled each time, never replaced.
        /// </summary>
        private ObservableCollection<Model.Groove> activeLoadGrooves = new ObservableCollection<Model.Groove>();
        /// <summary>
        /// Set by SetPorts when the position spacing passes ValidCheck and cleared by
        /// HandleInvalidValveDriveType; UpdateLEDStatus shows green only while it is true.
        /// </summary>
        private bool isValid;
        private int numberOfPorts;

        /// <summary>
        /// Number of the port matched to StandbyInjectPosition; 0 means no port is known yet.
        /// </summary>
        private int standbyPort;
        private ObservableCollection<Model.Groove> standbyGrooves = new ObservableCollection<Model.Groove>();

        public static readonly DependencyProperty StandbyInjectPositionProperty = DependencyProperty.Register(
            "StandbyInjectPosition", typeof(double), typeof(InjectorValveDriveUserControl),
            new PropertyMetadata(PropertyChangeStandbyInjectPositionCallback));

        public static readonly DependencyProperty ActiveLoadPositionProperty = DependencyProperty.Register(
            "ActiveLoadPosition", typeof(double), typeof(InjectorValveDriveUserControl), new PropertyMetadata(
                PropertyChangedActiveLoadPositionCallback));

        /// <summary>
        /// Takes a name of a Driver.PalPlusValveDriveStatusType value as a string;
        /// PropertyChangedCurrentPositionCallback parses it to switch between the active-load and
        /// standby drawings.
        /// </summary>
        public static readonly DependencyProperty CurentPositionProperty = DependencyProperty.Register(
            "CurentPosition", typeof(string), typeof(InjectorValveDriveUserControl), new PropertyMetadata(
                PropertyChangedCurrentPositionCallback));

        internal static readonly DependencyProperty ValveDrivePositionProperty = DependencyProperty.Register(
            "ValveDrivePosition", typeof(double), typeof(InjectorValveDriveUserControl),
            new PropertyMetadata(PropertyValveDrivePositionChangedCallback));

        private static readonly Logger Logger = LogManager.GetLogger(typeof (InjectorValveDriveUserControl).FullName);

        public double StandbyInjectPosition
        {
            get { return (double) GetValue(StandbyInjectPositionProperty); }
            set { SetValue(StandbyInjectPositionProperty, value); }
        }

        public double ActiveLoadPosition
        {
            get { return (double) GetValue(ActiveLoadPositionProperty); }
            set { SetValue(ActiveLoadPositionProperty, value); }
        }

        public string CurentPosition
        {
            get { return (string) GetValue(CurentPositionProperty); }
            set { SetValue(CurentPositionProperty, value); }
        }

        public double ValveDrivePosition
        {
            get { return (double) GetValue(ValveDrivePositionProperty); }
            set { SetValue(ValveDrivePositionProperty, value); }
        }

        /// <summary>
        /// Port number at the drive's current angle, or 0 when the angle matches no port; it
        /// decides which groove set is drawn and whether the light is green.
        /// </summary>
        internal int CurrentPort { get; set; }

        #endregion

        #region Constructors

        public InjectorValveDriveUserControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Drive Drawing Handlers

        /// <summary>
        /// Runs on each ValveDrivePosition change: it stores the angle and point, rebuilds the
        /// ports and looks for a port whose angle equals the new angle. A match becomes CurrentPort
        /// and refreshes the light, while no match sets CurrentPort to 0. When Ports is empty,
        /// CurrentPort keeps its old value. The groove paths are then rebuilt for that port. Any
        /// exception is logged and not passed on, so a bad value leaves the drawing partly updated
        /// instead of failing the binding.
        /// </summary>
        private static void PropertyValveDrivePositionChangedCallback(
            DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            try
            {
                var newValue = (double) dependencyPropertyChangedEventArgs.NewValue;
                // ReSharper disable AssignNullToNotNullAttribute
                var injectorValveDrive = dependencyObject as InjectorValveDriveUserControl;
                // ReSharper restore AssignNullToNotNullAttribute

                if (injectorValveDrive != null)
                {
                    Point newPoint = injectorValveDrive.CalculatePoint(newValue);
                    injectorValveDrive.ValveDrivePosition = newValue;
                    injectorValveDrive.CurrentPoint = newPoint;
                    injectorValveDrive.CurrentAngle = newValue;
                    SetPorts(injectorValveDrive);

                    if (injectorValveDrive.Ports.Any())
                    {
                        // ReSharper disable PossibleNullReferenceException
                        Model.Port activeLoadPort =
                            injectorValveDrive.Ports.FirstOrDefault(
                                x => NearlyEqual(x.Angle, injectorValveDrive.CurrentAngle, ValveDriveControlBase.Epsilon));
                        // ReSharper restore PossibleNullReferenceException

                        if (activeLoadPort != null)
                        {
                            injectorValveDrive.CurrentPort = activeLoadPort.PortNumber;
                            injectorValveDrive.UpdateLEDStatus();
                        }
                        else
                        {
                            injectorValveDrive.CurrentPort = 0;
                        }
                    }

                    // Rebuilding here recreates both groove sets; InitializeGroovePaths can still
                    // pick a set by closeness of ValveDrivePosition when CurrentPort is 0.
                    injectorValveDrive.InitializeGroovePaths(injectorValveDrive.CurrentPort);
                    injectorValveDrive.ActiveGrooves = injectorValveDrive.activeLoadGrooves;
                    injectorValveDrive.StandbyGrooves = injectorValveDrive.standbyGrooves;
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException("Error while handling valve drive position change.", exception);
            }
        }

        /// <summary>
        /// A new standby position equal to the active load position within Epsilon is ignored.
        /// Equal positions give a spacing of zero, which ValidCheck would reject and so clear the
        /// ports.
        /// </summary>
        private static void PropertyChangeStandbyInjectPositionCallback(
            DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var injectorValveDrive = dependencyObject as InjectorValveDriveUserControl;

            if (injectorValveDrive == null)
            {
                return;
            }

            try
            {
                var newValue = (double) dependencyPropertyChangedEventArgs.NewValue;
                if (NearlyEqual(injectorValveDrive.ActiveLoadPosition, newValue, ValveDriveControlBase.Epsilon))
                {
                    return;
                }

                HandleActiveLoadAndStandbyPositionChange(injectorValveDrive);
            }
            catch (Exception exception)
            {
                Logger.ErrorException("Error while handling standby inject position change.", exception);
            }
        }

        /// <summary>
        /// Same handling as the standby callback, but compares the new active load position with
        /// StandbyInjectPosition and then republishes the groove collections.
        /// </summary>
        private static void PropertyChangedActiveLoadPositionCallback(
            DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var injectorValveDrive = dependencyObject as InjectorValveDriveUserControl;

            if (injectorValveDrive == null)
            {
                return;
            }

            try
            {
                var newValue = (double) dependencyPropertyChangedEventArgs.NewValue;
                if (NearlyEqual(injectorValveDrive.StandbyInjectPosition, newValue, ValveDriveControlBase.Epsilon))
                {
                    return;
                }

                HandleActiveLoadAndStandbyPositionChange(injectorValveDrive);
                injectorValveDrive.ActiveGrooves = injectorValveDrive.activeLoadGrooves;
                injectorValveDrive.StandbyGrooves = injectorValveDrive.standbyGrooves;
            }
            catch (Exception exception)
            {
                Logger.ErrorException("Error while handling active load position change.", exception);
            }
        }

        /// <summary>
        /// Switches between the two drawn states from a status name. A null or unknown name throws
        /// inside the try and is only logged. A status other than ActiveLoad or Standby leaves
        /// CurrentPort and StatusIsActive as they were, but the paths are still redrawn.
        /// </summary>
        private static void PropertyChangedCurrentPositionCallback(
            DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var injectorValveDrive = dependencyObject as InjectorValveDriveUserControl;

            if (injectorValveDrive == null)
            {
                return;
            }

            try
            {
                var newValue = (string) dependencyPropertyChangedEventArgs.NewValue;

                // ReSharper disable AssignNullToNotNullAttribute
                switch (
                    (Driver.PalPlusValveDriveStatusType)
                        Enum.Parse(typeof(Driver.PalPlusValveDriveStatusType),
                                   newValue.ToString(CultureInfo.InvariantCulture)))
                // ReSharper restore AssignNullToNotNullAttribute
                {
                    case Driver.PalPlusValveDriveStatusType.ActiveLoad:
                        injectorValveDrive.CurrentPort = injectorValveDrive.activePort;
                        injectorValveDrive.StatusIsActive = "true";
                        break;

                    case Driver.PalPlusValveDriveStatusType.Standby:
                        injectorValveDrive.CurrentPort = injectorValveDrive.standbyPort;
                        injectorValveDrive.StatusIsActive = "false";
                        break;
                }

                // UpdatePaths only moves existing shapes on or off the canvas; it does not
                // recalculate them, so it relies on the ports found by the last position change.
                injectorValveDrive.UpdatePaths();
                injectorValveDrive.ActiveGrooves = injectorValveDrive.activeLoadGrooves;
                injectorValveDrive.StandbyGrooves = injectorValveDrive.standbyGrooves;
            }
            catch (Exception exception)
            {
                Logger.ErrorException("Error while handling current position change.", exception);
            }
        }

        /// <summary>
        /// Lays out the ports from the two positions rounded to whole degrees. Example: 60.4 and 0
        /// round to 60 and 0, so the spacing is 60 and the port count is CircleDegree / 60 rounded
        /// up. The first port is placed at the smaller of the two positions, rounded to two
        /// decimals. An invalid spacing clears the ports and returns before any layout values are
        /// set.
        /// </summary>
        private static void SetPorts(InjectorValveDriveUserControl injectorValveDrive)
        {
            // Computed before the validity check and passed to CalculatePorts as the step between
            // ports; it is the same value used for numberOfPorts below.
            double deltaRotations = Math.Abs(Math.Round(injectorValveDrive.ActiveLoadPosition, 0) -
                                             Math.Round(injectorValveDrive.StandbyInjectPosition, 0));
            if (!ValidCheck(injectorValveDrive.ActiveLoadPosition, injectorValveDrive.StandbyInjectPosition))
            {
                HandleInvalidValveDriveType(injectorValveDrive);
                return;
            }

            injectorValveDrive.isValid = true;
            injectorValveDrive.WarningSymbol.ToolTip = string.Empty;
            injectorValveDrive.WarningSymbol.Visibility = Visibility.Collapsed;
            // Safe from division by zero here because ValidCheck has already rejected a zero
            // spacing.
            injectorValveDrive.numberOfPorts = (int) Math.Ceiling(CircleDegree/ Math.Abs(Math.Round(injectorValveDrive.ActiveLoadPosition, 0) -
                                                                                         Math.Round(injectorValveDrive.StandbyInjectPosition, 0)));
            double portZero = Math.Min(injectorValveDrive.ActiveLoadPosition, injectorValveDrive.StandbyInjectPosition);
            injectorValveDrive.CalculatePorts(injectorValveDrive.numberOfPorts, Math.Round(portZero, 2), false,
                                              deltaRotations, injectorValveDrive.StandbyInjectPosition, false);
            injectorValveDrive.PortList = injectorValveDrive.Ports;
            // Fixed drawing sizes for the ring and each port marker; they are set on every call,
            // not only the first.
            injectorValveDrive.ValveDriveRadius = 200;
            injectorValveDrive.Origin = injectorValveDrive.OriginPoint;
            injectorValveDrive.PortRadius = 20;
            injectorValveDrive.ItemsControlPorts.ItemsSource = injectorValveDrive.Ports;
        }

        /// <summary>
        /// Valid only when CircleDegree divided by the rounded spacing leaves a remainder under
        /// Epsilon when divided by 2, that is when the division gives an even whole number of
        /// ports. Equal rounded positions divide by zero, giving infinity or NaN; the remainder is
        /// then NaN, the comparison fails and the result is false. A non-integer quotient also
        /// fails.
        /// </summary>
        private static bool ValidCheck(double activeLoadPosition, double standbyInjectPosition)
        {
            if (Math.Abs(CircleDegree / Math.Abs(Math.Round(activeLoadPosition, 0) - Math.Round(standbyInjectPosition, 0)) % 2) < ValveDriveControlBase.Epsilon)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Puts the control into its warning state: no ports, warning symbol with tooltip, and both
        /// groove sets taken off the canvas. The light is switched off only when ShowLocation is
        /// false, so a location highlight stays blue.
        /// </summary>
        private static void HandleInvalidValveDriveType(InjectorValveDriveUserControl injectorValveDrive)
        {
            injectorValveDrive.Ports.Clear();
            injectorValveDrive.ItemsControlPorts.ItemsSource = injectorValveDrive.Ports;
            injectorValveDrive.isValid = false;
            injectorValveDrive.WarningSymbol.Visibility = Visibility.Visible;
            injectorValveDrive.WarningSymbol.ToolTip = WarningToolTip;
            if (!injectorValveDrive.ShowLocation)
            {
                injectorValveDrive.StatusLight.Content = LEDColors.Off;
            }

            injectorValveDrive.RemoveStandbyFromCanvas();
            injectorValveDrive.RemoveActiveLoadFromCanvas();
        }

        private static void HandleActiveLoadAndStandbyPositionChange(InjectorValveDriveUserControl injectorValveDrive)
        {
            // Rebuilds the ports, then maps each position to a port number by angle. When there is
            // no direct match, it retries with the port angle plus CircleDegree, so a position
            // given one full turn above a port angle still matches it. A position that matches
            // nothing leaves its port field unchanged.
            SetPorts(injectorValveDrive);
            // ReSharper disable PossibleNullReferenceException
            Model.Port activeLoadPort = injectorValveDrive.Ports.FirstOrDefault(
                x => NearlyEqual(x.Angle, injectorValveDrive.ActiveLoadPosition, ValveDriveControlBase.Epsilon));
            // ReSharper restore PossibleNullReferenceException

            if (activeLoadPort == null)
            {
                activeLoadPort = injectorValveDrive.Ports.FirstOrDefault(
                    x => NearlyEqual(x.Angle + CircleDegree, injectorValveDrive.ActiveLoadPosition, ValveDriveControlBase.Epsilon));
            }


            if (activeLoadPort != null)
            {
                injectorValveDrive.standbyPort = activeLoadPort.PortNumber;
            }

            if (activeLoadPort != null)
            {
                injectorValveDrive.activePort = activeLoadPort.PortNumber;
            }

            // ReSharper disable PossibleNullReferenceException
            Model.Port standbyInjectPort = injectorValveDrive.Ports.FirstOrDefault(
                x => NearlyEqual(x.Angle, injectorValveDrive.StandbyInjectPosition, ValveDriveControlBase.Epsilon));
            // ReSharper restore PossibleNullReferenceException

            if (standbyInjectPort == null)
            {
                standbyInjectPort = injectorValveDrive.Ports.FirstOrDefault(
                    x => NearlyEqual(x.Angle + CircleDegree, injectorValveDrive.StandbyInjectPosition, ValveDriveControlBase.Epsilon));
            }

            if (standbyInjectPort != null)
            {
                injectorValveDrive.standbyPort = standbyInjectPort.PortNumber;
            }

            // Runs last, so the groove pairs are computed from the port numbers just found.
            injectorValveDrive.InitializeGroovePaths(injectorValveDrive.CurrentPort);
        }
        #endregion

        #region Valve Drawing Handlers

        /// <summary>
        /// Builds the injector body as a closed outline around OriginPoint: a 20-unit-wide stem
        /// rising 220 units, capped by a block 80 wide and 30 tall. Z index 10 keeps it below the
        /// grooves, which use PathZIndex.
        /// </summary>
        private void AddInjectorPathToCanvas()
        {
            var pointValvePath2 = new Point(OriginPoint.X - 10, OriginPoint.Y);
            var pointValvePath3 = new Point(pointValvePath2.X, pointValvePath2.Y - 220);
            var pointValvePath4 = new Point(pointValvePath3.X - 30, pointValvePath3.Y);
            var pointValvePath5 = new Point(pointValvePath4.X, pointValvePath4.Y - 30);
            var pointValvePath6 = new Point(pointValvePath5.X + 80, pointValvePath5.Y);
            var pointValvePath7 = new Point(pointValvePath6.X, pointValvePath6.Y + 30);
            var pointValvePath8 = new Point(pointValvePath7.X - 30, pointValvePath7.Y);
            var pointValvePath9 = new Point(pointValvePath8.X, pointValvePath7.Y + 220);

            // Coordinates are written with the invariant culture so the decimal separator is
            // always a dot, which the path syntax read by Geometry.Parse expects.
            string pathFigureValvePath =
                string.Format("M {0},{1} {2},{3} {4},{5} {6},{7} {8},{9} {10},{11} {12},{13} {14},{15} Z",
                              Convert.ToString(pointValvePath2.X, CultureInfo.InvariantCulture),
                              Convert.ToString(pointValvePath2.Y, CultureInfo.InvariantCulture),
                              Convert.ToString(pointValvePath3.X, CultureInfo.InvariantCulture),
                              Convert.ToString(pointValvePath3.Y, CultureInfo.InvariantCulture),
                              Convert.ToString(pointValvePath4.X, CultureInfo.InvariantCulture),
                              Convert.ToString(pointValvePath4.Y, CultureInfo.InvariantCulture),
                              Convert.ToString(pointValvePath5.X, CultureInfo.InvariantCulture),
                              Convert.ToString(pointValvePath5.Y, CultureInfo.InvariantCulture),
                              Convert.ToString(pointValvePath6.X, CultureInfo.InvariantCulture),
                              Convert.ToString(pointValvePath6.Y, CultureInfo.InvariantCulture),
                              Convert.ToString(pointValvePath7.X, CultureInfo.InvariantCulture),
                              Convert.ToString(pointValvePath7.Y, CultureInfo.InvariantCulture),
                              Convert.ToString(pointValvePath8.X, CultureInfo.InvariantCulture),
                              Convert.ToString(pointValvePath8.Y, CultureInfo.InvariantCulture),
                              Convert.ToString(pointValvePath9.X, CultureInfo.InvariantCulture),
                              Convert.ToString(pointValvePath9.Y, CultureInfo.InvariantCulture));


            var valvePath = new Path
                {
                    StrokeThickness = 1,
                    Stroke = Brushes.Black,
                    Fill = new SolidColorBrush(Color.FromRgb(183, 183, 188)),
                    Data = Geometry.Parse(pathFigureValvePath)
                };
            myCanvas.Children.Add(valvePath);
            Panel.SetZIndex(valvePath, 10);
        }

        /// <summary>
        /// Recreates both groove sets and shows one of them. The old shapes must come off the
        /// canvas before the path fields are replaced, or they would stay on screen with no
        /// reference left to remove them. The groove collections are cleared because CalculatePaths
        /// only appends to them.
        /// </summary>
        internal void InitializeGroovePaths(int currentPort)
        {
            RemoveStandbyFromCanvas();
            RemoveActiveLoadFromCanvas();
            activeLoadGrooves.Clear();
            standbyGrooves.Clear();
            // Either port still 0 means a position matched no port; nothing is drawn and the
            // status light is not updated.
            if (standbyPort == 0 || activePort == 0)
            {
                return;
            }

            standbyPaths = CalculatePaths(activePort, false);
            activeLoadPaths = CalculatePaths(standbyPort, true);
            // Checks run in order: an exact port match first, then nearness within 1 degree of
            // ValveDrivePosition to either position. When the two port numbers are equal, the
            // standby branch wins. If nothing matches, neither set is shown.
            if (CurrentPort == standbyPort)
            {
                AddStandbyToCanvas();
                StatusIsActive = "false";
            }
            else if (CurrentPort == activePort)
            {
                AddActiveLoadToCanvas();
                StatusIsActive = "true";
            }
            else if (Math.Abs(ValveDrivePosition - ActiveLoadPosition) < 1)
            {
                AddActiveLoadToCanvas();
                CurrentPort = activePort;
                StatusIsActive = "true";
            }
            else if (Math.Abs(ValveDrivePosition - StandbyInjectPosition) < 1)
            {
                AddStandbyToCanvas();
                CurrentPort = standbyPort;
                StatusIsActive = "false";
            }

            UpdateLEDStatus();
        }

        /// <summary>
        /// PathZIndex 50 keeps the grooves above the injector body, which is drawn at 10.
        /// </summary>
        private void AddStandbyToCanvas()
        {
            foreach (Path standbyPath in standbyPaths)
            {
                myCanvas.Children.Add(standbyPath);
                Panel.SetZIndex(standbyPath, PathZIndex);
            }
        }

        private void AddActiveLoadToCanvas()
        {
            foreach (Path activeLoadPath in activeLoadPaths)
            {
                myCanvas.Children.Add(activeLoadPath);
                Panel.SetZIndex(activeLoadPath, PathZIndex);
            }
        }

        private void RemoveStandbyFromCanvas()
        {
            foreach (Path standbyPath in standbyPaths)
            {
                myCanvas.Children.Remove(standbyPath);
            }
        }

        private void RemoveActiveLoadFromCanvas()
        {
            foreach (Path activeLoadPath in activeLoadPaths)
            {
                myCanvas.Children.Remove(activeLoadPath);
            }
        }

        /// <summary>
        /// Joins ports two at a time at indexes 0–1, 2–3 and so on; with an odd port count the last
        /// port gets no pair of its own. Whether the given port number is odd decides if each pair
        /// shifts back by one index. Example with 6 ports and ActiveLoadPosition greater than
        /// StandbyInjectPosition: an even port gives pairs (5,0), (1,2), (3,4), and an odd port
        /// gives (0,1), (2,3), (4,5). When ActiveLoadPosition is not greater, the shift happens for
        /// odd ports instead. Each pair is also recorded as a Groove.
        /// </summary>
        private List<Path> CalculatePaths(int port, bool isActive)
        {
            var paths = new List<Path>();
            bool addToEnd = port % 2 != 0;

            for (int i = 0; i < Ports.Count() - 1; i = i + 2)
            {
                var path = new Path();
                Model.Port port1 = Ports.ElementAt(i);
                Model.Port port2 = Ports.ElementAt(i + 1);
                // In this branch the first pair always gets the special colour; in the other
                // branch it does so only for the non-active set, or where the isActive check below
                // applies.
                if (ActiveLoadPosition > StandbyInjectPosition)
                {
                    if (i == 0)
                    {
                        path.Stroke = specialGroovePath;
                        if (!addToEnd)
                        {
                            port1 = Ports.ElementAt(Ports.Count() - 1);
                            port2 = Ports.ElementAt(i);
                        }
                    }
                    else
                    {
                        path.Stroke = groovePath;
                        if (!addToEnd)
                        {
                            port1 = Ports.ElementAt(i - 1);
                            port2 = Ports.ElementAt(i);
                        }
                    }
                }
                else
                {
                    if (i == 0)
                    {
                        if (!isActive)
                        {
                            path.Stroke = specialGroovePath;
                        }
                        else
                        {
                            path.Stroke = groovePath;
                        }
                        if (addToEnd)
                        {
                            port1 = Ports.ElementAt(Ports.Count() - 1);
                            port2 = Ports.ElementAt(i);
                        }
                    }
                    else
                    {
                        path.Stroke = groovePath;
                        if (addToEnd)
                        {
                            port1 = Ports.ElementAt(i - 1);
                            port2 = Ports.ElementAt(i);
                        }
                    }
                    if (isActive && i == activePort)
                    {
                        path.Stroke = specialGroovePath;
                    }
                }
                var groove = new Model.Groove();
                groove.Ports.Add(port1.PortNumber);
                groove.Ports.Add(port2.PortNumber);
                if (isActive)
                {
                    activeLoadGrooves.Add(groove);
                }
                else
                {
                    standbyGrooves.Add(groove);
                }

                // Move to the first port's point, then draw an elliptical arc with radii 160 to
                // the second port. Rotation, large-arc and sweep flags are all 0, so it takes the
                // shorter arc, counterclockwise. Both end points get the same GrooveThickness
                // offset.
                string segmentString = string.Format("M {0}, {1} A{2},{3} 0 0 0 {4},{5}",
                                                     Convert.ToString(port1.Point.X + GrooveThickness,
                                                                      CultureInfo.InvariantCulture),
                                                     Convert.ToString(port1.Point.Y + GrooveThickness,
                                                                      CultureInfo.InvariantCulture),
                                                     160,
                                                     160,
                                                     Convert.ToString(port2.Point.X + GrooveThickness,
                                                                      CultureInfo.InvariantCulture),
                                                     Convert.ToString(port2.Point.Y + GrooveThickness,
                                                                      CultureInfo.InvariantCulture));

                // Twice GrooveThickness, so the stroke is centred on the arc and spreads 19 units
                // to each side.
                path.StrokeThickness = 38;
                path.Data = Geometry.Parse(segmentString);
                paths.Add(path);
            }

            return paths;
        }

        /// <summary>
        /// Shows the stored set that matches CurrentPort, with standby checked first. A CurrentPort
        /// matching neither leaves the canvas without grooves.
        /// </summary>
        private void UpdatePaths()
        {
            RemoveActiveLoadFromCanvas();
            RemoveStandbyFromCanvas();
            UpdateLEDStatus();
            if (CurrentPort == standbyPort)
            {
                AddStandbyToCanvas();
            }
            else if (CurrentPort == activePort)
            {
                AddActiveLoadToCanvas();
            }
        }

        /// <summary>
        /// Blue while ShowLocation is set, overriding everything else. Green only when the current
        /// port is the active-load port and the spacing passed ValidCheck. Otherwise off.
        /// </summary>
        public override void UpdateLEDStatus()
        {
            if (ShowLocation)
            {
                StatusLight.Content = LEDColors.Blue;
            }
            else if (CurrentPort == activePort && isValid)
            {
                StatusLight.Content = LEDColors.Green;
            }
            else
            {
                StatusLight.Content = LEDColors.Off;
            }
        }

        /// <summary>
        /// Applies the base class sizes and points to the XAML shapes, then reruns the whole port
        /// and groove calculation so it is rebuilt after the resize.
        /// </summary>
        public override void UpdateSize()
        {
            Rectangle.Width = ValveDriveWidth;
            Rectangle.Height = ValveDriveHeight;

            OuterCircle.RadiusX = OuterRadius;
            OuterCircle.RadiusY = OuterRadius;
            OuterCircle.Center = OriginPoint;

            Canvas.SetTop(LabelGrid, LabelPoint.Y);
            Canvas.SetLeft(LabelGrid, LabelPoint.X);
            ParentNameLabel.Width = ValveDriveWidth;

            Canvas.SetTop(StatusLight, StatusLightPoint.Y);
            Canvas.SetLeft(StatusLight, StatusLightPoint.X);
            HandleActiveLoadAndStandbyPositionChange(this);
        }

        #endregion
    }
}
