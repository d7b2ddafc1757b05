namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System;
    using Telbezo.Palplus.Base.ParameterFramework;

    /// <summary>
    /// Creates <see cref="ScriptParameterDescription{T}"/>s: parameter descriptions of script
    /// parameters, which also know their script type, qualified name and unit family.
    /// </summary>
    public class ScriptParameterFactory<T> : ScriptParameterFactoryBase<T>, IScriptParameterFactory
        where T : IComparable<T>, IEquatable<T>
    {
        /// <summary>
        /// The type of the parameter in the script language (e.g. "Volume", "Vial").
        /// </summary>
        public string BaseType { get; set; }

        /// <summary>
        /// The name of the parameter qualified by its scope in the script.
        /// </summary>
        public string QualifiedName { get; set; }

        /// <summary>
        /// The quantity family of the parameter (e.g. "Volume"); empty for other types.
        /// </summary>
        public string UnitFamily { get; set; }

        /// <summary>
        /// Creates the description from the factory's settings; the name must be set.
        /// </summary>
        public new ScriptParameterDescription<T> Create()
        {
            if (string.IsNullOrEmpty(Name))
            {
                throw new InvalidOperationException("The parameter name has not been specified.");
            }

            return new ScriptParameterDescription<T>(
                Name,
                QualifiedName ?? Name,
                BaseType,
                DisplayName ?? Name,
                AccessLevel,
                Visibility,
                MinValue,
                MaxValue,
                DefaultValue,
                IncrementValue,
                Attributes,
                Unit,
                UnitFamily,
                Enumeration,
                HasBounds,
                HasDefault,
                Sort,
                InternalData);
        }

        /// <summary>
        /// Sets the name and creates the description.
        /// </summary>
        public ScriptParameterDescription<T> Create(string name)
        {
            Name = name;
            return Create();
        }

        protected override IParameterDescription<T> CreateDescription()
        {
            return Create();
        }
    }

    /// <summary>
    /// Connects <see cref="ScriptParameterFactory{T}"/> to <see cref="AbstractParameterFactory{T}"/>,
    /// whose Create returns the general description type.
    /// </summary>
    public abstract class ScriptParameterFactoryBase<T> : AbstractParameterFactory<T>
        where T : IComparable<T>, IEquatable<T>
    {
        public sealed override IParameterDescription<T> Create()
        {
            return CreateDescription();
        }

        protected abstract IParameterDescription<T> CreateDescription();
    }
}
