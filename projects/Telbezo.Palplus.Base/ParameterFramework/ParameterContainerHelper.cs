/*
 * Gives a container that keeps its parameters in a plain list name-based get and set access. It
 * does this by wrapping that list in a private dictionary view and passing the view, together with
 * the description container, to ParameterContainerUtility. The helper's Parameters property and
 * the view both work on the caller's own list object, so every change is shared both ways. Typed
 * reads convert the fetched value afterwards, while typed writes check the declared value type
 * before delegating.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Instance wrapper around <see cref="ParameterContainerUtility"/> for containers that keep their
    /// parameters in a list: the list passed in is used (not copied), so changes made through the
    /// helper show in the owner's list and vice versa. Parameters are found by their name.
    /// </summary>
    public class ParameterContainerHelper
    {
        /// <summary>
        /// The caller's list itself, also wrapped by dictionary; both must refer to the same object
        /// for reads and writes to agree.
        /// </summary>
        private readonly IList<IParameter> parameters;
        private readonly ListDictionary dictionary;

        public ParameterContainerHelper(IList<IParameter> parameters, IParameterDescriptionContainer descriptionContainer)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }
            this.parameters = parameters;
            // The view holds no copy, so every lookup sees the list's current content.
            this.dictionary = new ListDictionary(parameters);
            DescriptionContainer = descriptionContainer;
        }

        /// <summary>
        /// Describes the parameters; values are checked against it and defaults come from it.
        /// </summary>
        public IParameterDescriptionContainer DescriptionContainer { get; set; }

        /// <summary>
        /// The parameters that have a value; setting replaces the whole content of the list.
        /// </summary>
        public IEnumerable<IParameter> Parameters
        {
            get { return parameters; }
            set
            {
                // The new content is copied before clearing: if value is this same list, or a lazy
                // query over it, clearing first would leave nothing to copy. A null value simply
                // empties the list.
                var newParameters = value == null ? new List<IParameter>() : value.ToList();
                // The list is emptied in place rather than replaced, so the owner and the
                // dictionary view keep seeing the same object.
                parameters.Clear();
                foreach (var parameter in newParameters)
                {
                    parameters.Add(parameter);
                }
            }
        }

        public IParameter GetParameter(string parameterName)
        {
            return ParameterContainerUtility.GetParameter(dictionary, parameterName);
        }

        public object GetValue(string parameterName)
        {
            return ParameterContainerUtility.GetValue(DescriptionContainer, dictionary, parameterName);
        }

        /// <summary>
        /// Returns the value converted to the given type (with the invariant culture) when it is not
        /// of that type already; null stays null.
        /// </summary>
        public object GetValue(string parameterName, Type type)
        {
            var value = GetValue(parameterName);
            // A null value, a null type, or a value already of the requested type is returned
            // unchanged.
            if (value == null || type == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            // Otherwise the value is converted with the invariant culture, so a double 2.5 asked
            // for as string becomes "2.5" whatever the current culture. A value that cannot be
            // converted makes ChangeType throw.
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        public Quantity GetQuantity(string parameterName)
        {
            return ParameterContainerUtility.GetQuantity(DescriptionContainer, dictionary, parameterName);
        }

        public void SetValue(string parameterName, object value)
        {
            ParameterContainerUtility.SetValue(DescriptionContainer, dictionary, parameterName, value);
        }

        /// <summary>
        /// Sets a value whose type must be the description's value type.
        /// </summary>
        public void SetValue(string parameterName, Type type, object value)
        {
            // The checks run in this order: a non-empty name, presence among the descriptions,
            // then the type match.
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException("Invalid parameter name specified.");
            }
            if (!DescriptionContainer.HasParameter(parameterName))
            {
                throw new PalResourceNotAvailableException(parameterName);
            }
            var descriptionType = DescriptionContainer.GetParameterDescription(parameterName).ValueType;
            // The types must be equal, so passing typeof(int) where the description declares long
            // is rejected, as is a subclass of the declared type. Only the type argument is
            // compared here; value itself is passed on as it is.
            if (descriptionType != type)
            {
                throw new PalInvalidResourceException(string.Format("Parameter {0} is not of the specified type {1}, but {2}", parameterName, type, descriptionType));
            }
            ParameterContainerUtility.SetValue(DescriptionContainer, dictionary, parameterName, value);
        }

        public void SetQuantity(string parameterName, Quantity value)
        {
            ParameterContainerUtility.SetQuantity(DescriptionContainer, dictionary, parameterName, value);
        }

        /// <summary>
        /// Dictionary view of the parameter list, keyed by parameter name, for the utility methods.
        /// </summary>
        private sealed class ListDictionary : IDictionary<string, IParameter>
        {
            private readonly IList<IParameter> list;

            public ListDictionary(IList<IParameter> list)
            {
                this.list = list;
            }

            /// <summary>
            /// A linear scan that returns the first parameter whose Name equals key exactly
            /// (ordinal, case-sensitive), skipping null entries, or null when none matches. With
            /// duplicate names, only the earliest entry is ever found.
            /// </summary>
            private IParameter Find(string key)
            {
                return list.FirstOrDefault(parameter => parameter != null && parameter.Name == key);
            }

            public IParameter this[string key]
            {
                get
                {
                    var parameter = Find(key);
                    if (parameter == null)
                    {
                        throw new KeyNotFoundException(key);
                    }
                    return parameter;
                }
                set
                {
                    // Removing first leaves a single entry for the name. The replacement is
                    // appended, so it moves to the end of the list, and key is not compared with
                    // value.Name.
                    Remove(key);
                    list.Add(value);
                }
            }

            public ICollection<string> Keys
            {
                // Keys and Values return fresh copies; changing them does not change the list.
                get { return list.Select(parameter => parameter.Name).ToList(); }
            }

            public ICollection<IParameter> Values
            {
                get { return list.ToList(); }
            }

            public int Count
            {
                get { return list.Count; }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            public void Add(string key, IParameter value)
            {
                // Duplicate names are refused here, unlike the indexer setter, which replaces the
                // existing entry.
                if (ContainsKey(key))
                {
                    throw new ArgumentException("A parameter with the same name already exists: " + key);
                }
                list.Add(value);
            }

            public void Add(KeyValuePair<string, IParameter> item)
            {
                Add(item.Key, item.Value);
            }

            public void Clear()
            {
                list.Clear();
            }

            public bool Contains(KeyValuePair<string, IParameter> item)
            {
                // Equality on the interface compares references, so this is true only for the very
                // instance found first under the key.
                return Find(item.Key) == item.Value;
            }

            public bool ContainsKey(string key)
            {
                return Find(key) != null;
            }

            public void CopyTo(KeyValuePair<string, IParameter>[] array, int arrayIndex)
            {
                // Writes the pairs in list order, starting at arrayIndex.
                foreach (var pair in this)
                {
                    array[arrayIndex++] = pair;
                }
            }

            public bool Remove(string key)
            {
                var parameter = Find(key);
                // Removes only the first entry with that name.
                return parameter != null && list.Remove(parameter);
            }

            public bool Remove(KeyValuePair<string, IParameter> item)
            {
                return Contains(item) && list.Remove(item.Value);
            }

            public bool TryGetValue(string key, out IParameter value)
            {
                // Sets value to null when no entry matches.
                value = Find(key);
                return value != null;
            }

            public IEnumerator<KeyValuePair<string, IParameter>> GetEnumerator()
            {
                // The pairs are materialized into a new list, so the underlying list can change
                // while a caller is still enumerating.
                return list.Select(parameter => new KeyValuePair<string, IParameter>(parameter.Name, parameter)).ToList().GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }
}
