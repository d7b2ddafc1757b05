/*
 * Holds an immutable pair of points, a start and an end, fixed at construction and exposed through
 * read-only properties.
 */
namespace Telbezo.Palplus.Base.Mathematics
{
    /// <summary>
    /// A line segment between two points.
    /// </summary>
    public class Segment
    {
        private readonly Point startpoint;
        private readonly Point endpoint;

        public Segment(Point startpoint, Point endpoint)
        {
            this.startpoint = startpoint;
            this.endpoint = endpoint;
        }

        public Point Startpoint { get { return startpoint; } }

        public Point Endpoint { get { return endpoint; } }
    }
}
