using System;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects
{
    /// <summary>
    /// Base of the driver's modules and activities: an identity (id, name, type name) plus a
    /// ParameterCollection that holds the parameter values, described by a definition from the
    /// DefinitionsManager.
    /// </summary>
    public abstract class DriverObject : IDriverObject
    {
        private ParameterCollection parameters;

        internal DriverObject()
        {
            this.parameters = new ParameterCollection { Parent = this };
            this.Description = string.Empty;
        }

        /// <summary>
        /// The driver that created this object; null for objects created outside a driver.
        /// </summary>
        internal PalPlusDriver Driver { get; set; }

        /// <summary>
        /// Supplies the definition of this object; null until the driver assigns it.
        /// </summary>
        internal DefinitionsManager DefinitionsManager { get; set; }

        public virtual Guid ObjectId { get; internal set; }

        public virtual string Name { get; internal set; }

        /// <summary>
        /// The description name of the machine object (or activity) this object stands for.
        /// </summary>
        public virtual string TypeName { get; internal set; }

        public virtual string Description { get; internal set; }

        public IParameterCollection Parameters
        {
            get { return this.parameters; }
        }

        /// <summary>
        /// The concrete collection behind Parameters.
        /// </summary>
        public ParameterCollection GetParameters()
        {
            return this.parameters;
        }

        public IParameterDefinitionContainer Definition
        {
            get { return this.GetDefinition(); }
        }

        /// <summary>
        /// The definition of this object's type; null when none is known (no definitions manager, or
        /// a type hidden from driver clients).
        /// </summary>
        internal virtual IParameterDefinitionContainer GetDefinition()
        {
            return null;
        }

        /// <summary>
        /// Reads the value as the parameter collection holds it: null for a missing or unset
        /// parameter. Writing stores the value in this object only.
        /// </summary>
        public object this[string parameterName]
        {
            get { return this.parameters[parameterName]; }
            set { this.parameters[parameterName] = value; }
        }

        public T GetValue<T>(string parameterName)
        {
            return this.parameters.GetValue<T>(parameterName);
        }

        /// <summary>
        /// The option name of the current value of an options enumeration parameter; null when the
        /// parameter is no options enumeration or its value matches no option.
        /// </summary>
        public object GetOptionsEnumerationName(string parameterName)
        {
            var definition = this.Definition;
            var parameterDefinition = definition != null ? definition.GetParameterDefinition(parameterName) : null;
            if (parameterDefinition == null || !parameterDefinition.IsOptionsEnumeration)
            {
                return null;
            }
            object value = this.parameters.GetObject(parameterName);
            var option = parameterDefinition.ParameterOptions.FirstOrDefault(o => object.Equals(o.Value, value) || (value is IConvertible && o.Value is IConvertible && value.ToString() == o.Value.ToString()));
            return option != null ? option.Name : null;
        }

        /// <summary>
        /// Typed read for the generated accessors: false (and default) when the parameter is missing,
        /// unset or holds a value of another type.
        /// </summary>
        protected internal bool TryGetValue<T>(string key, out T value)
        {
            try
            {
                return this.parameters.TryGetValue(key, out value);
            }
            catch (DriverException)
            {
                value = default(T);
                return false;
            }
            catch (InvalidCastException)
            {
                value = default(T);
                return false;
            }
        }

        /// <summary>
        /// Replaces all parameter values by the given collection, which then belongs to this object.
        /// </summary>
        internal virtual void SetParameters(ParameterCollection parameterCollection)
        {
            if (parameterCollection == null)
            {
                throw new ArgumentNullException("parameterCollection");
            }
            parameterCollection.Parent = this;
            this.parameters = parameterCollection;
        }

        internal virtual void ClearParameters()
        {
            this.parameters.Clear();
        }

        /// <summary>
        /// Gives the clone its own copy of the parameter values.
        /// </summary>
        internal void CopyParametersFrom(DriverObject other)
        {
            this.parameters = new ParameterCollection(other.parameters) { Parent = this };
        }

        public override string ToString()
        {
            return string.Format("[{0} {1} ({2})]", this.GetType().Name, this.Name, this.TypeName);
        }
    }
}
