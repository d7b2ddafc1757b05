using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Base.ParameterFramework {
    /// <summary>
    /// Provides a way to encapsulate a set of possible values for a <see cref="Parameter{T}"/> and human readable descriptions for each value.
    /// </summary>
    /// <typeparam name="T">The type of possible values. To be a valid parameter type, T must also be a parameter type.</typeparam>
    public class Enumeration<T>:IEnumeration
        where T:IEquatable<T>,IComparable<T> {
        #region attributes

        /// <summary>
        /// Parallel to enumOptionNames: the name for enumValues[i] is enumOptionNames[i]. Every add
        /// or remove must touch both lists at the same index, or lookups in either direction return
        /// the wrong partner.
        /// </summary>
        private readonly List<T> enumValues;

        /// <summary>
        /// Kept the same length as enumValues by every constructor and mutator in this class;
        /// duplicate names are allowed, and name lookups then return the first match.
        /// </summary>
        private readonly List<string> enumOptionNames;

        #endregion

        #region constructors

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public Enumeration():this(new T[0],new string[0]) {}

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="values">The possible values to appear in this enumeration. Cannot be null.</param>
        /// <param name="enumOptionNames">A sequence of descriptions for each item in values. Needs to be the same length
        /// as values. Cannot be null.</param>
        /// <exception cref="ArgumentNullException">
        /// <c>values</c> or <c>enumOptionNames</c> are <c>null</c>.
        /// </exception>
        public Enumeration(IEnumerable<T> values,IEnumerable<string> enumOptionNames) {
            if(values==null) {
                throw new ArgumentNullException("values");
            }
            if(enumOptionNames==null) {
                throw new ArgumentNullException("enumOptionNames");
            }
            // Both sequences are copied into new lists, so later changes to the caller's
            // collections do not affect this enumeration. Unequal lengths are not rejected here.
            enumValues=new List<T>(values);
            this.enumOptionNames=new List<string>(enumOptionNames);
        }

        /// <summary>
        /// Used only by FromEnumType so the flag setting can be recorded; IsFlag has a private
        /// setter and cannot be changed afterwards.
        /// </summary>
        private Enumeration(IEnumerable<T> values,IEnumerable<string> enumOptionNames,bool isFlag) {
            if(values==null) {
                throw new ArgumentNullException("values");
            }
            if(enumOptionNames==null) {
                throw new ArgumentNullException("enumOptionNames");
            }
            enumValues=new List<T>(values);
            this.enumOptionNames=new List<string>(enumOptionNames);
            IsFlag=isFlag;
        }

        /// <summary>
        /// Creates a new instance from the specified type. The underlying type must be Int32.
        /// </summary>
        /// <param name="enumType">Type of the enumeration.</param>
        /// <exception cref="ArgumentException">
        /// <paramref name="enumType"/> is not a valid Enum type.
        /// <para>-or-</para>
        /// Underlying type of enumType is not Int32.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="enumType"/> is <c>null</c>.
        /// </exception>
        public static Enumeration<int> FromEnumType(Type enumType) {
            if(enumType==null) {
                throw new ArgumentNullException("enumType");
            }
            if(!enumType.IsEnum) {
                throw new ArgumentException("The specified type needs to be an Enum type.");
            }
            if(Enum.GetUnderlyingType(enumType)!=typeof(int)) {
                throw new ArgumentException("Underlying type needs to be Int32.");
            }
            // Only public static fields are read, which for an enum type are exactly its named
            // members. Aliased members produce duplicate values with different names.
            var fields=enumType.GetFields(System.Reflection.BindingFlags.Static|System.Reflection.BindingFlags.Public);
            var values=new int[fields.Length];
            var names=new string[fields.Length];
            for(int i=0;i<fields.Length;i++) { 
                names[i]=fields[i].Name;
                // The field value is the boxed enum constant; Convert.ToInt32 unboxes it to its
                // Int32 underlying value, which the check above guarantees fits.
                values[i]=Convert.ToInt32(fields[i].GetValue(null));
            }
            // Only a FlagsAttribute declared directly on the enum counts, because inherit is
            // false.
            bool isFlag=enumType.GetCustomAttributes(typeof(FlagsAttribute),false).Any();
            return new Enumeration<int>(values,names,isFlag);
        }

        /// <summary>
        /// Creates a new instance containing the values and option names of this enumeration followed by those of
        /// the specified enumeration.
        /// </summary>
        public Enumeration<T> MergeEnumType(Enumeration<T> value)
        {
            // The result holds this enumeration's entries first and then those of value, in order.
            // Neither instance is modified, and duplicates are kept, so a value present in both
            // appears twice.
            string[] names = new string[enumValues.Count + value.EnumNames.Count()];
            T[] values=new T[enumValues.Count+value.EnumValues.Count()];
            int i = 0;
            int j = 0;
            foreach (string name in enumOptionNames)
            {
                names[i] = name;
                i++;
            }
            foreach (T t in enumValues)
            {
                values[j] = t;
                j++;
            }
            foreach (string name in value.EnumNames)
            {
                names[i] = name;
                i++;
            }
            foreach (T t in value.EnumValues)
            {
                values[j] = t;
                j++;
            }
            // The public constructor copies the arrays again, so the merged instance shares no
            // storage with either source.
            return new Enumeration<T>(values, names);
        }

        /// <summary>
        /// Creates a new instance from a sequence of <see cref="KeyValuePair{T,TValue}"/>.
        /// </summary>
        /// <param name="pairs">Sequence contaning the values and option names. Cannot be <c>null</c>.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="pairs"/> is <c>null</c>
        /// </exception>
        public static Enumeration<T> FromPairs(IEnumerable<KeyValuePair<T,string>> pairs) {
            if(pairs==null) {
                throw new ArgumentNullException("pairs");
            }
            var enumeration=new Enumeration<T>();
            // Pairs are added in sequence order, so a repeated key is stored twice and lookups
            // find the first occurrence.
            foreach(var pair in pairs) {
                enumeration.AddOption(pair.Key,pair.Value);
            }
            return enumeration;
        }

        #endregion

        /// <summary>
        /// Adds a new combination of enum value and option name.
        /// </summary>
        /// <param name="value">The value to add to this enumeration.</param>
        /// <param name="enumOptionName">Name assigned to the added value.</param>
        public void AddOption(T value,string enumOptionName) {
            // Nothing checks for duplicates or for a null name.
            enumValues.Add(value);
            enumOptionNames.Add(enumOptionName);
        }

        /// <summary>
        /// A sequence of all enum values.
        /// </summary>
        public IEnumerable<T> EnumValues { get { return enumValues; } }

        /// <summary>
        /// Whether this enumeration is a flag.
        /// </summary>
        public bool IsFlag { get; private set; }

        /// <summary>
        /// Gets or sets whether a value indicating <c>none</c> is allowed. Note that this setting does not modify the
        /// enum value collection, but rather controls whether parameters with the underlying value type will accept the
        /// default value <c>T[]</c>. If you want to explicity create an enumaration entry for <c>none</c> use <see
        /// cref="AddOption"/>.
        /// </summary>
        public bool IsNoneAllowed {
            // For value types, value==null is always false, so this is only ever true for
            // reference types T that contain a null entry.
            get { return enumValues.Any(value=>value==null); }
            set {
                if(value!=IsNoneAllowed) {
                    if(value) {
                        // The none entry goes to the end, so existing indices stay valid. For a
                        // value type T this appends default(T), for example 0, yet the getter
                        // still reports false afterwards.
                        enumValues.Add(default(T));
                        enumOptionNames.Add("none");
                    } else {
                        // Removes only the first default(T) entry. If none is found, IndexOf
                        // returns -1 and RemoveAt throws ArgumentOutOfRangeException.
                        var defaultValueIndex=IndexOf(default(T));
                        enumValues.RemoveAt(defaultValueIndex);
                        enumOptionNames.RemoveAt(defaultValueIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the option at the specified index.
        /// </summary>
        /// <param name="index">Index of the option to retrieve.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="index"/> is outside the bounds of this enumeration.
        /// </exception>
        public T GetEnumValue(int index) {
            if(index<0 || index>=enumValues.Count) {
                throw new ArgumentOutOfRangeException("index");
            }
            return enumValues[index];
        }

        /// <summary>
        /// Gets the option name of the specified value.
        /// </summary>
        /// <param name="index">Index of the value.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="index"/> is outside the bounds of this enumeration.
        /// </exception>
        public string GetEnumOptionName(int index) {
            if(index<0 || index>=enumOptionNames.Count) {
                throw new ArgumentOutOfRangeException("index");
            }
            return enumOptionNames[index];
        }

        object IEnumeration.GetValueByOptionName(string enumOptionName) {
            return GetValueByOptionName(enumOptionName);
        }

        /// <summary>
        /// Gets the enum value that has the specified option name.
        /// </summary>
        /// <param name="enumOptionName">The option name whose value to retrieve. Cannot be <c>null</c>.</param>
        /// <exception cref="ArgumentException">
        /// <paramref name="enumOptionName"/> does not exist.
        /// </exception>
        public T GetValueByOptionName(string enumOptionName) {
            int index=enumOptionNames.IndexOf(enumOptionName);
            // Checking against enumValues.Count as well keeps a name without a matching value,
            // from unequal-length input, from reading past the end of enumValues.
            if(index<0 || index>=enumValues.Count) {
                    throw new ArgumentException("The requested enum option value does not exist.");
            }
            return enumValues[index];
        }

        /// <summary>
        /// Gets the option name of the specified enum value.
        /// </summary>
        /// <param name="value">The enum value.</param>
        /// <exception cref="ArgumentException">
        /// <paramref name="value"/> does not exist.
        /// </exception>
        public string GetEnumOptionName(T value) {
            int index=enumValues.IndexOf(value);
            // When the value is missing, index is -1 and this throws. With the > bound, an index
            // equal to enumOptionNames.Count would still reach the indexer and throw
            // ArgumentOutOfRangeException from the list itself.
            if(index<0 || index>enumOptionNames.Count) {
                throw new ArgumentException("There is no localized description for the specified value");
            }
            return enumOptionNames[index];
        }

        #region IEnumeration<T> implementation

        /// <summary>
        /// Gets the count of values in this enumeration.
        /// </summary>
        public int Count { get { return enumValues.Count; } }

        /// <summary>
        /// Gets the index of a value. If the value is not contained in this container, <c>-1</c> is returned.
        /// </summary>
        /// <param name="value">Value to determine the index of.</param>
        /// <exception cref="ArgumentException"><paramref name="value"/> is not of the underlying type.</exception>
        public int IndexOf(object value) {
            // null passes this check so it can be looked up as an entry; casting null to a value
            // type T throws NullReferenceException.
            if(value!=null && !(value is T)) {
                throw new ArgumentException("Object is not of the underlying enum type.");
            }
            return enumValues.IndexOf((T)value);
        }

        /// <summary>
        /// Each value is boxed lazily, and the list is read during enumeration, so modifying the
        /// enumeration while iterating throws InvalidOperationException.
        /// </summary>
        IEnumerable<object> IEnumeration.EnumValues {
            get {
                foreach(var enumValue in enumValues) {
                    yield return enumValue;
                }
            }
        }

        /// <summary>
        /// The enumeration descriptions.
        /// </summary>
        public IEnumerable<string> EnumNames { get { return enumOptionNames; } }

        object IEnumeration.GetEnumValue(int index) {
            if(index<0 || index>=enumValues.Count) {
                throw new ArgumentOutOfRangeException("index");
            }
            return enumValues[index];
        }

        /// <summary>
        /// Determines whether <paramref name="value"/> is in this enumeration.
        /// </summary>
        public bool Contains(T value) { return enumValues.Contains(value); }

        /// <summary>
        /// Gets the index of a value. If the value is not contained in this container, <c>-1</c> is returned.
        /// </summary>
        /// <param name="value">Value to determine the index of.</param>
        public int IndexOf(T value) { return enumValues.IndexOf(value); }

        #endregion
    }
}
