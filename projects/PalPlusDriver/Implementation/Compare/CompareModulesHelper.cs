/*
 * Compares two configurations read from streams and returns one flat list of Added, Removed and
 * Changed differences. CompareConfigurations runs three passes into the same list: plain modules,
 * tools and templates. GetModules and GetTemplates load configuration 1 into driver slot 1 and
 * configuration 2 into slot 2 through GetDriver. CompareModules pairs modules by name, and
 * GetChangedParameters compares their parameters and recurses into children through both drivers,
 * so both slots must be loaded before it runs. The refresh flags decide when a slot is rebuilt,
 * and the Dispose overloads release the drivers and set those flags again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Implementation.Configuration;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Integration.Driver.DataExchange;
using Module = Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.Module;
using System.IO;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;


namespace Telbezo.Palplus.Integration.Driver.Implementation.Compare
{
    internal class CompareModulesHelper : IDisposable
    {
        #region Private Fields
        /// <summary>
        /// Driver per slot: slot 1 holds the first configuration and slot 2 the second. GetDriver
        /// fills them, and the recursive child comparison reads them directly.
        /// </summary>
        private IPalPlusDriver _driver1;
        private IPalPlusDriver _driver2;

        /// <summary>
        /// Per-slot cache of the unfiltered module query, filled by GetAllModules and reused while
        /// it is non-null.
        /// </summary>
        private IEnumerable<IModule> _allModules1;
        private IEnumerable<IModule> _allModules2;

        /// <summary>
        /// True means the next GetDriver call for that slot builds a new driver from the stream.
        /// GetDriver clears it after loading, and Dispose sets it again.
        /// </summary>
        private bool _isRefresh1 = true;
        private bool _isRefresh2 = true;

        #endregion
        #region Public Constructors
        internal CompareModulesHelper()
        {
            _isRefresh1 = true;
            _isRefresh2 = true;
        }

        /// <summary>
        /// The refresh flag set by the chained constructor stays true, so the first GetDriver call
        /// for slot 1 still builds a driver from the stream instead of returning this one.
        /// </summary>
        internal CompareModulesHelper(IPalPlusDriver driver1) : this()
        {
            _driver1 = driver1;
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Gets a list of all the differences after comapring the lists of modules.
        /// </summary>
        /// <param name="modules1">The list of modules from the first configuration file.</param>
        /// <param name="modules2">The list of modules from the second configuration file.</param>
        /// <param name="diffList">The list that contains all differences.</param>
        /// <param name="type">The type of module.</param>
        /// <returns>A list of all the differences after comparing both lists.</returns>
        /// <remarks>This method compares two given lists of modules, and adds all those values to the differences list.</remarks>
        internal List<IDiffObject> CompareModules(IEnumerable<IModule> modules1, IEnumerable<IModule> modules2, List<IDiffObject> diffList, ModuleType type)
        {
            // This pass over the second list reports a module with no counterpart in the first
            // list as Added, and compares a matched module parameter by parameter. Example: first
            // {A, B} and second {B, C} give B compared and C Added; the loop below then reports A
            // Removed.
            foreach (var module2 in modules2)
            {
                // Matching takes the first module with the same name, so when names are duplicated
                // only that first one is ever paired.
                IModule matchingModule = modules1.FirstOrDefault(x => x.Name.Equals(module2.Name));
                // A template also needs the same definition name to match, so equally named
                // templates of different definitions stay apart.
                if (IsTemplate(module2))
                    matchingModule = modules1.FirstOrDefault(x => x.Name.Equals(module2.Name) && x.Definition.Name.Equals(module2.Definition.Name));
            
                if (matchingModule != null)
                {
                    GetChangedParameters(matchingModule, module2, diffList, type);
                }
                else
                {
                    // Modules without a parent get an empty parent name.
                    var parentObject = module2.ParentObject;
                    diffList.Add(new DiffObjectRemovedAdded(DiffReason.Added, module2.Name, module2.Definition.Name,
                        parentObject == null ? string.Empty : parentObject.Name)
                    );
                }
            }
            // This pass over the first list only reports Removed, because matched pairs were
            // already compared in the loop above and would otherwise be listed twice.
            foreach (var module1 in modules1)
            {
                IModule matchingModule = modules2.FirstOrDefault(x => x.Name.Equals(module1.Name));
                if (IsTemplate(module1))
                    matchingModule = modules2.FirstOrDefault(x => x.Name.Equals(module1.Name) && x.Definition.Name.Equals(module1.Definition.Name));

                if (matchingModule == null)
                {
                    var parentObject = module1.ParentObject;
                    diffList.Add(new DiffObjectRemovedAdded(DiffReason.Removed, module1.Name, module1.Definition.Name,
                        parentObject == null ? string.Empty : parentObject.Name)
                    );
                }
            }
            return diffList;
        }

        /// <summary>
        /// Compares every parameter of module1 that passes IsToCheckParameter against the same name
        /// on module2, adds one Changed entry per difference, then handles children. module1 must
        /// be the concrete Module type or the cast throws, and parameters present only on module2
        /// are never visited.
        /// </summary>
        private List<IDiffObject> GetChangedParameters(IModule module1, IModule module2, List<IDiffObject> diffList, ModuleType type)
        {
            IMachineObjectDescriptionData machineObject1Description = ((Module)module1).DataObject.MachineObjectDescription;
            foreach (var parameter in module1.Parameters.ParameterNames)
            {
                if (!IsToCheckParameter(machineObject1Description, parameter, type))
                    continue;
                object value1 = module1.Parameters.GetObject(parameter);
                object value2 = module2.Parameters.GetObject(parameter);
                if (value1 == null && value2 == null)
                    continue;
                // Values are compared as strings, and a module reference is compared by its Name,
                // so two references to equally named modules count as equal.
                string value1AsStringToCompare = value1?.ToString();
                string value2AsStringToCompare = value2?.ToString();
                if (value1 is IModuleReference)
                {
                    value1AsStringToCompare = ((IModuleReference)value1)?.Name;
                }
                if (value2 is IModuleReference)
                {
                    value2AsStringToCompare = ((IModuleReference)value2)?.Name;
                }

                // A change is either two different non-null strings or exactly one null side; two
                // nulls were skipped above.
                if ((value1AsStringToCompare != null && value2AsStringToCompare != null && !value1AsStringToCompare.Equals(value2AsStringToCompare)) ||
                    (value1AsStringToCompare == null && value2AsStringToCompare != null) || (value1AsStringToCompare != null && value2AsStringToCompare == null))         
                {
                    var description = machineObject1Description.ParameterDescriptions.FirstOrDefault(x => x.Name.Equals(parameter));
                    // For enumerations, both raw values must parse as integers to be shown by
                    // option name; if either fails, the raw strings are stored. Example: "2" and
                    // "4" become the option names for 2 and 4, while "2" and "x" stay as given.
                    if (description?.IsEnumeration == true)
                    {
                        //We do this because it appears the enumeration value will appear formatted as xxXxx, but 
                        //it is really an integer
                        if (int.TryParse(value1AsStringToCompare, out int result1))
                        {
                            if (int.TryParse(value2AsStringToCompare, out int result2))
                            {
                                var value1Name = description.EnumValues.GetEnumOptionName(result1);
                                var value2Name = description.EnumValues.GetEnumOptionName(result2);
                                // The diff is tied to module1, and ValueChanged receives the
                                // second configuration's value before the first's, as in the other
                                // branches.
                                diffList.Add(new DiffObjectChanged(DiffReason.Changed, module1, new ValueChanged(parameter, value2Name, value1Name)));
                            }
                            else
                            {
                                diffList.Add(new DiffObjectChanged(DiffReason.Changed, module1, new ValueChanged(parameter, value2AsStringToCompare, value1AsStringToCompare)));
                            }
                        }
                        else
                        {
                            diffList.Add(new DiffObjectChanged(DiffReason.Changed, module1, new ValueChanged(parameter, value2AsStringToCompare, value1AsStringToCompare)));
                        }
                    }
                    else
                    {
                        diffList.Add(new DiffObjectChanged(DiffReason.Changed, module1,
                        new ValueChanged(parameter, value2AsStringToCompare, value1AsStringToCompare)));

                    }

                }
            }
            // Children are compared pairwise only when both sides have some. They are resolved
            // through each slot's own driver, so both drivers must already be loaded, and the
            // recursion keeps the same pass type.
            if (module1.Children != null && module1.Children.Any() && module2.Children != null && module2.Children.Any())
            {
                // Children of tool controls and park slots are skipped entirely here, and the
                // one-sided reporting below is not reached for them either.
                if (!IgnoreChildren(module1))
                {
                    var configurationService1 = _driver1.Services.GetConfigurationService();
                    var configurationService2 = _driver2.Services.GetConfigurationService();
                    var children1 = configurationService1.GetChildModules(module1);
                    var children2 = configurationService2.GetChildModules(module2);
                    CompareModules(children1, children2, diffList, type);
                }
            }
            else
            {
                // Reached when at least one side has no children; nothing is reported when neither
                // side has any.
                if (module1.Children == null && module2.Children == null)
                    return diffList;
                if (module1.Children != null && module2.Children != null && module1.Children.Any() && module2.Children.Any())
                    return diffList;
                //Added modules when module 1 does not have childrens
                if (module1.Children == null || !module1.Children.Any())
                {
                    if (module2.Children != null && module2.Children.Any())
                    {
                        AddOneSidedChildren(module2.Children, _driver2, DiffReason.Added, diffList, type);
                    }
                }

                //Removed modules when module 2 does not have childrens
                if (module2.Children == null || !module2.Children.Any())
                {
                    if (module1.Children != null && module1.Children.Any())
                    {
                        AddOneSidedChildren(module1.Children, _driver1, DiffReason.Removed, diffList, type);
                    }
                }
            }
            return diffList;
        }

        /// <summary>
        /// Lists every child on the one side that has children as Added or Removed (per reason),
        /// resolving each child through the given driver's configuration service.
        /// </summary>
        private static void AddOneSidedChildren(IEnumerable<IModuleReference> children, IPalPlusDriver driver,
            DiffReason reason, List<IDiffObject> diffList, ModuleType type)
        {
            // The service is fetched once and used for every child reference.
            var configurationService = driver.Services.GetConfigurationService();
            foreach (var child in children)
            {
                var childModule = configurationService.GetModule(child);
                if (childModule == null)
                {
                    // WorkAround: a missing module is reported from the reference.
                    diffList.Add(new DiffObjectRemovedAdded(reason, child.Name, child.ModuleTypeName));
                    continue;
                }
                // In a module pass, tools are skipped because the tool pass reports them.
                if (type.Equals(ModuleType.Module) && childModule.Definition.HasCapability("ITool"))
                {
                    continue;
                }
                var parentObject = childModule.ParentObject;
                diffList.Add(new DiffObjectRemovedAdded(reason, childModule.Name, childModule.Definition.Name,
                    parentObject == null ? string.Empty : parentObject.Name));
            }
        }

        /// <summary>
        /// Returns the modules of one kind for slot i. The type check compares only the simple type
        /// name, so any type named ITool takes the tool branch, which queries tool modules without
        /// filtering. Every other type is queried as T and passed through FilterModules.
        /// GetAllModules runs first and loads the slot's driver if needed.
        /// </summary>
        internal IEnumerable<IModule> GetModules<T>(Stream configuration, int i, DataExchangePackageType dataExchangePackage)
            where T : IModule
        {
            IEnumerable<IModule> modules = GetAllModules(i, configuration, dataExchangePackage);
            //When loading tools the instructions and parameter sets appear as tools too
            //for that reason we will use a service and get the modules with the tool definition.
            if (typeof(T).Name.Equals(typeof(Telbezo.Palplus.PalPlusObjects.MachineObjects.ITool).Name))
                modules =
                    GetDriver(i, configuration, dataExchangePackage)
                        .Services.GetConfigurationService()
                        .QueryModules<ITool>(); // Query for a specific module
            else
            {
                
                var allModules =
                    GetDriver(i, configuration, dataExchangePackage)
                    .Services.GetConfigurationService().QueryModules<T>();
                modules = FilterModules((IEnumerable<IModule>)allModules).ToList();

            }

            return modules;
        }


        /// <summary>
        /// Keeps only top-level modules that are neither templates nor tools and have no
        /// IsEmbeddedResource parameter, copied into a new list so the checks run once.
        /// </summary>
        internal IEnumerable<IModule> FilterModules(IEnumerable<IModule> modulesToFilter)
        {
            var filteredModules = new List<IModule>();
            foreach (var module in modulesToFilter)
            {
                if (IsTemplate(module) || IsTool(module) || module.ParentObject != null || module.Parameters.HasParameter("IsEmbeddedResource"))
                    continue;
                filteredModules.Add(module);
            }
            return filteredModules;
        }

        /// <summary>
        /// A module is a template when it has the IsEmbeddedResource parameter and its definition
        /// name does not start with LiquidClass, or when it lacks that parameter and its definition
        /// inherits no capabilities. Example: a LiquidClass module with the parameter is not a
        /// template, while a module without it whose definition has zero inherited capabilities is.
        /// </summary>
        private static bool IsTemplate(IModule module)
        {
            //Tool templates and instruction sets templates only have child templates
            return ((!module.Definition.Name.StartsWith("LiquidClass") && module.Parameters.HasParameter("IsEmbeddedResource")) ||
                    (!module.Parameters.HasParameter("IsEmbeddedResource") &&
                     !module.Definition.InheritedCapabilities.Any()));
        }

        private static bool IsTool(IModule module)
        {
            return module.Definition.HasCapability("ITool");
        }

        /// <summary>
        /// Only module1's definition is checked.
        /// </summary>
        private static bool IgnoreChildren(IModule module)
        {
            return module.Definition.HasCapability("IToolControl") || 
                //We ignore the children of a park when it is inside of a tool control, in the second configuration the parking can be in a different position and non sense to compare it.
                module.Definition.HasCapability("IParkSlot"); 
        }

        /// <summary>
        /// A parameter is compared only when the description has it, its IsReadOnly flag is false
        /// and its access level is a read-only level: AdvancedReadOnly in the template pass,
        /// AdvancedReadOnly or BasicReadOnly otherwise. Example: a BasicReadOnly parameter with
        /// IsReadOnly false is compared in the module pass but skipped in the template pass.
        /// </summary>
        private static bool IsToCheckParameter(IMachineObjectDescriptionData parameterDescriptions, string parameterName, ModuleType type)
        {
            if (!parameterDescriptions.HasParameter(parameterName))
                return false;
            IParameterDescription parameter = parameterDescriptions.GetParameterDescription(parameterName);

            var readOnlyTemplate = type == ModuleType.Template
            ? parameter.AccessLevel == AccessLevels.AdvancedReadOnly
            : parameter.AccessLevel == AccessLevels.AdvancedReadOnly ||
              parameter.AccessLevel == AccessLevels.BasicReadOnly;
            if (parameter.IsReadOnly || !readOnlyTemplate)
                return false;
            return true;
        }

        #endregion
        #region Public Methods
        /// <summary>
        /// Disposes this instance of the driver
        /// </summary>
        public void Dispose()
        {
            // The null-conditional calls let a second call do nothing but reset state. Setting
            // both flags makes the next GetDriver call rebuild each slot from its stream.
            _driver1?.Dispose();
            _driver2?.Dispose();
            _driver1 = null;
            _driver2 = null;
            _isRefresh1 = true;
            _isRefresh2 = true;
        }

        /// <summary>
        /// Disposes one instance of the driver.
        /// </summary>
        /// <param name="onlyOne">True removes the nonClient that can be used to replace the configuration.</param>
        public void Dispose(bool onlyOne)
        {
            // With onlyOne true, the first driver survives so that a later comparison can reuse it
            // and replace only the second configuration. Only the second refresh flag is set then,
            // so the next GetDriver call reloads only the second slot.
            if (!onlyOne)
            {
                _driver1?.Dispose();
                _driver1 = null;
                _isRefresh1 = true;
            }
            _driver2?.Dispose();
            _driver2 = null;
            _isRefresh2 = true;
        }

        #endregion

        /// <summary>
        /// All three passes add to one list, in the order modules, tools, templates. Each stream is
        /// read only when its slot is first loaded; later passes reuse the loaded driver and ignore
        /// the stream they pass. With the default None, both configurations load as simulation
        /// drivers; First, Second or Both load the named slot from an exchange data package
        /// instead.
        /// </summary>
        public IEnumerable<IDiffObject> CompareConfigurations(Stream configuration1, Stream configuration2,
            DataExchangePackageType dataExchangePackage = DataExchangePackageType.None)
        {
            List<IDiffObject> diffList = new List<IDiffObject>();
            var modules1 = GetModules<IModule>(configuration1, 1, dataExchangePackage);
            var modules2 = GetModules<IModule>(configuration2, 2, dataExchangePackage);
            CompareModules(modules1, modules2, diffList, ModuleType.Module);

            var tools1 = GetModules<ITool>(configuration1, 1, dataExchangePackage);
            var tools2 = GetModules<ITool>(configuration2, 2, dataExchangePackage);
            CompareModules(tools1, tools2, diffList, ModuleType.Tool);

            var templates1 = GetTemplates(configuration1, 1, dataExchangePackage);
            var templates2 = GetTemplates(configuration2, 2, dataExchangePackage);
            CompareModules(templates1, templates2, diffList, ModuleType.Template);

            return diffList;
        }

        /// <summary>
        /// Applies IsTemplate to the unfiltered module query, so top-level and child templates are
        /// both included. Returns null when GetDriver does, which happens for a slot other than 1
        /// or 2.
        /// </summary>
        private IEnumerable<IModule> GetTemplates(Stream configuration, int i, DataExchangePackageType dataExchangePackage)
        {
            return GetDriver(i, configuration, dataExchangePackage)?.Services.GetConfigurationService().QueryModules<IModule>()
                ?.Where(x => IsTemplate(x));
        }


        /// <summary>
        /// A slot other than 1 or 2 yields null.
        /// </summary>
        private IEnumerable<IModule> GetAllModules(int i, Stream configuration, DataExchangePackageType dataExchangePackage)
        {
            if (i == 1)
            {
                if (_allModules1 == null)
                    _allModules1 =
                        GetDriver(i, configuration, dataExchangePackage)
                            ?.Services.GetConfigurationService().QueryModules<IModule>();
                return _allModules1;
            }
            else if (i == 2)
            {
                if (_allModules2 == null)
                    _allModules2 =
                        GetDriver(i, configuration, dataExchangePackage)
                            ?.Services.GetConfigurationService().QueryModules<IModule>();

                return _allModules2;
            }

            return null;
        }
        /// <summary>
        /// Slot 1 is loaded from a package when the type is First or Both, and slot 2 when it is
        /// Second or Both; otherwise the stream goes straight to a simple simulation driver. A slot
        /// is built only when it is empty or its refresh flag is set, and the flag is cleared
        /// afterwards, so later calls return the same driver whatever stream they pass.
        /// </summary>
        private IPalPlusDriver GetDriver(int i, Stream configuration, DataExchangePackageType dataExchangePackage)
        {
            if (i == 1)
            {
                if (_driver1 == null || _isRefresh1)
                {
                    if (dataExchangePackage == DataExchangePackageType.First ||
                        dataExchangePackage == DataExchangePackageType.Both)
                    {
                        // The package is built from the stream's bytes from its current position
                        // onward, buffered in memory first.
                        byte[] packageBytes;
                        using (var memoryStream = new MemoryStream())
                        {
                            CopyTo(configuration, memoryStream);
                            packageBytes = memoryStream.ToArray();
                        }
                        _driver1 = ScriptingFactory.CreateClientDriver(ExchangeDataPackage.FromByteArray(packageBytes));
                    }
                    else
                    {
                        _driver1 = ScriptingFactory.CreateSimpleSimulationDriver(configuration, false);
                    }
                    _isRefresh1 = false;

                }
                return _driver1;
            }
            else if (i == 2)
            {
                if (_driver2 == null || _isRefresh2)
                {
                    if (dataExchangePackage == DataExchangePackageType.Second ||
                        dataExchangePackage == DataExchangePackageType.Both)
                    {
                        byte[] packageBytes;
                        using (var memoryStream = new MemoryStream())
                        {
                            CopyTo(configuration, memoryStream);
                            packageBytes = memoryStream.ToArray();
                        }
                        _driver2 = ScriptingFactory.CreateClientDriver(ExchangeDataPackage.FromByteArray(packageBytes));
                    }
                    else
                    {
                        _driver2 = ScriptingFactory.CreateSimpleSimulationDriver(configuration, false);
                    }
                    _isRefresh2 = false;
                }

                return _driver2;
            }

            return null;
        }



        /// <summary>
        /// Copies from the input's current position until Read returns 0, in chunks of at most 16
        /// KB; neither stream is rewound or closed.
        /// </summary>
        public static void CopyTo(Stream input, Stream output)
        {
            byte[] buffer = new byte[16 * 1024]; // Fairly arbitrary size
            int bytesRead;

            while ((bytesRead = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, bytesRead);
            }
        }
    }
}
