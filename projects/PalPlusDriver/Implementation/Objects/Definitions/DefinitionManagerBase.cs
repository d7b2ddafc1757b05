using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    /// <summary>
    /// Keyed store of definitions by type name; definitions stays null until InitializeDefinitions
    /// runs.
    /// </summary>
    internal abstract class DefinitionManagerBase<TDefinition> : IEnumerable<TDefinition>
        where TDefinition : IParameterDefinitionContainer
    {
        protected readonly IMachineDataService machineDataService;

        protected Dictionary<string, TDefinition> definitions;

        internal DefinitionManagerBase(IMachineDataService machineDataService)
        {
            this.machineDataService = machineDataService;
        }

        /// <summary>
        /// initializes the definitions
        /// </summary>
        protected internal virtual void InitializeDefinitions()
        {
            // Each call starts from an empty dictionary, so re-initializing drops every earlier
            // definition.
            this.definitions = new Dictionary<string, TDefinition>();
        }

        /// <summary>
        /// Gets a value indicating whether [definitions initialized]
        /// </summary>
        /// <value>
        ///   <c>true</c> if [definitions initialized]; otherwise, <c>false</c>.
        /// </value>
        public bool IsInitialized
        {
            get { return this.definitions != null; }
        }

        /// <summary>
        /// Gets the definitions.
        /// </summary>
        /// <value>
        /// The definitions.
        /// </value>
        internal IEnumerable<TDefinition> Definitions
        {
            // Throws if accessed before InitializeDefinitions.
            get { return this.definitions.Values; }
        }

        /// <summary>
        /// Can be overridden by derived classes to provide a filtered subset of definitions
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerator<TDefinition> GetEnumerator()
        {
            return this.definitions.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        protected internal IParameterDefinitionContainer GetDefinition(DriverObject driverObject)
        {
            return this.GetDefinition(driverObject.TypeName);
        }

        /// <summary>
        /// Returns default (null for reference types) for an unknown name.
        /// </summary>
        protected internal TDefinition GetDefinition(string typeName)
        {
            TDefinition result = default(TDefinition);
            this.definitions.TryGetValue(typeName, out result);
            return result;
        }


    }
}
