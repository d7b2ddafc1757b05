using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace Telbezo.Palplus.PalPlusApi.Serialization
{
	/// <summary>
	/// Access to the data members ([DataMember] fields and properties) of data contract objects by their member names.
	/// </summary>
	public static class PalPlusDataContractReflector
	{
		/// <summary>
		/// Sets the data members of the target whose names (the DataMember name, else the field or property name)
		/// are keys of the values. Values are converted to the member type where needed; keys without a data member
		/// are ignored.
		/// </summary>
		public static void SetDataMemberValues(IEnumerable<KeyValuePair<string, object>> values, object target)
		{
			if (values == null)
			{
				throw new ArgumentNullException("values");
			}
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}
			var members = GetDataMembers(target.GetType());
			foreach (var value in values)
			{
				MemberInfo member;
				if (!members.TryGetValue(value.Key, out member))
				{
					continue;
				}
				var field = member as FieldInfo;
				if (field != null)
				{
					field.SetValue(target, Convert(value.Value, field.FieldType));
				}
				else
				{
					var property = (PropertyInfo)member;
					property.SetValue(target, Convert(value.Value, property.PropertyType), null);
				}
			}
		}

		private static Dictionary<string, MemberInfo> GetDataMembers(Type type)
		{
			var members = new Dictionary<string, MemberInfo>();
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			for (var current = type; current != null; current = current.BaseType)
			{
				var declared = current.GetFields(flags | BindingFlags.DeclaredOnly).Cast<MemberInfo>()
					.Concat(current.GetProperties(flags | BindingFlags.DeclaredOnly).Where(p => p.CanWrite));
				foreach (var member in declared)
				{
					var attribute = (DataMemberAttribute)Attribute.GetCustomAttribute(member, typeof(DataMemberAttribute));
					if (attribute == null)
					{
						continue;
					}
					var name = string.IsNullOrEmpty(attribute.Name) ? member.Name : attribute.Name;
					if (!members.ContainsKey(name))
					{
						members.Add(name, member);
					}
				}
			}
			return members;
		}

		private static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value))
			{
				return value;
			}
			var targetType = Nullable.GetUnderlyingType(type) ?? type;
			if (targetType.IsEnum)
			{
				return value is string ? Enum.Parse(targetType, (string)value) : Enum.ToObject(targetType, value);
			}
			return System.Convert.ChangeType(value, targetType, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
