namespace Telbezo.Palplus.Base.ParameterFramework
{
    using System;

    /// <summary>
    /// Factory for <see cref="ParameterDescription{T}"/> instances. The properties set on the factory
    /// stay in effect for every description it creates.
    /// </summary>
    /// <typeparam name="T">The type of the parameter values.</typeparam>
    public class ParameterFactory<T> : AbstractParameterFactory<T>
            where T : IComparable<T>, IEquatable<T>
    {
        /// <summary>
        /// Creates a description with the name and display name already set; without a display
        /// name the name is used.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// No name has been specified.
        /// </exception>
        public override IParameterDescription<T> Create()
        {
            if (string.IsNullOrEmpty(Name))
            {
                throw new InvalidOperationException("The parameter name has not been specified.");
            }

            return new ParameterDescription<T>(
                Name,
                Direction,
                DisplayName ?? Name,
                AccessLevel,
                Visibility,
                MinValue,
                MaxValue,
                DefaultValue,
                IncrementValue,
                Attributes,
                Unit,
                Enumeration,
                HasBounds,
                HasDefault,
                Sort,
                InternalData);
        }

        /// <summary>
        /// Creates a description with the specified name; the display name is the one already set,
        /// or else the name.
        /// </summary>
        /// <param name="name">Name.</param>
        public IParameterDescription<T> Create(string name)
        {
            Name = name;
            return Create();
        }

        /// <summary>
        /// Creates a description with the specified name and display name.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <param name="displayName">Display name.</param>
        public IParameterDescription<T> Create(string name, string displayName)
        {
            Name = name;
            DisplayName = displayName;
            return Create();
        }
    }
}
