/*
 * Gives typed, read-only access to the height, maximum index and Z tolerance of the module type
 * registered as "MheAdapterDescription". Unlike the other module classes in this folder, it is
 * public. Every property reads its value by key from the DynamicModule base through TryGetValue
 * and falls back to null when the key is absent.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules {
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    
    
    /// <summary>
    /// This description name and the one returned by TypeName must be kept identical.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Module, "MheAdapterDescription")]
    public class MheAdapter : DynamicModule, IToolAdapter, IModule, IModuleReference, ICapability, IAttachable, IMoveTarget {
        
        /// <summary>
        /// The class is public, but its constructor is internal, so code outside the assembly can
        /// use instances yet cannot create them.
        /// </summary>
        internal MheAdapter() {
        }
        
        public static string TypeName {
            get {
                return "MheAdapterDescription";
            }
        }
        
        private static DriverModelObjectAttribute Metadata {
            get {
                // Reads the attribute declared directly on this type; element 0 is always there
                // because the attribute is applied above.
                return ((DriverModelObjectAttribute)(typeof(MheAdapter).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Height {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity p;
                // Null means no Height was stored; a found Quantity is returned as is.
                if (this.TryGetValue("Height", out p)) {
                    return p;
                }
                return null;
            }
        }
        
        public int? MaxIndex {
            get {
                int p;
                // The int? return lets a missing MaxIndex show as null instead of 0.
                if (this.TryGetValue("MaxIndex", out p)) {
                    return p;
                }
                return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ZTolerance {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity p;
                // Like Height, ZTolerance comes back unconverted, or as null when the key is
                // absent.
                if (this.TryGetValue("ZTolerance", out p)) {
                    return p;
                }
                return null;
            }
        }
    }
}
