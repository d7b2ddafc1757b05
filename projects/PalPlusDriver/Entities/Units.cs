/*
 * Provides unit symbols as string constants, factory methods that pair a number with one of those
 * symbols in a Quantity, and helpers that look symbols up in UnitPool to report SI units, check
 * support and convert numbers. A conversion first checks that both symbols resolve and are
 * compatible, then takes the input value to SI and from SI to the target unit. A map from category
 * to symbols is built once from the unit classes on first use and cached in a static field, and
 * all symbol and category queries read that cached map. The class is static and holds no
 * per-instance state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base.Units;
using UoM = Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Integration.Driver.Entities
{
    /// <summary>
    /// Symbols here are plain strings, and ConvertNumber compares them with ordinal, case-sensitive
    /// equality before any lookup, so a symbol must be spelled and cased exactly as listed.
    /// </summary>
    public static class Units
    {
        /// <summary>
        /// Each constant is the symbol text that the matching Get method stores in its Quantity;
        /// for example, GetMilliMeter(3) pairs 3 with "mm".
        /// </summary>
        public const String Meter = @"m";
        public const String DeciMeter = @"dm";
        public const String CentiMeter = @"cm";
        public const String MilliMeter = @"mm";
        public const String MicroMeter = @"µm";
        public const String NanoMeter = @"nm";
        public const String Second = @"s";
        public const String MilliSecond = @"ms";
        public const String Minute = @"min";
        public const String Hour = @"h";
        public const String KiloGram = @"kg";
        public const String Gram = @"g";
        public const String MilliGram = @"mg";
        public const String Ampere = @"A";
        public const String MilliAmpere = @"mA";
        public const String  Volt = @"V";
        public const String  MilliVolt = @"mV";
        public const String  Kelvin = @"K";
        public const String  KelvinPerSecond = @"K/s";
        /// <summary>
        /// The difference symbols are separate strings from K, °C and °F, so ConvertNumber never
        /// takes its equal-string shortcut between them; whether they convert depends on UnitPool
        /// compatibility.
        /// </summary>
        public const String  KelvinDifference = @"dK";
        public const String  Celsius = @"°C";
        public const String  CelsiusPerSecond = @"°C/s";
        public const String  CelsiusDifference = @"d°C";
        public const String  Fahrenheit = @"°F";
        public const String  FahrenheitPerSecond = @"°F/s";
        public const String  FahrenheitDifference = @"d°F";
        public const String  RadiantPerSecond = @"rad/s";
        public const String  DegreePerSecond = @"deg/s";
        public const String  MeterPerSecond = @"m/s";
        public const String  CentiMeterPerSecond = @"cm/s";
        public const String  MilliMeterPerSecond = @"mm/s";
        public const String  KilometerPerHour = @"km/h";
        public const String  SquareMeter = @"m2";
        public const String  SquareMillimeter = @"mm2";
        public const String  CubicMeter = @"m3";
        public const String  Liter = @"L";
        public const String  MilliLiter = @"mL";
        public const String  MicroLiter = @"µL";
        public const String  NanoLiter = @"nL";
        public const String  CubicMeterPerSecond = @"m3/s";
        public const String  LiterPerSecond = @"L/s";
        public const String  MilliLiterPerSecond = @"mL/s";
        public const String  MicroLiterPerSecond = @"µL/s";
        public const String  NanoLiterPerSecond = @"nL/s";
        public const String  CubicMeterPerSquareSecond = @"m3/s2";
        public const String  LiterPerSquareSecond = @"L/s2";
        public const String  MilliLiterPerSquareSecond = @"mL/s2";
        public const String  MicroLiterPerSquareSecond = @"µL/s2";
        public const String  NanoLiterPerSquareSecond = @"nL/s2";
        public const String  Newton = @"N";
        public const String  MilliNewton = @"mN";
        public const String  KiloNewton = @"kN";
        public const String  NewtonMillimeter = @"Nmm";
        public const String  NewtonMeter = @"Nm";
        public const String  Pascal = @"Pa";
        public const String  HectoPascal = @"hPa";
        public const String  Bar = @"bar";
        public const String  MilliBar = @"mbar";
        public const String  Radiant = @"rad";
        public const String  Degree = @"deg";
        /// <summary>
        /// Degree and DegreeSign are distinct strings, so Quantities built from them carry
        /// different symbols, and a conversion between them goes through UnitPool rather than the
        /// equality shortcut.
        /// </summary>
        public const String  DegreeSign = @"°";
        public const String  Hertz = @"Hz";
        public const String  KiloHertz = @"kHz";
        public const String  Ohm = @"Ω";
        public const String  Henry = @"H";
        public const String  MilliHenry = @"mH";
        public const String  RevolutionPerMinute = @"rpm";
        public const String  RevolutionPerSecond = @"rps";
        public const String  RadiantPerSquareSecond = @"rad/s2";
        public const String  DegreePerCubicSecond = @"deg/s3";
        public const String  RadiantPerCubicSecond = @"rad/s3";
        public const String  DegreePerSquareSecond = @"deg/s2";
        public const String  MeterPerSquareSecond = @"m/s2";
        public const String  MilliMeterPerSquareSecond = @"mm/s2";
        public const String  MeterPerCubicSecond = @"m/s3";
        public const String  MilliMeterPerCubicSecond = @"mm/s3";
        public const String  CentiMeterPerCubicSecond = @"cm/s3";
        public const String  VoltsPerHertzRatio = @"V/Hz";
        public const String  Watt = @"W";
        public const String  NoUnit = @"";
        public const String  Percent = @"%";
        public const String  MicroLiterPerMinute = @"µL/min";
        public const String MicrometerPerSecond = @"µm/s";

        /// <summary>
        /// Wraps the value with no range check or conversion: GetMeter(2.5) yields a Quantity of
        /// 2.5 with symbol "m". Every Get method below follows this pattern with its own constant.
        /// </summary>
        public static Quantity GetMeter(Double value)
        {
            return new Quantity(value, Meter);
        }

        public static Quantity GetDeciMeter(Double value)
        {
            return new Quantity(value, DeciMeter);
        }

        public static Quantity GetCentiMeter(Double value)
        {
            return new Quantity(value, CentiMeter);
        }

        public static Quantity GetMilliMeter(Double value)
        {
            return new Quantity(value, MilliMeter);
        }

        public static Quantity GetMicroMeter(Double value)
        {
            return new Quantity(value, MicroMeter);
        }

        public static Quantity GetNanoMeter(Double value)
        {
            return new Quantity(value, NanoMeter);
        }

        public static Quantity GetSecond(Double value)
        {
            return new Quantity(value, Second);
        }

        public static Quantity GetMilliSecond(Double value)
        {
            return new Quantity(value, MilliSecond);
        }

        public static Quantity GetMinute(Double value)
        {
            return new Quantity(value, Minute);
        }

        public static Quantity GetHour(Double value)
        {
            return new Quantity(value, Hour);
        }

        public static Quantity GetKiloGram(Double value)
        {
            return new Quantity(value, KiloGram);
        }

        public static Quantity GetGram(Double value)
        {
            return new Quantity(value, Gram);
        }

        public static Quantity GetMilliGram(Double value)
        {
            return new Quantity(value, MilliGram);
        }

        public static Quantity GetAmpere(Double value)
        {
            return new Quantity(value, Ampere);
        }

        public static Quantity GetMilliAmpere(Double value)
        {
            return new Quantity(value, MilliAmpere);
        }

        public static Quantity GetVolt(Double value)
        {
            return new Quantity(value, Volt);
        }

        public static Quantity GetMilliVolt(Double value)
        {
            return new Quantity(value, MilliVolt);
        }

        public static Quantity GetKelvin(Double value)
        {
            return new Quantity(value, Kelvin);
        }

        public static Quantity GetKelvinPerSecond(Double value)
        {
            return new Quantity(value, KelvinPerSecond);
        }

        public static Quantity GetKelvinDifference(Double value)
        {
            return new Quantity(value, KelvinDifference);
        }

        public static Quantity GetCelsius(Double value)
        {
            return new Quantity(value, Celsius);
        }

        public static Quantity GetCelsiusPerSecond(Double value)
        {
            return new Quantity(value, CelsiusPerSecond);
        }

        public static Quantity GetCelsiusDifference(Double value)
        {
            return new Quantity(value, CelsiusDifference);
        }

        public static Quantity GetFahrenheit(Double value)
        {
            return new Quantity(value, Fahrenheit);
        }

        public static Quantity GetFahrenheitPerSecond(Double value)
        {
            return new Quantity(value, FahrenheitPerSecond);
        }

        public static Quantity GetFahrenheitDifference(Double value)
        {
            return new Quantity(value, FahrenheitDifference);
        }

        public static Quantity GetRadiantPerSecond(Double value)
        {
            return new Quantity(value, RadiantPerSecond);
        }

        public static Quantity GetDegreePerSecond(Double value)
        {
            return new Quantity(value, DegreePerSecond);
        }

        public static Quantity GetMeterPerSecond(Double value)
        {
            return new Quantity(value, MeterPerSecond);
        }

        public static Quantity GetCentiMeterPerSecond(Double value)
        {
            return new Quantity(value, CentiMeterPerSecond);
        }

        public static Quantity GetMilliMeterPerSecond(Double value)
        {
            return new Quantity(value, MilliMeterPerSecond);
        }

        public static Quantity GetKilometerPerHour(Double value)
        {
            return new Quantity(value, KilometerPerHour);
        }

        public static Quantity GetSquareMeter(Double value)
        {
            return new Quantity(value, SquareMeter);
        }

        public static Quantity GetSquareMillimeter(Double value)
        {
            return new Quantity(value, SquareMillimeter);
        }

        public static Quantity GetCubicMeter(Double value)
        {
            return new Quantity(value, CubicMeter);
        }

        public static Quantity GetLiter(Double value)
        {
            return new Quantity(value, Liter);
        }

        public static Quantity GetMilliLiter(Double value)
        {
            return new Quantity(value, MilliLiter);
        }

        public static Quantity GetMicroLiter(Double value)
        {
            return new Quantity(value, MicroLiter);
        }

        public static Quantity GetNanoLiter(Double value)
        {
            return new Quantity(value, NanoLiter);
        }

        public static Quantity GetCubicMeterPerSecond(Double value)
        {
            return new Quantity(value, CubicMeterPerSecond);
        }

        public static Quantity GetLiterPerSecond(Double value)
        {
            return new Quantity(value, LiterPerSecond);
        }

        public static Quantity GetMilliLiterPerSecond(Double value)
        {
            return new Quantity(value, MilliLiterPerSecond);
        }

        public static Quantity GetMicroLiterPerSecond(Double value)
        {
            return new Quantity(value, MicroLiterPerSecond);
        }

        public static Quantity GetNanoLiterPerSecond(Double value)
        {
            return new Quantity(value, NanoLiterPerSecond);
        }

        public static Quantity GetCubicMeterPerSquareSecond(Double value)
        {
            return new Quantity(value, CubicMeterPerSquareSecond);
        }

        public static Quantity GetLiterPerSquareSecond(Double value)
        {
            return new Quantity(value, LiterPerSquareSecond);
        }

        public static Quantity GetMilliLiterPerSquareSecond(Double value)
        {
            return new Quantity(value, MilliLiterPerSquareSecond);
        }

        public static Quantity GetMicroLiterPerSquareSecond(Double value)
        {
            return new Quantity(value, MicroLiterPerSquareSecond);
        }

        public static Quantity GetNanoLiterPerSquareSecond(Double value)
        {
            return new Quantity(value, NanoLiterPerSquareSecond);
        }

        public static Quantity GetNewton(Double value)
        {
            return new Quantity(value, Newton);
        }

        public static Quantity GetMilliNewton(Double value)
        {
            return new Quantity(value, MilliNewton);
        }

        public static Quantity GetKiloNewton(Double value)
        {
            return new Quantity(value, KiloNewton);
        }

        public static Quantity GetNewtonMillimeter(Double value)
        {
            return new Quantity(value, NewtonMillimeter);
        }

        public static Quantity GetNewtonMeter(Double value)
        {
            return new Quantity(value, NewtonMeter);
        }

        public static Quantity GetPascal(Double value)
        {
            return new Quantity(value, Pascal);
        }

        public static Quantity GetHectoPascal(Double value)
        {
            return new Quantity(value, HectoPascal);
        }

        public static Quantity GetBar(Double value)
        {
            return new Quantity(value, Bar);
        }

        public static Quantity GetMilliBar(Double value)
        {
            return new Quantity(value, MilliBar);
        }

        public static Quantity GetRadiant(Double value)
        {
            return new Quantity(value, Radiant);
        }

        public static Quantity GetDegree(Double value)
        {
            return new Quantity(value, Degree);
        }

        public static Quantity GetDegreeSign(Double value)
        {
            return new Quantity(value, DegreeSign);
        }

        public static Quantity GetHertz(Double value)
        {
            return new Quantity(value, Hertz);
        }

        public static Quantity GetKiloHertz(Double value)
        {
            return new Quantity(value, KiloHertz);
        }

        public static Quantity GetOhm(Double value)
        {
            return new Quantity(value, Ohm);
        }

        public static Quantity GetHenry(Double value)
        {
            return new Quantity(value, Henry);
        }

        public static Quantity GetMilliHenry(Double value)
        {
            return new Quantity(value, MilliHenry);
        }

        public static Quantity GetRevolutionPerMinute(Double value)
        {
            return new Quantity(value, RevolutionPerMinute);
        }

        public static Quantity GetRevolutionPerSecond(Double value)
        {
            return new Quantity(value, RevolutionPerSecond);
        }

        public static Quantity GetRadiantPerSquareSecond(Double value)
        {
            return new Quantity(value, RadiantPerSquareSecond);
        }

        public static Quantity GetDegreePerCubicSecond(Double value)
        {
            return new Quantity(value, DegreePerCubicSecond);
        }

        public static Quantity GetRadiantPerCubicSecond(Double value)
        {
            return new Quantity(value, RadiantPerCubicSecond);
        }

        public static Quantity GetDegreePerSquareSecond(Double value)
        {
            return new Quantity(value, DegreePerSquareSecond);
        }

        public static Quantity GetMeterPerSquareSecond(Double value)
        {
            return new Quantity(value, MeterPerSquareSecond);
        }

        public static Quantity GetMilliMeterPerSquareSecond(Double value)
        {
            return new Quantity(value, MilliMeterPerSquareSecond);
        }

        public static Quantity GetMeterPerCubicSecond(Double value)
        {
            return new Quantity(value, MeterPerCubicSecond);
        }

        public static Quantity GetMilliMeterPerCubicSecond(Double value)
        {
            return new Quantity(value, MilliMeterPerCubicSecond);
        }

        public static Quantity GetCentiMeterPerCubicSecond(Double value)
        {
            return new Quantity(value, CentiMeterPerCubicSecond);
        }

        public static Quantity GetVoltsPerHertzRatio(Double value)
        {
            return new Quantity(value, VoltsPerHertzRatio);
        }

        public static Quantity GetWatt(Double value)
        {
            return new Quantity(value, Watt);
        }

        public static Quantity GetNoUnit(Double value)
        {
            return new Quantity(value, NoUnit);
        }

        public static Quantity GetPercent(Double value)
        {
            return new Quantity(value, Percent);
        }

        public static Quantity GetMicroLiterPerMinute(Double value)
        {
            return new Quantity(value, MicroLiterPerMinute);
        }

        public static Quantity GetMicrometerPerSecond(Double value)
        {
            // Same pattern as the others, qualified through the class name, pairing the value with
            // "µm/s".
            return new Quantity(value, Units.MicrometerPerSecond);
        }

        #region convenience methods for working with quantities
        /// <summary>
        /// Delegates entirely to Quantity.Parse, so the accepted formats and the failures on bad or
        /// null input are those of Quantity.
        /// </summary>
        public static Quantity Parse(string quantityExpression)
        {
            return Quantity.Parse(quantityExpression);
        }

        /// <summary>
        /// Returns the si base unit symbol for the unit defined by the parameter unit in PalPlus.
        /// </summary>
        /// <param name="unit">Defines the unit to get the si base unit for.</param>
        /// <returns>Returns the si base unit symbol.</returns>
        public static String GetSIUnitFromUnitSymbol(String unit)
        {
            // Null is checked first so that it raises ArgumentNullException; the IsNullOrEmpty
            // test that follows therefore only catches the empty string.
            if (unit == null)
                throw new ArgumentNullException("unit");
            if (string.IsNullOrEmpty(unit))
                throw new ArgumentException("unit cannot be empty");
            // A null result from UnitPool.GetUnit means the symbol is unknown, and this is
            // reported as an ArgumentException rather than returned as null.
            Unit unitInst = UnitPool.GetUnit(unit);
            if(unitInst == null)
                throw new ArgumentException("The specified unit is not supported.");
            // Only the SI symbol is returned; no value is converted here.
            return unitInst.SIUnitSymbol;
        }

        /// <summary>
        /// Checks whether a special unit symbol is supported.
        /// </summary>
        /// <param name="unitSymbol">The unit symbol to check</param>
        /// <returns>Returns true if the unit symbol is supported, otherwise false</returns>
        public static bool SupportsUnitSymbol(String unitSymbol)
        {
            // Unlike GetSIUnitFromUnitSymbol, there is no null or empty check here; a
            // UnitException from the pool becomes false, while any other exception type propagates
            // to the caller.
            try
            {
                Unit unitInst = UnitPool.GetUnit(unitSymbol);
                // Falls back to the SI lookup when GetUnit does not know the symbol, so a symbol
                // that only UnitPool.GetSIUnit resolves can still count as supported.
                if (unitInst == null)
                    unitInst = UnitPool.GetSIUnit(unitSymbol);
                if (unitInst == null)
                    return false;
                // A resolved unit must still confirm the exact symbol, so finding a unit alone
                // does not make the answer true.
                return unitInst.SupportsUnitSymbol(unitSymbol);
            } catch (UnitException)
            {
                return false;
            }
        }

        /// <summary>
        /// Converts a number between units.
        /// </summary>
        /// <param name="number">Defines the number which shall be converted.</param>
        /// <param name="inputUnit">Defines the unit of the number.</param>
        /// <param name="targetUnit">Defines the unit to convert the number to.</param>
        /// <returns>Returns the converted number as double value.</returns>
        public static Double ConvertNumber(Double number, String inputUnit, String targetUnit)
        {
            // Null symbols are rejected before the equality test, which would otherwise throw
            // NullReferenceException on inputUnit.
            if (inputUnit == null)
                throw new ArgumentNullException("inputUnit");
            if (targetUnit == null)
                throw new ArgumentNullException("targetUnit");

            // String.Equals(string) is ordinal and case-sensitive: ConvertNumber(7, "mm", "mm")
            // returns 7 without touching UnitPool, even for a symbol the pool would not support,
            // while "mm" against "cm" goes on to the lookups.
            if (inputUnit.Equals(targetUnit))
                return number;
            //Convert to SI units
            Unit inputUnitInst = UoM.UnitPool.GetUnit(inputUnit);
            // Each side is resolved separately, so the error message says which symbol is unknown.
            if(inputUnitInst == null)
                throw new ArgumentException("The specified input unit is not supported.");  
            Unit targetUnitInst = UoM.UnitPool.GetUnit(targetUnit);
            if(targetUnitInst == null)
                throw new ArgumentException("The specified target unit is not supported.");  
            // Compatibility is asked of the target unit; mixing, say, a length symbol with a time
            // symbol stops here with ArgumentException before any arithmetic is done.
            if(!targetUnitInst.IsUnitCompatible(inputUnitInst))
                throw new ArgumentException("The specified unit is not compatible to the traget unit.");
            // Going through SI means each unit needs only its own conversion to and from SI, not a
            // table for every pair; for example, 5 mm would become 0.005 m and from there 0.5 cm.
            Double siValue = inputUnitInst.ConvertToSI(number);
            return targetUnitInst.ConvertFromSI(siValue);
        }
        #endregion

        #region unit checking and conversion methods

        #region internals
        /// <summary>
        /// Built on the first read and kept in _units; later reads return the same dictionary
        /// without calling EnumerateUnitsMap again. Every public symbol and category query goes
        /// through here.
        /// </summary>
        internal static IDictionary<string, string[]> unitsMap
        {
            get
            {
                if (_units == null)
                {
                    _units = new Dictionary<string, string[]>();
                    // Copies each category from a freshly built source dictionary into the cached
                    // one, replacing its array with a filtered copy.
                    foreach (var kvp in EnumerateUnitsMap())
                    {
                        // Drops null, empty and "-" entries, so placeholders in a unit class's
                        // GetUnits output never reach callers; a category whose entries are all
                        // dropped stays as a key with an empty array.
                        _units[kvp.Key] = kvp.Value.Where<string>(u => !string.IsNullOrEmpty(u) && u != "-").ToArray();
                    }
                }
                return _units;
            }
        }

        #endregion
        /// <summary>
        /// Gets an enumeration of unit symbols for all supported units.
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<string> GetUnitSymbols()
        {
            // Flattens the arrays of all categories in map order; SelectMany does not remove
            // duplicates, so a symbol listed under two categories is returned twice.
            return unitsMap.Values.SelectMany<string[], string>(f => f);
        }

        /// <summary>
        /// Gets an enumeration of unit symbols for all supported units belonging to a specified category.
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        public static IEnumerable<string> GetUnitSymbols(string category)
        {
            // Because this is an iterator, its body runs only when the result is enumerated, so
            // the map lookup and any exception from it happen then, not at the call.
            string[] result = null;
            // An unknown category yields an empty sequence rather than an error; key matching uses
            // the dictionary's default case-sensitive string comparer, and a null category makes
            // TryGetValue throw ArgumentNullException during enumeration.
            if (unitsMap.TryGetValue(category, out result))
            {
                foreach (string resultItem in result)
                    yield return resultItem;
            }
        }

        /// <summary>
        /// Returns an array of unit categories
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<string> GetUnitCategories()
        {
            // Returns the cached dictionary's own key collection, one entry for each category name
            // from EnumerateUnitsMap.
            return unitsMap.Keys;
        }

        #region private methods and members
        /// <summary>
        /// Creates a new instance of each unit class and calls its GetUnits every time it runs;
        /// unitsMap calls it once, so these 28 category names become the keys that callers pass to
        /// GetUnitSymbols(category).
        /// </summary>
        private static IEnumerable<KeyValuePair<string, string[]>> EnumerateUnitsMap()
        {
            return new Dictionary<string, string[]>()
            {
                    { "Constant", new UnitConstant().GetUnits() },
                    { "Length", new UnitLength().GetUnits() },
                    { "Mass", new UnitMass().GetUnits() },
                    { "Temperature", new UnitTemperature().GetUnits() },
                    { "TemperatureDifference", new UnitTemperatureDifference().GetUnits() },
                    { "Time", new UnitTime().GetUnits() },
                    { "Mol", new UnitMol().GetUnits() },
                    { "Current", new UnitCurrent().GetUnits() },
                    { "Voltage", new UnitVoltage().GetUnits() },
                    { "Candela", new UnitCandela().GetUnits() },
                    { "Angle", new UnitAngle().GetUnits() },
                    { "Volume", new UnitVolume().GetUnits() },
                    { "Area", new UnitCompositionArea().GetUnits() },
                    { "Acceleration", new UnitCompositionAcceleration().GetUnits() },
                    { "VolumeFlow", new UnitCompositionVolumeFlow().GetUnits() },
                    { "VolumeAcceleration", new UnitCompositionVolumeAcceleration().GetUnits() },
                    { "Force", new UnitCompositionForce().GetUnits() },
                    { "Pressure", new UnitCompositionPressure().GetUnits() },
                    { "Power", new UnitCompositionPower().GetUnits() },
                    { "Energy", new UnitCompositionEnergy().GetUnits() },
                    { "DynamicViscosity", new UnitCompositionDynamicViscosity().GetUnits() },
                    { "KinematicViscosity", new UnitCompositionKinematicViscosity().GetUnits() },
                    { "Frequency", new UnitCompositionFrequency().GetUnits() },
                    { "Speed", new UnitCompositionSpeed().GetUnits() },
                    { "AngularVelocity", new UnitCompositionAngularVelocity().GetUnits() },
                    { "AngularAcceleration", new UnitCompositionAngularAcceleration().GetUnits() },
                    { "AngularJerk", new UnitCompositionAngularJerk().GetUnits() },
                    { "Jerk", new UnitCompositionJerk().GetUnits() },
            };
        }

        /// <summary>
        /// Null until unitsMap first runs; nothing else assigns it.
        /// </summary>
        private static IDictionary<string, string[]> _units = null;
        #endregion
        #endregion
    }
}
