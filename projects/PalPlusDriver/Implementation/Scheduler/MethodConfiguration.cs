using System;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    /// <summary>
    /// A stored method: the cycle definition it runs and the parameter values it is run with. The
    /// builder that turns it into samples is the definition's, so configurations of the same
    /// definition share it; a dirty configuration writes its values into the builder before a
    /// sample is created.
    /// </summary>
    internal class MethodConfiguration
    {
        private ParameterCollection parameters = new ParameterCollection();

        internal MethodConfiguration(MethodDefinition definition)
        {
            if (definition == null)
            {
                throw new ArgumentNullException("definition");
            }

            Definition = definition;
            // The builder holds the script's defaults only, so the values of a new configuration
            // must be written into it once before its first sample.
            IsDirty = true;
        }

        /// <summary>
        /// Copies the other configuration; the parameter values are copied, the definition is
        /// shared.
        /// </summary>
        internal MethodConfiguration(MethodConfiguration other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            Definition = other.Definition;
            parameters = new ParameterCollection(other.Parameters);
            IsDirty = true;
        }

        public MethodDefinition Definition { get; private set; }

        /// <summary>
        /// The parameter values; assigning replaces them all and marks the configuration dirty.
        /// </summary>
        public ParameterCollection Parameters
        {
            get { return parameters; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                parameters = value;
                IsDirty = true;
            }
        }

        /// <summary>
        /// The builder that creates the samples of this method.
        /// </summary>
        public ISampleBuilder Builder
        {
            get { return Definition.CreateBuilder(); }
        }

        /// <summary>
        /// True while the values may differ from those in the builder.
        /// </summary>
        public bool IsDirty { get; private set; }

        /// <summary>
        /// Merges the given values over the current ones; parameters not given keep their values.
        /// </summary>
        public void UpdateParameters(ParameterCollection newParameters)
        {
            if (newParameters == null)
            {
                throw new ArgumentNullException("newParameters");
            }

            parameters.SetValues(newParameters);
            IsDirty = true;
        }
    }
}
