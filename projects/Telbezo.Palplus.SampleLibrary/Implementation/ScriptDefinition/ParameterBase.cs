/*
 * Base for definitions whose parameters carry values. It keeps a list of parameters and hands all
 * value work to a ParameterContainerHelper built over that list and this object. Names, existence
 * checks and descriptions come from the DefinitionBase members (DefinitionName, HasParameter,
 * GetParameterDescription), and the object is its own description container. The Try methods check
 * existence and type first and return false, so the helper is never reached with a name or type it
 * would reject.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.SampleLibrary.Implementation.ScriptDefinition
{
    /// <summary>
    ///     A definition whose parameters also have values: the method and the sample definition. A
    ///     parameter without a value has the default of its description.
    /// </summary>
    internal abstract class ParameterBase : DefinitionBase, IParameterContainer
    {
        /// <summary>
        /// Shared with the helper created in the constructor. Callers see only the copy that
        /// Parameters returns, so they cannot change the list itself.
        /// </summary>
        private readonly List<IParameter> parameters = new List<IParameter>();
        private readonly ParameterContainerHelper parameterContainer;

        protected ParameterBase(ISampleBuilder builder)
            : base(builder)
        {
            // The helper receives this object along with the list; it is the same object that
            // DescriptionContainer hands out.
            this.parameterContainer = new ParameterContainerHelper(this.parameters, this);
        }

        public string Name
        {
            get { return this.DefinitionName; }
        }

        public IParameterDescriptionContainer DescriptionContainer
        {
            get { return this; }
        }

        public IEnumerable<IParameter> Parameters
        {
            // ToArray gives a snapshot, so later changes to the parameters do not show up in an
            // array already returned.
            get { return this.parameters.ToArray(); }
        }

        public IParameter GetParameter(string parameterName)
        {
            return this.parameterContainer.GetParameter(parameterName);
        }

        public void SetParameter(IParameter parameter)
        {
            // Only the name and value of the given parameter are passed on to the helper.
            this.parameterContainer.SetValue(parameter.Name, parameter.Value);
        }

        public Parameter<T> GetParameter<T>(string parameterName)
            where T : IComparable<T>, IEquatable<T>
        {
            // A parameter of some other value type gives null through the as-cast instead of an
            // exception.
            return this.parameterContainer.GetParameter(parameterName) as Parameter<T>;
        }

        public bool TryGetValue<T>(string parameterName, out T value)
            where T : IComparable<T>, IEquatable<T>
        {
            // The value stays at its default on every path that returns false.
            value = default(T);
            if (!this.HasParameter(parameterName))
            {
                return false;
            }

            var current = this.parameterContainer.GetValue(parameterName);
            // Checks the runtime type of the stored value. A null value, or a stored double 1.5
            // asked for as int, gives false.
            if (!(current is T))
            {
                return false;
            }

            value = (T)current;
            return true;
        }

        public T GetValue<T>(string parameterName)
            where T : IComparable<T>, IEquatable<T>
        {
            // Unlike TryGetValue, the wanted type is passed to the helper and its result is cast,
            // so a mismatch fails in the helper or in the cast instead of returning false.
            return (T)this.parameterContainer.GetValue(parameterName, typeof(T));
        }

        public object GetValue(string parameterName)
        {
            return this.parameterContainer.GetValue(parameterName);
        }

        public Quantity GetQuantity(string parameterName)
        {
            return this.parameterContainer.GetQuantity(parameterName);
        }

        public bool TryGetQuantity(string parameterName, out Quantity quantity)
        {
            quantity = default(Quantity);
            // Only parameters described with double values give quantities; an int parameter
            // returns false here even though it exists.
            if (!this.HasParameter(parameterName) || this.GetParameterDescription(parameterName).ValueType != typeof(double))
            {
                return false;
            }

            quantity = this.parameterContainer.GetQuantity(parameterName);
            return true;
        }

        public void SetValue(string parameterName, object value)
        {
            this.parameterContainer.SetValue(parameterName, value);
        }

        public void SetQuantity(string parameterName, Quantity value)
        {
            this.parameterContainer.SetQuantity(parameterName, value);
        }

        public void SetValue<T>(string parameterName, T value)
            where T : IComparable<T>, IEquatable<T>
        {
            this.parameterContainer.SetValue(parameterName, typeof(T), value);
        }
    }
}
