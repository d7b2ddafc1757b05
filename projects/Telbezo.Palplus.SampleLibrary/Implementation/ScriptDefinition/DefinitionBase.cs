using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.SampleLibrary.Implementation.ScriptDefinition
{
    /// <summary>
    ///     Base of the definitions a <see cref="ISampleBuilder"/> is made of: a named set of script
    ///     parameter descriptions.
    /// </summary>
    internal abstract class DefinitionBase : IParameterDescriptionContainer
    {
        private readonly List<IParameterDescription> parameterDescriptions = new List<IParameterDescription>();
        private readonly ParameterDescriptionContainerHelper descriptionContainer;

        protected DefinitionBase(ISampleBuilder builder)
        {
            this.Builder = builder;
            this.descriptionContainer = new ParameterDescriptionContainerHelper(this.parameterDescriptions);
        }

        /// <summary>
        /// The builder the definition belongs to.
        /// </summary>
        protected ISampleBuilder Builder { get; private set; }

        /// <summary>
        /// The name of the definition.
        /// </summary>
        protected abstract string DefinitionName { get; }

        public string DescriptionName
        {
            get { return this.DefinitionName; }
        }

        public int ParameterCount
        {
            get { return this.descriptionContainer.ParameterCount; }
        }

        /// <summary>
        /// The script parameter descriptions, in the order they were added; setting replaces them.
        /// </summary>
        public IEnumerable<IScriptParameterDescription> ParameterDescriptions
        {
            get { return this.parameterDescriptions.Cast<IScriptParameterDescription>().ToArray(); }
            set { this.descriptionContainer.ParameterDescriptions = value == null ? null : value.Cast<IParameterDescription>(); }
        }

        IEnumerable<IParameterDescription> IParameterDescriptionContainer.ParameterDescriptions
        {
            get { return this.parameterDescriptions.ToArray(); }
        }

        public bool HasParameter(string parameterName)
        {
            return this.descriptionContainer.HasParameter(parameterName);
        }

        public IParameterDescription GetParameterDescription(string parameterName)
        {
            return this.descriptionContainer.GetParameterDescription(parameterName);
        }

        public IParameterDescription<T> GetParameterDescription<T>(string parameterName)
            where T : IComparable<T>, IEquatable<T>
        {
            return this.descriptionContainer.GetParameterDescription(parameterName, typeof(T)) as IParameterDescription<T>;
        }

        /// <summary>
        /// Adds the description; one of the same name is replaced.
        /// </summary>
        protected void AddParameterDescription(IScriptParameterDescription parameterDescription)
        {
            if (parameterDescription == null)
            {
                throw new ArgumentNullException("parameterDescription");
            }

            var index = this.parameterDescriptions.FindIndex(description => description.Name == parameterDescription.Name);
            if (index >= 0)
            {
                this.parameterDescriptions[index] = parameterDescription;
            }
            else
            {
                this.parameterDescriptions.Add(parameterDescription);
            }
        }
    }
}
