using System;
using System.Linq;

namespace Telbezo.Palplus.PalPlusApi.Serialization
{
	/// <summary>
	/// Finds types by name in the loaded assemblies, and describes objects for logging.
	/// </summary>
	public static class TypeHelper
	{
		/// <summary>
		/// Gets the type with the full name (or assembly qualified name) from the loaded assemblies, null if there is none.
		/// </summary>
		public static Type GetType(string typeName)
		{
			if (string.IsNullOrEmpty(typeName))
			{
				return null;
			}
			var type = Type.GetType(typeName, false);
			if (type != null)
			{
				return type;
			}
			return AppDomain.CurrentDomain.GetAssemblies()
				.Where(assembly => !assembly.IsDynamic)
				.Select(assembly => assembly.GetType(typeName, false))
				.FirstOrDefault(t => t != null);
		}

		/// <summary>
		/// Describes an object for a log: its type and its text, e.g. "System.String: abc"; "null" for null.
		/// </summary>
		public static string DescribeObject(object value)
		{
			return value == null ? "null" : string.Format("{0}: {1}", value.GetType().FullName, value);
		}
	}
}
