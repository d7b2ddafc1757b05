/*
 * Looks up localized message text from resource managers, resource sets and string dictionaries,
 * and fills message templates with arguments. Text lookups use a UI culture that is read once from
 * AppEnvironment and then cached. FormatMessage fetches the template through Get, rounds any
 * Quantity arguments to four significant digits with EngNotationNumberFormatter, and then formats
 * with the number culture. The three ResolveText overloads share one key scheme: they try
 * "prefix_element__attribute" first and then fall back to "_element__attribute".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Text;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	///   Static helper class for the Pal model translations
	/// </summary>
	public static class ModelTranslations
	{
		/// <summary>
		/// Filled on first access and never reset, so later changes to
		/// AppEnvironment.CurrentUICulture do not affect lookups.
		/// </summary>
		private static CultureInfo currentUICulture;

		/// <summary>
		///   The NLogger for the UI
		/// </summary>
		private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof (ModelTranslations).FullName);

		private static CultureInfo CurrentUICulture
		{
			get { return currentUICulture ?? (currentUICulture = AppEnvironment.CurrentUICulture); }
		}

		/// <summary>
		///   Returns the Message associated to the specified key
		/// </summary>
		/// <param name="localizationKey">
		///   A <see cref="string" />
		/// </param>
		/// <returns>
		///   A <see cref="string" />
		/// </returns>
		public static string Get(string localizationKey)
		{
			// A null key returns null without touching the resource manager.
			if (localizationKey == null)
			{
				return null;
			}
			return Messages.ResourceManager.GetString(localizationKey, CurrentUICulture);
		}

		/// <summary>
		/// Looks text up in the cached UI culture. The ResourceSet and dictionary overloads instead
		/// return whatever their source holds for the key.
		/// </summary>
		public static string ResolveText(ResourceManager resourceManager, string prefix, string element = null, string attribute = null)
		{
			return LookupTextInternal(resourceManager, prefix, element, attribute);
		}

		/// <summary>
		/// A null dictionary yields null. Otherwise each candidate key goes through the
		/// dictionary's Get lookup.
		/// </summary>
		public static string ResolveText(IDictionary<string, string> resources, string prefix, string element, string attribute)
		{
			if (resources == null) return null;

			return LookupTextInternal(resources.Get, prefix, element, attribute);
		}

		public static string ResolveText(ResourceSet resourceSet, string prefix, string element, string attribute)
		{
			if (resourceSet == null) return null;

			return LookupTextInternal(resourceSet.GetString, prefix, element, attribute);
		}

		/// <summary>
		/// Builds at most two keys and returns the first non-null hit. For example, prefix "Pump",
		/// element "Speed" and attribute "Unit" try "Pump_Speed__Unit" and then "_Speed__Unit".
		/// </summary>
		private static string LookupTextInternal(Func<string, string> tryLookup, string prefix, string element, string attribute)
		{
			// First try with prefix
			if (prefix != null)
			{
				var sbKey = new StringBuilder();
				sbKey.Append(prefix);
				// An empty element or attribute is left out of the prefixed key, so prefix "Pump"
				// with no element tries just "Pump".
				if (!string.IsNullOrEmpty(element))
				{
					sbKey.Append('_');
					sbKey.Append(element);
				}
				if (!string.IsNullOrEmpty(attribute))
				{
					sbKey.Append("__");
					sbKey.Append(attribute);
				}
				var res = tryLookup(sbKey.ToString());
				if (res != null)
					return res;
			}

			// Fallback: Recude to element + attribute
			var sbKey2 = new StringBuilder();
			// The fallback runs only for a non-null element. A null element ends the search after
			// the prefixed key, while an empty element still tries the key "_".
			if (element != null)
			{
				sbKey2.Append('_');
				sbKey2.Append(element);
				if (!string.IsNullOrEmpty(attribute))
				{
					sbKey2.Append("__");
					sbKey2.Append(attribute);
				}
				var res = tryLookup(sbKey2.ToString());
				if (res != null)
					return res;
			}
			return null;
		}
		/// <summary>
		/// Same key scheme as the delegate-based overload, but each lookup passes the cached UI
		/// culture to the ResourceManager.
		/// </summary>
		private static string LookupTextInternal(ResourceManager resourceManager, string prefix, string element, string attribute)
		{
			// First try with prefix
			if (prefix != null)
			{
				var sbKey = new StringBuilder();
				sbKey.Append(prefix);
				if (!string.IsNullOrEmpty(element))
				{
					sbKey.Append('_');
					sbKey.Append(element);
				}
				if (!string.IsNullOrEmpty(attribute))
				{
					sbKey.Append("__");
					sbKey.Append(attribute);
				}
				var res = resourceManager.GetString(sbKey.ToString(), CurrentUICulture);
				if (res != null)
					return res;
			}

			// Fallback: Recude to element + attribute
			var sbKey2 = new StringBuilder();
			if (element != null)
			{
				sbKey2.Append('_');
				sbKey2.Append(element);
				if (!string.IsNullOrEmpty(attribute))
				{
					sbKey2.Append("__");
					sbKey2.Append(attribute);
				}
				var res = resourceManager.GetString(sbKey2.ToString(), CurrentUICulture);
				if (res != null)
					return res;
			}
			return null;
		}


		/// <summary>
		///   Returns the Message associated to the specified key and substitutes the placeholders with the passed parameters
		/// </summary>
		/// <param name="localizationKey">
		///   A <see cref="string" />
		/// </param>
		/// <param name="args">
		///   A <see cref="IEnumerable{T}" /> of substitution parameters
		/// </param>
		/// <returns>
		///   A <see cref="string" />
		/// </returns>
		public static string FormatMessage(string localizationKey, IEnumerable<object> args)
		{
			return FormatMessage(localizationKey, args, AppEnvironment.CurrentCulture);
		}

		public static string FormatMessage(string localizationKey)
		{
			return FormatMessage(localizationKey, Enumerable.Empty<object>());
		}

		public static string FormatMessage(string localizationKey, params string[] args)
		{
			return FormatMessage(localizationKey, args, AppEnvironment.CurrentCulture);
		}

		/// <summary>
		/// The template comes from Get in the UI culture, while cultureInfo only controls how the
		/// arguments are formatted.
		/// </summary>
		public static string FormatMessage(string resourceKey, IEnumerable<object> args, CultureInfo cultureInfo)
		{
			var message = null as string;
			// When args is already an object array, that same array is used, so Quantity
			// replacements are visible to the caller.
			var argsArrray = args as Object[] ?? args.ToArray();
			try
			{
				message = Get(resourceKey);
				if (message != null)
				{
					// Quantities are rounded before formatting so that they print with four
					// significant digits.
					FormatQuantities(argsArrray, 4);
					message = string.Format(cultureInfo, message, argsArrray);
				}
			}
			catch (FormatException fe)
			{
				// On a FormatException the error is logged and the unformatted template is
				// returned.
				logger.ErrorException(string.Format("Formatting message '{0}' with {1} param's failed!", message, argsArrray.Count()), fe);
			}
			return message;
		}

		/// <summary>
		/// Each Quantity element is replaced by a new Quantity with the same unit and a value
		/// rounded to significantDigits. For example, 12345.678 with 4 digits becomes 12350.
		/// </summary>
		private static void FormatQuantities(object[] arguments, int significantDigits)
		{
			for (int i = 0; i < arguments.Length; i++)
			{
				if (arguments[i] is Quantity)
				{
					var quantity = (Quantity) arguments[i];

					arguments[i] = new Quantity(double.Parse(new EngNotationNumberFormatter(quantity.ValueUnit, significantDigits).AsEngineeringNotationString, CultureInfo.InvariantCulture.NumberFormat), quantity.Unit);
				}
			}
		}
	}

	/// <summary>
	/// Rounds a double to a set number of significant digits and renders it as a mantissa plus "e"
	/// and exponent. For example, 12345.678 with 4 digits becomes "1.235e4", and -12345.678 becomes
	/// "-1.235e4".
	/// </summary>
	internal class EngNotationNumberFormatter
	{
		private const double EPSILON = 1.0e-15;
		private static readonly NumberFormatInfo nfi = CultureInfo.InvariantCulture.NumberFormat;
		private readonly int mantissaDigits;
		private readonly string asExponentialString = string.Empty;

		private EngNotationNumberFormatter()
		{
		}

		internal EngNotationNumberFormatter(double d, int significantDigits)
		{
			asExponentialString = d.ToString("e", nfi);
			// The leading digit counts as one significant digit, so 4 significant digits leave 3
			// after the point.
			mantissaDigits = significantDigits - 1;
		}

		internal string AsEngineeringNotationString
		{
			get
			{
				var dExp = double.Parse(asExponentialString, nfi);

				if (double.IsNaN(dExp) || double.IsNegativeInfinity(dExp) || double.IsPositiveInfinity(dExp))
					return asExponentialString;

				// Values this close to zero produce "0" with no exponent.
				if (Math.Abs(dExp) <= EPSILON)
					return "0";

				string strStringValue = Base.ToString(nfi);

				//round the mantissa
				double mantissa = Math.Round(BaseMantissa*Math.Pow(10, mantissaDigits))/Math.Pow(10, mantissaDigits);
				// Handles a carry from rounding. For example, 9.9996 with 3 mantissa digits rounds
				// to 1.0, so Base goes from 9 to 10 and the output is "10e0".
				if (Math.Abs(mantissa) >= 1)
				{
					strStringValue = (Base + Math.Sign(mantissa)).ToString(nfi);
					mantissa = 0;
				}

				// A mantissa that rounds to zero is dropped entirely. For example, 1.00001 becomes
				// "1e0".
				if (Math.Abs(mantissa) > double.Epsilon)
				{
					string strMantissa = mantissa.ToString(nfi);
					int mantissaPosiotion = strMantissa.LastIndexOf(".", StringComparison.InvariantCulture);
					if (mantissaPosiotion == -1)
					{
						strMantissa += ".";
						mantissaPosiotion = strMantissa.LastIndexOf(".", StringComparison.InvariantCulture);
					}
					// Pads with zeros so the digits always reach mantissaDigits. For example,
					// "0.2" becomes "0.200".
					while (strMantissa.Length < mantissaPosiotion + mantissaDigits + 1)
						strMantissa = strMantissa + "0";

					// Keeps the point and the digits but drops the leading "0" or "-0". The sign
					// already comes from Base, and BaseMantissa was given the same sign.
					strMantissa = strMantissa.Substring(mantissaPosiotion, mantissaDigits + 1);                    
					strStringValue = strStringValue + strMantissa;
				}

				strStringValue += "e";
				// The exponent text after "e", such as "+004", is parsed to 4, so the output has
				// no sign or leading zeros.
				strStringValue += Exponent.ToString(nfi);
				return strStringValue;
			}
		}

		private int Base
		{
			// Base ist Integer, der Rest ist die Exponentialschreibweise der Zahl
			get
			{
				var pos = asExponentialString.LastIndexOf(".", StringComparison.InvariantCulture);
				// The integer part before the point in "e" format is always one signed digit, for
				// example -1 from "-1.234568e+004".
				return (int) Math.Round(double.Parse(asExponentialString.Substring(0, pos), nfi));
			}
		}

		private double BaseMantissa
		{
			get
			{
				var posMantissa_Start = asExponentialString.LastIndexOf(".", StringComparison.InvariantCulture);
				var posMantissa_End = asExponentialString.LastIndexOf("e", StringComparison.InvariantCulture);
				var strMantissa = asExponentialString.Substring(posMantissa_Start, posMantissa_End - posMantissa_Start);
				// The fraction is parsed from text like ".234568" and given Base's sign, so that
				// rounding moves the value away from zero consistently.
				return Math.Sign(Base)*double.Parse(strMantissa, nfi);
			}
		}

		private int Exponent
		{
			get
			{
				var posExponent = asExponentialString.LastIndexOf("e", StringComparison.InvariantCulture);
				posExponent++;
				return int.Parse(asExponentialString.Substring(posExponent, asExponentialString.Length - posExponent), nfi);
			}
		}
	}
}
