namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System;

    /// <summary>
    ///   Implementation of the ScriptParameter
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public sealed class ScriptParameter<T> : IScriptParameter where T : IComparable<T>, IEquatable<T>
    {
        private string name;

        /// <summary>
        /// Stored as object so the Value property can follow IScriptParameter. The getter casts
        /// back to T; the Value setter rejects a value of another type.
        /// </summary>
        private object value;

        private string unit;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptParameter{T}"/> class.
        ///   ScriptParameter Constructor.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        public ScriptParameter(string name, T value)
            : this(name, value, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptParameter{T}"/> class.
        ///   ScriptParameter Constructor.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="unit">
        /// The unit.
        /// </param>
        /// <exception cref="System.ArgumentNullException">If name is null.</exception>
        public ScriptParameter(string name, T value, string unit)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            this.name = name;
            this.value = value;
            // May be null when the three-argument constructor is used; HasUnit then returns false.
            this.unit = unit;
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }

            // A null name can be set here, although the constructor rejects one.
            internal set
            {
                if (value == this.name)
                {
                    return;
                }

                this.name = value;
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public object Value
        {
            get
            {
                return (T)this.value;
            }

            set
            {
                // Only a T, or null where T allows it, is accepted; anything else throws
                // ArgumentException.
                if (!(value is T) && (value != null || default(T) != null))
                {
                    throw new ArgumentException("Value must be of type " + typeof(T).Name + ".", "value");
                }

                if (object.Equals(value, this.value))
                {
                    return;
                }

                this.value = value;
            }
        }

        /// <summary>
        ///   Gets or sets the Unit.
        /// </summary>
        public string Unit
        {
            get
            {
                return this.unit;
            }

            set
            {
                // Throws NullReferenceException if null is assigned; to clear a unit, assign an
                // empty string.
                if (value.Equals(this.unit))
                {
                    return;
                }

                this.unit = value;
            }
        }

        /// <summary>
        ///   Gets a value indicating whether this instance has unit.
        /// </summary>   
        public bool HasUnit
        {
            get
            {
                // Null and empty are both treated as having no unit.
                return !String.IsNullOrEmpty(unit);
            }
        }
    }
}
