#pragma warning disable 1591

using System.Diagnostics.CodeAnalysis;

namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Well known si unit symbols
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1403:FileMayOnlyContainASingleNamespace", Justification = "Reviewed. Suppression is OK here.")]
    public static class SI
    {
        // Length
        public const string Meter = "m";
        /// <summary>
        /// Symbols are plain strings and compared as text, so units that differ only by case, such
        /// as "m" and "M", are different units.
        /// </summary>
        public const string DeciMeter = "dm";
        public const string CentiMeter = "cm";
        public const string MilliMeter = "mm";
        /// <summary>
        /// Uses the micro sign character, not an ASCII "u"; matching by text needs the exact same
        /// character.
        /// </summary>
        public const string MicroMeter = "µm";
        public const string NanoMeter = "nm";

        // Time
        public const string Second = "s";
        /// <summary>
        /// Millisecond "ms" is a separate symbol from Meter "m" followed by Second "s".
        /// </summary>
        public const string MilliSecond = "ms";
        /// <summary>
        /// Minute is "min", not "m", so it is not confused with Meter.
        /// </summary>
        public const string Minute = "min";
        /// <summary>
        /// Hour "h" is lowercase, unlike Henry "H"; text matching depends on that case.
        /// </summary>
        public const string Hour = "h";

        // Mass
        public const string KiloGram = "kg";
        /// <summary>
        /// Gram is the base of the mass prefixes here, though KiloGram is the SI base unit.
        /// </summary>
        public const string Gram = "g";
        public const string MilliGram = "mg";

        // Current
        public const string Ampere = "A";
        /// <summary>
        /// Prefixed symbols are written whole, not built by joining a prefix and a base.
        /// </summary>
        public const string MilliAmpere = "mA";

        // Voltage
        public const string Volt = "V";
        /// <summary>
        /// Same pattern as MilliAmpere: a single written symbol.
        /// </summary>
        public const string MilliVolt = "mV";

        // Temperature
        public const string Kelvin = "K";
        /// <summary>
        /// Built by joining constants, giving "K/s".
        /// </summary>
        public const string KelvinPerSecond = Kelvin + "/" + Second;
        /// <summary>
        /// A "d" in front marks a temperature difference, giving "dK"; a difference must not be
        /// shifted by an offset the way an absolute temperature is.
        /// </summary>
        public const string KelvinDifference = "d" + Kelvin;

        /// <summary>
        /// Contains the degree sign, not the letter "o", so matching is by that exact character.
        /// </summary>
        public const string Celsius = "°C";
        /// <summary>
        /// Repeats the literal "°C" rather than using Celsius; both give "°C/s".
        /// </summary>
        public const string CelsiusPerSecond = "°C" + "/" + Second;
        /// <summary>
        /// Gives "d°C", a difference of Celsius degrees rather than an absolute temperature.
        /// </summary>
        public const string CelsiusDifference = "d" + "°C";

        /// <summary>
        /// Fahrenheit uses the same degree sign as Celsius.
        /// </summary>
        public const string Fahrenheit = "°F";
        /// <summary>
        /// Gives "°F/s".
        /// </summary>
        public const string FahrenheitPerSecond = "°F" + "/" + Second;
        /// <summary>
        /// Gives "d°F", a Fahrenheit temperature difference.
        /// </summary>
        public const string FahrenheitDifference = "d" + "°F";

        /// <summary>
        /// angle/time unit
        /// </summary>
        public const string RadiantPerSecond = "rad" + "/" + Second;

        /// <summary>
        /// angle/time unit
        /// </summary>
        public const string DegreePerSecond = "deg" + "/" + Second;

        /// <summary>
        /// length/time unit
        /// </summary>
        public const string MeterPerSecond = Meter + "/" + Second;

        /// <summary>
        /// length/time unit
        /// </summary>
        public const string CentiMeterPerSecond = CentiMeter + "/" + Second;

        /// <summary>
        /// length/time unit
        /// </summary>
        public const string MilliMeterPerSecond = MilliMeter + "/" + Second;

        /// <summary>
        /// length/time unit
        /// </summary>
        public const string KilometerPerHour = "km" + "/" + "h";

        /// <summary>
        /// area
        /// </summary>
        public const string SquareMeter = Meter + "2";

        /// <summary>
        /// area
        /// </summary>
        public const string SquareMillimeter = MilliMeter + "2";

        /// <summary>
        /// volume
        /// </summary>
        public const string CubicMeter = Meter + "3";

        /// <summary>
        /// volume
        /// </summary>
        public const string Liter = "L";

        /// <summary>
        /// volume
        /// </summary>
        public const string MilliLiter = "mL";

        /// <summary>
        /// volume
        /// </summary>
        public const string MicroLiter = "µL";

        /// <summary>
        /// volume
        /// </summary>
        public const string NanoLiter = "nL";

        /// <summary>
        /// volume/time unit
        /// </summary>
        public const string CubicMeterPerSecond = CubicMeter + "/" + Second;

        /// <summary>
        /// volume/time unit
        /// </summary>
        public const string LiterPerSecond = Liter + "/" + Second;

        /// <summary>
        /// volume/time unit
        /// </summary>
        public const string MilliLiterPerSecond = MilliLiter + "/" + Second;

        /// <summary>
        /// volume/time unit
        /// </summary>
        public const string MicroLiterPerSecond = MicroLiter + "/" + Second;

        /// <summary>
        /// volume/time unit
        /// </summary>
        public const string NanoLiterPerSecond = NanoLiter + "/" + Second;

        /// <summary>
        /// volume/time² unit
        /// </summary>
        public const string CubicMeterPerSquareSecond = CubicMeter + "/" + Second + "2";
        /// <summary>
        /// volume/time² unit
        /// </summary>
        public const string LiterPerSquareSecond = Liter + "/" + Second + "2";
        /// <summary>
        /// volume/time² unit
        /// </summary>
        public const string MilliLiterPerSquareSecond = MilliLiter + "/" + Second + "2";
        /// <summary>
        /// volume/time² unit
        /// </summary>
        public const string MicroLiterPerSquareSecond = MicroLiter + "/" + Second + "2";
        /// <summary>
        /// volume/time² unit
        /// </summary>
        public const string NanoLiterPerSquareSecond = NanoLiter + "/" + Second + "2";

        /// <summary>
        /// force unit
        /// </summary>
        public const string Newton = "N";

        /// <summary>
        /// force unit
        /// </summary>
        public const string MilliNewton = "m" + Newton;

        /// <summary>
        /// force unit
        /// </summary>
        public const string KiloNewton = "k" + Newton;

        /// <summary>
        /// torque unit
        /// </summary>
        public const string NewtonMillimeter = Newton + MilliMeter;

        /// <summary>
        /// torque unit
        /// </summary>
        public const string NewtonMeter = Newton + Meter;

        /// <summary>
        /// pressure unit
        /// </summary>
        public const string Pascal = "Pa";

        /// <summary>
        /// pressure unit
        /// </summary>
        public const string HectoPascal = "hPa";

        /// <summary>
        /// pressure unit
        /// </summary>
        public const string Bar = "bar";

        /// <summary>
        /// pressure unit
        /// </summary>
        public const string MilliBar = "mbar";

        /// <summary>
        /// angle units
        /// </summary>
        public const string Radiant = "rad";

        /// <summary>
        /// angle units
        /// </summary>
        public const string Degree = "deg";

        /// <summary>
        /// The degree sign alone; it is not the same string as Degree, which is "deg".
        /// </summary>
        public const string DegreeSign = "°";

        /// <summary>
        /// Frequency symbol; also the divisor in VoltsPerHertzRatio, giving "V/Hz".
        /// </summary>
        public const string Hertz = "Hz";

        /// <summary>
        /// Written whole as "kHz", so it will not match "k" + Hertz built some other way.
        /// </summary>
        public const string KiloHertz = "kHz";

        /// <summary>
        /// Uses the Greek capital omega; matching by text needs that exact character.
        /// </summary>
        public const string Ohm = "Ω";

        /// <summary>
        /// Capital "H" for Henry, distinct from Hour "h".
        /// </summary>
        public const string Henry = "H";

        /// <summary>
        /// Gives "mH"; case alone separates it from "mh".
        /// </summary>
        public const string MilliHenry = "m" + Henry;

        /// <summary>
        /// rotational speed
        /// </summary>
        public const string RevolutionPerMinute = "rpm";

        /// <summary>
        /// rotational speed
        /// </summary>
        public const string RevolutionPerSecond = "rps";

        /// <summary>
        /// angle/time²
        /// </summary>
        public const string RadiantPerSquareSecond = Radiant + "/" + Second + "2";

        /// <summary>
        /// angle/time³
        /// </summary>
        public const string DegreePerCubicSecond = Degree + "/" + Second + "3";

        /// <summary>
        /// angle/time³
        /// </summary>
        public const string RadiantPerCubicSecond = Radiant + "/" + Second + "3";

        /// <summary>
        /// angle/time²
        /// </summary>
        public const string DegreePerSquareSecond = Degree + "/" + Second + "2";

        /// <summary>
        /// length/time²
        /// </summary>
        public const string MeterPerSquareSecond = Meter + "/" + Second + "2";

        /// <summary>
        /// length/time²
        /// </summary>
        public const string MilliMeterPerSquareSecond = MilliMeter + "/" + Second + "2";

        /// <summary>
        /// length/time³
        /// </summary>
        public const string MeterPerCubicSecond = Meter + "/" + Second + "3";

        /// <summary>
        /// length/time³
        /// </summary>
        public const string MilliMeterPerCubicSecond = MilliMeter + "/" + Second + "3";

        /// <summary>
        /// length/time³
        /// </summary>
        public const string CentiMeterPerCubicSecond = CentiMeter + "/" + Second + "3";

        /// <summary>
        /// part of any v-frequency-control function: U/f
        /// </summary>
        public const string VoltsPerHertzRatio = Volt + "/" + Hertz;

        /// <summary>
        /// Power unit; no prefixed forms are defined here.
        /// </summary>
        public const string Watt = "W";

        /// <summary>
        /// Empty symbol marks a dimensionless value; any test for "has no unit" by text depends on
        /// this exact value.
        /// </summary>
        public const string NoUnit = "";

        /// <summary>
        /// relative unit
        /// </summary>
        public const string Percent = "%";

        /// <summary>
        /// Volume per time unit
        /// </summary>
        public const string MicroLiterPerMinute = MicroLiter + "/min";

        /// <summary>
        /// length per time unit
        /// </summary>
        public const string MicrometerPerSecond = MicroMeter + "/" + Second;
    }
}
#pragma warning restore 1591
