using System;
using System.Text.RegularExpressions;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// A product version (of the controller, the driver, the apps), compared by its numeric parts.
	/// </summary>
	public class PalVersion : IComparable<PalVersion>, IComparable, IEquatable<PalVersion>
	{
		private static readonly Regex versionPattern = new Regex(@"\d+(\.\d+){0,3}");

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public PalVersion(Version version)
		{
			if (version == null)
			{
				throw new ArgumentNullException("version");
			}
			Version = version;
		}

		public Version Version { get; private set; }

		/// <summary>
		/// Parses the version from a product version text; the first number sequence is taken, so
		/// "2.4.1 (Build 1234)" gives 2.4.1. A text with only a major number gives major.0.
		/// </summary>
		/// <exception cref="FormatException">The text contains no version number.</exception>
		public static PalVersion Parse(string productVersion)
		{
			var match = productVersion == null ? Match.Empty : versionPattern.Match(productVersion);
			if (!match.Success)
			{
				throw new FormatException(string.Format("'{0}' is not a version.", productVersion));
			}
			var text = match.Value.Contains(".") ? match.Value : match.Value + ".0";
			return new PalVersion(new Version(text));
		}

		public int CompareTo(PalVersion other)
		{
			return ReferenceEquals(other, null) ? 1 : Version.CompareTo(other.Version);
		}

		int IComparable.CompareTo(object obj)
		{
			return CompareTo(obj as PalVersion);
		}

		public bool Equals(PalVersion other)
		{
			return !ReferenceEquals(other, null) && Version.Equals(other.Version);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as PalVersion);
		}

		public override int GetHashCode()
		{
			return Version.GetHashCode();
		}

		public override string ToString()
		{
			return Version.ToString();
		}

		public static bool operator ==(PalVersion a, PalVersion b)
		{
			return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
		}

		public static bool operator !=(PalVersion a, PalVersion b)
		{
			return !(a == b);
		}

		public static bool operator <(PalVersion a, PalVersion b)
		{
			return Compare(a, b) < 0;
		}

		public static bool operator >(PalVersion a, PalVersion b)
		{
			return Compare(a, b) > 0;
		}

		public static bool operator <=(PalVersion a, PalVersion b)
		{
			return Compare(a, b) <= 0;
		}

		public static bool operator >=(PalVersion a, PalVersion b)
		{
			return Compare(a, b) >= 0;
		}

		private static int Compare(PalVersion a, PalVersion b)
		{
			return ReferenceEquals(a, null) ? (ReferenceEquals(b, null) ? 0 : -1) : a.CompareTo(b);
		}
	}
}
