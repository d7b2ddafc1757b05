/*
 * Holds a three-component vector whose components are stored as SI values, while per-axis units,
 * plus one shared unit when all three match, are kept to convert values back for quantities, text
 * and XML. Constructors convert their inputs to SI on the way in, and the arithmetic members work
 * on those SI values and label their results with each axis's SI unit. A vector whose axes carry
 * differing units is promiscuous and is rejected by the length, dot, cross and normalize members.
 * Equality, comparison, addition and subtraction first require each pair of axis units to be
 * compatible. XML reading and writing translate between the SI values and x, y, z attributes with
 * either one unit attribute or three per-axis unit attributes.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.Mathematics
{
    [XmlSchemaProvider("GenerateSchema")]
    public struct Vector : IEquatable<Vector>, IComparable<Vector>, IComparable, IXmlSerializable
    {
        /// <summary>
        /// Like Zero and the versors below, these use the unitless constructor, so each carries
        /// NoUnit on every axis.
        /// </summary>
        public static readonly Vector NegativeUnitX = new Vector(-1, 0, 0);
        public static readonly Vector NegativeUnitY = new Vector(0, -1, 0);
        public static readonly Vector NegativeUnitZ = new Vector(0, 0, -1);

        public static readonly Vector VersorX = new Vector(1, 0, 0);
        public static readonly Vector VersorY = new Vector(0, 1, 0);
        public static readonly Vector VersorZ = new Vector(0, 0, 1);

        public static readonly Vector Zero = new Vector(0, 0, 0);

        /// <summary>
        /// The shared unit of all three axes, or null when the axis units differ. A
        /// default-constructed Vector leaves all four unit fields null, and the Unit, UnitX, UnitY
        /// and UnitZ getters turn null into NoUnit.
        /// </summary>
        Unit unit;
        Unit unitX;
        Unit unitY;
        Unit unitZ;

        /// <summary>
        /// Components held as SI values; the axis units are only used to convert them back out.
        /// </summary>
        double x;
        double y;
        double z;

        /// <summary>
        /// No conversion happens here: the values are stored as given and every unit is NoUnit.
        /// </summary>
        public Vector(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;

            this.unit = UnitPool.NoUnit;
            this.unitX = unit;
            this.unitY = unit;
            this.unitZ = unit;
        }

        /// <summary>
        /// Converts each value to SI through its own axis unit. The shared unit is kept only when
        /// all three units are equal, so axis units m, m and mm leave it null and make the vector
        /// promiscuous.
        /// </summary>
        public Vector(double x, double y, double z, Unit unitX, Unit unitY, Unit unitZ)
        {
            this.x = unitX.ConvertToSI(x);
            this.y = unitY.ConvertToSI(y);
            this.z = unitZ.ConvertToSI(z);

            this.unitX = unitX;
            this.unitY = unitY;
            this.unitZ = unitZ;

            this.unit = (object.Equals(unitX, unitY) && object.Equals(unitY, unitZ) ? unitX : null);
        }

        public Vector(double x, double y, double z, string unitSymbolX, string unitSymbolY, string unitSymbolZ)
            : this(x, y, z, UnitPool.GetUnit(unitSymbolX), UnitPool.GetUnit(unitSymbolY), UnitPool.GetUnit(unitSymbolZ))
        {
        }

        public Vector(double x, double y, double z, Unit unit)
        {
            this.x = unit.ConvertToSI(x);
            this.y = unit.ConvertToSI(y);
            this.z = unit.ConvertToSI(z);

            this.unit = unit;
            this.unitX = this.unit;
            this.unitY = this.unit;
            this.unitZ = this.unit;
        }

        public Vector(double x, double y, double z, string unitSymbol)
            : this(x, y, z, UnitPool.GetUnit(unitSymbol))
        {
        }

        /// <summary>
        /// Three cases, each storing the SI values. Identical units keep that unit. If x is
        /// compatible with y and y with z, every axis is relabelled with the SI unit of x.
        /// Otherwise each axis keeps its own unit and the shared unit is null.
        /// </summary>
        public Vector(Quantity x, Quantity y, Quantity z)
        {
            if (x.Unit == y.Unit && y.Unit == z.Unit)
            {
                this.x = x.ValueSI;
                this.y = y.ValueSI;
                this.z = z.ValueSI;

                unit = x.Unit;
                unitX = unit;
                unitY = unit;
                unitZ = unit;
            }
            else if (x.Unit.IsUnitCompatible(y.Unit) && y.Unit.IsUnitCompatible(z.Unit))
            {
                this.x = x.ValueSI;
                this.y = y.ValueSI;
                this.z = z.ValueSI;

                unit = x.Unit.SIUnit;
                unitX = unit;
                unitY = unit;
                unitZ = unit;
            }
            else
            {
                this.x = x.ValueSI;
                this.y = y.ValueSI;
                this.z = z.ValueSI;
                unit = null;
                unitX = x.Unit;
                unitY = y.Unit;
                unitZ = z.Unit;
            }
        }

        public Vector(Vector other)
        {
            x = other.x;
            y = other.y;
            z = other.z;

            unit = other.unit;
            unitX = other.unitX;
            unitY = other.unitY;
            unitZ = other.unitZ;
        }

        /// <summary>
        /// Reuses the SI values of other unchanged and only relabels every axis with the given
        /// unit. No conversion is applied, so the unit changes how the values are read back, not
        /// the stored values.
        /// </summary>
        public Vector(Vector other, Unit unit)
        {
            x = other.x;
            y = other.y;
            z = other.z;

            this.unit = unit;
            this.unitX = this.unit;
            this.unitY = this.unit;
            this.unitZ = this.unit;
        }

        public Vector(Vector other, string unitSymbol)
            : this(other, UnitPool.GetUnit(unitSymbol))
        {
        }

        /// <summary>
        /// Relabels each axis separately; the shared unit is set only if all three given units are
        /// equal.
        /// </summary>
        public Vector(Vector other, Unit unitX, Unit unitY, Unit unitZ)
        {
            x = other.x;
            y = other.y;
            z = other.z;

            this.unitX = unitX;
            this.unitY = unitY;
            this.unitZ = unitZ;

            this.unit = (object.Equals(unitX, unitY) && object.Equals(unitY, unitZ) ? unitX : null);
        }

        public Vector(Vector other, string unitSymbolX, string unitSymbolY, string unitSymbolZ)
            : this(other, UnitPool.GetUnit(unitSymbolX), UnitPool.GetUnit(unitSymbolY), UnitPool.GetUnit(unitSymbolZ))
        {
        }

        /// <summary>
        /// X, Y and Z return the stored SI values, not values expressed in the axis units.
        /// </summary>
        public double Z { get { return z; } }

        public double Y { get { return y; } }

        [XmlAttribute(AttributeName = "X")]
        public double X { get { return x; } }

        /// <summary>
        /// Each Quantity property converts the SI value back into its axis unit and pairs it with
        /// that unit.
        /// </summary>
        public Quantity QuantityZ { get { return new Quantity(UnitZ.ConvertFromSI(z), UnitZ); } }

        public Quantity QuantityY { get { return new Quantity(UnitY.ConvertFromSI(y), UnitY); } }

        [XmlAttribute(AttributeName = "X")]
        public Quantity QuantityX { get { return new Quantity(UnitX.ConvertFromSI(x), UnitX); } }

        /// <summary>
        /// True as soon as two axis units differ by Equals. Null units count as NoUnit here through
        /// the getters, so a default vector is not promiscuous.
        /// </summary>
        public bool IsPromiscuous
        {
            get
            {
                return (!object.Equals(UnitX, UnitY) ||
                        !object.Equals(UnitY, UnitZ) ||
                        !object.Equals(UnitX, UnitZ));
            }
        }

        /// <summary>
        /// For vectors built from differing axis units the shared unit is null, so this returns
        /// NoUnit.
        /// </summary>
        public Unit Unit { get { return unit ?? UnitPool.NoUnit; } }

        public Unit UnitX { get { return unitX ?? UnitPool.NoUnit; } }

        public Unit UnitY { get { return unitY ?? UnitPool.NoUnit; } }

        public Unit UnitZ { get { return unitZ ?? UnitPool.NoUnit; } }

        /// <summary>
        /// Negates the SI values and labels each axis with the SI unit of its current unit. The
        /// result no longer carries the original display units, only their SI counterparts.
        /// </summary>
        public Vector Negate()
        {
            return new Vector(-x, -y, -z, UnitX.SIUnit, UnitY.SIUnit, UnitZ.SIUnit);
        }

        public Vector NegateX()
        {
            // Flips only x; y and z pass through, but they are still relabelled with their SI
            // units.
            return new Vector(-x, y, z, UnitX.SIUnit, UnitY.SIUnit, UnitZ.SIUnit);
        }

        public Vector NegateY()
        {
            return new Vector(x, -y, z, UnitX.SIUnit, UnitY.SIUnit, UnitZ.SIUnit);
        }

        public Vector NegateZ()
        {
            return new Vector(x, y, -z, UnitX.SIUnit, UnitY.SIUnit, UnitZ.SIUnit);
        }

        /// <summary>
        /// Project the vector onto the XY plane
        /// </summary>
        public Vector Project()
        {
            // Keeps x and y, sets z to 0, and still labels z with the SI unit of its axis.
            return new Vector(x, y, 0, UnitX.SIUnit, UnitY.SIUnit, UnitZ.SIUnit);
        }

        public Vector Cross(Vector other, Unit newUnit)
        {
            // Only each vector's own uniformity is checked; the two vectors' units are not
            // compared with each other.
            if (IsPromiscuous || other.IsPromiscuous)
            {
                throw new NotSupportedException("Cross product is only valid for non-promiscuous vectors");
            }
            // A null newUnit becomes NoUnit, which the result then carries on all axes.
            if (newUnit == null)
            {
                newUnit = UnitPool.NoUnit;
            }
            // Standard cross product on SI values. For example, (1,0,0) x (0,1,0) gives ux = 0*0 -
            // 0*1 = 0, uy = 0*0 - 0*1 = 0 and uz = 1*1 - 0*0 = 1.
            double ux = y * other.z - z * other.y;
            double uy = other.x * z - other.z * x;
            double uz = x * other.y - y * other.x;

            // The inner unitless vector is relabelled with newUnit through the Vector(Vector,
            // Unit) constructor, so the components are not converted.
            return new Vector(new Vector(ux, uy, uz), newUnit);
        }

        public double Dot(Vector other)
        {
            if (IsPromiscuous || other.IsPromiscuous)
            {
                throw new NotSupportedException("Dot product is only valid for non-promiscuous vectors");
            }
            // Works on SI values and returns a plain double with no unit. For example, (1,2,3)
            // with (4,5,6) gives 4 + 10 + 18 = 32.
            return x * other.x + y * other.y + z * other.z;
        }

        public Vector Normalize()
        {
            if (IsPromiscuous)
            {
                throw new NotSupportedException("Normalization is only valid for non-promiscuous vectors");
            }

// Find the length. If the length is 0 then don't do anything

            double invLength = 0;
            // A zero length leaves invLength at 0, so the zero vector comes back instead of a
            // division by zero. As a nonzero example, (3,0,4) has length 5 and becomes
            // (0.6,0,0.8).
            if (Length != 0)
            {
                invLength = 1 / Length;
            }

            double vx = x * invLength;
            double vy = y * invLength;
            double vz = z * invLength;

            // This reads the Unit property, which falls back to NoUnit when no unit was set.
            return new Vector(vx, vy, vz, Unit.SIUnit);
        }

        /// <summary>
        /// Gets a value indicating whether this vector is a zero vector.
        /// </summary>
        public bool IsZero
        {
            get
            {
                // Each SI component is tested with Machine.IsZero. Units are ignored, so unlike
                // Length this also accepts promiscuous vectors.
                return Machine.IsZero(x) &&
                       Machine.IsZero(y) &&
                       Machine.IsZero(z);
            }
        }

        public double LengthSquared
        {
            get
            {
                if (IsPromiscuous)
                {
                    throw new NotSupportedException("LengthSquared is only valid for non-promiscuous vectors");
                }
                // Sum of the squared SI components without the square root; for example, (1,2,2)
                // gives 9.
                return x * x + y * y + z * z;
            }
        }

        public double Length
        {
            get
            {
                if (IsPromiscuous)
                {
                    throw new NotSupportedException("Length is only valid for non-promiscuous vectors");
                }
                // For example, (1,2,2) gives sqrt(9) = 3.
                return Math.Sqrt(x * x + y * y + z * z);
            }
        }

        /// <summary>
        /// The Unit property is read here, so a vector without a unit falls back to NoUnit.
        /// </summary>
        public Quantity LengthQuantity { get { return new Quantity(Length, Unit.SIUnit); } }

        public override string ToString()
        {
            // Each component is converted back into its axis unit and printed with four decimals
            // in invariant culture. The unit's string form follows the number directly, and the
            // axes are separated by single spaces, so (1,2,3) prints as 1.0000, then the unit
            // text, a space, 2.0000, and so on.
            return string.Format(CultureInfo.InvariantCulture, "{0:F4}", UnitX.ConvertFromSI(x)) + UnitX + string.Format(CultureInfo.InvariantCulture, " {0:F4}", UnitY.ConvertFromSI(y)) + UnitY + string.Format(CultureInfo.InvariantCulture, " {0:F4}", UnitZ.ConvertFromSI(z)) + UnitZ;
        }

        /// <summary>
        /// Convenience equals operator with epsilon tolerance
        /// </summary>
        public bool EpsilonEquals(Vector other)
        {
            // Passes Machine.DefaultNumericalPrecision as the tolerance, which the component
            // overload then scales by magnitude.
            return EpsilonEquals(other, Machine.DefaultNumericalPrecision);
        }

        public bool EpsilonEquals(Vector other, double precision)
        {
            // An incompatible unit on any axis makes the vectors unequal before any values are
            // looked at. Compatible units are compared through their SI values only.
            if (!UnitX.IsUnitCompatible(other.UnitX) ||
                !UnitY.IsUnitCompatible(other.UnitY) ||
                !UnitZ.IsUnitCompatible(other.UnitZ))
            {
                return false;
            }
            return EpsilonEquals(other.x, other.y, other.z, precision);
        }

        /// <summary>
        /// The tolerance is relative to the combined magnitude. Precision is scaled by the sum of
        /// the absolute components of both vectors, or used as is when either vector is all zero.
        /// For example, (1,2,3) against (1,2,3.000001) with precision 1e-6: sum = 6 + 6.000001 =
        /// 12.000001, the tolerance is about 1.2e-5, and the z difference of 1e-6 is below it, so
        /// the result is true.
        /// </summary>
        public bool EpsilonEquals(double otherX, double otherY, double otherZ, double precision)
        {
            // Transfrom values to unit 1.0 to make epsilon-equals safe
            double selfSum = Math.Abs(x) + Math.Abs(y) + Math.Abs(z);
            double otherSum = Math.Abs(otherX) + Math.Abs(otherY) + Math.Abs(otherZ);
            double sum = selfSum + otherSum;
            // If either side is the zero vector the scaling factor is 1, making the tolerance
            // absolute; without this, sum would equal the other vector's magnitude alone.
            if (selfSum == 0 || otherSum == 0)
            {
                sum = 1;
            }

            // Exact matches, including both vectors being zero, return true before any scaling is
            // done.
            if (x == otherX &&
                y == otherY &&
                z == otherZ)
            {
                return true;
            }

            // When the combined magnitude of both vectors is below precision, they count as equal
            // regardless of direction.
            if (sum < precision)
            {
                return true;
            }

            precision *= sum;

            return
                Math.Abs(x - otherX) < precision &&
                Math.Abs(y - otherY) < precision &&
                Math.Abs(z - otherZ) < precision;
        }

        public override bool Equals(object obj)
        {
            // Null and boxed non-Vector objects give false; a boxed Vector is unboxed and compared
            // with ==.
            return obj is Vector && Equals((Vector) obj);
        }

        public override int GetHashCode()
        {
            // Starts at 27 and folds in each part as hash = 13 * hash + part, so the SI components
            // and then the three SI unit symbols all affect the result, in order.
            int hash = 27;
            hash = 13*hash + x.GetHashCode();
            hash = 13*hash + y.GetHashCode();
            hash = 13*hash + z.GetHashCode();
            if (!IsPromiscuous)
            {
                // Each axis is hashed by its SI unit symbol, the same way as a promiscuous vector.
                hash = 13*hash + UnitX.SIUnitSymbol.GetHashCode();
                hash = 13*hash + UnitY.SIUnitSymbol.GetHashCode();
                hash = 13*hash + UnitZ.SIUnitSymbol.GetHashCode();
            }
            else
            {
                hash = 13*hash + unitX.SIUnitSymbol.GetHashCode();
                hash = 13*hash + unitY.SIUnitSymbol.GetHashCode();
                hash = 13*hash + unitZ.SIUnitSymbol.GetHashCode();
            }
            return hash;
        }

        public bool Equals(Vector other)
        {
            // Equality here means == : compatible units on each axis and exactly equal SI values.
            return this == other;
        }

        /// <summary>
        /// Implements the operator == for values of type Vector
        /// </summary>
        /// <param name="left">The value on the left</param>
        /// <param name="right">The value on the right</param>
        /// <returns>true if left is equal to right, false if not</returns>
        public static bool operator ==(Vector left, Vector right)
        {
            // Units only need to be compatible, not equal, because the values are compared in SI.
            // Two vectors entered in different but compatible units therefore compare equal when
            // their SI values match.
            if (!left.UnitX.IsUnitCompatible(right.UnitX) ||
                !left.UnitY.IsUnitCompatible(right.UnitY) ||
                !left.UnitZ.IsUnitCompatible(right.UnitZ))
            {
                return false;
            }
            // Exact floating-point comparison; EpsilonEquals is the tolerant variant.
            return (left.x == right.x &&
                    left.y == right.y &&
                    left.z == right.z);
        }

        /// <summary>
        /// Implements the operator != for values of type Vector
        /// </summary>
        /// <param name="left">The value on the left</param>
        /// <param name="right">The value on the right</param>
        /// <returns>true if left is not equal to right, false if they are equal</returns>
        public static bool operator !=(Vector left, Vector right)
        {
            return !(left == right);
        }

        public static Vector operator -(Vector value)
        {
            // Gives the same result as Negate: the X, Y and Z properties return SI values, and
            // each axis is relabelled with its SI unit.
            return new Vector(-value.X, -value.Y, -value.Z,
                value.UnitX.SIUnit, value.UnitY.SIUnit, value.UnitZ.SIUnit);
        }

        public static Vector operator *(double scalar, Vector vector)
        {
            // Scales the SI values. The scalar has no unit, so each axis just takes its SI unit;
            // for example, 2 * (1,2,3) gives (2,4,6).
            return new Vector(
                scalar*vector.x,
                scalar*vector.y,
                scalar*vector.z,
                vector.UnitX.SIUnit,
                vector.UnitY.SIUnit,
                vector.UnitZ.SIUnit);
        }

        public static Vector operator *(Vector vector, double scalar)
        {
            return scalar*vector;
        }

        public static Vector operator +(Vector left, Vector right)
        {
            Unit u = null;

            // Finds the first axis, checked in the order x, y, z, whose units are incompatible,
            // and keeps the right operand's unit there for the error message. u stays null only
            // when all three axes are compatible.
            u = (left.UnitX.IsUnitCompatible(right.UnitX) ? null : right.UnitX);
            u = u ?? (left.UnitY.IsUnitCompatible(right.UnitY) ? null : right.UnitY);
            u = u ?? (left.UnitZ.IsUnitCompatible(right.UnitZ) ? null : right.UnitZ);

            if (u == null)
            {
               // Adds the SI values and labels the sum with the left operand's SI unit on each
               // axis.
               return new Vector(left.x + right.x,
                                 left.y + right.y,
                                 left.z + right.z,
                                 left.UnitX.SIUnit,
                                 left.UnitY.SIUnit,
                                 left.UnitZ.SIUnit);
            }
            throw new ArgumentException("can't add incompatible unit: " + u.UnitSymbol);
        }

        public static Vector operator -(Vector left, Vector right)
        {
            Unit u = null;

            // Same axis check as addition; the right operand's incompatible unit is the one
            // reported.
            u = (left.UnitX.IsUnitCompatible(right.UnitX) ? null : right.UnitX);
            u = u ?? (left.UnitY.IsUnitCompatible(right.UnitY) ? null : right.UnitY);
            u = u ?? (left.UnitZ.IsUnitCompatible(right.UnitZ) ? null : right.UnitZ);

            if (u == null)
            {
                return new Vector(left.x - right.x,
                                 left.y - right.y,
                                 left.z - right.z,
                                 left.UnitX.SIUnit,
                                 left.UnitY.SIUnit,
                                 left.UnitZ.SIUnit);
            }
            throw new ArgumentException("can't subtract incompatible unit: " + u.UnitSymbol);
        }

        /// <summary>
        /// Returns the int from CompareTo rather than a bool, so left &gt; right yields 1, 0 or -1,
        /// just as left.CompareTo(right) does.
        /// </summary>
        public static int operator >(Vector left, Vector right)
        {
            return ((IComparable<Vector>) left).CompareTo(right);
        }

        public static int operator <(Vector left, Vector right)
        {
            // Swaps the operands, giving right.CompareTo(left).
            return ((IComparable<Vector>) right).CompareTo(left);
        }

        public int CompareTo(Vector other)
        {
            // An incompatible unit on any axis throws UnitException instead of returning a value.
            if (!UnitX.IsUnitCompatible(other.UnitX) ||
                !UnitY.IsUnitCompatible(other.UnitY) ||
                !UnitZ.IsUnitCompatible(other.UnitZ))
            {
                throw new UnitException("Incompatible units");
            }
            if (x == other.x && y == other.y && z == other.z)
            {
                return 0;
            }
            // Returns 1 only when every component is at least the other's; otherwise it returns
            // -1. For example, (2,3,4) against (1,3,0) gives 1, but (2,0,0) against (1,1,0) gives
            // -1 because y is smaller.
            if (x >= other.x && y >= other.y && z >= other.z)
            {
                return 1;
            }
            return -1;
        }

        /// <summary>
        /// Compares this object to another Vector
        /// </summary>
        /// <param name="obj">The object to compare to</param>
        /// <returns>An integer, less than zero if this object is less than obj, zero if they are equal
        /// ad greater than zero if this value is greater than obj</returns>
        /// <exception cref="ArgumentException">If the type of obj is not a Vector</exception>
        public int CompareTo(object obj)
        {
            // Null is not a Vector either, so a null argument also throws here.
            if (!(obj is Vector))
            {
                throw new ArgumentException("obj is not a Vector", "obj");
            }
            return CompareTo((Vector) obj);
        }

        #region XML serialization implementation

        XmlSchema IXmlSerializable.GetSchema()
        {
            // The schema comes from GenerateSchema, which XmlSchemaProvider names on the struct,
            // so this returns null.
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            ReadXml(reader);
        }

        /// <summary>
        /// Expects the reader to be on the vector element. It reads x, y and z as doubles in their
        /// written units and then picks the units: a unit attribute wins over unitx, unity and
        /// unitz, which are used only when all three are present.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            // These locals hold the raw attribute values until the units are known; the fields are
            // assigned at the end.
            double x;
            double y;
            double z;

            if (!reader.MoveToAttribute("x"))
            {
                throw new XmlException("missing required attribute x");
            }
            x = reader.ReadContentAsDouble();

            if (!reader.MoveToAttribute("y"))
            {
                throw new XmlException("missing required attribute y");
            }
            y = reader.ReadContentAsDouble();

            if (!reader.MoveToAttribute("z"))
            {
                throw new XmlException("missing required attribute z");
            }
            z = reader.ReadContentAsDouble();

            string unitSymbol = reader.GetAttribute("unit");
            string unitSymbolX = reader.GetAttribute("unitx");
            string unitSymbolY = reader.GetAttribute("unity");
            string unitSymbolZ = reader.GetAttribute("unitz");
            if (unitSymbol != null)
            {
                unit = UnitPool.GetUnit(unitSymbol);
                unitX = unit;
                unitY = unit;
                unitZ = unit;
            }
            else if (unitSymbolX != null && unitSymbolY != null && unitSymbolZ != null)
            {
                unitX = UnitPool.GetUnit(unitSymbolX);
                unitY = UnitPool.GetUnit(unitSymbolY);
                unitZ = UnitPool.GetUnit(unitSymbolZ);

                // Uses the same shared-unit rule as the constructors.
                unit = (object.Equals(unitX, unitY) && object.Equals(unitY, unitZ) ? unitX : null);
            }
            else
            {
                throw new XmlException("missing required attribute unit");
            }
            // Conversion to SI has to follow the unit selection, because each value was written in
            // its axis unit.
            this.x = unitX.ConvertToSI(x);
            this.y = unitY.ConvertToSI(y);
            this.z = unitZ.ConvertToSI(z);

            // Moves from the attribute back to the element so the reads below move past it. For an
            // empty element one Read leaves it; for a start tag followed directly by its end tag,
            // the first Read reaches the end tag and the second moves past it.
            reader.MoveToElement();

            if (!reader.IsEmptyElement)
            {
                reader.Read();
            }
            reader.Read();
        }

        public void WriteXml(XmlWriter writer)
        {
            // A unitless vector is written in the unit for the symbol m instead of NoUnit, so
            // reading it back gives a vector labelled with that unit.
            Unit defaultUnit = Unit;
            if (defaultUnit.Equals(UnitPool.NoUnit))
            {
                defaultUnit = UnitPool.GetUnit("m");
            }
            Unit defaultUnitX = UnitX;
            Unit defaultUnitY = UnitY;
            Unit defaultUnitZ = UnitZ;
            // A uniform vector writes every axis in the shared unit. A promiscuous one keeps each
            // axis unit, again replacing NoUnit with m on each axis.
            if (!IsPromiscuous)
            {
                defaultUnitX = defaultUnit;
                defaultUnitY = defaultUnit;
                defaultUnitZ = defaultUnit;
            }
            else
            {
                if (defaultUnitX.Equals(UnitPool.NoUnit))
                {
                    defaultUnitX = UnitPool.GetUnit("m");
                }
                if (defaultUnitY.Equals(UnitPool.NoUnit))
                {
                    defaultUnitY = UnitPool.GetUnit("m");
                }
                if (defaultUnitZ.Equals(UnitPool.NoUnit))
                {
                    defaultUnitZ = UnitPool.GetUnit("m");
                }
            }

            // Writes only attributes, in the layout ReadXml expects; the enclosing element is left
            // to the caller, as ToXml does.
            writer.WriteStartAttribute("x");
            writer.WriteValue(defaultUnitX.ConvertFromSI(x));
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("y");
            writer.WriteValue(defaultUnitY.ConvertFromSI(y));
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("z");
            writer.WriteValue(defaultUnitZ.ConvertFromSI(z));
            writer.WriteEndAttribute();
            // The unit attribute and the unitx, unity and unitz set are never written together,
            // which matches the precedence ReadXml applies.
            if (!IsPromiscuous)
            {
                writer.WriteStartAttribute("unit");
                writer.WriteString(defaultUnit.UnitSymbol);
                writer.WriteEndAttribute();
            }
            else
            {
                writer.WriteStartAttribute("unitx");
                writer.WriteString(defaultUnitX.UnitSymbol);
                writer.WriteEndAttribute();
                writer.WriteStartAttribute("unity");
                writer.WriteString(defaultUnitY.UnitSymbol);
                writer.WriteEndAttribute();
                writer.WriteStartAttribute("unitz");
                writer.WriteString(defaultUnitZ.UnitSymbol);
                writer.WriteEndAttribute();
            }
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            WriteXml(writer);
        }


        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);
            // The base schema is added only if the set has no schema for its namespace yet, so
            // repeated calls do not add it twice.
            if (schemaSet.Schemas(XmlSerialization.PalPlusApiBaseNamespace).Count == 0)
            {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }
            return new XmlQualifiedName(XmlSerialization.VectorName, XmlSerialization.PalPlusApiNamespace);
        }

        public static Vector FromXml(XmlReader reader)
        {
            // Starts from a default vector with null units, and ReadXml then fills every field.
            // Because Vector is a struct, ReadXml has to be called on the local that is returned.
            var vector = new Vector();
            vector.ReadXml(reader);
            return vector;
        }

        public static void ToXml(XmlWriter writer, Vector vector, string namespaceUri)
        {
            // Wraps the attributes from WriteXml in an element named by
            // XmlSerialization.VectorName in the given namespace.
            writer.WriteStartElement(XmlSerialization.VectorName, namespaceUri);
            vector.WriteXml(writer);
            writer.WriteEndElement();
        }

        #endregion

        /// <summary>
        /// The values are read in unitSymbol when it is non-empty, otherwise in defaultUnitSymbol,
        /// and are then converted to SI. The default unit is looked up even when it ends up unused.
        /// </summary>
        public static Vector Create(double x, double y, double z, string unitSymbol, string defaultUnitSymbol)
        {
            var unit = UnitPool.GetUnit(defaultUnitSymbol);
            if (!string.IsNullOrEmpty(unitSymbol))
            {
                unit = UnitPool.GetUnit(unitSymbol);
            }
            return new Vector(x, y, z, unit);
        }

    }
}
