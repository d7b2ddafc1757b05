using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects
{
    /// <summary>
    /// Implements a generic driver object which exposes properties of type T.
    /// </summary>
    /// <typeparam name="T">The type on which the properties can be accessed.</typeparam>
    public abstract class DriverObject<T> : DriverObject where T : IParameterDefinitionContainer
    {
        /// <summary>
        /// Gets the base machine object.
        /// </summary>
        public new T Definition => (T)base.Definition;
    }
}
