namespace Telbezo.Palplus.Base.ParameterFramework
{
    using System;

    using Telbezo.Palplus.Base.Units;

    /// <summary>
    /// Abstract factory for instantiation of parameter descriptions.
    /// </summary>
    /// <typeparam name="T">Specific type of the parameter description.</typeparam>
    public abstract class AbstractParameterFactory<T> : IParameterFactory
            where T : IComparable<T>, IEquatable<T>
    {
        /// <summary>
        /// Minimum value of input.
        /// </summary>
        private T minValue;

        /// <summary>
        /// Maximum value of input.
        /// </summary>
        private T maxValue;

        /// <summary>
        /// Default value of input.
        /// </summary>
        private T defaultValue;

        /// <summary>
        /// Increment value of input.
        /// </summary>
        private T incrementValue;

        /// <summary>
        /// The unit of this parameter.
        /// </summary>
        private Unit unit = UnitPool.GetUnit(string.Empty);

        /// <summary>
        /// The name of the parameter description.
        /// </summary>
        private string name;

        /// <summary>
        /// The display name of the parameter description.
        /// </summary>
        private string displayName;

        /// <summary>
        /// The access level of the parameter description.
        /// </summary>
        private AccessLevels accessLevel = AccessLevels.All;

        /// <summary>
        /// The visiblity of the parameter description.
        /// </summary>
        private VisibilityLevels visibility = VisibilityLevels.Public;

        /// <summary>
        /// The attributes of the parameter description.
        /// </summary>
        private ParameterAttributes attributes;

        /// <summary>
        /// The direction of the parameter description.
        /// </summary>
        private ParameterDirection direction;

        /// <summary>
        /// The sorting order of the parameter description.
        /// </summary>
        private int sort = int.MaxValue;

        /// <summary>
        /// The enumeration of the parameter description.
        /// </summary>
        private Enumeration<T> enumeration;

        /// <summary>
        /// Whether the parameter factory has supplied min/max.
        /// </summary>
        private bool hasBounds;

        /// <summary>
        /// Whether the parameter factory has supplied the default.
        /// </summary>
        private bool hasDefault;

        /// <summary>
        /// Whether the parameter factory has supplied the increment.
        /// </summary>
        private bool hasIncrement;

        /// <summary>
        /// Gets or sets the internal data object.
        /// </summary>
        /// <value>
        /// Internal data.
        /// </value>
        /// <remarks>
        /// This data may be required by the processing of the parameter description.
        /// </remarks>
        public object InternalData { get; set; }

        /// <summary>
        /// Creates a new parameter description of type specifig to this factory.        
        /// </summary>
        /// <returns>
        /// Parameter description instance for verb.
        /// </returns>
        public abstract IParameterDescription<T> Create();

        #region IParameterFactory implementation
        /// <summary>
        /// Creates a new parameter description of type specifig to this factory.
        /// </summary>
        /// <returns>
        /// Parameter description instance.
        /// </returns>
        IParameterDescription IParameterFactory.Create()
        {
            // The explicit implementation forwards to the typed Create, so both interfaces get the
            // same instance logic.
            return Create();
        }

        #endregion IParameterFactory implementation

        /// <summary>
        /// Gets or sets the name of the parameter description.
        /// </summary>
        /// <value>
        /// Name of the parameter description.
        /// </value>
        public string Name
        {
            get { return name; }

            set 
            {
                // Empty or null names are rejected; the field stays null until a valid name is
                // set.
                if (string.IsNullOrEmpty(value)) throw new ArgumentException("Invalid name specified");

                name = value;
            }
        }

        /// <summary>
        /// Gets or sets the direction of the parameter description.
        /// </summary>
        /// <value>
        /// Parameter direction.
        /// </value>
        public ParameterDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        /// <summary>
        /// Gets or sets the Display name of the parameter description.
        /// </summary>
        /// <value>
        /// Name of the parameter description.
        /// </value>
        public string DisplayName
        {
            get { return displayName; }

            set 
            {
                if (string.IsNullOrEmpty(value)) throw new ArgumentException("Invalid name specified");

                displayName = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum value of the parameter description.
        /// </summary>
        /// <value>
        /// Minimum value.
        /// </value>
        public T MinValue
        {
            get { return minValue; }
            set 
            { 
                // Setting either bound alone marks the bounds as present; the other bound keeps
                // default(T).
                this.hasBounds = true;
                minValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum value of the parameter description.
        /// </summary>
        /// <value>
        /// Maximum value.
        /// </value>
        public T MaxValue
        {
            get { return maxValue; }
            set 
            {
                this.hasBounds = true;
                maxValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the increment value of the parameter description.
        /// </summary>
        /// <value>
        /// Increment value.
        /// </value>
        public T IncrementValue
        {
            get
            {
                var returnValue = this.incrementValue;
                // Without an explicit increment a default is derived: 1 for int and the unit
                // factor for double.
                if (!this.hasIncrement)
                {
                    // A double parameter in a scaled unit steps by that unit's factor, e.g. 1 min
                    // gives 60 in seconds. A unitless double, or any other T, returns default(T).
                    if (typeof(T) == typeof(int))
                    {
                        returnValue = (T)(object)1;
                    }
                    else if (typeof(T) == typeof(double) && (!UnitPool.NoUnit.Equals(this.Unit)))
                    {
                        // The cast goes through object because T is only known to be double at run
                        // time; it boxes and unboxes exactly.
                        returnValue = (T)(object)this.Unit.Factor;
                    }
                }

                return returnValue;
            }

            set
            {
                this.hasIncrement = true;
                this.incrementValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the default value of the parameter description.
        /// </summary>
        /// <value>
        /// Default value.
        /// </value>
        public T DefaultValue
        {
            get { return defaultValue; }
            set 
            { 
                // Setting the default, even to default(T), marks it as supplied.
                this.hasDefault = true;
                defaultValue = value; 
            }
        }

        /// <summary>
        /// Gets or sets the access level of the parameter description.
        /// </summary>
        /// <value>
        /// Access level.
        /// </value>
        public AccessLevels AccessLevel
        {
            get { return accessLevel; }
            set { accessLevel = value; }
        }

        /// <summary>
        /// Gets or sets the visibility of the parameter description.
        /// </summary>
        /// <value>
        /// Visibility.
        /// </value>
        public VisibilityLevels Visibility
        {
            get { return visibility; }
            set { visibility = value; }
        }

        /// <summary>
        /// Gets or sets the attributes of the parameter description.
        /// </summary>
        /// <value>
        /// Attributes.
        /// </value>
        public ParameterAttributes Attributes
        {
            get { return attributes; }
            set { attributes = value; }
        }

        /// <summary>
        /// Gets or sets the unit of the parameter description.
        /// </summary>
        /// <value>
        /// Unit; an empty unit if set to <code>null</code>.
        /// </value>
        public Unit Unit
        {
            get { return unit; }
            set {
                // Null is replaced by the pooled empty unit, so Unit is never null and the NoUnit
                // check in IncrementValue stays valid.
                if (value != null)
                {
                    unit = value;
                } 
                else
                {
                    unit = UnitPool.GetUnit(string.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the enumeration.
        /// </summary>
        /// <value>
        /// Eumeration.
        /// </value>
        public Enumeration<T> Enumeration
        {
            get { return enumeration; }
            set { enumeration = value; }
        }

        /// <summary>
        /// Gets or sets whether min/max bounds were set.
        /// </summary>
        /// <value>
        /// <code>true</code> if bounds were set; otherwise, <code>false</code>.
        /// </value>
        public bool HasBounds
        {
            get { return hasBounds; }
            // This flag can also be set directly, so it may disagree with whether MinValue or
            // MaxValue were ever assigned.
            set { hasBounds = value; }
        }

        /// <summary>
        /// Gets or sets whether default value was set.
        /// </summary>
        /// <value>
        /// <code>true</code> if default values was set; otherwise, <code>false</code>.
        /// </value>
        public bool HasDefault
        {
            get { return hasDefault; }
            set { hasDefault = value; }
        }
        
        /// <summary>
        /// Gets or sets the sorting order of the parameter description.
        /// </summary>
        /// <value>
        /// Parameter sort.
        /// </value>
        public int Sort
        {
            get { return sort; }
            // Unsorted parameters default to int.MaxValue and so sort last.
            set { sort = value; }
        }
    }
}
