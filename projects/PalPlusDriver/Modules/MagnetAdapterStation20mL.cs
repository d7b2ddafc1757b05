/*
 * Gives typed, read-only access to three settings of the module type registered under the name
 * "MagnetAdapterStation20mLDescription", all held in the DynamicModule base. Each property asks
 * the base for its key through TryGetValue and returns null when nothing is found, so every value
 * is optional to callers.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules {
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    
    
    /// <summary>
    /// The description name in this attribute and the string returned by TypeName name the same
    /// module type, so a change to one must be made to the other.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Module, "MagnetAdapterStation20mLDescription")]
    internal class MagnetAdapterStation20mL : DynamicModule, ITeachTarget, IModule, IModuleReference, ICapability, IMoveTarget, IClipHolder {
        
        /// <summary>
        /// Internal, so only code inside this assembly can create instances of the module.
        /// </summary>
        internal MagnetAdapterStation20mL() {
        }
        
        public static string TypeName {
            get {
                return "MagnetAdapterStation20mLDescription";
            }
        }
        
        private static DriverModelObjectAttribute Metadata {
            get {
                // Reflection reads the attribute declared on this class alone (inherit is false);
                // element 0 exists because the attribute is placed on the class above.
                return ((DriverModelObjectAttribute)(typeof(MagnetAdapterStation20mL).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
            }
        }
        
        public int? MaxIndex {
            get {
                int p;
                // A failed lookup gives null rather than 0, so a missing MaxIndex can be told
                // apart from a stored zero.
                if (this.TryGetValue("MaxIndex", out p)) {
                    return p;
                }
                return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ImpactYSearchCurrent {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity p;
                // The Quantity is returned just as the base hands it out, with no unit conversion
                // or range check here.
                if (this.TryGetValue("ImpactYSearchCurrent", out p)) {
                    return p;
                }
                return null;
            }
        }
        
        public string ClippableAdapter {
            get {
                string p;
                // Returns the stored text unchanged; null means the key is absent, not that it is
                // empty.
                if (this.TryGetValue("ClippableAdapter", out p)) {
                    return p;
                }
                return null;
            }
        }
    }
}
