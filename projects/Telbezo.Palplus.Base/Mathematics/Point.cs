namespace Telbezo.Palplus.Base.Mathematics
{
    /// <summary>
    /// A point in space; the coordinates are SI values (metres).
    /// </summary>
    public struct Point
    {
        private readonly double x;
        private readonly double y;
        private readonly double z;

        public Point(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public double X { get { return x; } }

        public double Y { get { return y; } }

        public double Z { get { return z; } }
    }
}
