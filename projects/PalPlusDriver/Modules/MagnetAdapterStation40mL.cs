/*
 * Gives typed, read-only access to the settings of the module type registered as
 * "MagnetAdapterStation40mLDescription", with every value read from the DynamicModule base by key.
 * The class holds no state of its own. Each getter returns null whenever the key is missing, so
 * callers must check for null before using any value.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules {
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    
    
    /// <summary>
    /// The description name here must stay identical to the string returned by TypeName, because
    /// both identify this module type.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Module, "MagnetAdapterStation40mLDescription")]
    internal class MagnetAdapterStation40mL : DynamicModule, ITeachTarget, IModule, IModuleReference, ICapability, IMoveTarget, IClipHolder {
        
        /// <summary>
        /// Internal constructor: instances can be created only from within this assembly.
        /// </summary>
        internal MagnetAdapterStation40mL() {
        }
        
        public static string TypeName {
            get {
                return "MagnetAdapterStation40mLDescription";
            }
        }
        
        private static DriverModelObjectAttribute Metadata {
            get {
                // The false argument restricts the search to attributes declared on this class;
                // indexing [0] relies on the attribute above being present.
                return ((DriverModelObjectAttribute)(typeof(MagnetAdapterStation40mL).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
            }
        }
        
        public int? MaxIndex {
            get {
                int p;
                // The nullable return keeps "not set" (null) separate from a real value such as 0.
                if (this.TryGetValue("MaxIndex", out p)) {
                    return p;
                }
                return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ImpactYSearchCurrent {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity p;
                // Null means ImpactYSearchCurrent is absent; a found Quantity is passed through
                // without conversion.
                if (this.TryGetValue("ImpactYSearchCurrent", out p)) {
                    return p;
                }
                return null;
            }
        }
        
        public string ClippableAdapter {
            get {
                string p;
                // Null is returned for a missing key, so an empty string and an absent value stay
                // distinct.
                if (this.TryGetValue("ClippableAdapter", out p)) {
                    return p;
                }
                return null;
            }
        }
    }
}
