/*
 * Holds the parameter values set for one job and checks each one against a description container
 * that defines which names exist, their value types, units and defaults. Every public getter and
 * setter first runs CheckParameter, which rejects empty names, names the description container
 * lacks and, for typed calls, a type that differs from the described value type. Reads go through
 * TryGetValueInternal, which prefers a stored parameter and falls back to the described default.
 * Writes go through SetValueInternal and SetParameterInternal, which update a stored parameter in
 * place or add a new one. Names match ignoring case under the invariant culture, so each name has
 * at most one stored entry.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Telbezo.Palplus.Scheduler.JobExecution
{
    /// <summary>
    /// Container of sample parameters.
    /// </summary>
    public class JobContainer : IParameterContainer
    {
        /// <summary>
        /// Only parameters that were explicitly set live here; a described parameter never set is
        /// absent, and reads return its default instead.
        /// </summary>
        private readonly List<IParameter> sampleParameters = new List<IParameter>();

        /// <summary>
        /// Initializes a new instance of the <see cref="JobContainer"/> class.
        /// </summary>
        /// <param name="jobDescriptionContainer">The sample description container.</param>
        /// <exception cref="System.ArgumentNullException">If <paramref name="jobDescriptionContainer"/> is <c>null</c>.</exception>
        public JobContainer(JobDescriptionContainer jobDescriptionContainer)
        {
            if (jobDescriptionContainer == null)
            {
                throw new ArgumentNullException("jobDescriptionContainer");
            }

            // All name and type checks below consult this container, which is why it is required
            // before any other call.
            DescriptionContainer = jobDescriptionContainer;
        }

        /// <inheritdoc/>
        public string Name { get; private set; }

        /// <inheritdoc/>
        public IParameterDescriptionContainer DescriptionContainer { get; private set; }

        /// <inheritdoc/>
        public IEnumerable<IParameter> Parameters
        {
            get
            {
                // Hands out the backing list itself, so an enumerating caller sees entries added
                // later by the setters.
                return this.sampleParameters;
            }
        }

        /// <inheritdoc/>
        public IParameter GetParameter(string parameterName)
        {
            CheckParameter(parameterName);
            // Returns null for a described name that has not been set yet; a default value is
            // never turned into a stored parameter.
            return this.sampleParameters.
                Find(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0);
        }

        /// <inheritdoc/>
        public void SetParameter(IParameter parameter)
        {
            SetParameterInternal(parameter);
        }

        /// <inheritdoc/>
        public Parameter<T> GetParameter<T>(string parameterName) where T : IComparable<T>, IEquatable<T>
        {
            CheckParameter(parameterName, typeof(T));
            // Even after the described type matched T, the result is null if the stored object is
            // not a Parameter<T>.
            return this.sampleParameters.
                 Find(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0)
                 // Use "as" here to support derived classes of the desired parameter type T.
                 as Parameter<T>;
        }

        /// <inheritdoc/>
        public bool TryGetValue<T>(string parameterName, out T value) where T : IComparable<T>, IEquatable<T>
        {
            CheckParameter(parameterName, typeof(T));

            object tmpValue;
            // A described default counts as success; when there is neither a stored value nor a
            // default, TryGetValueInternal throws PalResourceNotAvailableException rather than
            // returning false.
            if (TryGetValueInternal(parameterName, out tmpValue))
            {
                // CheckParameter has already required the described value type to equal T before
                // this cast.
                value = (T)tmpValue;
                return true;
            }

            value = default(T);
            return false;
        }

        /// <inheritdoc/>
        public T GetValue<T>(string parameterName) where T : IComparable<T>, IEquatable<T>
        {
            CheckParameter(parameterName, typeof(T));

            object tmpValue;
            // The boolean result is ignored because the call either yields a value or throws.
            TryGetValueInternal(parameterName, out tmpValue);

            return (T)tmpValue;
        }

        /// <inheritdoc/>
        public object GetValue(string parameterName)
        {
            CheckParameter(parameterName);

            object tmpValue;
            TryGetValueInternal(parameterName, out tmpValue);

            return tmpValue;
        }

        /// <inheritdoc/>
        public Quantity GetQuantity(string parameterName)
        {
            CheckParameter(parameterName, typeof(Quantity));

            object tmpValue;
            TryGetValueInternal(parameterName, out tmpValue);

            // The stored double is paired with the SIUnit of the described unit, which matches
            // SetQuantity storing ValueSI; the double cast relies on CheckParameter having
            // required a double value type.
            return new Quantity((double)tmpValue, DescriptionContainer.GetParameterDescription(parameterName).Unit.SIUnit);
        }

        /// <inheritdoc/>
        public bool TryGetQuantity(string parameterName, out Quantity quantity)
        {
            CheckParameter(parameterName, typeof(Quantity));

            object tmpValue;
            if (TryGetValueInternal(parameterName, out tmpValue))
            {
                quantity = new Quantity((double)tmpValue, DescriptionContainer.GetParameterDescription(parameterName).Unit.SIUnit);
                return true;
            }

            quantity = new Quantity();
            return false;
        }

        /// <inheritdoc/>
        public void SetValue(string parameterName, object value)
        {
            CheckParameter(parameterName);
            SetValueInternal(parameterName, value);
        }

        /// <inheritdoc/>
        public void SetQuantity(string parameterName, Quantity value)
        {
            CheckParameter(parameterName, typeof(Quantity));
            // Only the SI magnitude is stored and the unit is dropped. For example, 5 mm is kept
            // as its ValueSI, 0.005 if the SI unit is metres, and GetQuantity rebuilds the unit
            // from the description.
            SetValueInternal(parameterName, value.ValueSI);
        }

        /// <inheritdoc/>
        public void SetValue<T>(string parameterName, T value) where T : IComparable<T>, IEquatable<T>
        {
            CheckParameter(parameterName, typeof(T));
            SetValueInternal(parameterName, value);
        }

        /// <summary>
        /// Checks the parameter by name.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        private void CheckParameter(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException("Invalid parameter name specified.");
            }

            // An unknown name raises PalResourceNotAvailableException, which is distinct from the
            // ArgumentException raised for a null or empty name.
            if (!DescriptionContainer.HasParameter(parameterName))
            {
                throw new PalResourceNotAvailableException(parameterName);
            }
        }

        /// <summary>
        /// Checks the parameter by name and checks consistency with specified value type.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="type">Type of the value.</param>
        private void CheckParameter(string parameterName, Type type)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException("Invalid parameter name specified.");
            }

            if (!DescriptionContainer.HasParameter(parameterName))
            {
                throw new PalResourceNotAvailableException(parameterName);
            }

            Type valueType = DescriptionContainer.GetParameterDescription(parameterName).ValueType;

            // special case for Quantity - needs to be double
            if (type == typeof(Quantity))
            {
                if (valueType != typeof(double))
                {
                    throw new PalInvalidResourceException(string.Format(CultureInfo.InvariantCulture,
                        "Parameter {0} is not of type double, but {1}, and therefore not compatible with Quantity", parameterName, valueType));
                }
            }
            else if (valueType != type)
            {
                // Any other type must equal the described type exactly; for example, asking for
                // int on a double parameter is rejected here.
                throw new PalInvalidResourceException(string.Format(CultureInfo.InvariantCulture,
                    "Parameter {0} is not of the specified type {1}, but {2}", parameterName, type, valueType));
            }
        }

        /// <summary>
        /// Try get value by reference
        /// </summary>
        /// <param name="parameterName">Parameter name</param>
        /// <param name="value">Retrieved parameter value</param>
        /// <returns>True on success</returns>
        private bool TryGetValueInternal(string parameterName, out object value)
        {
            // A stored value always wins over the described default.
            IParameter parameter = this.sampleParameters.
                 Find(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0);
            if (parameter != null)
            {
                value = parameter.Value;
                return true;
            }

            // this will throw exceptions if parameter no found
            IParameterDescription parameterDescription = DescriptionContainer.GetParameterDescription(parameterName);
            // The default is returned without storing a parameter, so Parameters and GetParameter
            // still show the name as unset.
            if (parameterDescription.HasDefault)
            {
                value = parameterDescription.DefaultValue;
                return true;
            }

            throw new PalResourceNotAvailableException("The parameter " + parameterName + " has not been initialized and contains no default value.");
        }

        /// <summary>
        /// Sets the value, creating a new parameter with the specified value.
        /// </summary>
        /// <param name="parameterName">The parameter name.</param>
        /// <param name="value">The value.</param>
        private void SetValueInternal(string parameterName, object value)
        {
            var machineObjectReference = value as MachineObjectReference;
            // A reference that points at a description instead of a machine object is refused
            // before anything is looked up or stored.
            if (machineObjectReference != null && machineObjectReference.IsDescriptionReference)
            {
                throw new PalInvalidResourceException("Only MachineObjectReferences to MachineObjects can be set as a parameter value");
            }

            IParameter parameter = this.sampleParameters.
                 FirstOrDefault(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0);
            if (parameter != null)
            {
                // Updating in place keeps the existing IParameter instance, so an object obtained
                // earlier from GetParameter sees the new value.
                parameter.Value = value;
                return;
            }

            // The description builds a typed parameter from the raw value; SetParameterInternal
            // then repeats the name check and appends it.
            SetParameterInternal(DescriptionContainer.GetParameterDescription(parameterName).CreateParameterFromObject(value));
        }

        /// <summary>
        /// Sets the parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void SetParameterInternal(IParameter parameter)
        {
            // precondition checks
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            // Parameters passed to SetParameter are checked by name only, not by value type.
            CheckParameter(parameter.Name);

            IParameter parameterFind = this.sampleParameters.
                 Find(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameter.Name) == 0);
            if (parameterFind != null)
            {
                // For an existing name only the value is copied; the incoming instance is
                // discarded, and the stored one keeps its original name casing.
                parameterFind.Value = parameter.Value;
                return;
            }

            this.sampleParameters.Add(parameter);
        }

        private static readonly Logger logger = LogManager.GetLogger(typeof(JobContainer).FullName);

    }
}
