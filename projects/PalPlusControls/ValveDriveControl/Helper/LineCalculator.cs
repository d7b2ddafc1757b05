/*
 * Routes pipe connections between valve drive ports laid out on a grid as chains of axis-aligned
 * line segments, then prepares those lines for display. SetLines drives the pass: it routes every
 * connection, recolors the paths traced from pump and sampler inputs, and draws hops where
 * vertical lines cross horizontal ones. It then places type icons and finally lengthens vertical
 * lines. Lanes come from per-row and per-column limits built in the constructor, and each lane
 * request moves a limit outward by step, so the order of routing decides where lines land.
 * RemoveWrongConnections is a separate check that drops connections which cannot be drawn.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model;
using Telbezo.Palplus.Integration.Controls.ValveDriveControl.ViewModel;
using NLog;
using Color = System.Windows.Media.Color;
using Type = System.Type;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.Helper
{
    /// <summary>
    /// One instance holds lane state for one layout. The row and column limits are filled once in
    /// the constructor and never rebuilt, so each routing call on the same instance keeps moving
    /// lanes outward from where the previous call left them. The crossing point list likewise keeps
    /// the points found by every GetCrossingPoints call made on the instance.
    /// </summary>
    internal class LineCalculator
    {
        /// <summary>
        /// Half-height of the hop drawn where a vertical line crosses a horizontal one. The hop
        /// starts 8 above the crossing, runs 8 to the right, drops 16 and returns, so a crossing at
        /// (100, 50) becomes a bracket between y 42 and y 58.
        /// </summary>
        private readonly int crossingDistancePoint = 8;
        /// <summary>
        /// One entry per distinct drive column, holding the current left and right lane X values
        /// beside that column and the values they had before the last allocation. The GetNextFreeX
        /// methods look entries up with First, so a drive whose column was not present at
        /// construction makes them throw.
        /// </summary>
        private readonly List<ColumnLimit> columnLimits = new List<ColumnLimit>();
        /// <summary>
        /// Row counterpart of columnLimits. It holds the current upper and bottom lane Y values per
        /// row number, their previous values for ResetLimit, and the flags that
        /// GetNextFreeYUp/Bottom use to space or share lanes for input and output connections.
        /// </summary>
        private readonly List<RowLimit> rowLimits = new List<RowLimit>();
        /// <summary>
        /// Collects each crossing of a vertical and a horizontal line found by GetCrossingPoints.
        /// SplitLinesThroughIntersectionLines then cuts the horizontal lines at these points.
        /// </summary>
        private readonly List<Point> allCrossingPoints = new List<Point>();
        /// <summary>
        /// Pulls the starting limits inward. Each limit starts step - minDistance = 15 inside the
        /// drive's radius, so the first lane allocated from it lies 10 outside the radius.
        /// </summary>
        private int minDistance = 10;
        /// <summary>
        /// Spacing in drawing units between neighbouring lanes. Input and output lanes may take
        /// twice this spacing, as GetNextFreeYUpHorizontalLinePoint shows.
        /// </summary>
        private const int step = 25;
        /// <summary>
        /// Double.Epsilon is the smallest positive double, so each "difference &lt; TOLERANCE" test
        /// in this class succeeds only when the two coordinates are exactly equal. Horizontal and
        /// vertical detection therefore relies on routes being built from copied coordinates, as
        /// the routing code does with points such as new Point(point2.X, point.Y).
        /// </summary>
        private double TOLERANCE = Double.Epsilon;
        /// <summary>
        /// Distance by which icon positions are shifted up and left from the line point they belong
        /// to. It is used by GetCenterOf2Points, HandleTypes and HandleInAndOutputConnection.
        /// </summary>
        private int iconOffset = 20;
        private static readonly NLog.Logger logger = LogManager.GetLogger(typeof(LineCalculator).FullName);
        /// <summary>
        /// Connections already visited during the current GetInputConnections trace. Meeting one
        /// again stops the trace, which ends paths that loop back on themselves. The list is
        /// cleared at the start of GetInputConnections.
        /// </summary>
        private List<Connection> alreadyInvestigatedConnections = new List<Connection>();
        /// <summary>
        /// Input-type connections reached at the far end of another input's path. They are colored
        /// as errors there, and the outer loop of GetInputConnections skips them so they are not
        /// traced a second time. The list is cleared together with the list above.
        /// </summary>
        private List<Connection> inputToInputConnections = new List<Connection>();

        /// <summary>
        /// Colors handed to Pump input paths in the order the inputs appear in the connection list.
        /// With seven entries, the eighth and later pumps get black.
        /// </summary>
        private List<Color> pumpColors = new List<Color>()
        {
            Colors.Chartreuse,
            Colors.BlueViolet,
            Colors.CornflowerBlue,
            Colors.Magenta,
            Colors.Cyan,
            Colors.DarkBlue,
            Colors.DarkOrange
        };

        /// <summary>
        /// Colors for Sampler input paths, assigned the same way as pumpColors. There are six
        /// entries, so the seventh and later samplers get black.
        /// </summary>
        private List<Color> syringeColors = new List<Color>()
        {
            Colors.Yellow,
            Colors.SaddleBrown,
            Colors.ForestGreen,
            Colors.DarkSalmon,
            Colors.BlanchedAlmond,
            Colors.DeepPink
        };

        /// <summary>
        /// Maps a connection type to the short code stored as the icon name. GetBitmapSource turns
        /// codes into images, and SetType and HandleInAndOutputConnection append R or L to pick
        /// rotated or sided variants. A type missing from this map leaves the name null, and
        /// GetBitmapSource then gives no image.
        /// </summary>
        private readonly Dictionary<string, string> typeMapper = new Dictionary<string, string>()
        {
            { "Sampler", "S" },
            { "Pump", "P" },
            { "Loop", "L" },
            { "Column", "C" },
            { "Waste", "W" },
            { "Capillary", "CA" },
            { "Trap", "T" },
            { "Detector", "D" },
            { "Column+Detector", "CD" },
            { "Column+DetectorR", "CDR" },
            { "Column+DetectorL", "CDL" },
            { "ColumnRotated", "CR" },
            { "LoopRotated", "LR" },
            { "CapillaryRotated", "CAR" },
            { "TrapRotated", "TR" },
            { "SamplerR", "SR" },
            { "SamplerL", "SL" },
        };

        /// <summary>
        /// Groups type strings by role. Input and Output together make up IsInOrOutput, which
        /// changes lane spacing. Input also selects the connections traced by GetInputConnections,
        /// while Output ends a trace through a selector. Only Tool types receive an icon in
        /// HandleTypes.
        /// </summary>
        private readonly Dictionary<string, List<string>> toInOutputOrNormalTypeMapper = new Dictionary<string, List<string>>()
        {
            { "Input", new List<string>() { "Pump", "Sampler" } },
            { "Output", new List<string>() { "Waste", "Detector", "Column+Detector" } },
            { "Tool", new List<string>() { "Loop", "Column", "Trap", "Capillary" } }
        };

        /// <summary>
        /// Lane limits are derived from this collection only. Later calls must pass drives whose
        /// Row and Column numbers occur here, or the lane lookups throw.
        /// </summary>
        public LineCalculator(ObservableCollection<ValveDriveViewModelBase> valveDriveViewModels)
        {
            InitizalizeValveDriveLimits(valveDriveViewModels);
        }

        /// <summary>
        /// Routes one connection into lines. It resolves both drives and their segment tables,
        /// redirects a port-0 end through port 99 with two extra lines, and hands one-sided
        /// connections to HandleInAndOutputConnection. For two-sided connections it picks a pattern
        /// from the sides the two ports face and from the drives' grid positions. Each pattern
        /// steps out of both ports to lanes, joins the lanes with one or more corners, and returns
        /// after the first pattern that matches.
        /// </summary>
        public void CalculateConnections(Connection valveDriveConnection, List<ValveDriveSegments> allValveDriveSegments, ObservableCollection<Line> lines,
            ObservableCollection<ValveDriveViewModelBase> valveDriveViewModels, ObservableCollection<Model.Type> types)
        {
            if (valveDriveConnection == null)
            {
                return;
            }

            var type = valveDriveConnection.Type;
            var lineColor = valveDriveConnection.ConnectionColor;
            // A parent name that matches no drive, including a null one, leaves that side null.
            // This is how connections with only one drive end, such as inputs and outputs, are
            // recognised further down.
            var startValveDrive = valveDriveViewModels.ToList().FirstOrDefault(x => x.ParentName.Equals(valveDriveConnection.StartParentObject));
            var targetValveDrive =
                valveDriveViewModels.ToList().FirstOrDefault(x => x.ParentName.Equals(valveDriveConnection.TargetParentObject));
            // Neither end lies on a known drive, so nothing is drawn and lines stays unchanged.
            if (startValveDrive == null && targetValveDrive == null)
            {
                return;
            }

            var startPortNumber = valveDriveConnection.StartChildObject;
            var targetPortNumber = valveDriveConnection.TargetChildObject;
            // The segment tables are built per drive in CalculateLines. GetSegmentNumber tells
            // which side of its drive a port faces.
            var startValveDriveSegments = allValveDriveSegments.FirstOrDefault(x => x.ValveDrive.Equals(valveDriveConnection.StartParentObject));
            var targetValveDriveSegments =
                allValveDriveSegments.FirstOrDefault(x => x.ValveDrive.Equals(valveDriveConnection.TargetParentObject));
            // Port 0 on a named drive is drawn through port 99 of the same drive. One line runs
            // from the port-0 position to port 99, then a stub runs from there to the edge of the
            // port circle. StartChildObject is overwritten with 99 on the connection itself, so
            // the rest of this method and GetInputConnections work with port 99.
            // ResetSelectorValveDriveConnection writes 0 back for selector drives.
            if (valveDriveConnection.StartChildObject == 0 && valveDriveConnection.StartParentObject != null)
            {
                var selectorVD = valveDriveConnection.StartParentObject;
                if (valveDriveViewModels.FirstOrDefault(x => x.ParentName.Equals(selectorVD)) != null)
                {
                    var selectorValveDrive =
                        valveDriveViewModels.FirstOrDefault(x => x.ParentName.Equals(selectorVD));
                    // Port points in PortList are relative to the drive's StartPoint, and
                    // PortRadius is added to both coordinates to reach the canvas point lines
                    // attach to. For example, a port at (40, 10) on a drive starting at (200, 100)
                    // with radius 6 gives (246, 116). A port number that is not in the list yields
                    // (0, 0) through FirstOrDefault.
                    var point =
                        valveDriveViewModels.ToList().First(x => x.ParentName.Equals(valveDriveConnection.StartParentObject)).PortList
                            .Where(x => x.PortNumber == startPortNumber).ToList().Select(x => x.Point)
                            .FirstOrDefault();
                    var portPoint = new Point(point.X + selectorValveDrive.StartPoint.X + selectorValveDrive.PortRadius, point.Y + selectorValveDrive.StartPoint.Y + selectorValveDrive.PortRadius);
                    var point99 = valveDriveViewModels.ToList().First(x => x.ParentName.Equals(valveDriveConnection.StartParentObject)).PortList
                        .Where(x => x.PortNumber == 99).ToList().Select(x => x.Point).FirstOrDefault();
                    var endPoint99 = new Point(point99.X + selectorValveDrive.StartPoint.X + selectorValveDrive.PortRadius, point99.Y + selectorValveDrive.StartPoint.Y + selectorValveDrive.PortRadius);
                    var line = new Line(valveDriveConnection.Type, valveDriveConnection.ConnectionColor) { From = portPoint, To = endPoint99 };
                    lines.Add(line);
                    startPortNumber = valveDriveConnection.StartChildObject = 99;
                    var segment = startValveDriveSegments.GetSegmentNumber(startPortNumber);
                    // The stub is one PortRadius long and its direction follows port 99's segment.
                    // Segment 1 subtracts the radius from Y, 2 from X, 3 adds it to Y and 4 adds
                    // it to X.
                    var startPointForPortLine = new Point();
                    if (segment == 1)
                    {
                        startPointForPortLine = new Point(endPoint99.X, endPoint99.Y - selectorValveDrive.PortRadius);
                    }
                    else if (segment == 2)
                    {
                        startPointForPortLine = new Point(endPoint99.X - selectorValveDrive.PortRadius, endPoint99.Y);
                    }
                    else if (segment == 3)
                    {
                        startPointForPortLine = new Point(endPoint99.X, endPoint99.Y + selectorValveDrive.PortRadius);
                    }
                    else if (segment == 4)
                    {
                        startPointForPortLine = new Point(endPoint99.X + selectorValveDrive.PortRadius, endPoint99.Y);
                    }

                    var portLine = new Line(valveDriveConnection.Type, valveDriveConnection.ConnectionColor) { From = endPoint99, To = startPointForPortLine };
                    lines.Add(portLine);
                }
            }

            // This is the same redirect for the target end. There is no explicit null test on the
            // parent name here, but a null name matches no drive, so the block is skipped in that
            // case as well.
            if (valveDriveConnection.TargetChildObject == 0)
            {
                var selectorVD = valveDriveConnection.TargetParentObject;
                if (valveDriveViewModels.FirstOrDefault(x => x.ParentName.Equals(selectorVD)) != null)
                {
                    var portRadiusTargetVD =
                        valveDriveViewModels.FirstOrDefault(x => x.ParentName.Equals(selectorVD));
                    var point = valveDriveViewModels.ToList().First(x => x.ParentName.Equals(valveDriveConnection.TargetParentObject)).PortList
                        .Where(x => x.PortNumber == targetPortNumber).ToList().Select(x => x.Point).FirstOrDefault();
                    var portPoint = new Point(point.X + portRadiusTargetVD.StartPoint.X + portRadiusTargetVD.PortRadius,
                        point.Y + portRadiusTargetVD.StartPoint.Y + portRadiusTargetVD.PortRadius);
                    var point99 =
                        valveDriveViewModels.ToList().First(x => x.ParentName.Equals(valveDriveConnection.TargetParentObject)).PortList
                            .Where(x => x.PortNumber == 99).ToList().Select(x => x.Point).FirstOrDefault();
                    var endPoint99 = new Point(point99.X + portRadiusTargetVD.StartPoint.X + portRadiusTargetVD.PortRadius,
                        point99.Y + portRadiusTargetVD.StartPoint.Y + portRadiusTargetVD.PortRadius);
                    var line = new Line(valveDriveConnection.Type, valveDriveConnection.ConnectionColor) { From = portPoint, To = endPoint99 };
                    lines.Add(line);
                    targetPortNumber = valveDriveConnection.TargetChildObject = 99;
                    var segment = targetValveDriveSegments.GetSegmentNumber(targetPortNumber);
                    var startPointForPortLine = new Point();
                    if (segment == 1)
                    {
                        startPointForPortLine = new Point(endPoint99.X, endPoint99.Y - portRadiusTargetVD.PortRadius);
                    }
                    else if (segment == 2)
                    {
                        startPointForPortLine = new Point(endPoint99.X - portRadiusTargetVD.PortRadius, endPoint99.Y);
                    }
                    else if (segment == 3)
                    {
                        startPointForPortLine = new Point(endPoint99.X, endPoint99.Y + portRadiusTargetVD.PortRadius);
                    }
                    else if (segment == 4)
                    {
                        startPointForPortLine = new Point(endPoint99.X + portRadiusTargetVD.PortRadius, endPoint99.Y);
                    }

                    var portLine = new Line(valveDriveConnection.Type, valveDriveConnection.ConnectionColor) { From = endPoint99, To = startPointForPortLine };
                    lines.Add(portLine);
                }
            }

            // At least one drive is known here, since the check above returned otherwise. The
            // start drive's radius is preferred and used for both ends.
            var portRadius = startValveDrive != null ? startValveDrive.PortRadius : targetValveDrive.PortRadius;

            // Without a segment table for either drive no side can be chosen. Any port-99 redirect
            // lines added above remain in lines.
            if (startValveDriveSegments == null && targetValveDriveSegments == null)
            {
                return;
            }

            // Segment numbers name the side a port faces: TransformPoint moves up for 1, right for
            // 2, down for 3 and left for 4. The lane helpers likewise use the upper lane for 1,
            // the right for 2, the bottom for 3 and the left for 4. A value of 0 remains when a
            // drive has no segment table.
            var startSegmentNumber = 0;
            var targetSegmentNumber = 0;

            // The names are crossed. targetPoint receives the start port's relative position and
            // startPoint the target port's, and portTargetPoint/portStartPoint below keep that
            // swap, so portTargetPoint is the start end of every route.
            var startPoint = new Point(0, 0);
            var targetPoint = new Point(0, 0);

            if (startValveDriveSegments != null)
            {
                startSegmentNumber = startValveDriveSegments.GetSegmentNumber(startPortNumber);
                targetPoint = valveDriveViewModels.ToList().First(x => x.ParentName.Equals(valveDriveConnection.StartParentObject)).PortList
                    .Where(x => x.PortNumber == startPortNumber).ToList().Select(x => x.Point).FirstOrDefault();
            }
            if (targetValveDriveSegments != null && targetValveDrive != null)
            {
                targetSegmentNumber = targetValveDriveSegments.GetSegmentNumber(targetPortNumber);
                startPoint = valveDriveViewModels.ToList().First(x => x.ParentName.Equals(valveDriveConnection.TargetParentObject)).PortList
                    .Where(x => x.PortNumber == targetPortNumber).ToList().Select(x => x.Point).FirstOrDefault();
            }

            // One end has no drive. Only typed connections get an open end drawn; an untyped one
            // adds nothing beyond any redirect lines.
            if (startValveDrive == null || targetValveDrive == null)
            {
                if (string.IsNullOrEmpty(type))
                {
                    return;
                }

                var valveDrive = startValveDrive ?? targetValveDrive;
                var valveDriveStartPoint = valveDrive.StartPoint;
                Point transformedPoint;
                if (startValveDrive != null)
                {
                    // Here targetPoint holds the start port, so this converts it to canvas
                    // coordinates and moves it one radius toward its side. For segment 1, radius 6
                    // and a canvas point of (246, 116), the line starts at (246, 110).
                    transformedPoint = TransformPoint(new Point(targetPoint.X + portRadius + valveDriveStartPoint.X, targetPoint.Y + portRadius + valveDriveStartPoint.Y),
                        startSegmentNumber, portRadius);
                }
                else
                {

                    // Only the target drive exists, so its side is passed on as the segment that
                    // HandleInAndOutputConnection uses.
                    startSegmentNumber = targetSegmentNumber;
                    var targetPointVD = valveDrive.StartPoint;
                    transformedPoint = TransformPoint(new Point(startPoint.X + portRadius + targetPointVD.X, startPoint.Y + portRadius + targetPointVD.Y),
                        targetSegmentNumber, portRadius);
                }

                HandleInAndOutputConnection(type, lineColor, valveDrive, startSegmentNumber, transformedPoint, valveDriveConnection, lines, types);
                return;
            }

            var vdStartPoint = startValveDrive.StartPoint;
            var vdTargetPoint = targetValveDrive.StartPoint;
            // TransformPoint is applied to the relative points before the drive offsets are added.
            // The result is the same as shifting afterwards, because both steps are plain
            // additions.
            targetPoint = TransformPoint(targetPoint, startSegmentNumber, portRadius);
            startPoint = TransformPoint(startPoint, targetSegmentNumber, portRadius);
            // For example, a start port at relative (40, 10) on segment 2 with radius 6 becomes
            // (46, 10). On a drive at (200, 100) it then ends at (252, 116).
            var portTargetPoint = new Point(targetPoint.X + portRadius + vdStartPoint.X, targetPoint.Y + portRadius + vdStartPoint.Y);
            var portStartPoint = new Point(startPoint.X + portRadius + vdTargetPoint.X, startPoint.Y + portRadius + vdTargetPoint.Y);

            // When both ends lie on one drive, their own routing patterns keep all lanes next to
            // that drive.
            if (valveDriveConnection.StartParentObject.Equals(valveDriveConnection.TargetParentObject))
            {
                CalculateLinesForSameValveDrive(startSegmentNumber, targetSegmentNumber, startValveDrive, portTargetPoint, portStartPoint, type, lines,
                    lineColor);
                return;
            }

            // Both ports face the same side and their drives share a row. The pattern depends on
            // the side the start port faces.
            if (startSegmentNumber == targetSegmentNumber && startValveDrive.Row == targetValveDrive.Row)
            {
                if (startValveDriveSegments == null)
                {
                    return;
                }

                var segment = startValveDriveSegments.GetSegmentNumber(startPortNumber);

                // Top or bottom side: the route steps out to the row's next lane, runs across to
                // the target port's X and comes back into it. Only the start row's lane is taken,
                // and the target reuses its Y. For example, with an upper limit of 100 after a
                // normal allocation, ports at x 250 and 550 meet at lane y 75.
                if (segment == 1 || segment == 3)
                {
                    var point = GetDistancePointDependingOnSegment(portTargetPoint, startSegmentNumber, startValveDrive);
                    var line01 = new Line(type, lineColor) { From = portTargetPoint, To = point };
                    line01.SegmentNumberForPortLine = startSegmentNumber;
                    lines.Add(line01);
                    var line02 = new Line(type, lineColor) { From = point, To = new Point(portStartPoint.X, point.Y) };
                    lines.Add(line02);
                    var line03 = new Line(type, lineColor) { From = new Point(portStartPoint.X, point.Y), To = portStartPoint };
                    line03.SegmentNumberForPortLine = targetSegmentNumber;
                    lines.Add(line03);
                    return;
                }

                // Left or right side in one row: each port steps sideways to its own column's
                // lane. The route then drops to the row's bottom lane (start side 2) or climbs to
                // the upper lane (start side 4), runs across, and turns back to the target's lane
                // point before entering the port.
                if (segment == 2 || segment == 4)
                {
                    var point = GetDistancePointDependingOnSegment(portTargetPoint, startSegmentNumber, startValveDrive);
                    var point2 = GetDistancePointDependingOnSegment(portStartPoint, targetSegmentNumber, targetValveDrive);

                    var line01 = new Line(type, lineColor) { From = portTargetPoint, To = point };
                    line01.SegmentNumberForPortLine = startSegmentNumber;
                    lines.Add(line01);
                    var line03 = new Line(type, lineColor) { From = point2, To = portStartPoint };
                    line03.SegmentNumberForPortLine = targetSegmentNumber;
                    lines.Add(line03);
                    double line02Y;
                    // Only segments 2 and 4 reach this switch, so the default case does not run
                    // here.
                    switch (segment)
                    {
                        case 2:
                            line02Y = GetNextFreeYBottomHorizontalLinePoint(startValveDrive, false);
                            break;
                        case 4:
                            line02Y = GetNextFreeYUpHorizontalLinePoint(startValveDrive, false);
                            break;
                        default:
                            line02Y = 0;
                            break;
                    }

                    var point3 = new Point(point.X, line02Y);
                    var line02 = new Line(type, lineColor) { From = point, To = point3 };
                    lines.Add(line02);
                    var point4 = new Point(point2.X, point3.Y);
                    var line03Part1 = new Line(type, lineColor) { From = point3, To = point4 };
                    lines.Add(line03Part1);
                    var line03Part2 = new Line(type, lineColor) { From = point4, To = point2 };
                    lines.Add(line03Part2);
                    return;
                }
            }
            else if (startSegmentNumber == targetSegmentNumber && startValveDrive.Column == targetValveDrive.Column)
            {
                if (startValveDriveSegments == null)
                {
                    return;
                }

                // Both ports face the same side and their drives are stacked in one column.
                var segment = startValveDriveSegments.GetSegmentNumber(startPortNumber);

                // Left or right side in one column: both ports use the same column lane. The route
                // steps out to that lane X, runs vertically to the target port's Y and enters the
                // port.
                if (segment == 4 || segment == 2)
                {
                    var point = GetDistancePointDependingOnSegment(portTargetPoint, startSegmentNumber, startValveDrive);
                    var point2 = new Point(point.X, portStartPoint.Y);

                    var line01 = new Line(type, lineColor) { From = portTargetPoint, To = point };
                    line01.SegmentNumberForPortLine = startSegmentNumber;
                    lines.Add(line01);
                    var line03 = new Line(type, lineColor) { From = point, To = point2 };
                    lines.Add(line03);
                    var line04 = new Line(type, lineColor) { From = point2, To = portStartPoint };
                    line04.SegmentNumberForPortLine = targetSegmentNumber;
                    lines.Add(line04);
                    return;
                }

                // Top or bottom side in one column: each port steps to its own row lane. The route
                // then goes to the column's right lane (side 1) or left lane (side 3), runs
                // vertically, and comes back across to the target's lane point.
                if (segment == 1 || segment == 3)
                {
                    var point = GetDistancePointDependingOnSegment(portTargetPoint, startSegmentNumber, startValveDrive);
                    var point2 = GetDistancePointDependingOnSegment(portStartPoint, targetSegmentNumber, targetValveDrive);

                    var line01 = new Line(type, lineColor) { From = portTargetPoint, To = point };
                    line01.SegmentNumberForPortLine = startSegmentNumber;
                    lines.Add(line01);
                    var line03 = new Line(type, lineColor) { From = point2, To = portStartPoint };
                    line03.SegmentNumberForPortLine = targetSegmentNumber;
                    lines.Add(line03);
                    double line02X;
                    switch (segment)
                    {
                        case 1:
                            line02X = GetNextFreeXRightVerticalLinePoint(startValveDrive);
                            break;
                        case 3:
                            line02X = GetNextFreeXLeftVerticalLinePoint(startValveDrive);
                            break;
                        default:
                            line02X = 0;
                            break;
                    }

                    var point3 = new Point(line02X, point.Y);
                    var line02 = new Line(type, lineColor) { From = point, To = point3 };
                    lines.Add(line02);
                    var point4 = new Point(point3.X, point2.Y);
                    var line03Part1 = new Line(type, lineColor) { From = point3, To = point4 };
                    lines.Add(line03Part1);
                    var line03Part2 = new Line(type, lineColor) { From = point4, To = point2 };
                    lines.Add(line03Part2);

                    return;
                }
            }
            else if (startSegmentNumber == targetSegmentNumber && startValveDrive.Column != targetValveDrive.Column && startValveDrive.Row != targetValveDrive.Row)
            {
                // Both ports face the same side, on drives that differ in both row and column.
                // Both ends step out to their lanes first.
                var point = GetDistancePointDependingOnSegment(portTargetPoint, startSegmentNumber, startValveDrive);
                var point2 = GetDistancePointDependingOnSegment(portStartPoint, targetSegmentNumber, targetValveDrive);

                var line01 = new Line(type, lineColor) { From = portTargetPoint, To = point };
                line01.SegmentNumberForPortLine = startSegmentNumber;
                lines.Add(line01);
                // For left or right sides, the horizontal run takes the start row's upper lane
                // when the start Row number is larger than the target's. Otherwise it takes the
                // bottom lane.
                if (startSegmentNumber == 2 || startSegmentNumber == 4)
                {
                    double line02Y;
                    if (startValveDrive.Row > targetValveDrive.Row)
                    {
                        line02Y = GetNextFreeYUpHorizontalLinePoint(startValveDrive, false);
                    }
                    else
                    {
                        line02Y = GetNextFreeYBottomHorizontalLinePoint(startValveDrive, false);
                    }

                    var point3 = new Point(point.X, line02Y);
                    var line02 = new Line(type, lineColor) { From = point, To = point3 };
                    lines.Add(line02);
                    var point4 = new Point(point2.X, point3.Y);
                    var line03Part1 = new Line(type, lineColor) { From = point3, To = point4 };
                    lines.Add(line03Part1);
                    var line03Part2 = new Line(type, lineColor) { From = point4, To = point2 };
                    lines.Add(line03Part2);
                    var line04 = new Line(type, lineColor) { From = point2, To = portStartPoint };
                    line04.SegmentNumberForPortLine = targetSegmentNumber;
                    lines.Add(line04);
                    return;
                }

                // For top or bottom sides, the vertical run takes the start column's left lane
                // when the start Column number is larger than the target's, otherwise the right
                // lane. The route then crosses at the target's lane Y and enters the target port.
                var line02X = startValveDrive.Column > targetValveDrive.Column
                    ? GetNextFreeXLeftVerticalLinePoint(startValveDrive)
                    : GetNextFreeXRightVerticalLinePoint(startValveDrive);

                var startPointX = new Point(line02X, point.Y);
                var line02Part1 = new Line(type, lineColor) { From = point, To = startPointX };
                lines.Add(line02Part1);
                var endPointX = new Point(startPointX.X, point2.Y);
                var line02Part2 = new Line(type, lineColor) { From = startPointX, To = endPointX };
                lines.Add(line02Part2);
                var line03 = new Line(type, lineColor) { From = endPointX, To = point2 };
                lines.Add(line03);
                var line05 = new Line(type, lineColor) { From = point2, To = portStartPoint };
                line05.SegmentNumberForPortLine = targetSegmentNumber;
                lines.Add(line05);
                return;
            }

            // Adjacent sides, meaning numbers that differ by one or the pair 1 and 4. Both ends
            // step out to their lanes and a single corner joins them, so the route forms an L
            // between the two lane points.
            if (Math.Abs(startSegmentNumber - targetSegmentNumber) == 1 || startSegmentNumber == 1 && targetSegmentNumber == 4 ||
                     startSegmentNumber == 4 && targetSegmentNumber == 1)
            {
                var point = GetDistancePointDependingOnSegment(portTargetPoint, startSegmentNumber, startValveDrive);
                var point2 = GetDistancePointDependingOnSegment(portStartPoint, targetSegmentNumber, targetValveDrive);
                var line01 = new Line(type, lineColor) { From = portTargetPoint, To = point };
                line01.SegmentNumberForPortLine = startSegmentNumber;
                lines.Add(line01);
                var line04 = new Line(type, lineColor) { From = portStartPoint, To = point2 };
                line04.SegmentNumberForPortLine = targetSegmentNumber;
                lines.Add(line04);
                var endPoint = new Point();
                // The corner takes the lane coordinate from each end. A start on side 1 or 3 fixed
                // Y and the target lane fixed X, so the corner is (point2.X, point.Y); for 2 or 4
                // it is (point.X, point2.Y). For example, start lane point (250, 75) and target
                // lane point (610, 300) give (610, 75).
                switch (startSegmentNumber)
                {
                    case 1:
                        endPoint = new Point(point2.X, point.Y);
                        break;
                    case 3:
                        endPoint = new Point(point2.X, point.Y);
                        break;
                    case 2:
                        endPoint = new Point(point.X, point2.Y);
                        break;
                    case 4:
                        endPoint = new Point(point.X, point2.Y);
                        break;
                    default:
                        break;
                }

                var line02 = new Line(type, lineColor) { From = point, To = endPoint };
                lines.Add(line02);
                var line03 = new Line(type, lineColor) { From = endPoint, To = point2 };
                lines.Add(line03);


                return;
            }

            // Opposite sides: 1 with 3, or 2 with 4. The special cases below are tried in order
            // and each one returns; the generic route at the end takes whatever is left.
            if (Math.Abs(startSegmentNumber - targetSegmentNumber) == 2)
            {
                if (startSegmentNumber == 1 || startSegmentNumber == 3)
                {
                    // Top or bottom start on drives that differ in row and column. After both ends
                    // step out, the route goes to the start column's right lane, runs vertically
                    // to the target's lane Y, and crosses to the target lane point.
                    if (startValveDrive.Column != targetValveDrive.Column && startValveDrive.Row != targetValveDrive.Row)
                    {
                        var point = GetDistancePointDependingOnSegment(portTargetPoint, startSegmentNumber, startValveDrive);
                        var point2 = GetDistancePointDependingOnSegment(portStartPoint, targetSegmentNumber, targetValveDrive);
                        var line01 = new Line(type, lineColor) { From = portTargetPoint, To = point };
                        line01.SegmentNumberForPortLine = startSegmentNumber;
                        lines.Add(line01);
                        var point3 = new Point(GetNextFreeXRightVerticalLinePoint(startValveDrive), point.Y);
                        var line02 = new Line(type, lineColor) { From = point, To = point3 };
                        lines.Add(line02);
                        var point4 = new Point(point3.X, point2.Y);
                        var line03Part1 = new Line(type, lineColor) { From = point3, To = point4 };
                        lines.Add(line03Part1);
                        var line03Part2 = new Line(type, lineColor) { From = point4, To = point2 };
                        lines.Add(line03Part2);
                        var line04 = new Line(type, lineColor) { From = point2, To = portStartPoint };
                        line04.SegmentNumberForPortLine = targetSegmentNumber;
                        lines.Add(line04);
                        return;
                    }
                }

                if (startSegmentNumber == 1 || startSegmentNumber == 3)
                {
                    // Same right-lane route, for drives in one row but in different columns.
                    if (startValveDrive.Column != targetValveDrive.Column && startValveDrive.Row == targetValveDrive.Row)
                    {
                        var point = GetDistancePointDependingOnSegment(portTargetPoint, startSegmentNumber, startValveDrive);
                        var point2 = GetDistancePointDependingOnSegment(portStartPoint, targetSegmentNumber, targetValveDrive);
                        var line01 = new Line(type, lineColor) { From = portTargetPoint, To = point };
                        line01.SegmentNumberForPortLine = startSegmentNumber;
                        lines.Add(line01);
                        var point3 = new Point(GetNextFreeXRightVerticalLinePoint(startValveDrive), point.Y);
                        var line02 = new Line(type, lineColor) { From = point, To = point3 };
                        lines.Add(line02);
                        var point4 = new Point(point3.X, point2.Y);
                        var line03Part1 = new Line(type, lineColor) { From = point3, To = point4 };
                        lines.Add(line03Part1);
                        var line03Part2 = new Line(type, lineColor) { From = point4, To = point2 };
                        lines.Add(line03Part2);
                        var line04 = new Line(type, lineColor) { From = point2, To = portStartPoint };
                        line04.SegmentNumberForPortLine = targetSegmentNumber;
                        lines.Add(line04);
                        return;
                    }
                }

                if (startSegmentNumber == 4)
                {
                    // Inside this branch a start side of 4 implies a target side of 2. For drives
                    // in one row, the route climbs to the row's upper lane with the type's in/out
                    // flag, so input and output lanes are spaced or shared. It then crosses to the
                    // target lane X and drops.
                    if (targetSegmentNumber == 2 || targetSegmentNumber == 4)
                    {
                        if (startValveDrive.Column != targetValveDrive.Column && startValveDrive.Row == targetValveDrive.Row)
                        {
                            var point = GetDistancePointDependingOnSegment(portTargetPoint, startSegmentNumber, startValveDrive);
                            var point2 = GetDistancePointDependingOnSegment(portStartPoint, targetSegmentNumber, targetValveDrive);
                            var line01 = new Line(type, lineColor) { From = portTargetPoint, To = point };
                            line01.SegmentNumberForPortLine = startSegmentNumber;
                            lines.Add(line01);
                            var point3 = new Point(point.X,
                                GetNextFreeYUpHorizontalLinePoint(startValveDrive, IsInOrOutput(type)));
                            var line02 = new Line(type, lineColor) { From = point, To = point3 };
                            lines.Add(line02);
                            var point4 = new Point(point2.X, point3.Y);
                            var line03Part1 = new Line(type, lineColor) { From = point3, To = point4 };
                            lines.Add(line03Part1);
                            var line03Part2 = new Line(type, lineColor) { From = point4, To = point2 };
                            lines.Add(line03Part2);
                            var line04 = new Line(type, lineColor) { From = point2, To = portStartPoint };
                            line04.SegmentNumberForPortLine = targetSegmentNumber;
                            lines.Add(line04);
                            return;
                        }
                    }
                }

                //Last Port and Sample Starting Point
                if (startSegmentNumber == 3 && startValveDrive.Column == targetValveDrive.Column && startValveDrive.Row == targetValveDrive.Row - 1
                    || startSegmentNumber == 1 && startValveDrive.Column == targetValveDrive.Column &&
                    startValveDrive.Row == targetValveDrive.Row + 1)
                {
                    // Drives one Row number apart in one column: start side 3 with the target one
                    // Row higher, or side 1 with the target one Row lower. No extra lane is taken.
                    // The route goes from the start lane point vertically to the target's lane Y,
                    // then to the target port.
                    var point = GetDistancePointDependingOnSegment(portTargetPoint, startSegmentNumber, startValveDrive);
                    var point2 = GetDistancePointDependingOnSegment(portStartPoint, targetSegmentNumber, targetValveDrive);

                    // If both lane points have exactly the same X, the lane just taken on the
                    // start row is handed back through ResetLimit, so the next allocation on that
                    // side reuses it.
                    if (Math.Abs(point.X - point2.X) < TOLERANCE)
                    {
                        ResetLimit(startValveDrive, startSegmentNumber, point);
                    }

                    var line01 = new Line(type, lineColor) { From = portTargetPoint, To = point };
                    line01.SegmentNumberForPortLine = startSegmentNumber;
                    lines.Add(line01);

                    var endPoint = new Point(point.X, point2.Y);

                    var line02 = new Line(type, lineColor) { From = point, To = endPoint };
                    lines.Add(line02);
                    var line04 = new Line(type, lineColor) { From = endPoint, To = portStartPoint };
                    line04.SegmentNumberForPortLine = targetSegmentNumber;
                    lines.Add(line04);
                    return;
                }

                if (startSegmentNumber == 1 || startSegmentNumber == 3)
                {
                    // Top or bottom start, in one column across different rows. This uses the same
                    // right-lane detour as the patterns above.
                    if (startValveDrive.Column == targetValveDrive.Column && startValveDrive.Row != targetValveDrive.Row)
                    {
                        var point = GetDistancePointDependingOnSegment(portTargetPoint, startSegmentNumber, startValveDrive);
                        var point2 = GetDistancePointDependingOnSegment(portStartPoint, targetSegmentNumber, targetValveDrive);
                        var line01 = new Line(type, lineColor) { From = portTargetPoint, To = point };
                        line01.SegmentNumberForPortLine = startSegmentNumber;
                        lines.Add(line01);
                        var point3 = new Point(GetNextFreeXRightVerticalLinePoint(startValveDrive), point.Y);
                        var line02 = new Line(type, lineColor) { From = point, To = point3 };
                        lines.Add(line02);
                        var point4 = new Point(point3.X, point2.Y);
                        var line03Part1 = new Line(type, lineColor) { From = point3, To = point4 };
                        lines.Add(line03Part1);
                        var line03Part2 = new Line(type, lineColor) { From = point4, To = point2 };
                        lines.Add(line03Part2);
                        var line04 = new Line(type, lineColor) { From = point2, To = portStartPoint };
                        line04.SegmentNumberForPortLine = targetSegmentNumber;
                        lines.Add(line04);
                        return;
                    }
                }

                // Start on side 4, target on side 2, with the start Column number smaller and its
                // Row number larger than the target's. The horizontal run uses the target row's
                // upper lane instead of the start row's.
                if (startSegmentNumber == 4 && targetSegmentNumber == 2 && startValveDrive.Column < targetValveDrive.Column && startValveDrive.Row > targetValveDrive.Row)
                {
                    var point = GetDistancePointDependingOnSegment(portTargetPoint, startSegmentNumber, startValveDrive);
                    var point2 = GetDistancePointDependingOnSegment(portStartPoint, targetSegmentNumber, targetValveDrive);
                    var line01 = new Line(type, lineColor) { From = portTargetPoint, To = point };
                    line01.SegmentNumberForPortLine = startSegmentNumber;
                    lines.Add(line01);
                    var point3 = new Point(point.X, GetNextFreeYUpHorizontalLinePoint(targetValveDrive, false));
                    var line02 = new Line(type, lineColor) { From = point, To = point3 };
                    lines.Add(line02);
                    var point4 = new Point(point2.X, point3.Y);
                    var line03Part1 = new Line(type, lineColor) { From = point3, To = point4 };
                    lines.Add(line03Part1);
                    var line03Part2 = new Line(type, lineColor) { From = point4, To = point2 };
                    lines.Add(line03Part2);
                    var line04 = new Line(type, lineColor) { From = point2, To = portStartPoint };
                    line04.SegmentNumberForPortLine = targetSegmentNumber;
                    lines.Add(line04);
                    return;
                }

                // Remaining top or bottom starts within one column also detour through the start
                // column's right lane.
                if ((startSegmentNumber == 1 || startSegmentNumber == 3) && startValveDrive.Column == targetValveDrive.Column)
                {
                    var point = GetDistancePointDependingOnSegment(portTargetPoint, startSegmentNumber, startValveDrive);
                    var point2 = GetDistancePointDependingOnSegment(portStartPoint, targetSegmentNumber, targetValveDrive);
                    var line01 = new Line(type, lineColor) { From = portTargetPoint, To = point };
                    line01.SegmentNumberForPortLine = startSegmentNumber;
                    lines.Add(line01);
                    var line02X = GetNextFreeXRightVerticalLinePoint(startValveDrive);
                    var point3 = new Point(line02X, point.Y);
                    var point4 = new Point(point3.X, point2.Y);
                    var line02 = new Line(type, lineColor) { From = point, To = point3 };
                    lines.Add(line02);
                    var line03Part1 = new Line(type, lineColor) { From = point3, To = point4 };
                    lines.Add(line03Part1);
                    var line03Part2 = new Line(type, lineColor) { From = point4, To = point2 };
                    lines.Add(line03Part2);
                    var line04 = new Line(type, lineColor) { From = point2, To = portStartPoint };
                    line04.SegmentNumberForPortLine = targetSegmentNumber;
                    lines.Add(line04);
                    return;
                }

                //Last Port Target
                if (startSegmentNumber == 2 && startValveDrive.Row == targetValveDrive.Row && startValveDrive.Column == targetValveDrive.Column - 1
                    || startSegmentNumber == 4 && startValveDrive.Row == targetValveDrive.Row &&
                    startValveDrive.Column == targetValveDrive.Column + 1)
                {
                    // Drives in one row one Column apart: start side 2 with the target one Column
                    // higher, or side 4 with it one lower. The route runs from the start lane
                    // point to the target lane's Y and then into the port. If both lane points
                    // have exactly the same Y, the start column's lane is returned through
                    // ResetLimit.
                    var point = GetDistancePointDependingOnSegment(portTargetPoint, startSegmentNumber, startValveDrive);
                    var point2 = GetDistancePointDependingOnSegment(portStartPoint, targetSegmentNumber, targetValveDrive);
                    if (Math.Abs(point.Y - point2.Y) < TOLERANCE)
                    {
                        ResetLimit(startValveDrive, startSegmentNumber, point);
                    }

                    var line01 = new Line(type, lineColor) { From = portTargetPoint, To = point };
                    line01.SegmentNumberForPortLine = startSegmentNumber;
                    lines.Add(line01);
                    var endPoint = new Point(point.X, point2.Y);
                    var line02 = new Line(type, lineColor) { From = point, To = endPoint };
                    lines.Add(line02);
                    var line03 = new Line(type, lineColor) { From = endPoint, To = portStartPoint };
                    line03.SegmentNumberForPortLine = targetSegmentNumber;
                    lines.Add(line03);
                    return;
                }

                // Start side 2, target side 4, with the target in both a higher Row and a higher
                // Column number. This uses the same two-line join without an extra lane.
                if (startSegmentNumber == 2 && targetSegmentNumber == 4 && startValveDrive.Row < targetValveDrive.Row && startValveDrive.Column < targetValveDrive.Column)
                {
                    var point = GetDistancePointDependingOnSegment(portTargetPoint, startSegmentNumber, startValveDrive);
                    var point2 = GetDistancePointDependingOnSegment(portStartPoint, targetSegmentNumber, targetValveDrive);

                    var line01 = new Line(type, lineColor) { From = portTargetPoint, To = point };
                    line01.SegmentNumberForPortLine = startSegmentNumber;
                    lines.Add(line01);
                    var endPoint = new Point(point.X, point2.Y);
                    var line02 = new Line(type, lineColor) { From = point, To = endPoint };
                    lines.Add(line02);
                    var line03 = new Line(type, lineColor) { From = endPoint, To = portStartPoint };
                    line03.SegmentNumberForPortLine = targetSegmentNumber;
                    lines.Add(line03);
                    return;
                }

                // Generic opposite-side route: both ends step out, the route climbs to the start
                // row's upper lane, crosses to the target lane X and comes down. All three
                // branches below use the upper lane. They differ only in whether the type's in/out
                // flag is passed, which happens only for side 2 or 4 starts on drives in different
                // rows.
                var point0 = GetDistancePointDependingOnSegment(portTargetPoint, startSegmentNumber, startValveDrive);
                var point1 = GetDistancePointDependingOnSegment(portStartPoint, targetSegmentNumber, targetValveDrive);
                var line00 = new Line(type, lineColor) { From = portTargetPoint, To = point0 };
                line00.SegmentNumberForPortLine = startSegmentNumber;
                lines.Add(line00);

                Point point6;
                if (startValveDrive.Row < targetValveDrive.Row)
                {
                    if (startSegmentNumber == 4 || startSegmentNumber == 2)
                    {
                        point6 = new Point(point0.X,
                            GetNextFreeYUpHorizontalLinePoint(startValveDrive, IsInOrOutput(type)));
                    }
                    else
                    {
                        point6 = new Point(point0.X, GetNextFreeYUpHorizontalLinePoint(startValveDrive, false));
                    }
                }
                else if (startValveDrive.Row > targetValveDrive.Row)
                {
                    if (startSegmentNumber == 4 || startSegmentNumber == 2)
                    {
                        point6 = new Point(point0.X,
                            GetNextFreeYUpHorizontalLinePoint(startValveDrive, IsInOrOutput(type)));
                    }
                    else
                    {
                        point6 = new Point(point0.X, GetNextFreeYUpHorizontalLinePoint(startValveDrive, false));
                    }
                }
                else
                {
                    point6 = new Point(point0.X, GetNextFreeYUpHorizontalLinePoint(startValveDrive, false));
                }

                var point7 = new Point(point1.X, point6.Y);

                var line05 = new Line(type, lineColor) { From = point0, To = point6 };
                lines.Add(line05);
                var line06 = new Line(type, lineColor) { From = point6, To = point7 };
                lines.Add(line06);
                var line07 = new Line(type, lineColor) { From = point7, To = point1 };
                lines.Add(line07);
                var line08 = new Line(type, lineColor) { From = point1, To = portStartPoint };
                line08.SegmentNumberForPortLine = targetSegmentNumber;
                lines.Add(line08);
            }
        }

        /// <summary>
        /// Undoes the latest lane allocation on one side of the drive's row or column by copying
        /// back the stored previous value. Side 1 restores the upper Y, 2 the right X, 3 the bottom
        /// Y and 4 the left X. Only one step can be undone, because each allocation overwrites the
        /// previous value. After a shared in/out lane, the previous value equals the current one,
        /// so this changes nothing.
        /// </summary>
        private void ResetLimit(ValveDriveViewModelBase valveDrive, int segmentNumber, Point pointToSet)
        {
            if (segmentNumber == 1)
            {
                var rowLimit = rowLimits.First(x => x.RowNumber == valveDrive.Row);
                rowLimit.UpperYValue = rowLimit.PreviousUpperYValue;
                pointToSet.Y = rowLimit.PreviousUpperYValue;
            }
            else if (segmentNumber == 2)
            {
                var columnLimit = columnLimits.First(x => x.ColumnNumber == valveDrive.Column);
                columnLimit.RightXValue = columnLimit.PreviousRightXValue;
                pointToSet.X = columnLimit.PreviousRightXValue;
            }
            else if (segmentNumber == 3)
            {
                var rowLimit = rowLimits.First(x => x.RowNumber == valveDrive.Row);
                rowLimit.BottomYValue = rowLimit.PreviousBottomYValue;
                pointToSet.Y = rowLimit.PreviousBottomYValue;
            }
            else if (segmentNumber == 4)
            {
                var columnLimit = columnLimits.First(x => x.ColumnNumber == valveDrive.Column);
                columnLimit.LeftXValue = columnLimit.PreviousLeftXValue;
                pointToSet.X = columnLimit.PreviousLeftXValue;
            }
        }

        /// <summary>
        /// True for Pump, Sampler, Waste, Detector and Column+Detector. Any other type, including
        /// null, gives false.
        /// </summary>
        private bool IsInOrOutput(string type)
        {
            return toInOutputOrNormalTypeMapper["Input"].Contains(type) ||
                   toInOutputOrNormalTypeMapper["Output"].Contains(type);
        }

        /// <summary>
        /// Routes a connection whose two ends are on one drive. Callers pass portTargetPoint as
        /// startPoint, so here startPoint is the start port's edge point and targetPoint the
        /// target's. Equal sides share one lane, adjacent sides form an L through two lanes, and
        /// opposite sides detour around the drive through a third side.
        /// </summary>
        private void CalculateLinesForSameValveDrive(int startSegmentNumber, int targetSegmentNumber,
            ValveDriveViewModelBase startValveDrive,
            Point startPoint,
            Point targetPoint, string type, ObservableCollection<Line> lines, Color lineColor)
        {
            if (startSegmentNumber == targetSegmentNumber)
            {
                Point line02;
                // Top or bottom: one row lane serves both ports. For example, with an upper limit
                // of 100 and no in/out history, ports at x 250 and 300 on side 1 give 250 up to
                // (250, 75), across to (300, 75), then down into the target port.
                if (startSegmentNumber == 1 || startSegmentNumber == 3)
                {
                    double yValue = startSegmentNumber == 1
                        ? GetNextFreeYUpHorizontalLinePoint(startValveDrive, IsInOrOutput(type))
                        : GetNextFreeYBottomHorizontalLinePoint(startValveDrive, IsInOrOutput(type));

                    line02 = new Point(startPoint.X, yValue);
                    var testP = new Point(targetPoint.X, line02.Y);

                    var line01 = new Line(type, lineColor) { From = startPoint, To = line02 };
                    line01.SegmentNumberForPortLine = startSegmentNumber;
                    lines.Add(line01);
                    var line02Side01 = new Line(type, lineColor) { From = line02, To = testP };
                    lines.Add(line02Side01);
                    var line03 = new Line(type, lineColor) { From = testP, To = targetPoint };
                    line03.SegmentNumberForPortLine = targetSegmentNumber;
                    lines.Add(line03);
                }
                else
                {
                    // Left or right: one column lane serves both ports. Side 4 takes the left lane
                    // and side 2 the right one, followed by a vertical run to the target's Y and
                    // back in.
                    double xValue = startSegmentNumber == 4
                        ? GetNextFreeXLeftVerticalLinePoint(startValveDrive)
                        : GetNextFreeXRightVerticalLinePoint(startValveDrive);

                    line02 = new Point(xValue, startPoint.Y);
                    var testP = new Point(line02.X, targetPoint.Y);
                    var line01 = new Line(type, lineColor) { From = startPoint, To = line02 };
                    line01.SegmentNumberForPortLine = startSegmentNumber;
                    lines.Add(line01);
                    var line02Side01 = new Line(type, lineColor) { From = line02, To = testP };
                    lines.Add(line02Side01);
                    var line03 = new Line(type, lineColor) { From = testP, To = targetPoint };
                    line03.SegmentNumberForPortLine = targetSegmentNumber;
                    lines.Add(line03);
                }
            }
            else if (Math.Abs(startSegmentNumber - targetSegmentNumber) == 1 || startSegmentNumber == 1 && targetSegmentNumber == 4 ||
                     startSegmentNumber == 4 && targetSegmentNumber == 1)
            {
                // Both lane points come from the same drive, so each allocation moves that drive's
                // own row or column limit. The corner is placed as in the two-drive L case.
                var point = GetDistancePointDependingOnSegment(startPoint, startSegmentNumber, startValveDrive);
                var point2 = GetDistancePointDependingOnSegment(targetPoint, targetSegmentNumber, startValveDrive);
                var line01 = new Line(type, lineColor) { From = startPoint, To = point };
                line01.SegmentNumberForPortLine = startSegmentNumber;
                lines.Add(line01);
                var line04 = new Line(type, lineColor) { From = targetPoint, To = point2 };
                line04.SegmentNumberForPortLine = targetSegmentNumber;
                lines.Add(line04);
                var endPoint = new Point();
                if (startSegmentNumber == 1 || startSegmentNumber == 3)
                {
                    endPoint = new Point(point2.X, point.Y);
                }
                else if (startSegmentNumber == 2 || startSegmentNumber == 4)
                {
                    endPoint = new Point(point.X, point2.Y);
                }

                var line02 = new Line(type, lineColor) { From = point, To = endPoint };
                lines.Add(line02);
                var line03 = new Line(type, lineColor) { From = endPoint, To = point2 };
                lines.Add(line03);
            }

            //2 Segmente entfernt
            if (Math.Abs(startSegmentNumber - targetSegmentNumber) == 2)
            {
                // Opposite sides on one drive. This is a plain if, but a difference of 2 rules out
                // the equal and adjacent cases above, so only one pattern runs per call.
                var point = GetDistancePointDependingOnSegment(startPoint, startSegmentNumber, startValveDrive);
                var point2 = GetDistancePointDependingOnSegment(targetPoint, targetSegmentNumber, startValveDrive);
                var line01 = new Line(type, lineColor) { From = startPoint, To = point };
                line01.SegmentNumberForPortLine = startSegmentNumber;
                lines.Add(line01);
                bool inOrOutput = IsInOrOutput(type);
                Point helpPoint1 = new Point();
                Point helpPoint2 = new Point();

                // The detour goes round a side not used by either port. From the top it goes via
                // the right lane, from the bottom via the left lane, from the right via the bottom
                // lane and from the left via the upper lane. Only the horizontal detours pass the
                // type's in/out flag.
                if (startSegmentNumber == 1)
                {
                    helpPoint1 = new Point(GetNextFreeXRightVerticalLinePoint(startValveDrive), point.Y);
                    helpPoint2 = new Point(helpPoint1.X, point2.Y);
                }
                else if (startSegmentNumber == 3)
                {
                    helpPoint1 = new Point(GetNextFreeXLeftVerticalLinePoint(startValveDrive), point.Y);
                    helpPoint2 = new Point(helpPoint1.X, point2.Y);
                }
                else if (startSegmentNumber == 2)
                {
                    helpPoint1 = new Point(point.X, GetNextFreeYBottomHorizontalLinePoint(startValveDrive, inOrOutput));
                    helpPoint2 = new Point(point2.X, helpPoint1.Y);
                }
                else if (startSegmentNumber == 4)
                {
                    helpPoint1 = new Point(point.X, GetNextFreeYUpHorizontalLinePoint(startValveDrive, inOrOutput));
                    helpPoint2 = new Point(point2.X, helpPoint1.Y);
                }

                var line04 = new Line(type, lineColor) { From = targetPoint, To = point2 };
                line04.SegmentNumberForPortLine = targetSegmentNumber;
                lines.Add(line04);

                var line02 = new Line(type, lineColor) { From = point, To = helpPoint1 };
                lines.Add(line02);
                var line03 = new Line(type, lineColor) { From = helpPoint1, To = helpPoint2 };
                lines.Add(line03);

                var line05 = new Line(type, lineColor) { From = helpPoint2, To = point2 };
                lines.Add(line05);
            }
        }

        /// <summary>
        /// Adds an icon halfway along the line p1–p2. Input and output types get none here, since
        /// HandleInAndOutputConnection places their icons. A vertical line adds R to the code so
        /// the rotated image is chosen; for example, Loop becomes LR.
        /// </summary>
        private void SetType(string type, Point p1, Point p2, ObservableCollection<Model.Type> types)
        {
            if (type != null)
            {
                var typeModel = new Model.Type();
                typeMapper.TryGetValue(type, out var t);
                typeModel.Name = t;
                var newCenterPoint = GetCenterOf2Points(p1, p2);
                if (IsInOrOutput(type))
                {
                    return;
                }

                if (Math.Abs(p1.X - p2.X) < TOLERANCE)
                {
                    typeModel.Name = t + "R";
                }
                
                typeModel.Icon = GetBitmapSource(typeModel.Name);
                typeModel.Point = newCenterPoint;
                types.Add(typeModel);
            }
        }

        /// <summary>
        /// Maps an icon code to an image from the control's resources. CA, CAR and any code without
        /// a branch return null, and the caller stores that null as the icon.
        /// </summary>
        private BitmapSource GetBitmapSource(string name)
        {
            if (name == null)
            {
                return null;
            }
            if (name.Equals("L"))
            {
                return Resources.ResourcesWpfMapper.ControlImages.GetBitmapSource("Loop");
            }

            if (name.Equals("LR"))
            {
                return Resources.ResourcesWpfMapper.ControlImages.GetBitmapSource("LoopRotated");
            }
            if (name.Equals("P"))
            {
                return Resources.ResourcesWpfMapper.ControlImages.GetBitmapSource("Pump");
            }

            if (name.Equals("C"))
            {
                return Resources.ResourcesWpfMapper.ControlImages.GetBitmapSource("Column");
            }

            if (name.Equals("D"))
            {
                return Resources.ResourcesWpfMapper.ControlImages.GetBitmapSource("Detector");
            }

            if (name.Equals("CD"))
            {
                return Resources.ResourcesWpfMapper.ControlImages.GetBitmapSource("ColumnDetector");
            }

            if (name.Equals("CDR"))
            {
                return Resources.ResourcesWpfMapper.ControlImages.GetBitmapSource("ColumnDetectorR");
            }

            if (name.Equals("CDL"))
            {
                return Resources.ResourcesWpfMapper.ControlImages.GetBitmapSource("ColumnDetectorL");
            }

            if (name.Equals("CR"))
            {
                return Resources.ResourcesWpfMapper.ControlImages.GetBitmapSource("ColumnRotated");
            }

            if (name.Equals("SL"))
            {
                return Resources.ResourcesWpfMapper.ControlImages.GetBitmapSource("InjectorL");
            }

            if (name.Equals("SR"))
            {
                return Resources.ResourcesWpfMapper.ControlImages.GetBitmapSource("InjectorR");
            }

            if (name.Equals("CA"))
            {
                return null;
            }

            if (name.Equals("T"))
            {
                return Resources.ResourcesWpfMapper.ControlImages.GetBitmapSource("Trap");
            }

            if (name.Equals("CAR"))
            {
                return null;
            }

            if (name.Equals("TR"))
            {
                return Resources.ResourcesWpfMapper.ControlImages.GetBitmapSource("TrapRotated");
            }

            if (name.Equals("W"))
            {
                return Resources.ResourcesWpfMapper.ControlImages.GetBitmapSource("Waste");
            }

            return null;
        }

        /// <summary>
        /// Adds an icon at a given point, with no in/out filter and no rotated variant. HandleTypes
        /// uses it when the icon sits beside a column instead of on a line.
        /// </summary>
        private void SetType(string type, Point point, ObservableCollection<Model.Type> types)
        {
            if (type != null)
            {
                var typeModel = new Model.Type();
                typeMapper.TryGetValue(type, out var t);
                typeModel.Name = t;
                typeModel.Point = point;

                typeModel.Icon = GetBitmapSource(typeModel.Name);
                types.Add(typeModel);
            }
        }

        /// <summary>
        /// Moves a port point by one port radius toward the side it faces: up for 1, right for 2,
        /// down for 3, left for 4. Any other number returns the point unchanged. Point is a value
        /// type, so the caller's variable is untouched and the shifted copy is returned. For
        /// example, (246, 116) on side 4 with radius 6 becomes (240, 116).
        /// </summary>
        private Point TransformPoint(Point point, int segmentNumber, int portradius)
        {
            if (segmentNumber == 1)
            {
                point.Y = point.Y - portradius;
            }
            else if (segmentNumber == 2)
            {
                point.X = point.X + portradius;
            }
            else if (segmentNumber == 3)
            {
                point.Y = point.Y + portradius;
            }
            else if (segmentNumber == 4)
            {
                point.X = point.X - portradius;
            }

            return point;
        }

        /// <summary>
        /// Gives the icon position for an axis-aligned line: halfway along it, moved 20 left for a
        /// vertical line or 20 up for a horizontal one, with the coordinate along the line also
        /// reduced by 20. For example, (100, 40)–(100, 140) gives (80, 70) and (40, 200)–(140, 200)
        /// gives (70, 180). A line that is neither vertical nor horizontal gives (0, 0).
        /// </summary>
        private Point GetCenterOf2Points(Point startPoint, Point endPoint)
        {
            var centerPoint = new Point();
            if (Math.Abs(startPoint.X - endPoint.X) < TOLERANCE)
            {
                var distance = Math.Abs(startPoint.Y - endPoint.Y) / 2;
                if (startPoint.Y < endPoint.Y)
                {
                    centerPoint.X = startPoint.X - iconOffset;
                    centerPoint.Y = startPoint.Y + distance - iconOffset;
                }
                else
                {
                    centerPoint.X = startPoint.X - iconOffset;
                    centerPoint.Y = endPoint.Y + distance - iconOffset;
                }
            }
            else if (Math.Abs(startPoint.Y - endPoint.Y) < TOLERANCE)
            {
                var distance = Math.Abs(startPoint.X - endPoint.X) / 2;
                if (startPoint.X < endPoint.X)
                {
                    centerPoint.Y = startPoint.Y - iconOffset;
                    centerPoint.X = startPoint.X + distance - iconOffset;
                }
                else
                {
                    centerPoint.Y = startPoint.Y - iconOffset;
                    centerPoint.X = endPoint.X + distance - iconOffset;
                }
            }

            return centerPoint;
        }

        /// <summary>
        /// For each recorded crossing and each connection, the first horizontal line of that
        /// connection through the crossing is replaced by two lines that meet at it; further
        /// matching lines stay whole. The X test is inclusive, so a horizontal line ending exactly
        /// at a crossing point also matches.
        /// </summary>
        private void SplitLinesThroughIntersectionLines(List<Connection> connections)
        {
            foreach (var crossingPoint in allCrossingPoints)
            {
                foreach (var connection in connections)
                {
                    var hLines = connection.Lines.Where(x => Math.Abs(x.From.Y - x.To.Y) < TOLERANCE)
                        .Where(x => Math.Abs(x.From.Y - crossingPoint.Y) < TOLERANCE)
                        .Where(x => ((x.From.X <= crossingPoint.X && crossingPoint.X <= x.To.X)
                                     || (x.To.X <= crossingPoint.X && crossingPoint.X <= x.From.X))).ToList();
                    if (hLines.Any())
                    {
                        var from = hLines.First().From;
                        var to = hLines.First().To;
                        var type = hLines.First().Type;
                        var color = hLines.First().Stroke;
                        connection.Lines.Remove(hLines.FirstOrDefault());
                        // The two pieces keep the original line's type and take the Color from its
                        // stroke brush.
                        connection.Lines.Add(new Line(type, color.Color)
                        {
                            From = from,
                            To = crossingPoint
                        });
                        connection.Lines.Add(new Line(type, color.Color)
                        {
                            From = crossingPoint,
                            To = to
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Finds where this connection's vertical lines cross the given horizontal lines. Both
        /// tests are strict, so touching at an end is not a crossing. A vertical at x 100 from y 0
        /// to 100 crosses a horizontal at y 50 from x 80 to 120, but not one from x 100 to 120.
        /// Each vertical line with crossings is removed and returned with its points for
        /// GetIntersectionLines to rebuild.
        /// </summary>
        private List<IntersectionLine> GetCrossingPoints(Connection connection, List<Line> horizontalLines)
        {
            var intersectionLines = new List<IntersectionLine>();
            foreach (var line in connection.Lines)
            {
                if (Math.Abs(line.From.X - line.To.X) < TOLERANCE)
                {
                    var crossingPoints = new List<Point>();
                    foreach (var hLine in horizontalLines)
                    {
                        var xHLineMin = Math.Min(hLine.From.X, hLine.To.X);
                        var xHLineMax = Math.Max(hLine.From.X, hLine.To.X);
                        var yMin = Math.Min(line.From.Y, line.To.Y);
                        var yMax = Math.Max(line.From.Y, line.To.Y);
                        if (xHLineMin < line.From.X && line.From.X < xHLineMax)
                        {
                            if (yMin < hLine.From.Y && hLine.From.Y < yMax)
                            {
                                crossingPoints.Add(new Point(line.From.X, hLine.From.Y));
                                allCrossingPoints.Add(new Point(line.From.X, hLine.From.Y));
                            }
                        }
                    }

                    if (crossingPoints.Any())
                    {
                        var intersectionLine = new IntersectionLine(crossingPoints, line);
                        intersectionLines.Add(intersectionLine);
                    }
                }
            }

            // Removal waits until the enumeration of connection.Lines has finished, because
            // changing an ObservableCollection while it is being enumerated throws
            // InvalidOperationException.
            foreach (var intersectionLine in intersectionLines)
            {
                connection.Lines.Remove(intersectionLine.VerticalLine);
            }

            return intersectionLines;
        }

        /// <summary>
        /// Collects every horizontal line of all connections. The list holds references, so later
        /// changes to those Line objects show through it.
        /// </summary>
        private List<Line> GetAllHorizontalLines(List<Connection> connections)
        {
            var allHorizontalLines = new List<Line>();
            foreach (var connection in connections)
            {
                foreach (var line in connection.Lines)
                {
                    if (Math.Abs(line.From.Y - line.To.Y) < TOLERANCE)
                    {
                        allHorizontalLines.Add(line);
                    }
                }
            }

            return allHorizontalLines;
        }

        /// <summary>
        /// Lengthens vertical lines by 2.5 at both ends, for example (100, 40)–(100, 90) becomes
        /// (100, 37.5)–(100, 92.5). Lines flagged IsPortLine are lengthened only at the end away
        /// from the port: the smaller-Y end for side 1 and the larger-Y end for side 3. Port lines
        /// with any other side are left as they are.
        /// </summary>
        private void GetAllVerticalLinesAndManipulateThem(List<Connection> connections)
        {
            double manipulateValue = 2.5;
            foreach (var connection in connections)
            {
                foreach (var line in connection.Lines)
                {
                    if (Math.Abs(line.From.X - line.To.X) < TOLERANCE)
                    {
                        if (!line.IsPortLine)
                        {
                            if (line.From.Y < line.To.Y)
                            {
                                line.From = new Point(line.From.X, line.From.Y - manipulateValue);
                                line.To = new Point(line.To.X, line.To.Y + manipulateValue);
                            }
                            else
                            {
                                line.From = new Point(line.From.X, line.From.Y + manipulateValue);
                                line.To = new Point(line.To.X, line.To.Y - manipulateValue);
                            }
                        }
                        else
                        {
                            if (Math.Abs(line.From.X - line.To.X) < TOLERANCE)
                            {
                                if (line.From.Y < line.To.Y)
                                {
                                    if (line.SegmentNumberForPortLine == 1)
                                    {
                                        line.From = new Point(line.From.X, line.From.Y - manipulateValue);
                                    }

                                    if (line.SegmentNumberForPortLine == 3)
                                    {
                                        line.To = new Point(line.To.X, line.To.Y + manipulateValue);
                                    }
                                }
                                else
                                {
                                    if (line.SegmentNumberForPortLine == 1)
                                    {
                                        line.To = new Point(line.To.X, line.To.Y - manipulateValue);
                                    }

                                    if (line.SegmentNumberForPortLine == 3)
                                    {
                                        line.From = new Point(line.From.X, line.From.Y + manipulateValue);
                                    }
                                }
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds each vertical line removed by GetCrossingPoints as hops around its crossings
        /// plus two straight pieces. For example, (100, 0)–(100, 100) crossing at y 50 becomes
        /// (100, 0)–(100, 42), the hop (100, 42)–(108, 42)–(108, 58)–(100, 58), and (100, 58)–(100,
        /// 100).
        /// </summary>
        private void GetIntersectionLines(Connection connection, List<Line> horizontalLines)
        {
            var crossingPoints = GetCrossingPoints(connection, horizontalLines);
            foreach (var crossingPoint in crossingPoints)
            {
                //Set Intersection Lines
                var newIntersectionLines =
                    CalculateIntersectionLinesForAllIntersectionPointsOfOneLine(crossingPoint.CrossingPoints,
                        crossingPoint.VerticalLine.Type, crossingPoint.VerticalLine.Stroke.Color);
                // Ordered by From.Y, the first element is the first hop's opening piece, starting
                // 8 above the smallest crossing Y. The last element is the closing piece of the
                // last hop, whose To lies 8 below the largest crossing Y.
                var lines = newIntersectionLines.OrderBy(x => x.From.Y);
                var line = new Line(crossingPoint.VerticalLine.Type, crossingPoint.VerticalLine.Stroke.Color);
                var portline = new Line(crossingPoint.VerticalLine.Type, crossingPoint.VerticalLine.Stroke.Color);
                // A port side moves to the new piece that keeps the port end: for side 1 the piece
                // ending at the larger Y (portline), for side 3 the piece starting at the smaller
                // Y (line). The direction of the original line only decides which of its ends
                // becomes From or To of the pieces.
                if (crossingPoint.VerticalLine.From.Y < crossingPoint.VerticalLine.To.Y)
                {
                    if (crossingPoint.VerticalLine.IsPortLine == true)
                    {
                        if (crossingPoint.VerticalLine.SegmentNumberForPortLine == 1)
                        {
                            portline.SegmentNumberForPortLine = 1;
                        }

                        if (crossingPoint.VerticalLine.SegmentNumberForPortLine == 3)
                        {
                            line.SegmentNumberForPortLine = 3;
                        }

                        crossingPoint.VerticalLine.IsPortLine = false;
                    }
                    line.To = lines.First().From;
                    line.From = crossingPoint.VerticalLine.From;

                    portline.From = lines.Last().To;
                    portline.To = crossingPoint.VerticalLine.To;
                }
                else
                {
                    if (crossingPoint.VerticalLine.IsPortLine == true)
                    {
                        if (crossingPoint.VerticalLine.SegmentNumberForPortLine == 1)
                        {
                            portline.SegmentNumberForPortLine = 1;
                        }

                        if (crossingPoint.VerticalLine.SegmentNumberForPortLine == 3)
                        {
                            line.SegmentNumberForPortLine = 3;
                        }

                        crossingPoint.VerticalLine.IsPortLine = false;
                    }
                    line.From = crossingPoint.VerticalLine.To;
                    line.To = lines.First().From;

                    portline.From = lines.Last().To;
                    portline.To = crossingPoint.VerticalLine.From;
                }

                foreach (var crossLine in newIntersectionLines)
                {
                    connection.Lines.Add(crossLine);
                }

                connection.Lines.Add(line);
                connection.Lines.Add(portline);
            }
        }

        /// <summary>
        /// Builds one hop as three lines bulging right of the crossing: from y - 8 across 8, down
        /// 16, and back 8. The stretch of the vertical line between y - 8 and y + 8 stays empty.
        /// </summary>
        private List<Line> CalculateIntersectionLinesForOnePoint(Point point, string type, Color lineColor)
        {
            var line01 = new Line(type, lineColor)
            {
                From = new Point(point.X, point.Y - crossingDistancePoint),
                To = new Point(point.X + crossingDistancePoint, point.Y - crossingDistancePoint),
            };
            var line02 = new Line(type, lineColor) { From = line01.To, To = new Point(line01.To.X, line01.To.Y + 2 * crossingDistancePoint) };
            var line03 = new Line(type, lineColor) { From = line02.To, To = new Point(line02.To.X - crossingDistancePoint, line02.To.Y) };
            return new List<Line>() { line01, line02, line03 };
        }

        /// <summary>
        /// Builds hops for all crossings on one vertical line, sorted by Y, and joins consecutive
        /// hops with a vertical piece. After sorting, each join runs from y + 8 of one crossing to
        /// y - 8 of the next. For example, crossings at y 50 and 120 on x 100 give a join from
        /// (100, 58) to (100, 112).
        /// </summary>
        private List<Line> CalculateIntersectionLinesForAllIntersectionPointsOfOneLine(List<Point> intersectionPoints, string type, Color lineColor)
        {
            var intersectionLines = new List<Line>();
            intersectionPoints = intersectionPoints.OrderBy(x => x.Y).ToList();
            for (int i = 0; i < intersectionPoints.Count(); i++)
            {
                foreach (var line in CalculateIntersectionLinesForOnePoint(intersectionPoints[i], type, lineColor))
                {
                    intersectionLines.Add(line);
                }

                if (intersectionPoints.Count() >= 2 && i != intersectionPoints.Count - 1)
                {
                    var line = new Line(type, lineColor);
                    if (intersectionPoints[i].Y > intersectionPoints[i + 1].Y)
                    {
                        line.From = new Point(intersectionPoints[i].X, intersectionPoints[i].Y - crossingDistancePoint);
                        line.To = new Point(intersectionPoints[i + 1].X, intersectionPoints[i + 1].Y + crossingDistancePoint);
                    }
                    else
                    {
                        line.From = new Point(intersectionPoints[i].X, intersectionPoints[i].Y + crossingDistancePoint);
                        line.To = new Point(intersectionPoints[i + 1].X, intersectionPoints[i + 1].Y - crossingDistancePoint);
                    }

                    intersectionLines.Add(line);
                }
            }

            return intersectionLines;
        }

        /// <summary>
        /// Steps a port point out to the next free lane on its side, replacing Y for sides 1 and 3
        /// or X for sides 2 and 4 while the other coordinate stays. Every call takes a lane and
        /// records the previous value for ResetLimit. The in/out flag stays false, so these lanes
        /// use normal spacing.
        /// </summary>
        private Point GetDistancePointDependingOnSegment(Point point, int segmentNumber, ValveDriveViewModelBase valveDrive)
        {
            if (segmentNumber == 1)
            {
                point.Y = GetNextFreeYUpHorizontalLinePoint(valveDrive);
            }
            else if (segmentNumber == 2)
            {
                point.X = GetNextFreeXRightVerticalLinePoint(valveDrive);
            }
            else if (segmentNumber == 3)
            {
                point.Y = GetNextFreeYBottomHorizontalLinePoint(valveDrive);
            }
            else if (segmentNumber == 4)
            {
                point.X = GetNextFreeXLeftVerticalLinePoint(valveDrive);
            }

            return point;
        }

        /// <summary>
        /// Takes the next vertical lane left of the drive's column: the left limit moves one step
        /// further out and is returned. For example, LeftXValue 255 gives 230 and the next call
        /// 205, while PreviousLeftXValue keeps the value from before the latest call.
        /// </summary>
        private double GetNextFreeXLeftVerticalLinePoint(ValveDriveViewModelBase valveDrive)
        {
            var limit = columnLimits.First(x => x.ColumnNumber == valveDrive.Column);
            var nextFreePoint = limit.LeftXValue - step;
            limit.PreviousLeftXValue = limit.LeftXValue;
            limit.LeftXValue = nextFreePoint;
            return nextFreePoint;
        }

        /// <summary>
        /// Mirror of the left lane: the right limit moves one step outward, so 345 becomes 370 and
        /// then 395.
        /// </summary>
        private double GetNextFreeXRightVerticalLinePoint(ValveDriveViewModelBase valveDrive)
        {
            var limit = columnLimits.First(x => x.ColumnNumber == valveDrive.Column);
            var nextFreePoint = limit.RightXValue + step;
            limit.PreviousRightXValue = limit.RightXValue;
            limit.RightXValue = nextFreePoint;
            return nextFreePoint;
        }

        /// <summary>
        /// Takes the next lane above the row. If this call and the previous upper allocation are
        /// both in/out and that one came from another drive, the current Y is reused, so inputs can
        /// share a lane. Otherwise Y drops by step, or by 2 * step when either is in/out and
        /// IsFirstUpperLimit is cleared. For example, from 200 with IsFirstUpperLimit set, an
        /// in/out call gives 175 and a following normal call 125.
        /// </summary>
        private double GetNextFreeYUpHorizontalLinePoint(ValveDriveViewModelBase valveDrive, bool isInOrOutput = false)
        {
            var rowLimit = rowLimits.First(x => x.RowNumber == valveDrive.Row);

            double nextFreePoint = 0;

            if (isInOrOutput && rowLimit.IsLastUpperInOrOutputType && !valveDrive.ParentName.Equals(rowLimit.IsLastUpperValveName))
            {
                nextFreePoint = rowLimit.UpperYValue;
            }
            else
            {
                nextFreePoint = (rowLimit.IsLastUpperInOrOutputType || isInOrOutput) && !rowLimit.IsFirstUpperLimit ? rowLimit.UpperYValue - 2 * step : rowLimit.UpperYValue - step;
                rowLimit.IsFirstUpperLimit = false;
            }
            rowLimit.PreviousUpperYValue = rowLimit.UpperYValue;
            rowLimit.UpperYValue = nextFreePoint;
            rowLimit.IsLastUpperInOrOutputType = isInOrOutput;
            // The drive name is recorded only for in/out allocations; the sharing test above
            // compares against it.
            rowLimit.IsLastUpperValveName = isInOrOutput ? valveDrive.ParentName : "X";
            return nextFreePoint;
        }

        /// <summary>
        /// Mirror of the upper lane, below the row. Y grows by step, or by 2 * step when this or
        /// the previous allocation is in/out and IsFirstBottomLimit is cleared. Consecutive in/out
        /// allocations from different drives share one Y. For example, from 400 a normal call gives
        /// 425 and a following in/out call 475.
        /// </summary>
        private double GetNextFreeYBottomHorizontalLinePoint(ValveDriveViewModelBase valveDrive, bool isInOrOutput = false)
        {
            var rowLimit = rowLimits.First(x => x.RowNumber == valveDrive.Row);

            double nextFreePoint = 0;

            if (isInOrOutput && rowLimit.IsLastBottomInOrOutputType && !valveDrive.ParentName.Equals(rowLimit.IsLastBottomValveName))
            {
                nextFreePoint = rowLimit.BottomYValue;
            }
            else
            {
                nextFreePoint = (rowLimit.IsLastBottomInOrOutputType || isInOrOutput) && !rowLimit.IsFirstBottomLimit ? 2 * step + rowLimit.BottomYValue : step + rowLimit.BottomYValue;
                rowLimit.IsFirstBottomLimit = false;
            }

            rowLimit.PreviousBottomYValue = rowLimit.BottomYValue;
            rowLimit.BottomYValue = nextFreePoint;
            rowLimit.IsLastBottomInOrOutputType = isInOrOutput;
            rowLimit.IsLastBottomValveName = isInOrOutput ? valveDrive.ParentName : null;
            return nextFreePoint;
        }

        /// <summary>
        /// Builds one segment table per drive and routes each connection into its own Lines
        /// collection, in list order. Lanes are taken as routes are built, so reordering the
        /// connections changes where lines end up. An empty drive collection leaves everything
        /// untouched.
        /// </summary>
        public void CalculateLines(ObservableCollection<ValveDriveViewModelBase> valveDriveViewModels,
            List<Connection> valveDriveConnections, ObservableCollection<Model.Type> types)

        {
            if (!valveDriveViewModels.Any())
            {
                return;
            }

            var allValveDriveSegments = new List<ValveDriveSegments>();
            foreach (var valveDriveViewModel in valveDriveViewModels)
            {
                var valveDriveSegment = new ValveDriveSegments(valveDriveViewModel.PortList.ToList(),
                    valveDriveViewModel.ParentName);
                allValveDriveSegments.Add(valveDriveSegment);
            }

            foreach (var connection in valveDriveConnections)
            {
                CalculateConnections(connection, allValveDriveSegments, connection.Lines, valveDriveViewModels, types);
            }
        }

        /// <summary>
        /// Reverts the port-99 redirect made by CalculateConnections: a selector end stored as 99
        /// goes back to 0, so the next routing pass draws the redirect again. Ends on other drive
        /// types are left as they are.
        /// </summary>
        private void ResetSelectorValveDriveConnection(IEnumerable<ValveDriveViewModelBase> selectorValveDrives, Connection valveDriveConnection)
        {
            if (selectorValveDrives != null && selectorValveDrives.Any())
            {
                if (selectorValveDrives.FirstOrDefault(x => x.ParentName.Equals(valveDriveConnection.StartParentObject)) != null)
                {
                    if (valveDriveConnection.StartChildObject == 99)
                    {
                        valveDriveConnection.StartChildObject = 0;
                    }
                }

                if (selectorValveDrives.FirstOrDefault(x => x.ParentName.Equals(valveDriveConnection.TargetParentObject)) != null)
                {
                    if (valveDriveConnection.TargetChildObject == 99)
                    {
                        valveDriveConnection.TargetChildObject = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Drops connections that cannot be drawn and returns true when any was dropped. The loop
        /// runs over a copy, so removing from valveDriveConnections inside it is allowed. Each
        /// connection first has a selector port 99 turned back into 0, and that change stays even
        /// when the connection is kept.
        /// </summary>
        public bool RemoveWrongConnections(ObservableCollection<ValveDriveViewModelBase> valveDriveViewModels, List<Connection> valveDriveConnections)
        {
            var selectorValveDrives = valveDriveViewModels.Where(x => x is SelectorDriveViewModel).ToList();
            bool tryCalculateAgain = false;
            foreach (var connection in valveDriveConnections.ToList())
            {
                ResetSelectorValveDriveConnection(selectorValveDrives, connection);
                //Wenn Start und Target anders Deklariert sind, wird abgebrochen.
                if (!(connection.StartParentObject == null || valveDriveViewModels.Any(x => x.ParentName.Equals(connection.StartParentObject))) ||
                    !(connection.TargetParentObject == null || valveDriveViewModels.Any(x => x.ParentName.Equals(connection.TargetParentObject))))
                {
                    // A named end that matches no drive drops the connection. A null name passes,
                    // because it marks a one-sided connection.
                    valveDriveConnections.Remove(connection);
                    tryCalculateAgain = true;
                    continue;
                }

                //Wenn keine Port Information angegeben ist, wird abgebrochen
                if ((connection.StartChildObject == 0 || connection.TargetChildObject == 0) &&
                     (connection.StartParentObject != null && connection.StartChildObject == 0 && !(valveDriveViewModels.FirstOrDefault(x => x.ParentName.Equals(connection.StartParentObject)) is SelectorDriveViewModel))
                     || (connection.TargetParentObject != null && connection.TargetChildObject == 0 && !(valveDriveViewModels.FirstOrDefault(x => x.ParentName.Equals(connection.TargetParentObject)) is SelectorDriveViewModel)))
                {
                    // && binds tighter than ||, and the start clause already requires port 0 at
                    // the start. So a connection is dropped when either named end uses port 0 on a
                    // drive that is not a selector; port 0 survives only on selectors.
                    valveDriveConnections.Remove(connection);
                    tryCalculateAgain = true;
                    continue;
                }

                var startParent = connection.StartParentObject;
                var targetParent = connection.TargetParentObject;
                var startPort = connection.StartChildObject;
                var targetPort = connection.TargetChildObject;

                var startValveDrive = valveDriveViewModels.FirstOrDefault(x => x.ParentName.Equals(startParent));
                if (startValveDrive != null)
                {
                    //Valve Drive muss wenn schon definiert die Anzahl der Ports haben
                    if (startValveDrive.PortList.Count == 1) //Valve ist Dual Valve.
                    {
                        // A drive with a single-entry port list skips all further checks,
                        // including the target range check.
                        continue;
                    }
                    // Valid ports run from 0 to the port count inclusive; with six ports, 7 or -1
                    // drops the connection. Port 0 only reaches this point on selector drives.
                    if (0 > startPort || startPort > startValveDrive.PortList.Count)
                    {
                        valveDriveConnections.Remove(connection);
                        tryCalculateAgain = true;
                        continue;
                    }
                }

                var targetValveDrive = valveDriveViewModels.FirstOrDefault(x => x.ParentName.Equals(targetParent));
                // The target end gets the same range check unless its drive has a single-entry
                // port list. As this is the last check, no continue follows the removal.
                if (targetValveDrive != null && targetValveDrive.PortList.Count != 1) // Valve ist Dual Valve.
                {
                    if (0 > targetPort || targetPort > targetValveDrive.PortList.Count)
                    {
                        valveDriveConnections.Remove(connection);
                        tryCalculateAgain = true;
                    }
                }
            }

            return tryCalculateAgain;
        }

        /// <summary>
        /// Places the icon for Tool connections (Loop, Column, Trap, Capillary). On one drive or
        /// within one column, the icon goes halfway along the longest line and is rotated when that
        /// line is vertical. Across columns it goes at the EndPoint X of the drive with the smaller
        /// Column number, 20 above the longest horizontal line.
        /// </summary>
        private void HandleTypes(ObservableCollection<ValveDriveViewModelBase> valveDriveViewModels, Connection valveDriveConnection, ObservableCollection<Model.Type> types)
        {

            if (toInOutputOrNormalTypeMapper["Tool"].Contains(valveDriveConnection.Type))
            {
                var line = GetLongestValveDriveConnectionLine(valveDriveConnection);
                if (valveDriveConnection.StartParentObject.Equals(valveDriveConnection.TargetParentObject))
                {
                    SetType(valveDriveConnection.Type, line.From, line.To, types);
                }
                else if (!valveDriveConnection.StartParentObject.Equals(valveDriveConnection.TargetParentObject))
                {
                    var startValveDrive =
                        valveDriveViewModels.FirstOrDefault(x => x.ParentName.Equals(valveDriveConnection.StartParentObject));
                    var targetValveDrive =
                        valveDriveViewModels.FirstOrDefault(x => x.ParentName.Equals(valveDriveConnection.TargetParentObject));
                    if (startValveDrive == null || targetValveDrive == null)
                    {
                        return;
                    }

                    if (startValveDrive.Column == targetValveDrive.Column)
                    {
                        SetType(valveDriveConnection.Type, line.From, line.To, types);
                    }
                    else if (startValveDrive.Column != targetValveDrive.Column)
                    {
                        var line2 = GetLongestHorizontalLine(valveDriveConnection);
                        var startVd = startValveDrive;
                        if (startValveDrive.Column > targetValveDrive.Column)
                        {
                            startVd = targetValveDrive;
                        }

                        var vdPoint = startVd.EndPoint;

                        var newCenterPoint = new Point(vdPoint.X, line2.From.Y - iconOffset);
                        SetType(valveDriveConnection.Type, newCenterPoint, types);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the open end of an input or output connection and its icon, starting from the
        /// port's edge point. Sides 2 and 4 run straight out horizontally. Sides 1 and 3 climb or
        /// drop to a row lane, then portLine runs sideways. Sides 1 and 4 end at StartPoint.X - 10,
        /// sides 2 and 3 at EndPoint.X - ValveDriveMargin / 3. Sampler and Column+Detector icons
        /// take the L or R variant matching that end.
        /// </summary>
        private void HandleInAndOutputConnection(string type, Color color, ValveDriveViewModelBase valveDrive, int segmentNumber, Point point,
            Connection valveDriveConnection,
            ObservableCollection<Line> lines, ObservableCollection<Model.Type> types)
        {
            var portLine = new Line(type, color);
            var line = new Line(type, color);
            Point endPoint = new Point();
            Point helpPoint = new Point();
            var lastType = new Model.Type();
            // An unmapped type leaves the name null, so no image is found, but the icon entry is
            // still added to types.
            typeMapper.TryGetValue(type, out var t);
            lastType.Name = t;
            if (segmentNumber == 1)
            {
                // Side 1 example: a drive at StartPoint.X 300 with a lane at y 75 gives a corner
                // at (point.X, 75), a horizontal run to (290, 75) and the icon at (250, 55).
                double value = GetNextFreeYUpHorizontalLinePoint(valveDrive, IsInOrOutput(type));
                endPoint = new Point(point.X, value);
                helpPoint = new Point(valveDrive.StartPoint.X - iconOffset + 10, endPoint.Y);
                lastType.Point = new Point(helpPoint.X - iconOffset - 20, helpPoint.Y - iconOffset);
                portLine.From = endPoint;
                portLine.To = helpPoint;
                portLine.Type = valveDriveConnection.Type;
                if (valveDriveConnection.Type.Equals("Sampler") || valveDriveConnection.Type.Equals("Column+Detector"))
                {
                    lastType.Name = t + "L";
                }

                line.SegmentNumberForPortLine = 1;
                portLine.SegmentNumberForPortLine = 1;
                lines.Add(portLine);
            }
            else if (segmentNumber == 2)
            {
                // Side 2 takes no lane: the line runs straight from the port to the right end, and
                // the icon sits 20 above that end.
                endPoint = new Point(valveDrive.EndPoint.X - valveDrive.ValveDriveMargin / 3, point.Y);
                lastType.Point = new Point(endPoint.X, endPoint.Y - iconOffset);
                if (valveDriveConnection.Type.Equals("Sampler") || valveDriveConnection.Type.Equals("Column+Detector"))
                {
                    lastType.Name = t + "R";
                }

                line.SegmentNumberForPortLine = 2;
            }
            else if (segmentNumber == 3)
            {
                // Side 3 takes the row's bottom lane and then turns toward the right end, with the
                // icon 20 above where that run ends.
                double value = GetNextFreeYBottomHorizontalLinePoint(valveDrive, IsInOrOutput(type));
                endPoint = new Point(point.X, value);
                helpPoint = new Point(valveDrive.EndPoint.X - valveDrive.ValveDriveMargin / 3, endPoint.Y);
                lastType.Point = new Point(helpPoint.X, helpPoint.Y - iconOffset);
                if (valveDriveConnection.Type.Equals("Sampler") || valveDriveConnection.Type.Equals("Column+Detector"))
                {
                    lastType.Name = t + "R";
                }

                line.SegmentNumberForPortLine = 3;
                portLine.SegmentNumberForPortLine = 3;
                portLine.From = endPoint;
                portLine.To = helpPoint;
                portLine.Type = valveDriveConnection.Type;
                lines.Add(portLine);
            }
            else if (segmentNumber == 4)
            {
                // Side 4 runs straight to StartPoint.X - 10, and the icon is placed 40 further
                // left and 20 up.
                endPoint = new Point(valveDrive.StartPoint.X - iconOffset + 10, point.Y);
                lastType.Point = new Point(endPoint.X - iconOffset - 20, endPoint.Y - iconOffset);
                if (valveDriveConnection.Type.Equals("Sampler") || valveDriveConnection.Type.Equals("Column+Detector"))
                {
                    lastType.Name = t + "L";
                }

                line.SegmentNumberForPortLine = 4;
            }

            line.From = point;
            line.To = endPoint;
            line.Type = valveDriveConnection.Type;
            lines.Add(line);
            lastType.Icon = GetBitmapSource(lastType.Name);
            types.Add(lastType);
        }

        /// <summary>
        /// Returns the longest line, measured as the larger of its X and Y extent, which equals its
        /// length for an axis-aligned line. On a tie the earlier line wins, and with no lines a new
        /// empty Line is returned.
        /// </summary>
        private Line GetLongestValveDriveConnectionLine(Connection valveDriveConnection)
        {
            var maxLine = new Line();
            double maxLength = 0;
            foreach (var line in valveDriveConnection.Lines)
            {
                var lineLength = Math.Max(Math.Abs(line.From.X - line.To.X), Math.Abs(line.From.Y - line.To.Y));
                if (lineLength > maxLength)
                {
                    maxLine = line;
                    maxLength = lineLength;
                }
            }

            return maxLine;
        }

        /// <summary>
        /// Same search using only the X extent, so vertical lines count as 0 and the widest
        /// horizontal run is chosen. Without any horizontal extent the result is a new empty Line.
        /// </summary>
        private Line GetLongestHorizontalLine(Connection valveDriveConnection)
        {
            var maxLine = new Line();
            double maxLength = 0;
            foreach (var line in valveDriveConnection.Lines)
            {
                var lineLength = Math.Abs(line.From.X - line.To.X);
                if (lineLength > maxLength)
                {
                    maxLine = line;
                    maxLength = lineLength;
                }
            }

            return maxLine;
        }

        /// <summary>
        /// Routing runs first because coloring, crossings and icons all read the lines it builds.
        /// The horizontal lines are gathered once before any vertical is replaced, so the short
        /// horizontal hop pieces added later are never tested as crossings. Splitting follows once
        /// every crossing is known, and icons come after it so the longest-line searches see the
        /// split pieces. Verticals are lengthened last, after the strict crossing tests have used
        /// their original ends.
        /// </summary>
        public void SetLines(ObservableCollection<ValveDriveViewModelBase> valveDriveViewModels,
            List<Connection> valveDriveConnections, ObservableCollection<Model.Type> types)
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            CalculateLines(valveDriveViewModels, valveDriveConnections, types);
            stopwatch.Stop();
            // Only the routing step is timed, and its duration is written to the debug log.
            logger.Debug("CalculateLines : " + stopwatch.Elapsed);
            GetInputConnections(valveDriveViewModels, valveDriveConnections);
            var horizontalLines = GetAllHorizontalLines(valveDriveConnections);
            foreach (var connection in valveDriveConnections)
            {
                GetIntersectionLines(connection, horizontalLines);
            }

            SplitLinesThroughIntersectionLines(valveDriveConnections);
            foreach (var connection in valveDriveConnections)
            {
                HandleTypes(valveDriveViewModels, connection, types);
            }

            GetAllVerticalLinesAndManipulateThem(valveDriveConnections);

        }

        /// <summary>
        /// Marks every connection collected on a failed input path with the error color, both on
        /// its lines through SetColor and in ConnectionColor.
        /// </summary>
        private void HandleInvalidInputConnections(List<Connection> connections)
        {
            foreach (var connection in connections)
            {
                connection.SetColor(Line.ErrorLineColor);
                connection.ConnectionColor = Line.ErrorLineColor;
            }
        }

        /// <summary>
        /// Resets each connection and every line brush to the default color, which undoes the
        /// coloring made by GetInputConnections.
        /// </summary>
        public void ClearAllLineColors(List<Connection> valveDriveConnections)
        {
            foreach (var connection in valveDriveConnections)
            {
                connection.ConnectionColor = Line.DefaultLineColor;
                foreach (var line in connection.Lines)
                {
                    line.Stroke = new SolidColorBrush(Line.DefaultLineColor);
                }
            }
        }

        /// <summary>
        /// Traces flow from each Pump or Sampler connection through the drives and colors every
        /// connection on the path with the input's color. An injector is crossed through the active
        /// or standby groove holding the entry port. A selector joins port 99 or 0 with its
        /// selected port. Unknown drives, open ends, wrong selector ports and paths reaching
        /// another input paint the collected path with the error color.
        /// </summary>
        public void GetInputConnections(ObservableCollection<ValveDriveViewModelBase> valveDriveViewModels, List<Connection> valveDriveConnections)
        {
            alreadyInvestigatedConnections.Clear();
            inputToInputConnections.Clear();
            // This is a deferred query over the connection list. It is evaluated as the loop runs
            // and yields inputs in list order, which fixes the order in which palette colors are
            // handed out.
            var inputConnections = valveDriveConnections.Where(x => toInOutputOrNormalTypeMapper["Input"].Contains(x.Type));
            int colorNumberForPump = 0;
            int colorNumberForSyringe = 0;
            foreach (var inputConnection in inputConnections)
            {
                if (inputToInputConnections.Contains(inputConnection))
                {
                    continue;
                }

                var allConnections = new List<Connection>();
                // Pump and Sampler inputs take the next color from their own palette, and once a
                // palette is used up the input is drawn black.
                switch (inputConnection.Type)
                {
                    case "Pump":
                    {
                        if (pumpColors.Count > colorNumberForPump)
                        {
                            inputConnection.ConnectionColor = pumpColors[colorNumberForPump];
                            colorNumberForPump++;
                        }
                        else
                        {
                            inputConnection.ConnectionColor = Colors.Black;
                        }

                        break;
                    }

                    case "Sampler":
                    {
                        if (syringeColors.Count > colorNumberForSyringe)
                        {
                            inputConnection.ConnectionColor = syringeColors[colorNumberForSyringe];
                            colorNumberForSyringe++;
                        }
                        else
                        {
                            inputConnection.ConnectionColor = Colors.Black;
                        }

                        break;
                    }
                }

                // The color is read after the assignment above, so the input and every connection
                // reached from it share one color.
                var color = inputConnection.ConnectionColor;

                string newPumpConnectionParent = null;
                int? newPumpConnectionPort = 0;
                // The trace starts at the drive end of the input connection; the start end is
                // preferred when both are set.
                if (inputConnection.StartParentObject != null)
                {
                    newPumpConnectionParent = inputConnection.StartParentObject;
                    newPumpConnectionPort = inputConnection.StartChildObject;
                }
                else if (inputConnection.TargetParentObject != null)
                {
                    newPumpConnectionParent = inputConnection.TargetParentObject;
                    newPumpConnectionPort = inputConnection.TargetChildObject;
                }

                Connection currentPumpConnection = inputConnection;
                bool next = true;
                // Each pass moves on by one drive: find the drive, choose the exit port, find the
                // connection attached there and continue at its other end.
                while (next)
                {
                    var startValve = valveDriveViewModels.FirstOrDefault(x => x.ParentName.Equals(newPumpConnectionParent));
                    if (startValve == null)
                    {

                        // An unknown drive ends the trace; continue jumps to the loop test, which
                        // now fails.
                        next = false;
                        HandleInvalidInputConnections(allConnections);
                        continue;
                    }

                    var injectorDrive = startValve as InjectorDriveViewModel;
                    var selectorDrive = startValve as SelectorDriveViewModel;
                    int? selectorPort = null;
                    if (selectorDrive != null)
                    {
                        selectorPort = selectorDrive.PortStatus;
                    }
                    // Visiting a connection again means the path has come back on itself. The
                    // current pass still finishes, but the loop stops after it.
                    if (alreadyInvestigatedConnections.Contains(currentPumpConnection))
                    {
                        next = false;
                        //Ring
                    }
                    else
                    {
                        alreadyInvestigatedConnections.Add(currentPumpConnection);
                    }
                    if (injectorDrive != null || (selectorDrive != null))
                    {
                        int? targetPort;
                        var startPort = newPumpConnectionPort;
                        targetPort = null;
                        if (injectorDrive != null) //Injektor ist immer am Pumpen Anschluss angeschlossen.
                        {
                            var injectorDriveVLV = injectorDrive;
                            // StatusIsActive is read with bool.Parse, so only true or false in any
                            // letter case is accepted; other text throws FormatException.
                            if (bool.Parse(injectorDriveVLV.StatusIsActive))
                            {
                                // The exit port is the first other port of the groove holding the
                                // entry port. If no groove holds it, targetPort stays null and
                                // nothing below runs, so the next pass ends the loop through the
                                // already-visited check.
                                var activeGroove = injectorDriveVLV.ActiveGrooves.FirstOrDefault(y => y.Ports.Contains(startPort));

                                if (activeGroove != null)
                                {
                                    targetPort = activeGroove.Ports.FirstOrDefault(x => !x.Equals(startPort));
                                }
                            }
                            else
                            {
                                var standbyGroove = injectorDriveVLV.StandbyGrooves.FirstOrDefault(y => y.Ports.Contains(startPort));

                                if (standbyGroove != null)
                                {
                                    targetPort = standbyGroove.Ports.FirstOrDefault(x => !x.Equals(startPort));
                                }
                            }
                        }
                        else
                        {
                            // With PortStatus 3, entering at 99 or 0 leaves at 3, entering at 3
                            // leaves at 99, and entering at 5 falls to the error branch that
                            // paints the collected path. A PortStatus of null or 0 always reaches
                            // the error branch.
                            if (selectorPort != null && selectorPort != 0 && (startPort == 99 || startPort == 0))
                            {
                                targetPort = selectorPort;
                            }
                            else if (selectorPort != null && selectorPort != 0 && selectorPort == startPort)
                            {
                                targetPort = 99;
                            }
                            else //vom pumpenanschluss auf Portnummer vom Selektor -> Wenn wir hier rein gehen gibt es ein Problem
                            {
                                next = false;
                                allConnections.Add(currentPumpConnection);
                                HandleInvalidInputConnections(allConnections);
                                continue;
                            }
                        }

                        if (targetPort != null)
                        {
                            // The connection just crossed joins the path and takes the input's
                            // color before the next one is looked up.
                            allConnections.Add(currentPumpConnection);
                            currentPumpConnection.ConnectionColor = color;
                            currentPumpConnection.SetColor(color);
                            var helpPort = true;
                            // From an injector exit other than 99, the next connection is the one
                            // on the same drive and port. It is looked up first by its start end
                            // (helpPort true, continue at its target end), otherwise by its target
                            // end (helpPort false, continue at its start end).
                            if (selectorDrive == null && targetPort != 99)
                            {
                                currentPumpConnection = valveDriveConnections.Where(x => x.StartParentObject != null).
                                    FirstOrDefault(x => x.StartParentObject.Equals(newPumpConnectionParent)
                                                        && x.StartChildObject.Equals(targetPort));
                                helpPort = true;
                                if (currentPumpConnection == null)
                                {
                                    currentPumpConnection = valveDriveConnections.Where(x => x.TargetParentObject != null).
                                        FirstOrDefault(x => x.TargetParentObject.Equals(newPumpConnectionParent)
                                                            && x.TargetChildObject.Equals(targetPort));
                                    helpPort = false;
                                }
                            }
                            else
                            {
                                // For selectors and exit port 99, the next connection is looked up
                                // the same way, but its far end is taken over at once. For an
                                // injector, the choice made through helpPort below replaces that
                                // assignment.
                                currentPumpConnection = valveDriveConnections.Where(x => x.StartParentObject != null).
                                    FirstOrDefault(x => x.StartParentObject.Equals(newPumpConnectionParent)
                                                        && x.StartChildObject.Equals(targetPort));
                                if (currentPumpConnection != null && currentPumpConnection.TargetParentObject != null)
                                {
                                    newPumpConnectionParent = currentPumpConnection.TargetParentObject;
                                    newPumpConnectionPort = currentPumpConnection.TargetChildObject;
                                }
                                else if (currentPumpConnection != null && currentPumpConnection.StartParentObject != null)
                                {
                                    newPumpConnectionParent = currentPumpConnection.StartParentObject;
                                    newPumpConnectionPort = currentPumpConnection.StartChildObject;
                                }
                                else
                                {
                                    currentPumpConnection = valveDriveConnections.Where(x => x.TargetParentObject != null).
                                    FirstOrDefault(x => x.TargetParentObject.Equals(newPumpConnectionParent)
                                                        && x.TargetChildObject.Equals(targetPort));
                                    if (currentPumpConnection != null && currentPumpConnection.StartParentObject != null)
                                    {
                                        newPumpConnectionParent = currentPumpConnection.StartParentObject;
                                        newPumpConnectionPort = currentPumpConnection.StartChildObject;
                                    }
                                }


                            }

                            // No connection at the exit port means the path ends open, and
                            // everything collected so far gets the error color.
                            if (currentPumpConnection == null)
                            {
                                next = false;
                                HandleInvalidInputConnections(allConnections);
                            }
                            else
                            {
                                var type = currentPumpConnection.Type;
                                // Through a selector, reaching another input is an error: that
                                // input is painted and remembered, so the outer loop does not
                                // trace it. Reaching an output colors it and ends the trace.
                                if (selectorDrive != null)
                                {
                                    if (toInOutputOrNormalTypeMapper["Input"].Contains(type))
                                    {
                                        allConnections.Add(currentPumpConnection);
                                        HandleInvalidInputConnections(allConnections);
                                        inputToInputConnections.Add(currentPumpConnection);
                                    }
                                    else
                                    {
                                        if (toInOutputOrNormalTypeMapper["Output"].Contains(type))
                                        {
                                            next = false;
                                        }
                                        currentPumpConnection.SetColor(color);

                                    }
                                }
                                else
                                {
                                    // For an injector exit at 99, helpPort starts out true and is
                                    // inverted here, so the trace continues at the found
                                    // connection's start end.
                                    if (targetPort == 99)
                                    {
                                        helpPort = !helpPort;
                                    }

                                    if (helpPort)
                                    {
                                        newPumpConnectionParent = currentPumpConnection.TargetParentObject;
                                        newPumpConnectionPort = currentPumpConnection.TargetChildObject;
                                    }
                                    else
                                    {
                                        newPumpConnectionParent = currentPumpConnection.StartParentObject;
                                        newPumpConnectionPort = currentPumpConnection.StartChildObject;
                                    }
                                }

                                // A far end with no drive means the connection leaves the drives.
                                // If that connection is an input, two inputs are joined, which is
                                // an error; any other type is colored as part of the path and the
                                // trace ends.
                                if (newPumpConnectionParent == null)
                                {
                                    next = false;
                                    if (toInOutputOrNormalTypeMapper["Input"].Contains(type))
                                    {
                                        allConnections.Add(currentPumpConnection);
                                        HandleInvalidInputConnections(allConnections);
                                        inputToInputConnections.Add(currentPumpConnection);
                                    }
                                    else
                                    {
                                        currentPumpConnection.SetColor(color);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Drives that are neither injector nor selector end the trace without
                        // error.
                        next = false;
                    }
                }
            }
        }

        /// <summary>
        /// Creates a lane limit for each new row and column number from the first drive met with
        /// it; later drives in that row or column leave it unchanged. The drive centre is Origin
        /// plus StartPoint, and the two bounds are the centre minus and plus (radius - 15). For
        /// example, centre x 300 with radius 60 gives 255 and 345 as the column's bounds.
        /// </summary>
        private void InitizalizeValveDriveLimits(ObservableCollection<ValveDriveViewModelBase> valveDriveViewModels)
        {
            foreach (var valveDriveViewModel in valveDriveViewModels)
            {
                var valveDriveStartPoint = valveDriveViewModel.StartPoint;
                var valveDriveOriginPoint = valveDriveViewModel.Origin;
                var valveDriveCenterPoint = new Point(valveDriveOriginPoint.X + valveDriveStartPoint.X, valveDriveOriginPoint.Y + valveDriveStartPoint.Y);
                var valveDriveRadius = valveDriveViewModel.ValveDriveRadius * 1;

                if (columnLimits.All(x => x.ColumnNumber != valveDriveViewModel.Column))
                {
                    columnLimits.Add(new ColumnLimit(valveDriveViewModel.Column, valveDriveCenterPoint.X - valveDriveRadius + step - minDistance
                        , valveDriveCenterPoint.X + valveDriveRadius - step + minDistance));
                }

                if (rowLimits.All(x => x.RowNumber != valveDriveViewModel.Row))
                {
                    rowLimits.Add(new RowLimit(valveDriveViewModel.Row, valveDriveCenterPoint.Y - valveDriveRadius + step - minDistance
                        , valveDriveCenterPoint.Y + valveDriveRadius - step + minDistance));
                }
            }
        }
    }
}
