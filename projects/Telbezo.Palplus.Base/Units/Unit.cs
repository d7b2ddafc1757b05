using System;
using System.Globalization;
using System.Text;

namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Base class for all particular UnitClasses. A Unit manages the internal/external representation of a value.
    /// </summary>
    public abstract class Unit : ICloneable, IEquatable<Unit>
    {
        /// <summary>
        /// Attributes of a unit
        /// </summary>
        #region Attributes

        /// <summary>
        /// Factor of the unit to SI.
        /// </summary>
        protected double factor;

        /// <summary>
        /// Offset to SI (e.g. used for temperatures).
        /// </summary>
        protected double offset;

        /// <summary>
        /// The unit symbol.
        /// </summary>
        protected string unitSymbol;

        /// <summary>
        /// Maximum preferred number of decimal places.
        /// </summary>
        protected short digits;

        /// <summary>
        /// Minimum preferred number of decimal places.
        /// </summary>
        protected short precision;

        /// <summary>
        /// Supported unit symbols.
        /// </summary>
        protected string[] symbols;

        /// <summary>
        /// Factors to convert to supported units.
        /// </summary>
        protected double[] factors;

        /// <summary>
        /// Offsets to convert to supported units
        /// </summary>
        protected double[] offsets;

        /// <summary>
        /// The base value, i.e. the value in SI units.
        /// </summary>
        protected double baseValue;

        /// <summary>
        /// The instance carries a baseValue in SI alongside its conversion data. Value exposes that
        /// stored SI number.
        /// </summary>
        protected internal virtual double Value
        {
            get { return baseValue; }
            set { baseValue = value; }
        }

        /// <summary>
        /// Gets or sets the value of the specified unit.
        /// </summary>
        protected double this[int index]
        {
            // Converts between the SI base value and the unit at the given index: value = (base -
            // offset) / factor. An out-of-range index throws.
            get { return (baseValue - offsets[index]) / factors[index]; }
            set { baseValue = value * factors[index] + offsets[index]; }
        }

        /// <summary>
        /// Gets or sets the value of the specified unit.
        /// </summary>
        protected double this[string unit]
        {
            get { return (baseValue - offsets[GetIndex(unit)]) / factors[GetIndex(unit)]; }
            // GetIndex returns 0 for an unknown symbol, so unknown units silently use the first,
            // SI, entry.
            set { baseValue = value * factors[GetIndex(unit)] + offsets[GetIndex(unit)]; }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Returns a string representation of the base unit.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (unitSymbol != null)
                return unitSymbol;
            return ToString(0);
        }

        public virtual string ToString(int unitIndex)
        {
            return string.Format(CultureInfo.CurrentCulture, "{0} {1}", this[unitIndex], UnitString(unitIndex));
        }

        internal virtual string UnitString(int unitIndex)
        {
            return symbols[unitIndex];
        }

        /// <summary>
        /// Returns a list of valid unit symbols of this Unit Class.
        /// </summary>
        /// <returns></returns>
        public string[] GetUnits()
        {
            return (string[])symbols.Clone();
        }

        /// <summary>
        /// Determines if the unit is compatible to this unit.
        /// </summary>
        /// <param name="unit">The unit to check.</param>
        /// <returns>True if it's compatible.</returns>
        public virtual bool IsUnitCompatible(Unit unit)
        {
            // Reference equality short-circuits. A UnitComposition argument decides compatibility
            // itself. Otherwise the argument must be the same class or a subclass of this unit's
            // class.
            if (this == unit) return true;
            UnitComposition unitComposition = unit as UnitComposition;
            if (unitComposition != null)
                return unitComposition.IsUnitCompatible(this);
            return GetType().IsInstanceOfType(unit);
        }

        public double ConvertToSI(double value)
        {
            // SI = value·factor + offset. With the deg factor 0.017453292519943295, 180 converts
            // to π.
            return value * factor + offset;
        }

        public double ConvertFromSI(double value)
        {
            // A factor of zero yields infinity or NaN.
            return (value - offset) / factor;
        }

        /// <summary>
        /// Converts the value into the "best" matching engineering unit of this unit family.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="engUnit"> Most of the time this will be the same as <c>this</c> unit, but not always, e.g. 2000 ms corresponds to 2 s.</param>
        /// <returns> The value of the engineering unit then is the number of <c>engUnit</c>s that corresponds to SI value <c>value</c></returns>
        public virtual double ConvertToENG(double value, out Unit engUnit)
        {
            // Returns the first candidate whose magnitude falls in [1, 1000). Otherwise it keeps
            // the candidate with the smallest magnitude. The default empty engSymbols leaves this
            // unit unchanged.
            double result = ConvertFromSI(value);
            engUnit = this;
            foreach (var sym in engSymbols)
            {
                var candidate = UnitPool.GetUnit(sym);
                var newVal = candidate.ConvertFromSI(value);
                if (Math.Abs(newVal) >= 1 && Math.Abs(newVal) < 1000)
                {
                    result = newVal;
                    engUnit = candidate;
                    break;
                }
                if (Math.Abs(newVal) < Math.Abs(result))
                {
                    result = newVal;
                    engUnit = candidate;
                }
            }
            return result;
        }

        /// <summary>
        /// Formats with precision decimals, then reduces the decimals when the count of significant
        /// digits exceeds digits. A negative precision or useExponentialFormat selects the
        /// exponential format instead.
        /// </summary>
        public static string PrintNumberString(double value, int digits, int precision, bool useExponentialFormat)
        {
            string valueString;
            StringBuilder format;
            if (precision >= 0 && !useExponentialFormat)
            {
                format = new StringBuilder("{0:0.");
                for (int i = 0; i < precision; i++)
                    format.Append("0");
                format.Append("}");
                valueString = string.Format(CultureInfo.CurrentCulture, format.ToString(), value);
                int effectiveDigits;
                // For |value| < 1, leading zeros after the separator are not counted as
                // significant. The search looks for the current culture's decimal separator.
                if (Math.Abs(value) < 1)
                {
                    string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                    int dotPos = valueString.IndexOf(separator, StringComparison.Ordinal);
                    effectiveDigits = precision;
                    if (dotPos > 0)
                    {
                        for (int j = dotPos + separator.Length; j < valueString.Length; j++)
                        {
                            if ((effectiveDigits <= 0) || (valueString[j] != '0'))
                            {
                                break;
                            }
                            effectiveDigits--;
                        }
                    }
                }
                else if ((valueString[0] == '-') || (valueString[0] == '+'))
                {
                    if (precision == 0)
                        effectiveDigits = valueString.Length - 1;
                    else
                        effectiveDigits = valueString.Length - 2;
                }
                else if (precision == 0)
                    effectiveDigits = valueString.Length;
                else
                    effectiveDigits = valueString.Length - 1;
                if (effectiveDigits > digits)
                {
                    // Decimals to keep so that the total significant count fits digits. For
                    // example, precision 3 on 12345.678, which has 8 effective digits, with digits
                    // 6 gives 1.
                    int rounder = precision + digits - effectiveDigits;
                    if (rounder >= 0)
                    {
                        format = new StringBuilder("{0:0.");
                        for (int k = 0; k < rounder; k++)
                            format.Append("0");
                        format.Append("}");
                        valueString = string.Format(CultureInfo.CurrentCulture, format.ToString(),
                            value);
                    }
                    else
                    {
                        // pre-decimalpoint rounding is required. To do this, mathematically round the value
                        // to the power of the missing digits...
                        int decimals = -rounder;
                        format = new StringBuilder("1");
                        int i;
                        for (i = 0; i < decimals; i++)
                            format.Append("0");
                        value = value / Double.Parse(format.ToString(), NumberStyles.Any, CultureInfo.CurrentCulture);
                        // now, do not print to many decimals after the point, after rounding the value might
                        // have become bigger...
                        format = new StringBuilder(string.Format(CultureInfo.CurrentCulture, "{0:0}", value));
                        for (i = 0; i < decimals; i++)
                            format.Append("0");
                        valueString = format.ToString();
                    }
                }
            }
            else
            {
                if (precision < 0)
                {
                    precision = -precision;
                }
                format = new StringBuilder("{0:0.");
                for (int i = 0; i < precision; i++) format.Append("0");
                format.Append("e+0}");
                valueString = string.Format(CultureInfo.CurrentCulture, format.ToString(), value);
            }
            return valueString;
        }

        public string PrintNumberString(double value, bool useExponentialFormat)
        {
            // The default 16/16 prints up to 16 optional decimals without significant-digit
            // trimming.
            if (digits == 16 && precision == 16)
            {
                if (useExponentialFormat)
                    return string.Format(CultureInfo.CurrentCulture, "{0:0.################e+0}", value);
                else
                    return string.Format(CultureInfo.CurrentCulture, "{0:0.################}", value);
            }
            return PrintNumberString(value, digits, precision, useExponentialFormat);
        }

        #endregion

        /// <summary>
        /// Gets or sets the digits.
        /// </summary>
        /// <value>The digits.</value>
        public short Digits
        {
            get { return digits; }
            protected internal set { digits = value; }
        }

        /// <summary>
        /// Gets or sets the precision.
        /// </summary>
        /// <value>The precision.</value>
        public short Precision
        {
            get { return precision; }
            protected internal set { precision = value; }
        }

        /// <summary>
        /// Gets or sets the factor.
        /// </summary>
        public double Factor
        {
            get { return factor; }
            protected internal set { factor = value; }
        }

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        public double Offset
        {
            get { return offset; }
            protected internal set { offset = value; }
        }

        /// <summary>
        /// Gets or sets the unit symbol.
        /// </summary>
        public string UnitSymbol
        {
            get { return unitSymbol; }
            protected internal set { unitSymbol = value; }
        }

        public string SIUnitSymbol
        {
            // symbols[0] is treated as the SI symbol. Every subclass must list its SI unit first.
            get { return symbols[0]; }
        }

        public Unit SIUnit
        {
            get { return UnitPool.GetSIUnit(unitSymbol); }
        }

        protected string[] engSymbols = new string[] { };

        /// <summary>
        /// default constructor, sets all members to sane default values.
        /// </summary>
        protected Unit()
        {
            factor = 1;
            digits = 16;
            precision = 16;
        }

        #region ICloneable Members

        /// <summary>
        /// The copy is shallow, so symbols, factors and offsets arrays are shared with the clone.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion

        /// <summary>
        /// Sets the initial value of the unit.
        /// </summary>
        /// <param name="initialValue"></param>
        internal virtual void SetInitialValue(double initialValue)
        {
            baseValue = initialValue * factor + offset;
        }

        /// <summary>
        /// Gets the index of the unit.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <returns></returns>
        protected int GetIndex(string unit)
        {
            for (int i = 0; i < symbols.Length; i++)
            {
                if (unit == symbols[i])
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Does this unit class support <param name="unit"/>?
        /// </summary>
        /// <param name="unit">Tested unit symbol.</param>
        /// <returns><c>true</c>, if <c>unit</c> is supported by this unit</returns>
        public bool SupportsUnitSymbol(string unit)
        {
            for (int i = 0; i < symbols.Length; i++)
                if (unit == symbols[i])
                {
                    return true;
                }
            return false;
        }

        #region IEquatable<Unit> Members

        public override bool Equals(object obj)
        {
            Unit unit = obj as Unit;
            if (unit == null) return false;
            return Equals(unit);
        }

        /// <summary>
        /// Hashes the same fields Equals compares: symbol, digits and precision. Factor and offset
        /// are ignored. A null unitSymbol throws.
        /// </summary>
        public override int GetHashCode()
        {
            return this.unitSymbol.GetHashCode() +
                  this.digits.GetHashCode() +
                  this.precision.GetHashCode();
        }

        public bool Equals(Unit other)
        {
            if (other == null)
                return false;
            return (this.precision == other.precision
                && this.digits == other.digits
                && this.unitSymbol.Equals(other.unitSymbol)
                );
        }
        #endregion
    }
}
