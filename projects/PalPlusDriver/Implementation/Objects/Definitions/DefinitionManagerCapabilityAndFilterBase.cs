/*
 * Builds a definition for each description container a subclass supplies. Capability parameters
 * from DefinitionCapabilityManager are merged with the container's own parameters. When the filter
 * flag is set, a second, filtered definition holds only what the driver may see. Subclasses supply
 * the containers, visibility, namespace, parameters and capability names. The capability manager
 * has to be initialized first, because SetCapabilityParameters looks up its definitions. Without
 * the filter, client lookups and enumeration use the full dictionary.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    internal abstract class DefinitionManagerCapabilityAndFilterBase<TDefinition> : DefinitionManagerBase<TDefinition>
        where TDefinition : DriverParameterDefinitionContainer, new()

    {
        private readonly DefinitionCapabilityManager capabilityManager;
        /// <summary>
        /// Holds the filtered definitions; null until InitializeDefinitions runs, and left empty
        /// when the filter is off.
        /// </summary>
        private Dictionary<string, TDefinition> _filteredDefinitions;

        /// <summary>
        /// The initializer is always overwritten by the constructor argument.
        /// </summary>
        private readonly bool hasVisabilityFilter = true;

        internal DefinitionManagerCapabilityAndFilterBase(IMachineDataService machineDataService, DefinitionCapabilityManager capabilityManager, bool applyVisabilityFilter)
            : base(machineDataService)
        {
            this.capabilityManager = capabilityManager;
            this.hasVisabilityFilter = applyVisabilityFilter;
        }

        protected abstract IEnumerable<IParameterDescriptionContainer> ProvideDescriptionContainers();

        protected abstract VisibilityLevels GetContainerVisability(IParameterDescriptionContainer container);
        protected abstract string GetContainerNamespace(IParameterDescriptionContainer container);
        protected abstract IEnumerable<IParameterDescription> ProvideParameters(IParameterDescriptionContainer container);

        protected abstract VisibilityLevels GetParameterVisability(IParameterDescription parameter);
        protected abstract IEnumerable<string> ProvideCapabilities(IParameterDescriptionContainer container);

        public override IEnumerator<TDefinition> GetEnumerator()
        {
            return hasVisabilityFilter ? this._filteredDefinitions.Values.GetEnumerator() : base.GetEnumerator();
        }

        internal IEnumerable<TDefinition> ClientDefinitions
        {
            get
            {
                // Filtered view when the filter is on, otherwise every definition.
                return hasVisabilityFilter ? this._filteredDefinitions.Values : this.Definitions;
            }
        }

        public TDefinition GetClientDefinition(DriverObject driverObject)
        {
            return GetClientDefinition(driverObject.TypeName);
        }

        /// <summary>
        /// Returns default (null for these reference types) when the name is absent from the chosen
        /// dictionary.
        /// </summary>
        public TDefinition GetClientDefinition(string typeName)
        {
            if (!hasVisabilityFilter)
                return this.GetDefinition(typeName);
            TDefinition result = default(TDefinition);
            this._filteredDefinitions.TryGetValue(typeName, out result);
            return result;

        }

        /// <summary>
        /// Returns a new instance on each call, so the full and filtered definitions of one
        /// container are separate objects.
        /// </summary>
        protected virtual TDefinition CreateDefinition(IParameterDescriptionContainer descriptionContainer)
        {
            var definition = new TDefinition();
            definition.Name = descriptionContainer.DescriptionName;
            definition.Visability = this.GetContainerVisability(descriptionContainer);
            definition.Namespace = this.GetContainerNamespace(descriptionContainer);
            return definition;
        }

        /// <summary>
        /// initializes the definitions
        /// </summary>
        protected internal sealed override void InitializeDefinitions()
        {
            base.InitializeDefinitions();
            this._filteredDefinitions = new Dictionary<string, TDefinition>();

            foreach (var descriptionContainer in this.ProvideDescriptionContainers())
            {
                var definition = CreateDefinition(descriptionContainer);
                // Containers with visibility None go into neither dictionary.
                if (definition.Visability == VisibilityLevels.None)
                    continue;
                var capabilities = this.ProvideCapabilities(descriptionContainer);
                // Capability parameters go in first, so the container's own parameters can replace
                // them below, except driver-calculated ones.
                capabilityManager.SetCapabilityParameters(definition, capabilities);
                this.definitions[definition.Name] = definition;

                // grant access if the capability grants access
                TDefinition filterDefinition = null;
                if (this.hasVisabilityFilter)
                {
                    bool hasAccess = definition.Visability.HasComponent(VisibilityComponents.Driver);
                    // Any inherited capability grants access. The inherited list holds only
                    // definitions the capability manager kept, meaning driver-visible or listed by
                    // name.
                    if(!hasAccess && definition.InheritedCapabilities.Any())
                    {
                        hasAccess = true;
                        loggerIssues.Debug("Granted Access to <{0}>{1} because it implements accessible {2} capability", definition.Visability, definition.Name, definition.InheritedCapabilities.FirstOrDefault());
                    }

                    if (hasAccess)
                    {
                        filterDefinition = this.CreateDefinition(descriptionContainer);
                        // filter def visability initialized with definition visability.
                        filterDefinition.Visability = definition.Visability;
                        this._filteredDefinitions[filterDefinition.Name] = filterDefinition;
                    }
                }



                IEnumerable<IParameterDescription> parameters = this.ProvideParameters(descriptionContainer);
                foreach (var parameter in parameters)
                {
                    var paraDef = new DriverParameterDefinition(parameter, this.GetParameterVisability(parameter));
                    definition.MapParameterDefinition(paraDef, MapParameterBehavior.OverrideIfNotDriverCalculated);
                    if (this.hasVisabilityFilter && filterDefinition != null)
                    {
                        // Takes the numerically lower of the container and parameter levels. The
                        // parameter is added only if that level still has the Driver component.
                        if (((VisibilityLevels)Math.Min((int)filterDefinition.Visability, (int)paraDef.Visability)).HasComponent(VisibilityComponents.Driver))
                        {
                            filterDefinition.MapParameterDefinition(paraDef, MapParameterBehavior.SetOnce);
                        }
                        // SignalOn on the two signal descriptions is added even if it fails the
                        // visibility check; DoNothingIfExisting avoids a second entry.
                        if (parameter.Name == "SignalOn" )
                        {
                            if (descriptionContainer.DescriptionName == "OutputSignalDescription" || descriptionContainer.DescriptionName == "InputSignalDescription")
                            {

                                loggerIssues.Debug("Granted BackwardsCompanility Parameter Access <{0}>{1}.{2}", definition.Visability, definition.Name, parameter.Name);
                                filterDefinition.MapParameterDefinition(paraDef, MapParameterBehavior.DoNothingIfExisting);
                            }
                        }
                    }
                }

                if (this.hasVisabilityFilter && filterDefinition != null)
                {
                    // Applied after the own parameters, so driver-calculated capability parameters
                    // replace same-named own ones in the filtered definition as well.
                    this.capabilityManager.SetCapabilityParameters(filterDefinition, capabilities);
                    foreach (var capability in definition.inheritedCapabilities)
                    {
                        foreach (DriverParameterDefinition serverDef in capability)
                        { // add all Parameters of the capability that have not been overriden by the existing(!) PalPlus-Parameters

                            // The indexer yields null for a name not yet mapped; only those names
                            // are filled in from the capability.
                            if (filterDefinition[serverDef.Name] == null)
                            {
                                logger.Trace("Granted Capability Parameter Access <{0}>{1}.{2}", definition.Visability, definition.Name, serverDef.Name);
                                filterDefinition.MapParameterDefinition(serverDef, MapParameterBehavior.SetOnce);
                            }
                        }
                    }
                }
            }
        }

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private static readonly Logger loggerIssues = LogManager.GetLogger("DefinitionManager.Configuration.Discrepancies");
    }

}
