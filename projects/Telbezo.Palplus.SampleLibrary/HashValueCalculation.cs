namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Computes the hash values that identify methods and parameter sets: SHA-256, written as
    /// lower-case hexadecimal text. Parameters enter by name and value (in the invariant culture),
    /// ordered by name, so the order in which they are given does not matter.
    /// </summary>
    public static class HashValueCalculation
    {
        /// <summary>
        /// Hash of the parameters together with the data (e.g. the bytes of a script).
        /// </summary>
        public static string ComputeHash(IEnumerable<KeyValuePair<string, object>> parameters, byte[] data)
        {
            var text = new StringBuilder();
            if (parameters != null)
            {
                foreach (var parameter in parameters.OrderBy(pair => pair.Key, StringComparer.Ordinal))
                {
                    text.Append(parameter.Key).Append('=').Append(ToText(parameter.Value)).Append('\n');
                }
            }

            return Compute(Encoding.UTF8.GetBytes(text.ToString()).Concat(data ?? new byte[0]).ToArray());
        }

        /// <summary>
        /// Hash of the script parameters, by name, value and unit.
        /// </summary>
        public static string ComputeHash(IEnumerable<IScriptParameter> parameters)
        {
            var pairs = (parameters ?? Enumerable.Empty<IScriptParameter>())
                .Select(parameter => new KeyValuePair<string, object>(parameter.Name, ToText(parameter.Value) + (parameter.HasUnit ? " " + parameter.Unit : string.Empty)));
            return ComputeHash(pairs, null);
        }

        private static string ToText(object value)
        {
            return value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static string Compute(byte[] bytes)
        {
            using (var sha = SHA256.Create())
            {
                return string.Concat(sha.ComputeHash(bytes).Select(b => b.ToString("x2", CultureInfo.InvariantCulture)));
            }
        }
    }
}
