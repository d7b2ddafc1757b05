using System;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Encapsulates an <see cref="IResource"/> parameter of a specific type.
    /// </summary>
    /// <typeparam name="T">The type of the parameter value.</typeparam>
    public class Parameter<T> : IParameter, IPartialSerialized
        where T : IComparable<T>, IEquatable<T>
    {

        #region attributes

        private IParameterDescription<T> parameterDescription;
        /// <summary>
        /// Stored as object so that null can be compared and held even for value types T; the Value
        /// getter casts it back.
        /// </summary>
        private object value;
        /// <summary>
        /// Only meaningful until CompleteDeserialization supplies a description; after that, Name
        /// comes from the description.
        /// </summary>
        internal string deserializedName;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Parameter&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="parameterDescription">Description for the parameter.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="parameterDescription">parameterDescription</paramref> is <c>null</c>.
        /// </exception>
        protected internal Parameter(IParameterDescription<T> parameterDescription) : this(parameterDescription, parameterDescription.DefaultValue) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Parameter&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="parameterDescription">Description for the parameter.</param>
        /// <param name="value">Initial value for the parameter.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="parameterDescription">parameterDescription</paramref> is <c>null</c>.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// The value of this parameter is null but HasDefault is <c>false</c>.
        /// <para>-or-</para>
        /// The parameter value is not within the specified bounds.
        /// <para>-or-</para>
        /// The parameter value is not a valid enum option.
        /// </exception>
        protected internal Parameter(IParameterDescription<T> parameterDescription, T value) : this(parameterDescription, value, true) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Parameter&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="parameterDescription">Description for the parameter.</param>
        /// <param name="value">Initial value for the parameter.</param>
        /// <param name="validateValue">Indicates whether the <paramref name="value"/> shall be validated against the <paramref
        /// name="parameterDescription"/>'s constraints. Specifying <c>true</c> eliminates a check in Parameter.Value =
        /// in the case of PartsBasedActivities, but will be an overhead in normal activities.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="parameterDescription"/> is <c>null</c>.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// The value of this parameter is null but HasDefault is <c>false</c>.
        /// <para>-or-</para>
        /// The parameter value is not within the specified bounds.
        /// <para>-or-</para>
        /// The parameter value is not a valid enum option.
        /// </exception>
        protected internal Parameter(IParameterDescription<T> parameterDescription, T value, bool validateValue) {
            if(parameterDescription==null) {
                throw new ArgumentNullException("parameterDescription");
            }
            this.parameterDescription=parameterDescription;
            // Passing false lets callers store a value the description would reject; later
            // assignments through Value are still checked.
            if(validateValue) {
                parameterDescription.CheckValue(value);
            }
            this.value=value;
        }

        /// <summary>
        /// Creates a new instance with the specified name and value.
        /// </summary>
        /// <remarks>
        /// This constructor is required to support deserialization of the generic Parameter class, which is not
        /// supported by serializers. If everything works, the parameter object will be initialized in the
        /// CompleteDeserialization method.
        /// </remarks>
        /// <param name="name">The parameter name to be returned by <see cref="Name"/>. Cannot be <c>null</c>.</param>
        /// <param name="value">Value to return by <see cref="Value"/>.</param>
        protected internal Parameter(string name,T value) {
            // No description is set here, so Value assignments skip validation and
            // IsQuantity/QuantityValue throw NullReferenceException until CompleteDeserialization
            // runs.
            if(name==null) {
                throw new ArgumentNullException("name");
            }
            deserializedName = name;
            this.value=value;
        }

        #endregion

        #region public access REQUIRED!

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>Name.</value>
        public string Name {
            get {
                if(parameterDescription==null) {
                    return deserializedName;
                }
                return parameterDescription.Name;
            }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>Description.</value>
        public IParameterDescription<T> Description
        {
            get { return parameterDescription; }
            set { parameterDescription = value; }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>Value.</value>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Setting a <c>null</c> value for this parameter even though <see cref="IParameterDescription.HasDefault"/> is
        /// <c>false</c>
        /// <para>-or-</para>
        /// The value does not meet the constraints specified by the parameter description.
        /// </exception>
        public T Value {
            get { return (T)this.value; }
            set {
                // Assigning an equal value skips CheckValue entirely. A null current value always
                // goes through the check, even when null is assigned again.
                if(this.value==null || !this.value.Equals(value)) {
                    // A parameter created by deserialization has no description yet, so its value
                    // is stored unchecked.
                    if(parameterDescription!=null) {
                        parameterDescription.CheckValue(value);
                    }
                    this.value=value;
                }
            }
        }

        /// <summary>
        /// Gets whether the current parameter value is using an <see cref="Units.Unit"/> and can be accessed
        /// through <see cref="QuantityValue"/>.
        /// </summary>
        public bool IsQuantity {
            // The value is stored in SI base units; only double values with a unit qualify. A null
            // value or a non-double T returns false.
            get { return ParameterDescription.HasUnit && !object.Equals(Value,null) && Value.GetType()==typeof(double); }
        }

        /// <summary>
        /// Gets or sets the value in the unit specified by the parameter description.
        /// </summary>
        /// <remarks>This property performs the conversion between the unit of the
        /// <see cref="IParameterDescription{T}.Unit"/> instance of the parameter description and the base unit 
        /// of the parameter.
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">
        /// In case the parameter description has no unit or the generic type is no double value.
        /// </exception>
        public Units.Quantity QuantityValue {
            get {
                if(!IsQuantity) {
                    throw new InvalidOperationException("The parameter "+ParameterDescription.Name+" has no quantity value.");
                }
                // Converts the stored SI value into the description's unit. For example, if the
                // unit were millimetres and the stored value 0.25 (metres), this would return 250
                // mm.
                return new Units.Quantity(Description.Unit.ConvertFromSI(Convert.ToDouble(value)),Description.Unit);
            }
            set {
                // Mirrors IsQuantity. The incoming quantity is stored as its SI value without
                // CheckValue, so bounds and enum options are not enforced on this path.
                if(!ParameterDescription.HasUnit || object.Equals(Value,null) || Value.GetType()!=typeof(double)) {
                    throw new InvalidOperationException("The parameter "+ParameterDescription.Name+" does not accept Quantity values.");
                }
                this.value=value.ValueSI;
            }
        }

        #endregion

        #region explicit implementation of IParameter

        IParameterDescription IParameter.ParameterDescription { get { return parameterDescription; } }
        /// <summary>
        /// Gets the parameter description for this parameter. Returns <c>null</c> if the value was not set 
        /// (e.g. through deserialization).
        /// </summary>
        private IParameterDescription<T> ParameterDescription { get { return parameterDescription; } }

        object IParameter.Value
        {
            get { return value; }
            // A value of the wrong type throws InvalidCastException from the unboxing cast before
            // any description check runs.
            set { Value=(T)value; }
        }

        void IPartialSerialized.CompleteDeserialization(object[] initializingObjects)
        {
            // A non-null description means the object was built normally or was already completed,
            // so a second call is rejected.
            if(parameterDescription!=null)
            {
                throw new InvalidOperationException("This operation can only be called once and after deserialization.");
            }
            if(initializingObjects==null) {
                throw new ArgumentNullException("initializingObjects");
            }
            if(initializingObjects.Length<1) {
                throw new ArgumentException("ParameterDescription object not specified");
            }
            // Only the first element is used; it must be a description of exactly this T,
            // otherwise ArgumentException is thrown.
            var pd=initializingObjects[0] as IParameterDescription<T>;
            if(pd==null) {
                throw new ArgumentException("Invalid ParameterDescription object specified");
            }
            // The deserialized value is not checked against the newly attached description.
            parameterDescription=pd;
        }
        #endregion

    }
}
