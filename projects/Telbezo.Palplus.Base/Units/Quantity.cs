using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;
using Telbezo.Palplus.Base.Mathematics;
namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Representation of a <see cref="Quantity"/>.
    /// </summary>
    /// <remarks>For historic reasons the type was named 'Quantity', though it is a representation 
    /// of Units.
    /// Internally a <see cref="Quantity"/> value is stored in SI units.</remarks>
    [DataContract]
    public struct Quantity : IEquatable<Quantity>, IComparable<Quantity>, IComparable, IFormattable
    {

        /// <summary>stores the quantity's value IN SI UNITS!</summary>
        private readonly double value;
        /// <summary>
        /// Null only for default instances, including Empty. The Unit property substitutes
        /// UnitPool.NoUnit in that case.
        /// </summary>
        private readonly Unit unit;

        /// <summary>
        /// The unit symbol as written by data contract serialization (none for <see cref="Empty"/>);
        /// setting it restores the unit, the value follows in <see cref="SerializedValue"/>.
        /// </summary>
        [DataMember(Name = "Unit", EmitDefaultValue = false)]
        private string SerializedUnit
        {
            get { return unit != null ? unit.UnitSymbol : null; }
            set { this = new Quantity(0, value); }
        }

        /// <summary>
        /// The value in the quantity's unit as written by data contract serialization.
        /// </summary>
        [DataMember(Name = "Value", Order = 1)]
        private double SerializedValue
        {
            get { return ValueUnit; }
            set { if (unit != null) this = new Quantity(value, unit); }
        }

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="Quantity"/> struct.
        /// </summary>
        /// <param name="value">The value to be set (not converted to SI, if unit is set).</param>
        /// <param name="unit"></param>
        public Quantity(double value, Unit unit)
        {
            if (unit == null)
                throw new ArgumentNullException("unit");
            this.unit = unit;
            // The input is in the given unit and is stored in SI. For example, 5 with a unit of
            // factor 0.001 stores 0.005.
            this.value = unit.ConvertToSI(value);
            if (this.unit is UnitComposition)
                Simplify();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Quantity"/> struct.
        /// </summary>
        /// <param name="value">The initial value, not converted to Si.</param>
        /// <param name="unit">A <see cref="System.String"/> containing a valid unit defined within
        /// <see cref="UnitPool"/>. (e. g. "m" for Meter or "m/s" for Meter per Second)</param>
        public Quantity(double value, string unit) : this(value, UnitPool.GetUnit(unit)) { }
        /// <summary>
        /// An empty quantity, which indicates no value and no unit.
        /// </summary>
        public static readonly Quantity Empty;

        #endregion

        #region Parsing

        /// <summary>
        /// Parses an string value and creates a quantity from it.
        /// </summary>
        /// <param name="quantityExpression">The quantity expression, 
        /// that consists of a double <c>value</c> and a string <c>unit</c> e. g. 
        /// "1.23 m/s2". Scientific format is accepted
        /// (e. g. "1.23 E-0002" -> 0.0123)
        /// </param>
        /// <returns>A quantity defined by the quantity expression.</returns>
        /// <exception cref="FormatException">is thrown if value is missing or wrongly formated
        /// or the Unit is missing or wrongly formatted.</exception>
        /// <remarks> The Quantity parser is not intended to be fault-tolerant! A well defined culture
        /// </remarks>
        public static Quantity Parse(string quantityExpression)
        {
            // Splits at the first letter, whitespace, '%' or '°' that does not start an exponent.
            // Everything before it is the number and the rest is the unit. For "1.23E-2 m/s2" the
            // 'E' stays in the number because a sign and digit follow it.
            StringBuilder sbNumber = new StringBuilder();
            string numberstring = null;
            string unitstring = null;
            bool exponentPassed = false;
            for (int i = 0; i < quantityExpression.Length; i++)
            {
                var currentChar = quantityExpression[i];
                // recognize scientific notation (145E-01)
                if (!exponentPassed && Char.ToUpper(currentChar) == 'E'
                    && i < quantityExpression.Length - 1)
                {
                    var currentChar2 = quantityExpression[i + 1];
                    // Only the first E/e that is followed by a digit, or by a sign and a digit,
                    // counts as an exponent. A later 'E', such as one inside the unit, is treated
                    // as an ordinary character.
                    exponentPassed = Char.IsNumber(currentChar2);
                    if (!exponentPassed && i < quantityExpression.Length - 2)
                    {
                        var currentChar3 = quantityExpression[i + 2];
                        exponentPassed = currentChar2 == '+' && Char.IsNumber(currentChar3) ||
                            currentChar2 == '-' && Char.IsNumber(currentChar3);
                    }
                    if (exponentPassed)
                    {
                        sbNumber.Append(currentChar);
                        continue;
                    }
                }
                // value and unit are seperated at first char, that is:
                // sign also is part of the value portion
                if (numberstring == null && (Char.IsLetter(currentChar) || // unit is not a number
                    Char.IsWhiteSpace(currentChar) || // first whitespace seperates!
                    currentChar == '%' || currentChar == '°')) // exceptions!
                {
                    // The first separator character is kept as the start of the unit text. Leading
                    // whitespace is removed by the Trim below.
                    numberstring = sbNumber.ToString().Trim();
                    sbNumber = new StringBuilder();
                    sbNumber.Append(currentChar);
                }
                else
                {
                    sbNumber.Append(currentChar);
                }
            }
            // An input with no separator leaves numberstring null and raises "invalid Number". A
            // null input throws NullReferenceException from the loop.
            unitstring = sbNumber.ToString().Trim();
            // unit is valid/ exists?
            if (string.IsNullOrEmpty(unitstring))
                throw new FormatException("Quantity has no valid Unit!");
            // amount is valid?
            if (string.IsNullOrEmpty(numberstring))
                throw new FormatException("Quantity has invalid Number!");
            try
            {
                // amount accepts any number format ( let this be die Parser error )
                double amount = double.Parse(numberstring, NumberStyles.Any, CultureInfo.InvariantCulture);
                // Unit lookup errors surface as FormatException. A malformed number still throws
                // the FormatException from double.Parse.
                return new Quantity(amount, unitstring);
            }
            catch (UnitException ex)
            {
                throw new FormatException(ex.Message);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// <para>Converts this <see cref="Quantity"/> into another unit, if units are compatible
        /// (e. g. convert 1 m into 1000 mm).</para>
        /// </summary>
        /// <param name="unit">The unit as string (recognized by
        /// <see cref="UnitPool"/>)</param>
        /// <returns>A new Quantity with the converted <see cref="Unit"/>.</returns>
        public Quantity ConvertTo(string unit)
        {
            if (unit == null)
                throw new ArgumentNullException("unit");
            if (string.IsNullOrEmpty(unit))
                throw new ArgumentException("unit cannot be empty");
            // This compares a Unit with a string. The result depends on Unit.Equals(object), which
            // returns false for any non-Unit argument.
            if (this.Unit.Equals(unit))
                return this; // nichts zu konvertieren!
            Unit inputUnit = this.Unit;
            Unit outputUnit = UnitPool.GetUnit(unit);
            if (outputUnit == null)
                throw new ArgumentException("The specified unit is not supported.");
            else if (!outputUnit.IsUnitCompatible(inputUnit))
                throw new ArgumentException("The specified unit is not compatible to the unit of this parameter.");
            // The value goes SI → target unit, and the constructor then converts it back to SI.
            // The stored SI value is unchanged apart from rounding.
            double convertedValue = UnitPool.GetUnit(unit).ConvertFromSI(ValueSI);
            return new Quantity(convertedValue, unit);
        } // ConvertTo()

        /// <summary>
        /// multiplies ValueUnit with -1.
        /// </summary>
        /// <returns></returns>
        public Quantity Negate()
        {
            return new Quantity(-ValueUnit, Unit);
        }

        /// <summary>
        /// Cancels quantities (in case of <see cref="UnitComposition"/> a <see cref="Quantity"/> 
        /// e. g. { [m] / [m] } is cancelled to { }.
        /// Corresponds to the change of a <see cref="UnitComposition"/>.
        /// </summary>
        public void Simplify()
        {
            if (this.Unit is UnitComposition)
            {
                var uc = Unit as UnitComposition;
                uc.CalculateInitialFactor();
                uc.Simplify();
            }
        }

        /// <summary>
        /// Round the <see cref="Quantity"/> to a defined number of decimal places.
        /// </summary>
        /// <param name="digits">The number of decimal places.</param>
        /// <returns></returns>
        public Quantity Round(int digits)
        {
            return new Quantity(Math.Round(ValueUnit, digits), Unit);
        }

        /// <summary>
        /// Round the quantity with the precission setting of the defined unit, else the
        /// precission of the current unit will be used.
        /// </summary>
        /// <param name="unit">A <see cref="UnitPool"/> <see cref="Unit"/>.</param>
        /// <returns>A rounded quantity.</returns>
        public Quantity Round(Unit unit)
        {
            // Units are matched by symbol only. On a match, the precision of the given unit is
            // applied to this quantity's own value.
            if (this.Unit.UnitSymbol.Equals(unit.UnitSymbol))
                return Round(unit.Precision);

            return new Quantity(Math.Round(
                unit.ConvertFromSI(ValueSI), unit.Precision)
                , unit);
        }

        /// <summary>
        /// Round the quantity with the predefined number of decimal places for the 
        /// specified unit.
        /// </summary>
        /// <param name="unit">A <see cref="UnitPool"/> <see cref="Unit"/>.</param>
        /// <param name="digits">The number of decimal places.</param>
        /// <returns>A rounded quantity.</returns>
        public Quantity Round(Unit unit, int digits)
        {
            if (this.Unit.UnitSymbol.Equals(unit.UnitSymbol))
                return Round(digits);
            return new Quantity(Math.Round(unit.ConvertFromSI(ValueSI), digits), unit);
        }

        /// <summary>
        /// Rounds the SI value, then converts it to the current unit so that the constructor can
        /// convert it back. With a null unit the raw value is used.
        /// </summary>
        public Quantity RoundSI(int digits)
        {
            double round = value;
            round = Math.Round(round, digits);
            return new Quantity(unit != null ? unit.ConvertFromSI(round) : round, Unit);
        }

        /// <summary>
        /// Ensures that a <see cref="Quantity"/> is between a specified minimum and maximum 
        /// </summary>
        /// <param name="min">The minumum value <c>newValue</c> can have.</param>
        /// <param name="max">The maximum value <c>newValue</c> can have.</param>
        public Quantity Bound(Quantity min, Quantity max)
        {
            // The lower bound is applied first. If min > max the result is max. An empty argument
            // yields Empty.
            return Min(Max(this, min), max);
        }

        /// <summary>
        /// Ensures that a <see cref="Quantity"/> is between a specified minimum and maximum 
        /// </summary>
        /// <param name="siValueMin">The minumum "unbounded" value.</param>
        /// <param name="siValueMax">The maximum "unbounded" value.</param>
        public Quantity Bound(double siValueMin, double siValueMax)
        {
            return Min(Max(this, siValueMin), siValueMax);
        }
        #endregion
        #region Behavior Patterns

        #region IEquatable<Quantity> methods

        public bool Equals(Quantity other)
        {
            return this == other;
        }

        #endregion
        #region System.ValueType methods

        /// <summary>
        /// Determines whether the specified object is a <see cref="Quantity"/> equal to this one.
        /// </summary>
        /// <returns><c>true</c> if <paramref name="obj"/> is an equal <see cref="Quantity"/>.</returns>
        public override bool Equals(object obj)
        {
            return obj != null && obj is Quantity && this == (Quantity)obj;
        }
        #endregion
        #region System.Object methods

        /// <summary>
        /// Returns the value in the quantity's unit followed by the unit's symbol, formatted with the invariant culture.
        /// </summary>
        /// <returns>A formatted string representation of the <see cref="Quantity"/>.</returns>
        public override string ToString()
        {
            return ToString(string.Empty, CultureInfo.InvariantCulture);
        }

        #endregion
        #region System.Object methods

        /// <summary>
        /// Overrides <see cref="ValueType.GetHashCode"/> because <see cref="ValueType.Equals"/> 
        /// is also overridden.
        /// </summary>
        /// <returns>The 32-bit signed integer hash code for the current instance.</returns>
        public override int GetHashCode()
        {
            // Combines the SI value with the SI unit, so quantities such as 1000 mm and 1 m can
            // hash alike. Equality is tolerance-based (Machine.Equal), so values that compare
            // equal may still hash differently.
            return value.GetHashCode() + Unit.SIUnit.GetHashCode();
        }
        #endregion

        #region System.IComparable methods

        /// <summary>
        /// Null and non-Quantity objects sort before this instance. Incompatible units throw
        /// UnitException.
        /// </summary>
        public int CompareTo(object other)
        {
            if (other == null || !(other is Quantity))
                return 1;
            return CompareTo((Quantity)other);
        }

        #endregion

        #region IComparable<Quantity>

        public int CompareTo(Quantity other)
        {
            AssertUnitsCompatible(this.Unit, other.Unit, "Quantity.CompareTo()");
            return ValueSI.CompareTo(other.ValueSI);
        }

        #endregion

        #region IFormattable overrides
        /// <summary>
        /// <para>Creates a <see cref="String"/> containing a complete representation of the
        /// <see cref="Quantity"/>.</para>
        /// <para>The values string representation is created with the use of the current
        /// or given format info (e. g. "#,#0.##0")</para>
        /// <para>Unit's preferred format can be specified with a concatenated unit 
        /// specifier after a semicolon (e.g. "#.###;min.s" shows 2 units:
        /// minutes and seconds, or "0.0000000;C" shows a temperature with negative digits (see
        /// <see cref="Base.Units.UnitTemperature"/>)).</para>
        /// <para>Format specifiers are similiar to those described in 
        /// <see cref="System.Globalization.NumberFormatInfo"/>.<para>
        /// </summary>
        /// <param name="format">An alphanumeric format specificator (e. g. <c>min.s</c> , and also any
        /// <see cref="NumberFormatInfo"/>.[Format].[Specifier] )</param>
        /// <param name="formatProvider">An <see cref="IFormatProvider"/> to describe how
        /// the value is to be formated (so called culture).</param>
        /// <returns>a description of the quantity</returns>
        /// <remarks>
        /// Numerical format specifiers:<br/>
        /// C - Currency. Example: ¤123,456.79; -¤123,456.79; ¤123,456.79-<br/>
        /// D - Decimal. Example: 123457; -123457<br/>
        /// E - Exponential. Example: 1.234568E+005; 1.234568E-005; 1.234568e+005; 1.234568e-005<br/>
        /// F - Fixed-point. Example: 123456.79; -123456.79; 123456.79-<br/>
        /// G - General. Example: 123456.78901234; -123456.78901234; 123456.78901234-<br/>
        /// N - Number. Example: 123,456.79; -123,456.79; 123,456.79-<br/>
        /// P - Percent. Example: %12,345,679.00; -%12,345,679.00; %12,345,679.00-<br/>
        /// R - Round-trip. Example: 123456.789012340<br/>
        /// X8 - Hex. Example: 0001E240<br/>
        ///  </remarks>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            // Prints the value in the quantity's own unit, a space, and the unit symbol. The whole
            // format string is passed to double.ToString.
            if (string.IsNullOrEmpty(format))
                return Unit.ConvertFromSI(value).ToString(formatProvider) + " " + Unit.UnitSymbol;
            return Unit.ConvertFromSI(value).ToString(format, formatProvider) + " " +
                Unit.UnitSymbol;

        }
        #endregion
        #endregion
        #region Public members

        // Quantity properties

        /// <summary>A <see cref="Unit"/> object (from <c>UnitPool</c>), which is a description given 
        /// for the quantity.</summary>
        public Unit Unit
        {
            get { return unit ?? UnitPool.NoUnit; }
        }

        /// <summary>
        /// The numerical value of the quantity.
        /// </summary>
        public double ValueUnit
        {
            get { return Unit.ConvertFromSI(value); }
        }

        /// <summary>
        /// The numerical value of the quantity, converted into SI-Unit. 
        /// </summary>
        /// <remarks>This is the "internal" representation of the <see cref="Quantity"/>.</remarks>
        public double ValueSI { get { return value; } }

        /// <summary>
        /// The absolute value (i.e. -x = x = |x|) of the quantity, in SI units
        /// </summary>
        public Quantity Abs
        {
            get
            {
                // Zero also takes the Negate branch. Negate works on the unit value, so the result
                // can be -0.
                return ValueSI > 0 ? this : Negate();
            }
        }

        // Unit-calculations

        /// <summary>
        /// Returns true if numerical value is 0 (considering precission).
        /// </summary>
        public bool IsZero()
        {
            // The tolerance is three decimal places finer than the unit's precision. Precision 2
            // gives 1e-5, and the comparison is against the SI value. The default precision of 16
            // gives 1e-19.
            double precission = Math.Pow(10,-(Unit.Precision+3));
            return Math.Abs(value - 0) < precission;
        }

        /// <summary>
        /// value converted into unit specified. Wrapper for <see cref="ValueIn(Unit)">ValueIn(Unit)</see>
        /// </summary>
        /// <param name="unit">The unit the value should be converted into.</param>
        /// <returns>the value in that unit</returns>
        public double ValueIn(string unit)
        {
            return ValueIn(UnitPool.GetUnit(unit));
        }

        /// <summary>
        /// value converted into unit specified.
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public double ValueIn(Unit unit)
        {
            AssertUnitsCompatible(this.Unit, unit, "Quantity.ValueIn()");
            return unit.ConvertFromSI(value);
        }

        // Properties

        /// <summary>
        /// is true if quantity has neither value nor unit.
        /// </summary>
        public bool IsEmpty { get { return IsZero() && (unit == null);}}

        #endregion
        // Operators
         #region The standard algebraic operations and comparison

        public static Quantity operator +(Quantity op1, Quantity op2)
        {
            // Any empty operand makes the result Empty instead of throwing.
            if (op1.IsEmpty || op2.IsEmpty)
                return Empty;
            AssertUnitsCompatible(op1, op2, "Quantity.operator +");
            // The result need not be in the Unit of op1, especially for temperatures, consider:
            // (0 C) + (2 K) = (273.15 K) + (2 K) = (275.15 K)
            // More sensible to do something like: 
            // result = (0 C) + (2 K) := (0 C) + (2 dK) = (2 C)   where dK is temperature difference unit
            // Note that C is TemperatureUnit and dK is TemperatureDifferenceUnit
            if (op1.Unit is UnitTemperature || op1.Unit is UnitTemperatureDifference)
            {
                if (op1.Unit is UnitTemperatureDifference && op2.Unit is UnitTemperatureDifference)
                    return new Quantity((op1.value + op2.value), "dK");
                return new Quantity(op1.value + op2.value, "K");
            }
            // Non-temperature results use the SI unit of op1. The raw field is used there, so it
            // must be non-null, which the IsEmpty check ensures.
            return new Quantity(op1.value + op2.value, op1.unit.SIUnit);
        }

        public static Quantity operator -(Quantity op1, Quantity op2)
        {
            if (op1.IsEmpty || op2.IsEmpty)
                return Empty;
            AssertUnitsCompatible(op1, op2, "Quantity.operator -");
            // The result need not be in the Unit of op1, especially for temperatures, consider:
            // (0 C) + (2 K) = (273.15 K) + (2 K) = (275.15 K)
            // More sensible to do something like: 
            // result = (0 C) + (2 K) := (0 C) + (2 dK) = (2 C)   where dK is temperature difference unit
            // Note that C is TemperatureUnit and dK is TemperatureDifferenceUnit
            if (op1.Unit is UnitTemperature || op1.Unit is UnitTemperatureDifference)
            {
                if (op1.Unit is UnitTemperatureDifference && op2.Unit is UnitTemperatureDifference)
                    return new Quantity((op1.value - op2.value), "dK");
                return new Quantity(op1.value - op2.value, "K");
            }
            return new Quantity(op1.value - op2.value, op1.unit.SIUnit);
        }

        /// <summary>
        /// Empty is not special-cased here, unlike the binary operators.
        /// </summary>
        public static Quantity operator -(Quantity op)
        {
            return op.Negate();
        }

        /// <summary>
        /// The unit is built by composing op1·op2, simplifying, and looking up the resulting symbol
        /// in UnitPool. Values multiply in SI.
        /// </summary>
        public static Quantity operator *(Quantity op1, Quantity op2)
        {
            if (op1.IsEmpty || op2.IsEmpty)
                return Empty;
            UnitComposition uc = new UnitComposition();
            uc.AddToMultiplierUnits(op1.Unit);
            uc.AddToMultiplierUnits(op2.Unit);
            uc.Simplify();
            return new Quantity(op1.value * op2.value, UnitPool.GetUnit(uc.UnitSymbol));
        }

        /// <summary>
        /// Scalar forms skip the Empty check. They still pass through composition so that the unit
        /// is normalized via UnitPool.
        /// </summary>
        public static Quantity operator *(double op1, Quantity op2)
        {
            UnitComposition uc = new UnitComposition();
            uc.AddToMultiplierUnits(op2.Unit);
            uc.Simplify();
            return new Quantity(op1 * op2.value, UnitPool.GetUnit(uc.UnitSymbol));
        }

        public static Quantity operator *(Quantity op1, double op2)
        {
            UnitComposition uc = new UnitComposition();
            uc.AddToMultiplierUnits(op1.Unit);
            uc.Simplify();
            return new Quantity(op1.value * op2, UnitPool.GetUnit(uc.UnitSymbol));
        }

        public static Quantity operator /(Quantity op1, Quantity op2)
        {
            if (op1.IsEmpty || op2.IsEmpty)
                return Empty;
            UnitComposition uc = new UnitComposition();
            uc.AddToMultiplierUnits(op1.Unit);
            uc.AddToDivisorUnits(op2.Unit);
            uc.Simplify();
            return new Quantity(op1.value / op2.value, UnitPool.GetUnit(uc.UnitSymbol));
        }

        public static Quantity operator /(double op1, Quantity op2)
        {
            UnitComposition uc = new UnitComposition();
            uc.AddToDivisorUnits(op2.Unit);
            uc.Simplify();
            return new Quantity(op1 / op2.value, UnitPool.GetUnit(uc.UnitSymbol));
        }

        public static Quantity operator /(Quantity op1, double op2)
        {
            UnitComposition uc = new UnitComposition();
            uc.AddToMultiplierUnits(op1.Unit);
            uc.Simplify();
            return new Quantity(op1.value / op2, UnitPool.GetUnit(uc.UnitSymbol));
        }

        /// <summary>
        /// An exponent of 1 or less returns op1 unchanged, including 0 and negative exponents.
        /// Exponent 3 gives op1·op1·op1.
        /// </summary>
        public static Quantity operator ^(Quantity op1, int exp2)
        {
            Quantity result = op1;
            for (int i = 1; i < exp2; i++)
            {
                result *= op1;
            }
            return result;
        }

        public static bool operator ==(Quantity op1, Quantity op2)
        {
            // The non-short-circuit | evaluates both sides. An empty operand is never equal, not
            // even to another empty, so Empty != Empty.
            if (op1.IsEmpty | op2.IsEmpty)
                return false;
            if (op1.unit.IsUnitCompatible(op2.unit))
            {
                // Compatible units are compared in SI within the tolerance of Machine.Equal.
                // Incompatible units give false rather than an exception.
                return Machine.Equal(op1.value, op2.value);
            }
            else return false;
        }

        public static bool operator !=(Quantity op1, Quantity op2)
        {
            return !(op1 == op2);
        }

        /// <summary>
        /// Comparisons involving Empty are always false, and incompatible units throw
        /// UnitException.
        /// </summary>
        public static bool operator >(Quantity op1, Quantity op2)
        {
            if (op1.IsEmpty || op2.IsEmpty)
                return false;
            AssertUnitsCompatible(op1, op2, "Quantity.operator >");
            return Machine.GreaterThan(op1.ValueSI, op2.ValueSI);
        }

        public static bool operator >=(Quantity op1, Quantity op2)
        {
            if (op1.IsEmpty || op2.IsEmpty)
                return false;
            AssertUnitsCompatible(op1, op2, "Quantity.operator >=");
            return Machine.GreaterThanOrEqual(op1.ValueSI, op2.ValueSI);
        }

        public static bool operator <(Quantity op1, Quantity op2)
        {
            if (op1.IsEmpty || op2.IsEmpty)
                return false;
            AssertUnitsCompatible(op1, op2, "Quantity.operator <");
            return Machine.LessThan(op1.ValueSI, op2.ValueSI);
        }

        public static bool operator <=(Quantity op1, Quantity op2)
        {
            if (op1.IsEmpty || op2.IsEmpty)
                return false;
            AssertUnitsCompatible(op1, op2, "Quantity.operator <=");
            return Machine.LessThanOrEqual(op1.ValueSI, op2.ValueSI);
        }
        #endregion
        // Casts
        #region Non-Euclidian operations
        public static explicit operator double(Quantity quantity)
        {
            // Returns the SI value, not the value in the quantity's unit.
            return quantity.value;
        }
        #endregion

        #region Other Mathematical Methods
        /// <summary>
        /// Maximum of two quantities.
        /// </summary>
        /// <param name="a">the first quantity</param>
        /// <param name="b">the other quantity</param>
        /// <returns>the one quantity of a and b that has a greater value</returns>
        public static Quantity Max(Quantity a, Quantity b)
        {
            if (a.IsEmpty || b.IsEmpty)
                return Empty;
            AssertUnitsCompatible(a, b, "Quantity.Max()");
            // On a tie b is returned.
            return a > b ? a : b;
        }

        /// <summary>
        /// Maximum of of an Quantity and a value given in OIS units
        /// </summary>
        /// <param name="quantity"></param>
        /// <param name="siValue"></param>
        /// <returns></returns>
        public static Quantity Max(Quantity quantity, double siValue)
        {
            if (quantity.IsEmpty)
                return Empty;
            Unit unit = quantity.Unit;
            // The result keeps the quantity's unit. siValue is converted from SI so that the
            // constructor can store it back unchanged.
            return quantity.ValueSI > siValue ? quantity : new Quantity(unit.ConvertFromSI(siValue), unit);
        }

        /// <summary>
        /// Minimum of two values.
        /// </summary>
        /// <param name="a">the first quantity</param>
        /// <param name="b">the other quantity</param>
        /// <returns>the one quantity of a and b that has a lesser value</returns>
        public static Quantity Min(Quantity a, Quantity b)
        {
            if (a.IsEmpty || b.IsEmpty)
                return Empty;
            AssertUnitsCompatible(a, b, "Quantity.Min()");
            return a < b ? a : b;
        }

        /// <summary>
        /// Minimum of of an Quantity and a value given in OIS units
        /// </summary>
        /// <param name="quantity"></param>
        /// <param name="siValue"></param>
        /// <returns></returns>
        public static Quantity Min(Quantity quantity, double siValue)
        {
            if (quantity.IsEmpty)
                return Empty;
            Unit unit = quantity.Unit;
            return quantity.ValueSI < siValue ? quantity : new Quantity(unit.ConvertFromSI(siValue), unit);
        }

        /// <summary>
        /// Compares two quantities and returns the quantity with lesser absolute value of two.
        /// </summary>
        /// <param name="a">the first quantity</param>
        /// <param name="b">the other quantity</param>
        /// <returns>the quantity of a and b with the lesser absolute value</returns>
        public static Quantity AbsMin(Quantity a, Quantity b)
        {
            // Mixed signs and zero values both throw. A value of exactly 0 is neither positive nor
            // negative.
            if (a.IsEmpty || b.IsEmpty)
                return Empty;
            AssertUnitsCompatible(a, b, "Quantity.AbsMin()");
            if (a.ValueSI > 0 && b.ValueSI > 0)
            {
                return a.ValueSI > b.ValueSI ? b : a;
            }
            else if (a.ValueSI < 0 && b.ValueSI < 0)
            {
                return a.ValueSI > b.ValueSI ? a : b;
            }
            else
            {
                throw new ArgumentException("Both values must be positive or negative but not mixed");
            }
        }

        #endregion

        #region Assertions
        /// <summary>
        /// check if a descriptions (of quantities) are compatible
        /// </summary>
        /// <param name="a">first entity</param>
        /// <param name="b">second entity</param>
        /// <param name="caller"></param>
        private static void AssertUnitsCompatible(Quantity a, Quantity b, string caller)
        {
            AssertUnitsCompatible(a.Unit, b.Unit, caller);
        }

        /// <summary>
        /// check if a descriptions (of quantities) are compatible
        /// </summary>
        /// <param name="a">first entity</param>
        /// <param name="b">second entity</param>
        /// <param name="caller"></param>
        private static void AssertUnitsCompatible(Unit a, Unit b, string caller)
        {
            // Incompatibility is raised as UnitException, which Parse wraps into FormatException.
            if (a == null)
                throw new ArgumentNullException("a");
            if (b == null)
                throw new ArgumentNullException("b");
            if (a.IsUnitCompatible(b))
            {
                return;
            }
            throw new UnitException(string.Format("{0}: Units are not compatible: {1} <> {2}.", caller, a.UnitSymbol, b.UnitSymbol));
        }
        #endregion

    }
}
