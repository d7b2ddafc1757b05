/*
 * Loads a PalPlus configuration file into a simulated offline machine service and builds driver
 * definitions from it. It then offers helpers that turn those definitions into C# source
 * fragments: type names, parameter lists, help-comment lines, capability interface lists and valid
 * identifiers. The constructor checks that the file exists, reads the configuration, and then
 * creates and initializes the DefinitionsManager, in that order. Every Get* query reads from that
 * initialized manager.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.Base.ParameterFramework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System.IO;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Helpers
{
    public class DriverObjectsCreationHelper
    {


        /// <summary>
        /// Created in the constructor; its offline service receives the configuration, and its data
        /// service feeds the definition manager.
        /// </summary>
        IServiceFactory machineServiceFactory;
        /// <summary>
        /// Filled by InitializeDefinitions in the constructor; the Modules, Activities and
        /// Capabilities queries below read from it.
        /// </summary>
        internal DefinitionsManager definitionManager;

        /// <summary>
        /// Filtering defaults to on.
        /// </summary>
        public DriverObjectsCreationHelper(string configPath)
            : this(configPath,true)
        {

        }

        public DriverObjectsCreationHelper(string configPath, bool doFilter)
        {
            Console.WriteLine("DriverObjectsCreationHelper " + configPath);
            // A missing file throws FileNotFoundException with the path as its message, before any
            // service is created.
            if (!File.Exists(configPath))
            {
                throw new FileNotFoundException(configPath);
            }
            ConfigPath = configPath;
            FilePalPlusDataProvider dataProvider = new FilePalPlusDataProvider(ConfigPath);
            machineServiceFactory = PalPlusMachineServiceFactory.CreateSimulatedOffline();
            // The configuration is read into the offline service before the data service is taken
            // from the same factory and handed to DefinitionsManager.
            machineServiceFactory.GetService<IMachineOfflineService>().ReadConfiguration(dataProvider);
            definitionManager = new DefinitionsManager(
                machineServiceFactory.GetService<IMachineDataService>(), doFilter);

            definitionManager.InitializeDefinitions();


        }



        public string ConfigPath { get; private set; }

        public string ToClassName(string name)
        {
            return DefinitionsManager.ToModuleClassName(name, false);
        }
        public string ToCamelCase(string name)
        {
            // Only the first character is upper-cased, e.g. "speed" becomes "Speed". An empty
            // string makes Substring(0, 1) throw ArgumentOutOfRangeException.
            return name.Substring(0, 1).ToUpper() + name.Substring(1);
        }

        public string ToHelpText(IParameterDefinitionContainer activityData)
        {
            StringBuilder result = new StringBuilder();
            // Emits one " ///" entry per parameter, with "*" after mandatory names. For a
            // mandatory "a" and an optional "b" the result is " ///a*," then a newline, then "
            // ///b". With no parameters it returns " ///".
            List<IParameterDefinition> parameterDefenitions = activityData.ToList();
            if (parameterDefenitions.Count == 0)
            {
                return " ///";
            }

            int i = 0;
            foreach (var parameter in parameterDefenitions)
            {
                i++;
                result.AppendFormat(" ///{0}{1}", parameter.Name, parameter.IsMandatory ?
                    "*" : "");
                // i is compared with the count so that the last entry gets no trailing comma or
                // newline.
                if (i < parameterDefenitions.Count)
                {
                    result.AppendLine(",");
                }

            }
            return result.ToString();
        }

        public string ToParameterDeclaration(IParameterDefinitionContainer activityData, int mandatoryLoop)
        {
            StringBuilder result = new StringBuilder();
            foreach (var parameter in activityData)
            {
                // A mandatoryLoop of 0 keeps only mandatory parameters, and any other value keeps
                // all of them.
                if (mandatoryLoop == 0 && !parameter.IsMandatory) continue;
                result.AppendFormat("{0} {1}",
                    ToParameterTypeNullableName(parameter),
                    parameter.Name);

                result.Append(",");
            }
            // Each entry is written as "Type Name," and the final comma is trimmed. For example, a
            // mandatory int "count" and an optional string "label" with mandatoryLoop 1 give "int?
            // count,string label". With no matching parameters the result is "".
            return result.ToString().Trim().TrimEnd(',');
        }

        public string ToParameterFunctionTypeName(Type type)
        {
            if (type == typeof(double))
            {
                return "double";
            }
            if (type == typeof(float))
            {
                return "float";
            }
            if (type == typeof(int))
            {
                return "int";
            }
            if (type == typeof(string))
            {
                return "string";
            }
            if (type == typeof(Boolean))
            {
                return "bool";
            }
            if (type == typeof(MachineObjectReference))
            {
                return "IModuleReference";
            }
            if (type == typeof(Base.Mathematics.Vector))
            {
                return "EuclideanVector";
            }
            // Unmapped types fall back to Type.Name, which has no namespace, e.g. DateTime gives
            // "DateTime".
            return type.Name;
        }

        public string ToParameterTypeName(IParameterDefinition description)
        {
            // Vector and cuboid types are checked before HasUnit, so a vector with a unit is still
            // "EuclideanVector". Any other parameter with a unit becomes "Quantity" whatever its
            // value type.
            if (description.ValueType == typeof(Base.Mathematics.Vector) || description.ValueType == typeof(Driver.Entities.EuclideanVector))
            {

                return "EuclideanVector";
            }

            if (description.ValueType == typeof(Base.Mathematics.Cuboid) || description.ValueType == typeof(Driver.Entities.EuclideanCuboid))
            {
                return "EuclideanCuboid";
            }

            if (description.HasUnit)
            {
                return "Quantity";
            }
            return ToParameterFunctionTypeName(description.ValueType);
        }

        public string GetVisabilityLevel(IParameterDefinitionContainer description)
        {
            // Non-driver containers return an empty string; driver containers return the
            // lower-cased enum name.
            DriverParameterDefinitionContainer d = description as DriverParameterDefinitionContainer;
            if (d == null) return string.Empty;
            return d.Visability.ToString().ToLower();

        }
        public string GetVisabilityLevel(IParameterDefinition description)
        {
            var d = description as DriverParameterDefinition;
            if (d == null) return string.Empty;
            return d.Visability.ToString().ToLower();

        }

        public bool IsVisabilityLevel(IParameterDefinition description, VisibilityLevels visibilityLevel)
        {
            // Only DriverParameterDefinition carries a visibility level, so other implementations
            // never match.
            var d = description as DriverParameterDefinition;
            if (d == null) return false;
            return d.Visability == visibilityLevel;

        }

        public bool IsVisabilityLevel(IParameterDefinitionContainer description, VisibilityLevels visibilityLevel)
        {
            DriverParameterDefinitionContainer d = description as DriverParameterDefinitionContainer;
            if (d == null) return false;
            return d.Visability == visibilityLevel;

        }

        /// <summary>
        /// If the whole string parses as an int, the number is re-formatted with the prefix
        /// (default "N_"), so "007" becomes "N_7" and loses its leading zeros.
        /// </summary>
        public static string ToCSharpLegitimString(string anystring, string numberPreFix)
        {
            int number;
            // 1. check for a plain number
            if (int.TryParse(anystring, out number))
            {
                if (string.IsNullOrEmpty(numberPreFix))
                {
                    numberPreFix = "N_";
                }
                return string.Format("{0}{1}", numberPreFix, number);
            }

            // 2. remove ilegal characters
            StringBuilder tmp = new StringBuilder();
            // A leading digit gets an underscore prefix, e.g. "3d view" becomes "_3d_view". For an
            // empty string FirstOrDefault yields '\0', which is not a digit, so "" is returned.
            if (Char.IsDigit(anystring.FirstOrDefault()))
            {
                tmp.Append("_");

            }
            foreach (var item in anystring)
            {
                if (Char.IsLetterOrDigit(item))
                {
                    tmp.Append(item);
                }
                else if (Char.IsWhiteSpace(item) || Char.IsPunctuation(item))
                {
                    tmp.Append('_');
                }
            }
            return tmp.ToString().TrimEnd('_');
        }

        /// <summary>
        /// Maps types like ToParameterTypeName but appends "?" to value types, e.g. int gives
        /// "int?" and bool gives "bool?". String and other reference types stay as they are, and
        /// the vector, cuboid and "Quantity" results never get "?".
        /// </summary>
        public string ToParameterTypeNullableName(IParameterDefinition description)
        {
            if (description.ValueType == typeof(Driver.Entities.EuclideanVector) || description.ValueType == typeof(Base.Mathematics.Vector))
            {

                return "EuclideanVector";
            }

            if (description.ValueType == typeof(Driver.Entities.EuclideanCuboid) || description.ValueType == typeof(Base.Mathematics.Cuboid))
            {
                return "EuclideanCuboid";
            }

            if (description.HasUnit)
            {
                return "Quantity";
            }
            string result = ToParameterFunctionTypeName(description.ValueType);
            if (description.ValueType.IsValueType)
            {
                return result + "?";
            }
            return result;


        }

        public IEnumerable<IParameterDefinitionContainer> GetMachineObjectDescriptions()
        {
            // OfType drops any module that does not implement IParameterDefinitionContainer,
            // without raising an error.
            return definitionManager.Modules.OfType<IParameterDefinitionContainer>();
        }

        public IEnumerable<IParameterDefinitionContainer> GetActivityDescriptions()
        {
            return definitionManager.Activities.OfType<IParameterDefinitionContainer>();
        }


        public IEnumerable<IDriverCapabilityDefinition> GetCapabilityDescriptions()
        {
            return definitionManager.Capabilities.OfType<IDriverCapabilityDefinition>();
        }

        public IEnumerable<IParameterDefinition> GetNoneInheritedCapabilityParameters(IParameterDefinitionContainer capability)
        {
            // The cast requires a DriverCapabilityDefinition; any other implementation throws
            // InvalidCastException.
            return ((DriverCapabilityDefinition)capability).GetNoneInheritedParameters();
        }



        public string GetCapabilityInterfacesFor(IParameterDefinitionContainer obj)
        {
            StringBuilder result = new StringBuilder();
            // Every name gets a leading comma: capabilities A and B give ",A,B", and an object
            // with no capabilities gives "".
            foreach (var capability in ((DriverParameterDefinitionContainer)obj).DisinctInheritedCapabilities)
            {
                result.Append(',');
                result.Append(capability);
            }
            return result.ToString();
        }

        public string GetCapabilityInterfacesForMasterCapability()
        {
            StringBuilder result = new StringBuilder();
            // Distinct uses the definitions' default equality, and names are sorted, e.g. Lift and
            // Grip give ",Grip,Lift".
            foreach (var item in GetCapabilityDescriptions().Distinct().OrderBy(f => f.Name))
            {
                result.Append(',');
                result.Append(item.Name);
            }
            return result.ToString();
        }
        public IEnumerable<IParameterDefinition> GetMasterCapabilityParameters(out IEnumerable<IParameterDefinitionContainer> expliciteTypes)
        {
            // Parameters from all capabilities are merged by name, and the first definition seen
            // for a name is the one returned.
            Dictionary<string, CapCounter> parameters = new Dictionary<string, CapCounter>();
            List<IParameterDefinitionContainer> l = new List<IParameterDefinitionContainer>();
            // expliciteTypes is assigned before the loop, so the out value is non-null even when
            // there are no capabilities.
            expliciteTypes = l;
            foreach (var item in GetCapabilityDescriptions())
            {
                foreach (var parameter in item)
                {
                    string pName = parameter.Name;
                    Type pType = parameter.ValueType;


                    // We cant have doubly defined parameters with different types
                    // It is not garanteed, that there is just one with a specific type
                    // Since the first one always wins then.
                    // .The first definition always wins
                    CapCounter capCounter = null;
                    if (!parameters.TryGetValue(pName, out capCounter))
                    {
                        parameters[pName] = new CapCounter(parameter);
                    }
                    else
                    {
                        // same parameter again
                        capCounter.Count++;
                        // A repeat is compared with the first definition's type, not the previous
                        // one. If A declares "speed" as double and B and C declare it as int, both
                        // B and C are added. A capability is added once for each conflicting
                        // parameter, so it can appear more than once.
                        if (capCounter.Type != pType)
                        {
                            l.Add((IParameterDefinitionContainer)item);
                            Console.WriteLine("Duplicate Name {0} with different type {1} already={2} for {3}", pName, pType, capCounter, item.Name);
                        }
                    }

                }

            }
            // The dictionary is completely filled by this point; Select only projects each entry
            // to its first-seen parameter.
            return parameters.Select(f => f.Value.Parameter);
        }



        /// <summary>
        /// Count starts at 0 and goes up once for each repeat after the first definition. Type
        /// holds the first definition's ValueType for the comparisons above.
        /// </summary>
        class CapCounter
        {
            public int Count;
            public Type Type;
            public IParameterDefinition Parameter;
            public CapCounter(IParameterDefinition type)
            {
                Parameter = type;
                Type = type.ValueType;
            }
        }
    }
}
