/*
 * Exposes the single MaxIndex setting of the module type registered as "MheModuleDescription",
 * read by key from its DynamicModule base. A missing value comes back as null.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules {
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    
    
    /// <summary>
    /// The name in this attribute and the one TypeName returns must stay the same.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Module, "MheModuleDescription")]
    internal class MheModule : DynamicModule, ITeachTarget, IModule, IModuleReference, ICapability, IObjectContainer, IMoveTarget {
        
        /// <summary>
        /// Internal: only this assembly can create instances.
        /// </summary>
        internal MheModule() {
        }
        
        public static string TypeName {
            get {
                return "MheModuleDescription";
            }
        }
        
        private static DriverModelObjectAttribute Metadata {
            get {
                // Looks only at attributes declared on this class; [0] relies on the attribute
                // above.
                return ((DriverModelObjectAttribute)(typeof(MheModule).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
            }
        }

        public int? MaxIndex {
            get {
                int p;
                // If the lookup fails, null is returned rather than 0.
                if (this.TryGetValue("MaxIndex", out p)) {
                    return p;
                }
                return null;
            }
        }
    }
}
