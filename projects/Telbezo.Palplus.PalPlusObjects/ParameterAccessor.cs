using System;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Determines the type of a parameter to allow conversion.
    /// </summary>
    /// <typeparam name="T">The generic type of the parameter.</typeparam>
    public class ParameterAccessor<T>
        where T : IComparable<T>, IEquatable<T>
    {
        /// <summary>
        /// The accessor stores no value of its own. Every read and write goes to this container, so
        /// it always reflects the container's current state.
        /// </summary>
        private readonly IParameterContainer parameterContainer;
        private readonly string parameterName;

        /// <summary>
        /// Only null is rejected; an empty parameter name is accepted as is.
        /// </summary>
        internal ParameterAccessor(IParameterContainer parameterContainer, string parameterName)
        {
            if (parameterContainer == null)
            {
                throw new ArgumentNullException("parameterContainer");
            }

            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }

            this.parameterContainer = parameterContainer;
            this.parameterName = parameterName;
        }

        /// <summary>
        /// Gets the name of the parameter.
        /// </summary>
        /// <value>Returns the name of the parameter.</value>
        public string Name
        {
            get
            {
                return this.parameterName;
            }
        }

        /// <summary>
        /// Gets the <see cref="IParameterDescription"/> for the parameter.
        /// </summary>
        /// <value>Returns the <see cref="IParameterDescription"/> for the parameter.</value>
        public IParameterDescription<T> ParameterDescription
        {
            get
            {
                // Looked up again on every read, typed as T.
                return this.parameterContainer.DescriptionContainer.GetParameterDescription<T>(this.parameterName);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the parameter has a value or not.
        /// </summary>
        /// <value>Returns true if the parameter has a value, otherwise false.</value>
        public bool HasValue
        {
            get
            {
                T value;
                // The value is fetched only to test for presence and then discarded.
                return this.parameterContainer.TryGetValue<T>(this.parameterName, out value);
            }
        }

        /// <summary>
        /// Gets the value or the default value if the parameter is not set.
        /// </summary>
        /// <value>Returns the value or the default value if the parameter is not set.</value>
        public T ValueOrDefault
        {
            get
            {
                T value;
                // An unset parameter cannot be told from one set to default(T), such as 0 or
                // false; use HasValue where that matters.
                return this.parameterContainer.TryGetValue<T>(this.parameterName, out value) ? value : default(T);
            }
        }

        /// <summary>
        /// Gets or sets the value of the parameter.
        /// </summary>
        /// <exception cref="PalResourceNotAvailableException">Thrown if the value is not available.</exception>
        /// <value>Returns the value of the parameter.</value>
        public T Value
        {
            get
            {
                T value;
                if (this.parameterContainer.TryGetValue<T>(this.parameterName, out value))
                {
                    return value;
                }

                // Unlike ValueOrDefault, an unset parameter throws here instead of giving
                // default(T).
                throw new PalResourceNotAvailableException(string.Format("Parameter '{0}' has not been set.", this.parameterName));
            }

            set
            {
                // No checks here; any validation of the value is left to the container.
                this.parameterContainer.SetValue<T>(this.parameterName, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the parameter as a <see cref="Quantity"/> with unit.
        /// </summary>
        /// <exception cref="PalResourceNotAvailableException">Thrown if the value is not available.</exception>
        /// <value>Returns the value as a <see cref="Quantity"/> with unit.</value>
        public Quantity QuantityValue
        {
            get
            {
                Quantity quantity;
                // Goes through the container's quantity conversion, so it also fails when the
                // stored value cannot be converted.
                if (this.parameterContainer.TryGetQuantity(this.parameterName, out quantity))
                {
                    return quantity;
                }

                throw new PalResourceNotAvailableException(string.Format("Parameter '{0}' has not been set or cannot be converted.", this.parameterName));
            }

            set
            {
                // Unit handling for the written quantity is left to the container.
                this.parameterContainer.SetQuantity(this.parameterName, value);
            }
        }
    }
}
