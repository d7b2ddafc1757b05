/*
 * Typed wrapper for the activity registered as ChangeTool, with one parameter, Tool, kept in the
 * key-value store inherited from Activity. The Tool getter maps a failed TryGetValue to null, the
 * setter writes through the base indexer, and Tool_Definition looks the same key up in the
 * activity's definition.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// The name must match the TypeName string.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "ChangeTool")]
    public class ChangeTool : Activity
    {

        /// <summary>
        /// Binds the activity to a direct execution session through the base constructor and does
        /// nothing more.
        /// </summary>
        public ChangeTool(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }


        /// <summary>
        /// Internal, so only this assembly can wrap existing ActivityData.
        /// </summary>
        internal ChangeTool(Telbezo.Palplus.PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }
        
        /// <summary>
        /// Leaves Tool unassigned until the setter is used.
        /// </summary>
        public ChangeTool()
        {
        }

        public static string TypeName
        {
            get
            {
                return "ChangeTool";
            }
        }
        
        /// <summary>
        /// Inherit is false, so only an attribute declared on ChangeTool itself is found.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Throws if the DriverModelObject attribute is missing.
                return ((DriverModelObjectAttribute)(typeof(ChangeTool).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
            }
        }
         

        public Telbezo.Palplus.Integration.Driver.IModuleReference Tool
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.IModuleReference returnValue;
                // The key is "Tool", and it must match Tool_Definition. Returns null when unset.
                if (this.TryGetValue("Tool", out returnValue))
                {
                    return returnValue;
                }
                else
                {
                    return null;
                }
            }
            // Stores the reference as given, null included; nothing here checks what kind of
            // module it names.
            set
            {
                this["Tool"] = value;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Tool_Definition
        {
            get
            {
                // Throws InvalidCastException if Definition is not a container.
                return ((Telbezo.Palplus.Integration.Driver.IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Tool");
            }
        }
    }
}
