/*
 * Wraps a named option value for callers and unwraps Quantity values through UnitConverter. Value
 * and GetValue<T> give the number in its own unit, Unit gives its symbol, and GetValue(string)
 * converts it to another unit.
 */
using Telbezo.Palplus.Integration.Driver.Exceptions;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    internal class ParameterOption : IParameterOption
    {
        private readonly object valueObject;

        internal ParameterOption(string name, object value)
        {
            Name = name;
            this.valueObject = value;
        }

        public string Name
        {
            get;
            private set;
        }

        public object Value
        {
            get
            {
                return UnitConverter.ToValue(this.valueObject);
            }
        }

        public T GetValue<T>()
        {
            object o = UnitConverter.ToValue(this.valueObject);

            // The check uses the is operator, so no numeric conversion occurs: a boxed int
            // requested as long throws, and a null value throws with the type name "none".
            if (!(o is T))
            {
                throw new DriverException(string.Format("The parameter type {0} is not of the requested type {1}.", o != null ? o.GetType().Name : "none", typeof(T)));
            }

            return (T)o;
        }

        public double GetValue(string unit)
        {
            return UnitConverter.ConvertTo(this.valueObject, unit);
        }

        public string Unit
        {
            get
            {
                return UnitConverter.GetUnit(this.valueObject);
            }
        }
    }
}
