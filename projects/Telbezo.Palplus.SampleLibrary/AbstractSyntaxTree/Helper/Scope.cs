/*
 * Tracks the current scope as one process-wide dotted prefix such as "a.b.c". Open adds a level
 * and Close removes the last one, so calls must be paired. Set replaces everything after the first
 * level, and CreateQualified adds an identifier to the current prefix.
 */
using System;
using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper
{
    internal static class Scope
    {
        static Scope()
        {
            Prefix = string.Empty;
        }

        public static string Prefix { get; private set; }

        public static void Clear()
        {
            Prefix = string.Empty;
        }

        public static string OuterLevelPrefix
        {
            get
            {
                // The outer level is the text before the first dot: "a.b.c" gives "a", and a
                // prefix with no dot is returned whole.
                int indexOfFirstLevel = Prefix.IndexOf('.');
                int length = Prefix.Length;
                return indexOfFirstLevel < 0 ? Prefix : Prefix.Remove(indexOfFirstLevel, length - indexOfFirstLevel);
            }
        }

        public static void Open(string level)
        {
            if (string.IsNullOrEmpty(Prefix))
            {
                Prefix = level;
            }
            else
            {
                Prefix = Prefix + "." + level;
            }
        }

        public static void Close()
        {
            int indexOfLastLevel = Prefix.LastIndexOf('.');
            int length = Prefix.Length;
            // Close on "a.b" gives "a"; on "a" or on an empty prefix it gives an empty string.
            Prefix = indexOfLastLevel >= 0 ? Prefix.Remove(indexOfLastLevel, length - indexOfLastLevel) : string.Empty;
        }

        public static string CreateQualified(string identifier)
        {
            // Nothing checks for an empty prefix, so it yields ".x" for identifier "x".
            return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", Prefix, identifier);
        }

        public static void Set(string level)
        {
            // Set("d") on "a.b.c" gives "a.d"; on an empty prefix it gives ".d".
            Prefix = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", OuterLevelPrefix, level);
        }
    }
}
