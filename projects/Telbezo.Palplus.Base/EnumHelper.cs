/*
 * Lists an enum's member values or names through reflection, in both generic and Type-taking
 * forms, and converts text to an enum value. Each lister throws ArgumentException for a non-enum
 * type. StringToEnum reports any parse failure as PalInvalidResourceException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.Base
{
    public class EnumHelper
    {
        /// <summary>
        /// Returns all of the static values in the enum
        /// </summary>
        public static IEnumerable<T> GetEnumValues<T>()
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException($"{typeof(T).Name} is not an Enum");
            }

            // The instance argument is ignored for static fields. An enum's named members are its
            // public static fields, while its underlying value field is an instance field and so
            // is excluded.
            T valueType = default;
            // Distinct collapses names that share a value, e.g. A = 1 and B = 1 yield one 1. The
            // query runs only when enumerated, but the enum check throws at call time.
            return typeof(T)
                .GetFields(BindingFlags.Static | BindingFlags.Public)
                .Select(fieldInfo => (T)fieldInfo.GetValue(valueType))
                .Distinct();
        }

        /// <summary>
        /// Returns all of the static values in the enum
        /// </summary>
        public static IEnumerable<object> GetEnumValues(Type type)
        {
            if (!type.IsEnum)
            {
                throw new ArgumentException(type.Name + " is not an Enum");
            }
            Type valueType = null;
            return type
                .GetFields(BindingFlags.Static | BindingFlags.Public)
                .Select(fieldInfo => fieldInfo.GetValue(valueType))
                .Distinct();
        }

        /// <summary>
        /// Returns all of the static names in the enum
        /// </summary>
        public static IEnumerable<string> GetEnumNames<T>()
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException($"{typeof(T).Name} is not an Enum");
            }

            return typeof(T)
                .GetFields(BindingFlags.Static | BindingFlags.Public)
                .Select(info => info.Name)
                .Distinct();
        }

        /// <summary>
        /// Returns all of the static names in the enum
        /// </summary>
        public static IEnumerable<string> GetEnumNames(Type type)
        {
            if (!type.IsEnum)
            {
                throw new ArgumentException(type.Name + " is not an Enum");
            }
            return type
                .GetFields(BindingFlags.Static | BindingFlags.Public)
                .Select(info => info.Name)
                .Distinct();
        }

        public static T StringToEnum<T>(string value)
        {
            try
            {
                // Matching ignores case. Enum.Parse also accepts an undefined number such as "42",
                // which the IsDefined check then rejects.
                T result = (T)Enum.Parse(typeof(T), value, true);
                if (!Enum.IsDefined(typeof(T), result))
                {
                    throw new PalInvalidResourceException($"{value} is not a valid value for {typeof(T).Name}");
                }
                return result;
            }
            catch (ArgumentException error)
            {
                // Null, empty or unknown text, and a T that is not an enum, come out of Enum.Parse
                // as ArgumentException and are rewrapped here with the original as the inner
                // exception.
                throw new PalInvalidResourceException($"{value} is not a valid value for {typeof(T).Name}", error);
            }
        }
    }
}
