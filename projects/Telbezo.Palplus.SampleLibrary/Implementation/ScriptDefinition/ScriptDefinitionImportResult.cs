using System.Collections.Generic;
using System.Xml.Linq;

namespace Telbezo.Palplus.SampleLibrary.Implementation.ScriptDefinition
{
    /// <summary>
    ///     What a script definition document was imported into: the builder of its jobs, the texts
    ///     of its resources (for the user interface culture) and the document itself.
    /// </summary>
    public class ScriptDefinitionImportResult
    {
        internal ScriptDefinitionImportResult(IJobBuilder jobBuilder, IDictionary<string, string> resources, XDocument document)
        {
            this.JobBuilder = jobBuilder;
            this.Resources = resources;
            this.Document = document;
        }

        public IJobBuilder JobBuilder { get; private set; }

        /// <summary>
        ///     The resource texts by key; empty when the resources were not included.
        /// </summary>
        public IDictionary<string, string> Resources { get; private set; }

        public XDocument Document { get; private set; }
    }
}
