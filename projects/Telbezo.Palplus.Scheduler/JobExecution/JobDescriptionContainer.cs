/*
 * Exposes a fixed set of sample parameter descriptions through IParameterDescriptionContainer,
 * under the constant description name "Job". The constructor copies the given descriptions into a
 * ParameterDescriptionContainerHelper. Every count, listing and lookup is then delegated to that
 * helper. Only CreateSampleParameter works on its own, turning a description's default value into
 * a parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Scheduler.JobExecution
{
    /// <summary>
    /// The descriptions of the sample parameters of a job (those of its method's script).
    /// </summary>
    public class JobDescriptionContainer : IParameterDescriptionContainer
    {
        private readonly ParameterDescriptionContainerHelper helper;

        public JobDescriptionContainer(IEnumerable<IParameterDescription> sampleParameterDescriptions)
        {
            if (sampleParameterDescriptions == null)
            {
                throw new ArgumentNullException("sampleParameterDescriptions");
            }

            // ToList enumerates the sequence once, so a lazy query passed in runs here and later
            // changes to its source are not seen by the container.
            this.helper = new ParameterDescriptionContainerHelper(sampleParameterDescriptions.ToList());
        }

        public string DescriptionName
        {
            get { return "Job"; }
        }

        public int ParameterCount
        {
            get { return this.helper.ParameterCount; }
        }

        public IEnumerable<IParameterDescription> ParameterDescriptions
        {
            get { return this.helper.ParameterDescriptions; }
        }

        public bool HasParameter(string parameterName)
        {
            return this.helper.HasParameter(parameterName);
        }

        public IParameterDescription GetParameterDescription(string parameterName)
        {
            return this.helper.GetParameterDescription(parameterName);
        }

        public IParameterDescription<T> GetParameterDescription<T>(string parameterName) where T : IComparable<T>, IEquatable<T>
        {
            // The cast assumes the helper returned a description typed for T; if it did not, an
            // InvalidCastException is thrown here.
            return (IParameterDescription<T>)this.helper.GetParameterDescription(parameterName, typeof(T));
        }

        /// <summary>
        /// Creates a sample parameter with the default value of its description.
        /// </summary>
        public IParameter CreateSampleParameter(IParameterDescription parameterDescription)
        {
            if (parameterDescription == null)
            {
                throw new ArgumentNullException("parameterDescription");
            }

            // Any description is accepted, not only those held by this container, and the result
            // is never stored here.
            return parameterDescription.CreateParameterFromObject(parameterDescription.DefaultValue);
        }
    }
}
