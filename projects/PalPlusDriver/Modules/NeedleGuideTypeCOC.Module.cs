/*
 * Exposes a driver-model module's stored values as typed, nullable properties. Each property asks
 * the DynamicModule base for a named value through TryGetValue and returns null when the lookup
 * fails, so callers can tell a missing value from zero. The class attribute ties the type to its
 * model name, and Metadata reads that name back by reflection.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules {
    using System;

    using Telbezo.Palplus.Integration.Driver;
    using Telbezo.Palplus.Integration.Driver.Implementation;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.Integration.Driver.Entities;
    


    [DriverModelObjectAttribute(DriverModelObjectType.Module, "NeedleGuideTypeCOCDescription")]
    public class NeedleGuideTypeCOC : DynamicModule {
        internal NeedleGuideTypeCOC()
            : base() {
            }

        /// <summary>
        /// The name of this type as defined within the DriverModel
        /// </summary>
        public new static String TypeName {
            // Matches the name given to the attribute on the class, so keep the two in step.
            get { return "NeedleGuideTypeCOCDescription"; }
        }

        /// <summary>
        /// Metadata holding all the specific information for type NeedleGuideTypeCOCDescription
        /// </summary>
        private static DriverModelObjectAttribute Metadata {
            get {
                // Index 0 exists because the class carries exactly this attribute.
                return (typeof(NeedleGuideTypeCOC).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
            }
        }
    
        public Nullable<int> Id {
            get {
                Int32 value;
                // The lookup key is the stored name, and a failed lookup yields null instead of 0.
                if(this.TryGetValue<Int32>("Id", out value))
                    return value;
                return null;
            }
        }
        public EuclideanVector Offset {
            get {
                EuclideanVector value;
                // The property returns null directly, so a failed lookup needs no Nullable
                // wrapper.
                if(this.TryGetValue<EuclideanVector>("Offset", out value))
                    return value;
                return null;
            }
        }
    }
}
