/*
 * Builds driver capability definitions from the machine data service's capability descriptions,
 * and copies capability parameters onto other managers' containers. InitializeDefinitions first
 * indexes which machine object descriptions list each capability. It then resets the base
 * dictionary and keeps capabilities that are visible to the driver or named in a fixed list. For
 * each kept capability it maps the driver-calculated parameters before the capability's own ones.
 * A unitless double parameter can take a unit-bearing description from an implementing module, and
 * a second pass links each definition to its inherited capability definitions.
 * SetCapabilityParameters reads the filled dictionary, so InitializeDefinitions has to run before
 * it.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System;
using System.Collections.Generic;
using System.Linq;


using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    internal class DefinitionCapabilityManager : DefinitionManagerBase<DriverCapabilityDefinition>
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Logger named for configuration discrepancies: unit ambiguities, omitted capabilities and
        /// skipped or corrected mappings go here.
        /// </summary>
        private static readonly Logger loggerIssues = LogManager.GetLogger("DefinitionManager.Configuration.Discrepancies");

        /// <summary>
        /// Capability name to every machine object description whose Capabilities list contains it;
        /// filled by InitWrokaroundCapabilityQuantityParametersCorrection and read by
        /// GetDescriptionOfImplementedParameter.
        /// </summary>
        private readonly Dictionary<string, List<IMachineObjectDescriptionData>> capabilityUsedModules = new Dictionary<string, List<IMachineObjectDescriptionData>>();

        internal DefinitionCapabilityManager(IMachineDataService 
            machineDataService) : base(machineDataService)
        {
        }

        /// <summary>
        /// Inverts the module-to-capabilities lists into capabilityUsedModules; for example, a
        /// module listing ITool and ITray is added under both keys.
        /// </summary>
        private void InitWrokaroundCapabilityQuantityParametersCorrection()
        {
            // gebe mir für jede Capability die definierenden Definitionen
            foreach (var moduleDescription in machineDataService.GetMachineObjectDescriptions())
            {
                foreach (var capabilityName in moduleDescription.Capabilities)
                {
                    List<IMachineObjectDescriptionData> modules;
                    // The first time a capability is seen, its list is created and stored, so
                    // every later module adds to the same list.
                    if (!capabilityUsedModules.TryGetValue(capabilityName, out modules))
                    {
                        modules = new List<IMachineObjectDescriptionData>();
                        capabilityUsedModules[capabilityName] = modules; 
                    }
                    modules.Add(moduleDescription);
                }
            }

        }

        /// <summary>
        /// Chooses one description of parameterName from the modules that implement the capability,
        /// preferring one with a unit. Returns null when the capability is unknown or has no
        /// modules. If no module gives a unit, it returns the first module's description, which may
        /// itself be unitless, so callers still test HasUnit.
        /// </summary>
        private IParameterDescription GetDescriptionOfImplementedParameter(string capability, string parameterName)
        {
            List<IMachineObjectDescriptionData> modules;
            if (!capabilityUsedModules.TryGetValue(capability, out modules))
            {
                return null;
            }
            if (!modules.Any())
            {
                return null;
            }
            // Groups the unit-bearing descriptions by SI unit, so units that reduce to the same SI
            // unit form one group rather than a conflict.
            var unitDictioanry = new Dictionary<Unit, List<IParameterDescription>>();
            foreach (var module in modules)
            {
                var parameterDescription = module.GetParameterDescription(parameterName);
                if (parameterDescription.HasUnit)
                {
                    List<IParameterDescription> paraManList;
                    Unit unit = parameterDescription.Unit.SIUnit;
                    if (!unitDictioanry.TryGetValue(unit, out paraManList))
                    {
                        paraManList = new List<IParameterDescription>();
                        unitDictioanry[unit] = paraManList;
                    }
                    paraManList.Add(parameterDescription);
                }
            }
            // More than one SI unit group means the implementing modules disagree; the error is
            // logged to both loggers, but a description is still returned.
            if (unitDictioanry.Count > 1)
            {
                logger.Error("There are ambiguous Units [{2}] declared for {0}.{1} in the Implementing Modules!", capability, parameterName, string.Join(",", unitDictioanry.Keys.Select(u => u.UnitSymbol).ToArray()));
                loggerIssues.Error("There are ambiguous Units [{2}] declared for {0}.{1} in the Implementing Modules!", capability, parameterName, string.Join(",", unitDictioanry.Keys.Select(u => u.UnitSymbol).ToArray()));
            }
            if (unitDictioanry.Count > 0)
            {
                // Takes the first description of the first group in the dictionary's enumeration.
                return unitDictioanry.Values.First().First();
            }
            // No module declared a unit for this parameter.
            return modules.First().GetParameterDescription(parameterName);
        }


        /// <summary>
        /// initializes the definitions
        /// </summary>
        protected internal override void InitializeDefinitions()
        {
            // The index has to exist before MapParameters runs, because MapParameters reads it
            // through GetDescriptionOfImplementedParameter.
            InitWrokaroundCapabilityQuantityParametersCorrection();
            // The base call replaces the definitions dictionary with a new empty one.
            base.InitializeDefinitions();
            // Capabilities with these names are kept even without Driver visibility.
            var blacklist = new[] { "IVolatileObjectFactory", "IVolatileVialFactory" };

            foreach (ICapabilityDescriptionData item in machineDataService.GetCapabilityDescriptions())
            {
                // The cast throws InvalidCastException for any other implementation of
                // ICapabilityDescriptionData.
                CapabilityDescriptionData capDesc = (CapabilityDescriptionData)item;
                var visibilty = capDesc.Visibility;

                if (capDesc.Visibility.HasComponent(VisibilityComponents.Driver)
                    || blacklist.Contains(capDesc.Name))
                {
                    DriverCapabilityDefinition cap = new DriverCapabilityDefinition(capDesc.Name, visibilty);
                    // Driver-calculated parameters are mapped first. MapParameters then skips a
                    // same-named PalPlus parameter, so the custom definition wins.
                    MapParameters(cap, GetDriverCustomParamaterMappingForCapability(capDesc), DriverParameterValueHandling.DriverCalculatedValue);
                    MapParameters(cap, capDesc.ParameterDescriptions, DriverParameterValueHandling.PalPlusValue);
                    // A later description with the same name replaces the earlier definition.
                    definitions[cap.Name] = cap;
                }
                else
                {
                    loggerIssues.Debug("Omitted Capability " + capDesc + " because it is not VisibilityComponents.Driver");
                }

            }

            // Runs after every kept capability is stored, so inheritance lookups do not depend on
            // the order of the descriptions.
            foreach (var capdef in definitions.Values)
            {
                var inheritedCaps = new List<DriverCapabilityDefinition>();
                var capabilityDescription = machineDataService.GetCapabilityDescription(capdef.Name);
                foreach (var capName in capabilityDescription.InheritedCapabilities)
                {
                    // IMachineObject is left out of the linked definitions.
                    if (capName == "IMachineObject") continue;
                    var capDesc = GetDefinition(capName);
                    if (capDesc != null)
                    {
                        inheritedCaps.Add(capDesc);
                    }
                    else
                    {
                        loggerIssues.Debug("The inherited capability {0} is not existing for {1}", capName, capdef.Name);
                    }
                }
                capdef.inheritedCapabilities = inheritedCaps;
                // Keeps the full PalPlus list, including IMachineObject and names that had no
                // definition.
                capdef.PalPlusInheritedCapabilities = capabilityDescription.InheritedCapabilities.ToList();
            }
        }

        /// <summary>
        /// Adds each description to the container once, with SetOnce. A repeated driver-calculated
        /// name throws, while a repeated PalPlus name is logged and skipped.
        /// </summary>
        private void MapParameters(DriverParameterDefinitionContainer capabilityContainer, IEnumerable<IParameterDescription> parameters, DriverParameterValueHandling valueHandling)
        {
            foreach (var parameterDescription in parameters)
            {
                if (capabilityContainer.HasParameter(parameterDescription.Name))
                {
                    if (valueHandling == DriverParameterValueHandling.DriverCalculatedValue)
                    {
                        throw new Exception("Capability (DriverCalculated) Parameter ["+ parameterDescription.Name+"] is already mapped");

                    }
                    loggerIssues.Debug("Capability Parameter ["+capabilityContainer.Name+"."+parameterDescription.Name+"] is already mapped");
                    continue;
                }
                var definition = new DriverParameterDefinition(parameterDescription, valueHandling, parameterDescription.Visibility);
                // A double without a unit is replaced by the description an implementing module
                // declares, when that description has a unit.
                if (parameterDescription.ValueType == typeof (double) && !parameterDescription.HasUnit)
                {
                    // Scan the donfigured units make an override if there are many units, take one
                    var mappedDescription = GetDescriptionOfImplementedParameter(capabilityContainer.Name, parameterDescription.Name);
                    if (mappedDescription != null && mappedDescription.HasUnit)
                    {
                        // The whole mapped description is used, including its visibility, in place
                        // of the capability's own description.
                        definition = new DriverParameterDefinition(mappedDescription, valueHandling, mappedDescription.Visibility);
                        loggerIssues.Debug("Correcting Capability [{0}.{1}] using the Unit={2}", capabilityContainer.Name, parameterDescription.Name, definition.UnitSymbol);
                    }
                }
                capabilityContainer.MapParameterDefinition(definition, MapParameterBehavior.SetOnce);

            }
        }
        /// <summary>
        /// Replaces the container's inherited capability list and copies in the parameters of each
        /// named capability. Driver-calculated parameters override an existing same-named entry, so
        /// the last capability wins. Other parameters are added only if the name is missing, so the
        /// first capability wins. Unknown names are skipped but stay in
        /// PalPlusInheritedCapabilities.
        /// </summary>
        internal void SetCapabilityParameters(DriverParameterDefinitionContainer definitionContainer,
                   IEnumerable<string> capabilityNames)
        {
            definitionContainer.inheritedCapabilities = new List<DriverCapabilityDefinition>();
            definitionContainer.PalPlusInheritedCapabilities = capabilityNames.ToList();
            foreach (var capabilityName in capabilityNames)
            {
                var capabilityDefinition = GetDefinition(capabilityName);

                if (capabilityDefinition != null)
                {
                    definitionContainer.inheritedCapabilities.Add(capabilityDefinition);

                    foreach (DriverParameterDefinition paraDef in capabilityDefinition)
                    {
                        if (paraDef.ValueHandling == DriverParameterValueHandling.DriverCalculatedValue)
                        {
                            definitionContainer.MapParameterDefinition(paraDef, MapParameterBehavior.Override);
                        }
                        else
                        {
                            definitionContainer.MapParameterDefinition(paraDef, MapParameterBehavior.DoNothingIfExisting);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Lazily yields the driver-calculated parameters for a capability. The else-if chain means
        /// only the first matching branch applies, in the order ITool, IInjector, IWashStation,
        /// ITray, IParkSlot. A capability matching none of these yields nothing.
        /// </summary>
        private static IEnumerable<IParameterDescription> GetDriverCustomParamaterMappingForCapability(CapabilityDescriptionData capabilityDescription)
        {
            if (capabilityDescription.Implements("ITool"))
            {
                yield return new ParameterFactory<double>() { Unit = UnitPool.GetUnit("uL", 10) }.Create("Volume");
                yield return new ParameterFactory<double>() { Unit = UnitPool.GetUnit("mm", 4) }.Create("Length");
                yield return new ParameterFactory<string>().Create("Type");
                yield return new ParameterFactory<string>().Create("Location");

                // Checked only inside the ITool branch, so IToolGas adds its reference only when
                // ITool is also implemented.
                if (capabilityDescription.Implements("IToolGas"))
                {
                    yield return new ParameterFactory<MachineObjectReference>().Create("SyringeHeaterReference");
                }
            }
            else if (capabilityDescription.Implements("IInjector"))
            {
                yield return new ParameterFactory<string>().Create("Type");
            }
            else if (capabilityDescription.Implements("IWashStation"))
            {
                yield return new ParameterFactory<string>().Create("Type");
            }
            else if (capabilityDescription.Implements("ITray"))
            {
                yield return new ParameterFactory<string>().Create("Description");
                yield return new ParameterFactory<string>().Create("TrayType");
                yield return new ParameterFactory<string>().Create("TrayVialTypeName");
                yield return new ParameterFactory<string>().Create("TrayContainerName");
                yield return new ParameterFactory<MachineObjectReference>().Create("TrayContainerReference");
                yield return new ParameterFactory<MachineObjectReference>().Create("TrayVialTypeReference");
                yield return new ParameterFactory<int>().Create("Count");
                yield return new ParameterFactory<int>().Create("SlotIndex");
                yield return new ParameterFactory<string>().Create("SlotName");
            }
            else if (capabilityDescription.Implements("IParkSlot"))
            {
                yield return new ParameterFactory<string>().Create("ParkStationName");
                yield return new ParameterFactory<MachineObjectReference>().Create("Tool");
            }

        }
    }
}
