/*
 * Creates and initializes the four definition managers that share one machine data service and one
 * capability manager, and offers static helpers that turn description names into module or
 * activity class names. The capability manager is built first because the module, activity and
 * activity-result managers take it in their constructors. All four are constructed before any is
 * initialized. Visibility filtering is on by default and is passed only to the module and activity
 * managers.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
	internal class DefinitionsManager
	{
		private readonly IMachineDataService machineDataService;
		private readonly bool applyVisabilityFilter;

		internal DefinitionsManager(IMachineDataService machineDataService)
			: this(machineDataService, true)
		{

		}

		internal DefinitionsManager(IMachineDataService machineDataService, bool applyVisabilityFilter)
		{
			this.machineDataService = machineDataService;
			this.applyVisabilityFilter = applyVisabilityFilter;
		}

		internal DefinitionCapabilityManager Capabilities
		{
			get;
			private set;
		}

		internal DefinitionModuleManager Modules
		{
			get;
			private set;
		}

		internal DefinitionActivityManager Activities
		{
			get;
			private set;
		}

		internal DefinitionActivityResultsManager ActivityResults
		{
			get;
			private set;
		}

        /// <summary>
        /// Must run before the manager properties or IsInitialized are read; until then all four
        /// properties are null.
        /// </summary>
        internal void InitializeDefinitions()
		{
			this.Capabilities = new DefinitionCapabilityManager(this.machineDataService);
			this.Modules = new DefinitionModuleManager(this.machineDataService, this.Capabilities, this.applyVisabilityFilter);
            this.Activities = new DefinitionActivityManager(this.machineDataService, this.Capabilities, this.applyVisabilityFilter);
			this.ActivityResults = new DefinitionActivityResultsManager(this.machineDataService, this.Capabilities);

			// Capabilities are initialized before the managers that were given the same capability
			// manager.
			this.Capabilities.InitializeDefinitions();
			this.Modules.InitializeDefinitions();
            this.Activities.InitializeDefinitions();
			this.ActivityResults.InitializeDefinitions();
		}

		public bool IsInitialized
		{
			get
			{
                // Read only after InitializeDefinitions; before it Capabilities is null and this
                // getter throws NullReferenceException.
                return this.Capabilities.IsInitialized
                    && this.Modules.IsInitialized
                    && this.Activities.IsInitialized
                    && this.ActivityResults.IsInitialized;
            }
        }
        
        internal static string ToModuleTypeName(string descriptionName)
        {
            // Strips a trailing "Description" (11 characters) with a case-sensitive match:
            // "PumpDescription" becomes "Pump", while "Pump" or "pumpdescription" stay unchanged.
            if (!descriptionName.EndsWith("Description"))
            {
                return descriptionName;
            }
            return descriptionName.Remove(descriptionName.Length - 11);
        }

        internal static string ToModuleClassName(IMachineObjectData objectDescription, bool fullName)
        {
            return ToModuleClassName(objectDescription.DescriptionName, fullName);
        }

        /// <summary>
        /// "GC" is the one type name that maps to a different class name. With fullName,
        /// "GCDescription" becomes "Telbezo.Palplus.Integration.Driver.Modules.GasChromatograph".
        /// </summary>
        internal static string ToModuleClassName(string name, bool fullName)
        {
            string moduleType = ToModuleTypeName(name);
            
            if (moduleType.Equals("GC"))
            {
                moduleType = "GasChromatograph";
            }

            if (fullName)
            {
                // With fullName, "PumpDescription" becomes
                // "Telbezo.Palplus.Integration.Driver.Modules.Pump"; without it, just "Pump".
                return string.Format("{0}.{1}", DriverObjectsCreationNamespaces.ModuleNamespace, moduleType);
            }
            else
            {
                return moduleType;
            }
        }

        /// <summary>
        /// Same suffix stripping as module names but with no remapping; "MoveDescription" with
        /// fullName gives "Telbezo.Palplus.Integration.Driver.Activities.Move".
        /// </summary>
        internal static string ToActivityClassName(string name, bool fullName)
        {
            string activityType = ToModuleTypeName(name);

            if (fullName)
            {
                return string.Format("{0}.{1}", DriverObjectsCreationNamespaces.ActivityNamespace, activityType);
            }
            else
            {
                return activityType;
            }
        }
    }
}
