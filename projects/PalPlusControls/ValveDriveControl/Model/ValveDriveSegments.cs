/*
 * Sorts a valve drive's ports into four angular quadrants, numbered 1 to 4, when the object is
 * built, then answers which quadrant holds a given port number. The segment list is filled once in
 * the constructor, and each lookup scans it in segment order.
 */
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model
{
    /// <summary>
    ///     ValveDriveSegments - Datenhaltung
    /// </summary>
    public class ValveDriveSegments
    {
        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="ports">
        ///     ports
        /// </param>
        /// <param name="valveDrive">
        ///     valveDrive
        /// </param>
        public ValveDriveSegments(List<Port> ports, string valveDrive)
        {
            ValveDrive = valveDrive;
            segments = new List<Segment>();
            var segment1 = new Segment(1);
            var segment2 = new Segment(2);
            var segment3 = new Segment(3);
            var segment4 = new Segment(4);

            foreach (var port in ports)
            {
                double angle = port.Angle;

                // A negative angle is shifted by one full turn, so -30 becomes 330 and lands in
                // segment 1.
                if (angle < 0)
                {
                    angle = angle + 360;
                }

                // Because && binds before ||, this reads as (315, 360] or at most 45. An angle
                // still negative after one shift also lands here. An angle over 360 matches no
                // branch, so its port joins no segment.
                if (315 < angle && angle <= 360 && 0 <= angle || angle <= 45)
                {
                    segment1.Ports.Add(port);
                }
                else if (45 < angle && angle <= 135)
                {
                    segment2.Ports.Add(port);
                }
                else if (135 < angle && angle <= 225)
                {
                    segment3.Ports.Add(port);
                }
                else if (225 < angle && angle <= 315)
                {
                    segment4.Ports.Add(port);
                }
            }
            // Segments are added in number order, so index i always holds segment i+1, even when
            // that segment has no ports.
            segments.Add(segment1);
            segments.Add(segment2);
            segments.Add(segment3);
            segments.Add(segment4);
        }

        /// <summary>
        ///     Segmente
        /// </summary>
        private readonly List<Segment> segments;

        /// <summary>
        ///     Segmente
        /// </summary>
        public List<Segment> Segments { get { return segments; } }

        /// <summary>
        ///     ValveDrive
        /// </summary>
        public string ValveDrive { get; private set; }

        /// <summary>
        ///     Segmentnummer
        /// </summary>
        /// <param name="portNumber">
        ///     Portnummer
        /// </param>
        /// <returns>
        ///     Segmentnummer
        /// </returns>
        public int GetSegmentNumber(int? portNumber)
        {
            // Segments are searched from 1 to 4, so a port number found in several segments gives
            // the lowest segment number.
            Segment segment = segments.FirstOrDefault(x => x.Ports.Any(y => y.PortNumber == portNumber));
            if (segment != null)
            {
                return segment.Number;
            }
            // 0 means no segment holds a port with that number.
            return 0;
        }
    }
}
