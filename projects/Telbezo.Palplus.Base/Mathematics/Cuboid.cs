#region using

using System;

using Telbezo.Palplus.Base.Units;
using System.Xml;
using Telbezo.Palplus.Base.Exceptions;
using System.Xml.Schema;
using System.Globalization;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;

#endregion

namespace Telbezo.Palplus.Base.Mathematics
{
    /// <summary>
    /// A cuboid represents a cubic volume given by its origin (the corner closest to the world coordinates origin) and its extents.
    /// </summary>
    [XmlSchemaProvider("GenerateSchema")]
    public class Cuboid : IEquatable<Cuboid>, IComparable<Cuboid>, IXmlSerializable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Cuboid"/> class.
        /// </summary>
        internal Cuboid()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Cuboid"/> class.
        /// </summary>
        /// <param name="other">The other <see cref="Cuboid"/>.</param>
        public Cuboid(Cuboid other)
        {
            this.origin = other.origin;
            this.width = other.width;
            this.depth = other.depth;
            this.height = other.height;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Cuboid"/> class.
        /// </summary>
        /// <param name="origin">The origin.</param>
        /// <param name="width">The width.</param>
        /// <param name="depth">The depth.</param>
        /// <param name="height">The height.</param>
        /// <exception cref="ArgumentException">Width must be positive</exception>
        /// <exception cref="ArgumentException">Depth must be positive</exception>
        /// <exception cref="ArgumentException">Height must be positive</exception>
        public Cuboid(Vector origin, double width, double depth, double height)
        {
            // Zero sizes are allowed and give degenerate cuboids. Only negative sizes and units
            // not compatible with meter are rejected.
            if (!origin.Unit.IsUnitCompatible(UnitPool.GetSIUnit("m")))
                throw new UnitException("Unit must be compatible with meter");
            if (width < 0.0)
                throw new ArgumentException("Width must be positive", "width");
            if (depth < 0.0)
                throw new ArgumentException("Depth must be positive", "depth");
            if (height < 0.0)
                throw new ArgumentException("Height must be positive", "height");
            this.origin = origin;
            this.width = width;
            this.depth = depth;
            this.height = height;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Cuboid"/> class.
        /// </summary>
        /// <param name="origin">The origin.</param>
        /// <param name="extents">The extents</param>
        /// <exception cref="ArgumentException">Width must be positive</exception>
        /// <exception cref="ArgumentException">Depth must be positive</exception>
        /// <exception cref="ArgumentException">Height must be positive</exception>
        public Cuboid(Vector origin, Vector extents)
            : this(origin, extents.X, extents.Y, extents.Z)
        {
        }

        /// <summary>
        /// Creates a new cuboid with the given width, depth and height and places the center at the given position.
        /// </summary>
        /// <param name="center">The center.</param>
        /// <param name="width">The width.</param>
        /// <param name="depth">The depth.</param>
        /// <param name="height">The height.</param>
        /// <returns></returns>
        public static Cuboid FromCenter(Vector center, double width, double depth, double height)
        {
            // The center is moved back by half of each size. Example: center (1, 1, 1) with sizes
            // 2, 4 and 0.5 gives origin (0, -1, 0.75). A negative size throws in the constructor.
            return new Cuboid(new Vector(center.X - width / 2.0, center.Y - depth / 2.0, center.Z - height / 2.0, "m"), width, depth, height);
        }

        /// <summary>
        /// Determines whether the current cuboid intersects another cuboid.
        /// </summary>
        /// <param name="cub">The cuboid to test </param>
        /// <returns>
        /// <c>true</c> if this <see cref="Cuboid"/> intersects the specified <see cref="Cuboid"/>, <c>false</c> otherwise/>.
        /// </returns>
        public bool IntersectsWith(Cuboid cub)
        {
            if (cub == null) throw new ArgumentNullException("cub");
            // The inequalities are strict, so cuboids that only share a face do not intersect. For
            // example, X ranges [0, 1] and [1, 2] fail because 1 < 1 is false. A zero-size cuboid
            // strictly inside another still counts as intersecting.
            return (cub.origin.X < this.origin.X + this.Width && this.origin.X < cub.origin.X + cub.Width) &&
                       (cub.origin.Y < this.origin.Y + this.Depth && this.origin.Y < cub.origin.Y + cub.Depth) &&
                       (cub.origin.Z < this.origin.Z + this.Height && this.origin.Z < cub.origin.Z + cub.Height);
        }

        /// <summary>
        /// Determines whether the current cuboid intersects a segment.
        /// </summary>
        /// <param name="segment">The segment to test </param>
        /// <returns>
        /// <c>true</c> if this <see cref="Cuboid"/> intersects the specified <see cref="Segment"/>, <c>false</c> otherwise/>.
        /// </returns>
        public bool IntersectsWith(Segment segment)
        {
            // A zero-size cuboid never intersects a segment, unlike the cuboid overload, which has
            // no such early exit.
            if (IsZero) return false;
            // Each axis is tested as the span from Startpoint to Endpoint. The result is only
            // meaningful when Startpoint has the smaller coordinate on every axis.
            return (segment.Startpoint.X < this.origin.X + this.Width && this.origin.X < segment.Endpoint.X) &&
                   (segment.Startpoint.Y < this.origin.Y + this.Depth && this.origin.Y < segment.Endpoint.Y) &&
                   (segment.Startpoint.Z < this.origin.Z + this.Height && this.origin.Z < segment.Endpoint.Z);
        }

        /// <summary>
        /// Determines whether the current cuboid intersects a point.
        /// </summary>
        /// <param name="point">The point to test </param>
        /// <returns>
        /// <c>true</c> if this <see cref="Cuboid"/> intersects the specified <see cref="Point"/>, <c>false</c> otherwise/>.
        /// </returns>
        public bool IntersectsWith(Point point)
        {
            if (IsZero) return false;
            // This test is strict, so a point on a face is outside. Example: for the unit cube at
            // the origin, the point (1, 0.5, 0.5) gives false.
            return (point.X < this.origin.X + this.Width && this.origin.X < point.X) &&
                   (point.Y < this.origin.Y + this.Depth && this.origin.Y < point.Y) &&
                   (point.Z < this.origin.Z + this.Height && this.origin.Z < point.Z);
        }


        /// <summary>
        /// Gets a value indicating whether the current cuboid is zero.
        /// </summary>
        /// <returns><c>true</c> if current cuboid is zero; otherwise, <c>false</c>.</returns>
        public bool IsZero
        {
            // Exact comparison with zero. A flat cuboid with only one zero side is not IsZero, but
            // HasVolume is false for it.
            get { return width == 0 && depth == 0 && height == 0; }
        }

        /// <summary>
        /// Gets a value indicating whether the current cuboid has volume.
        /// </summary>
        /// <returns><c>true</c> if current cuboid has volume; otherwise, <c>false</c>.</returns>
        public bool HasVolume
        {
            get { return width > 0 && depth > 0 && height > 0; }
        }

        private double height;

        /// <summary>
        /// Gets the height of the cuboid.
        /// </summary>
        /// <value>The height.</value>
        public double Height
        {
            get { return height; }
        }

        private double width;

        /// <summary>
        /// Gets the width of the cuboid.
        /// </summary>
        /// <value>The width.</value>
        public double Width
        {
            get { return width; }
        }

        private double depth;

        /// <summary>
        /// Gets the depth of the cuboid.
        /// </summary>
        /// <value>The depth.</value>
        public double Depth
        {
            get { return depth; }
        }

        private Vector origin;

        /// <summary>
        /// Gets the origin of the cuboid. The origin is the point with the smallest coordinates (closest to the world coordinates origin).
        /// </summary>
        /// <value>The origin.</value>
        public Vector Origin
        {
            get { return origin; }
        }

        /// <summary>
        /// Gets the extents of the cuboid. The extents is the vector between the <see cref="Origin">cuboid's origin</see> and the farthest corner of the cuboid.
        /// </summary>
        /// <value>The extents.</value>
        public Vector Extents
        {
            // The extents are always built in meters, whatever unit the origin carries.
            get { return new Vector(this.width, this.depth, this.height, "m"); }
        }

        /// <summary>
        /// Gets the center of the volume.
        /// </summary>
        /// <value>The center.</value>
        public Vector Center
        {
            get { return new Vector(origin.X + width / 2.0, origin.Y + depth / 2.0, origin.Z + height / 2.0, UnitPool.GetSIUnit("m")); }
        }

        /// <summary>
        /// Gets the volume of the cuboid.
        /// </summary>
        /// <value>The volume.</value>
        public double Volume
        {
            get { return width * depth * height; }
        }

        /// <summary>
        /// Gets the greatest X coordinate in the cuboid
        /// </summary>
        /// <value>The greatest X coordinate.</value>
        public double MaxX
        {
            get { return origin.X + width; }
        }

        /// <summary>
        /// Gets the smallest X coordinate in the cuboid
        /// </summary>
        /// <value>The smallest X coordinate</value>
        public double MinX
        {
            get { return origin.X; }
        }

        /// <summary>
        /// Gets the greatest Y coordinate in the cuboid
        /// </summary>
        /// <value>The greatest Y coordinate.</value>
        public double MaxY
        {
            get { return origin.Y + depth; }
        }

        /// <summary>
        /// Gets the smallest Y coordinate in the cuboid
        /// </summary>
        /// <value>The smallest Y coordinate.</value>
        public double MinY
        {
            get { return origin.Y; }
        }

        /// <summary>
        /// Gets the greatest Z coordinate in the cuboid
        /// </summary>
        /// <value>The greatest Z coordinate.</value>
        public double MaxZ
        {
            get { return origin.Z + height; }
        }

        /// <summary>
        /// Gets the smallest Z coordinate in the cuboid
        /// </summary>
        /// <value>The smallest Z coordinate.</value>
        public double MinZ
        {
            get { return origin.Z; }
        }


        /// <summary>
        /// Shifts an cuboid in space to the given offset.
        /// </summary>
        /// <param name="offset">The amount of shifting as Vector</param>
        public Cuboid Shift(Vector offset)
        {
            return new Cuboid(origin + offset, width, depth, height);
        }

        /// <summary>
        /// Inflates the cuboid by adding the given <paramref name="offset"/> to the width, depth and height and substracting half the given offset from the origin.
        /// If <paramref name="offset"/> has a negative value the cuboid shrinks.
        /// </summary>
        /// <param name="offset">The offset.</param>
        /// <returns></returns>
        public Cuboid Inflate(double offset)
        {
            // Half the offset goes to each side, so the center stays put. Example: width 2 and
            // offset 0.4 give width 2.4, with the origin moved by -0.2. Shrinking below zero, such
            // as width 0.3 with offset -0.4, throws ArgumentException.
            return new Cuboid(new Vector(origin.X - 0.5 * offset, origin.Y - 0.5 * offset, origin.Z - 0.5 * offset, UnitPool.GetSIUnit("m")),
                width + offset, depth + offset, height + offset);
        }

        /// <summary>
        /// Inflates the cuboid by adding the given widths, depths and height to the corresponding properties and substracting half the given widths, depths and height from the origin.
        /// If <paramref name="offsetWidth"/>, <paramref name="offsetDepth"/> or <paramref name="offsetHeight"/> have negative values the cuboid gets shrinked in the corresponding direction.
        /// </summary>
        /// <param name="offsetWidth">The offset added to the <see cref="Width"/> property</param>
        /// <param name="offsetDepth">The offset added to the <see cref="Depth"/> property</param>
        /// <param name="offsetHeight">The offset added to the <see cref="Height"/> property</param>
        /// <returns>a new cuboid inflated by <paramref name="offsetWidth"/>, <paramref name="offsetDepth"/> and <paramref name="offsetHeight"/>.</returns>
        public Cuboid Inflate(double offsetWidth, double offsetDepth, double offsetHeight)
        {
            return new Cuboid(new Vector(origin.X - 0.5 * offsetWidth, origin.Y - 0.5 * offsetDepth, origin.Z - 0.5 * offsetHeight, UnitPool.GetSIUnit("m")),
                width + offsetWidth, depth + offsetDepth, height + offsetHeight);
        }

        /// <summary>
        /// Inflates the cuboid by adding the given offsets to the origin point and the respective sum of the left/right side offsets to the width, depth and height.
        /// If the offsets have negative values the cuboid gets shrinked in the corresponding directions.
        /// </summary>
        /// <param name="offsetRight">the offset added to the origin point and <see cref="Width"/> property</param>
        /// <param name="offsetLeft">the offset added to the <see cref="Width"/> property</param>
        /// <param name="offsetBack">the offset added to the origin point and <see cref="Depth"/> property</param>
        /// <param name="offsetFront">the offset added to the <see cref="Depth"/> property</param>
        /// <param name="offsetTop">the offset added to the origin point and <see cref="Height"/> property</param>
        /// <param name="offsetBottom">the offset added to the <see cref="Height"/> property</param>
        /// <returns>a new cuboid inflated by the given offsets.</returns>
        public Cuboid Inflate(double offsetRight, double offsetLeft, double offsetBack, double offsetFront, double offsetTop, double offsetBottom)
        {
            // offsetRight, offsetBack and offsetTop move the minimum side, while the other three
            // only extend the maximum side. Example: origin X 0, width 1, right 0.1 and left 0.2
            // give origin X -0.1, width 1.3 and MaxX 1.2.
            return new Cuboid(new Vector(origin.X - offsetRight, origin.Y - offsetBack, origin.Z - offsetTop, UnitPool.GetSIUnit("m")),
                width + offsetRight + offsetLeft, depth + offsetBack + offsetFront, height + offsetTop + offsetBottom);
        }

        /// <summary>
        /// Enlarge height of cuboid by adding <paramref name="additionalHeight"/> to height.
        /// </summary>
        /// <param name="additionalHeight">The additional height.</param>
        /// <returns>a new cuboid enlarged by <paramref name="additionalHeight"/> in z direction.</returns>
        public Cuboid EnlargeHight(double additionalHeight)
        {
            // The origin is kept, so the cuboid grows only toward larger Z. A negative value that
            // brings the height below zero throws.
            return new Cuboid(this.origin, width, depth, height + additionalHeight);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"></see>.
        /// </returns>
        public override int GetHashCode()
        {
            int hash = 27;
            // The hash uses the same four fields as ==, so equal cuboids hash alike. ReadXml
            // reassigns these fields, which changes the hash of an existing instance.
            hash = 13 * hash + origin.GetHashCode();
            hash = 13 * hash + width.GetHashCode();
            hash = 13 * hash + height.GetHashCode();
            hash = 13 * hash + depth.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Implements the equality operator.
        /// </summary>
        /// <param name="left">The left variable.</param>
        /// <param name="right">The right variable.</param>
        /// <returns></returns>
        public static bool operator ==(Cuboid left, Cuboid right)
        {
            // The casts to object keep this from calling the operator again. A null compares equal
            // only to null.
            if ((object)left == null || (object)right == null)
                return (object)left == (object)right;
            // Doubles are compared exactly, with no tolerance, so results of different arithmetic
            // paths can differ.
            return left.origin == right.origin && left.Width == right.Width &&
                left.Depth == right.Depth && left.Height == right.Height;
        }

        /// <summary>
        /// Implements the inequality operator.
        /// </summary>
        /// <param name="left">The left variable.</param>
        /// <param name="right">The right variable.</param>
        /// <returns></returns>
        public static bool operator !=(Cuboid left, Cuboid right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Determines whether the specified <see cref="Object">object</see> is equal to the current object.
        /// </summary>
        /// <param name="obj">The other object.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="Object">object</see> is equal to the 
        /// current object; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;
            Cuboid cub = obj as Cuboid;
            if (cub == null)
                return false;

            return Equals(cub);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(Cuboid other)
        {
            // Equals delegates to ==, so both follow the same rules, including for null.
            return this == other;
        }

        /// <summary>
        /// Compares to.
        /// </summary>
        /// <param name="other">Another object to compare to.</param>
        /// <returns>
        /// <list type="table">
        /// <listheader>
        /// <term>Value</term>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term>-1</term>
        /// <description>The specified <see cref="Cuboid"/> is volume wise larger than the object it is called on.</description>
        /// </item>
        /// <item>
        /// <term>0</term>
        /// <description>The specified <see cref="Cuboid"/> is volume wise the same as the object it is called on.</description>
        /// </item>
        /// <item>
        /// <term>1</term>
        /// <description>The specified <see cref="Cuboid"/> is volume wise smaller than the object it is called on.</description>
        /// </item>
        /// </list></returns>
        public int CompareTo(Cuboid other)
        {
            // The order is by volume alone, so two different cuboids of equal volume compare as 0
            // while == is false for them. other must not be null.
            return Volume.CompareTo(other.Volume);
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The invariant culture keeps the decimal point stable. f3 rounds to three places, for
            // example 1.23456 becomes 1.235.
            return string.Format(CultureInfo.InvariantCulture, "Cuboid: ({0:f3}/{1:f3}/{2:f3}), {3:f3} x {4:f3} x {5:f3}",
                          origin.X, origin.Y, origin.Z, this.width, this.depth, this.height);
        }

        /// <summary>
        /// Creates the a cuboid that encloses all the given points.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <returns></returns>
        public static Cuboid CreateBoundingBox(params Vector[] points)
        {
            if (points == null) throw new ArgumentNullException("points");
            // Without this check the sentinels below would survive, and the negative sizes would
            // make the constructor fail with a less clear message.
            if (points.Length == 0) throw new ArgumentException("Cuboid array cannot be empty", "points");

            double xMin = double.MaxValue;
            // double.MinValue is the most negative finite double, so the first point always
            // replaces both sentinels.
            double xMax = double.MinValue;
            double yMin = double.MaxValue;
            double yMax = double.MinValue;
            double zMin = double.MaxValue;
            double zMax = double.MinValue;

            foreach (Vector point in points)
            {
                xMin = Math.Min(xMin, point.X);
                xMax = Math.Max(xMax, point.X);
                yMin = Math.Min(yMin, point.Y);
                yMax = Math.Max(yMax, point.Y);
                zMin = Math.Min(zMin, point.Z);
                zMax = Math.Max(zMax, point.Z);
            }

            // A single point gives a zero-size cuboid. Example: the points (0, 0, 0) and (2, 1, 3)
            // give origin 0 and sizes 2 x 1 x 3.
            return new Cuboid(new Vector(xMin, yMin, zMin, UnitPool.GetSIUnit("m")), xMax - xMin, yMax - yMin, zMax - zMin);
        }

        /// <summary>
        /// Creates the a cuboid that encloses all the given cuboids.
        /// </summary>
        /// <param name="cuboids">The cuboids.</param>
        /// <returns></returns>
        public static Cuboid CreateBoundingBox(params Cuboid[] cuboids)
        {
            if (cuboids == null) throw new ArgumentNullException("cuboids");
            if (cuboids.Length == 0) throw new ArgumentException("Cuboid array cannot be empty", "cuboids");

            double xMin = double.MaxValue;
            double xMax = double.MinValue;
            double yMin = double.MaxValue;
            double yMax = double.MinValue;
            double zMin = double.MaxValue;
            double zMax = double.MinValue;

            foreach (Cuboid cub in cuboids)
            {
                // A null element is reported as ArgumentException on the whole array, not as
                // ArgumentNullException.
                if (cub == null) throw new ArgumentException("Cuboid array contains null elements", "cuboids");

                xMin = Math.Min(xMin, cub.MinX);
                xMax = Math.Max(xMax, cub.MaxX);
                yMin = Math.Min(yMin, cub.MinY);
                yMax = Math.Max(yMax, cub.MaxY);
                zMin = Math.Min(zMin, cub.MinZ);
                zMax = Math.Max(zMax, cub.MaxZ);
            }

            return new Cuboid(new Vector(xMin, yMin, zMin, UnitPool.GetSIUnit("m")), xMax - xMin, yMax - yMin, zMax - zMin);
        }

        /// <summary>
        /// Creates the a cuboid given by the origin (smallest point) as well as width, dept and height given by
        /// the greatest corner and the origin (smallest point).
        /// </summary>
        /// <param name="firstCuboid">The first cuboid.</param>
        /// <param name="secondCuboid">The second cuboid.</param>
        /// <returns></returns>
        public static Cuboid CreateBoundingBox(Cuboid firstCuboid, Cuboid secondCuboid)
        {
            // A call with exactly two cuboids binds to this overload, not to the params one. Here
            // the result is built in meters, like the other overloads.
            if (firstCuboid == null) throw new ArgumentNullException("firstCuboid");
            if (secondCuboid == null) throw new ArgumentNullException("secondCuboid");

            double xMin = Math.Min(firstCuboid.MinX, secondCuboid.MinX);
            double yMin = Math.Min(firstCuboid.MinY, secondCuboid.MinY);
            double zMin = Math.Min(firstCuboid.MinZ, secondCuboid.MinZ);

            double xMax = Math.Max(firstCuboid.MaxX, secondCuboid.MaxX);
            double yMax = Math.Max(firstCuboid.MaxY, secondCuboid.MaxY);
            double zMax = Math.Max(firstCuboid.MaxZ, secondCuboid.MaxZ);

            return new Cuboid(new Vector(xMin, yMin, zMin, UnitPool.GetSIUnit("m")), xMax - xMin, yMax - yMin, zMax - zMin);
        }

        /// <summary>
        /// This method is reserved and should not be used.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            // XmlSerializer reaches the public ReadXml through this, so both paths behave the
            // same.
            ReadXml(reader);
        }

        /// <summary>
        /// Reads the cuboid from an XML element which is compatible with <see cref="IXmlSerializable"/>.
        /// </summary>
        /// <param name="reader">The XmlReader stream from which the object is deserialized.<code>&lt;CUBOID x="{0}" y="{0}" z="{0}" width="{0}" depth="{0}" height ="{0}" unit="{0}"/&gt;</code></param>
        /// <exception cref="XmlException">missing required attribute x</exception>
        /// <exception cref="XmlException">missing required attribute y</exception>
        /// <exception cref="XmlException">missing required attribute z</exception>
        /// <exception cref="XmlException">missing required attribute width</exception>
        /// <exception cref="XmlException">width must be positive</exception>
        /// <exception cref="XmlException">missing required attribute depth</exception>
        /// <exception cref="XmlException">depth must be positive</exception>
        /// <exception cref="XmlException">missing required attribute height</exception>
        /// <exception cref="XmlException">height must be positive</exception>
        /// <exception cref="XmlException">missing required attribute unit</exception>
        /// <exception cref="XmlException">unit must be compatible with meter</exception>
        public void ReadXml(XmlReader reader)
        {
            // Attributes are looked up by name, so their order in the document does not matter.
            if (!reader.MoveToAttribute("x"))
            {
                throw new XmlException("missing required attribute x");
            }
            double x = reader.ReadContentAsDouble();
            if (!reader.MoveToAttribute("y"))
            {
                throw new XmlException("missing required attribute y");
            }
            double y = reader.ReadContentAsDouble();
            if (!reader.MoveToAttribute("z"))
            {
                throw new XmlException("missing required attribute z");
            }
            double z = reader.ReadContentAsDouble();

            if (!reader.MoveToAttribute("width"))
            {
                throw new XmlException("missing required attribute width");
            }
            double width = reader.ReadContentAsDouble();
            if (width < 0)
            {
                throw new XmlException("width must be positive");
            }

            if (!reader.MoveToAttribute("depth"))
            {
                throw new XmlException("missing required attribute depth");
            }
            double depth = reader.ReadContentAsDouble();
            if (depth < 0)
            {
                throw new XmlException("depth must be positive");
            }

            if (!reader.MoveToAttribute("height"))
            {
                throw new XmlException("missing required attribute height");
            }
            double height = reader.ReadContentAsDouble();
            if (height < 0)
            {
                throw new XmlException("height must be positive");
            }

            if (!reader.MoveToAttribute("unit"))
            {
                throw new XmlException("missing required attribute unit");
            }
            Unit currentUnit = UnitPool.GetUnit(reader.ReadContentAsString());
            if (!currentUnit.IsUnitCompatible(UnitPool.GetSIUnit("m")))
            {
                throw new XmlException("unit must be compatible with meter");
            }
            // The fields are assigned only after every check has passed, so a failed read leaves
            // this cuboid unchanged.
            this.origin = new Vector(x, y, z, currentUnit);
            // The sizes pass through a Vector in the read unit, so they get the same conversion as
            // the origin. This reverses the ConvertFromSI done in WriteXml.
            var temp = new Vector(width, depth, height, currentUnit);
            this.width = temp.X;
            this.depth = temp.Y;
            this.height = temp.Z;
            // This leaves the reader on the node after the element. For a non-empty element it
            // assumes the end tag directly follows the start tag.
            reader.MoveToElement();
            if (!reader.IsEmptyElement)
            {
                reader.Read();
            }
            reader.Read();
        }

        /// <summary>
        /// Converts an object into its XML representation. Uses the unit of the origin, or meters if the origin has no unit.
        /// </summary>
        /// <param name="writer">The XmlWriter to write the data into.</param>
        public void WriteXml(XmlWriter writer)
        {
            // Values are converted from SI into the origin's unit, or into meters for NoUnit, so
            // that ReadXml with the written unit restores them.
            Unit unit = this.origin.Unit;
            if (unit.Equals(UnitPool.NoUnit))
            {
                unit = UnitPool.GetUnit("m");
            }

            // Only attributes are written here. The caller must have an open element, as ToXml
            // does.
            writer.WriteStartAttribute("x");
            writer.WriteValue(unit.ConvertFromSI(this.origin.X));
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("y");
            writer.WriteValue(unit.ConvertFromSI(this.origin.Y));
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("z");
            writer.WriteValue(unit.ConvertFromSI(this.origin.Z));
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("width");
            writer.WriteValue(unit.ConvertFromSI(this.width));
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("depth");
            writer.WriteValue(unit.ConvertFromSI(this.depth));
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("height");
            writer.WriteValue(unit.ConvertFromSI(this.height));
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("unit");
            writer.WriteString(unit.UnitSymbol);
            writer.WriteEndAttribute();
        }

        /// <summary>
        /// Reads the XML.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public static Cuboid FromXml(XmlReader reader)
        {
            // This is a placeholder that ReadXml overwrites. If reading throws, no cuboid is
            // returned.
            Cuboid cub = new Cuboid(new Vector(0, 0, 0, "m"), new Vector(0, 0, 0, "m"));
            cub.ReadXml(reader);
            return cub;
        }

        /// <summary>
        /// Converts an object into its XML representation in a given namespace.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="cuboid">The cuboid.</param>
        /// <param name="namespaceUri">The namespace URI.</param>
        public static void ToXml(XmlWriter writer, Cuboid cuboid, string namespaceUri)
        {
            // The element is always named Cuboid. Only its namespace is chosen by the caller.
            writer.WriteStartElement("Cuboid", namespaceUri);
            cuboid.WriteXml(writer);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Returns the XML schema for the specified schemaSet
        /// </summary>
        /// <param name="schemaSet">The schema set.</param>
        /// <returns></returns>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);
            if (schemaSet.Schemas("http://telbezo.ch/pal3/base/v1/").Count == 0)
            {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }
            // XmlSchemaProviderAttribute names this method. The class maps to the Cuboid type of
            // the API namespace.
            return new XmlQualifiedName("Cuboid", "http://telbezo.ch/pal3/api/v1/");
        }

        /// <summary>
        /// This method is reserved and should not be used. When implementing the IXmlSerializable interface, you should return null (Nothing in Visual Basic) from this method, and instead, if specifying a custom schema is required, apply the <see cref="T:System.Xml.Serialization.XmlSchemaProviderAttribute"/> to the class.
        /// </summary>
        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The XmlWriter stream to which the object is serialized.</param>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            WriteXml(writer);
        }
    }
}
