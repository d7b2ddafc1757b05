#pragma warning disable 1591

namespace Telbezo.Palplus.Integration.Driver.Brimerel {
    public partial class PalPlusScripts {
        
        public static string SPMEProgressive_sampleVialDepth {
            get {
                return ResourceManager.GetString("SPMEProgressive_sampleVialDepth", resourceCulture);
            }
        }
        
        public static string SPMEProgressive_sampleVialPenetrationSpeed {
            get {
                return ResourceManager.GetString("SPMEProgressive_sampleVialPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string SPMEProgressive_spmeTool {
            get {
                return ResourceManager.GetString("SPMEProgressive_spmeTool", resourceCulture);
            }
        }
        
        public static string SPMEProgressive_syncBeforeExtractionEndTime {
            get {
                return ResourceManager.GetString("SPMEProgressive_syncBeforeExtractionEndTime", resourceCulture);
            }
        }
        
        public static string SPMEProgressive_waitForReadinessAgitator {
            get {
                return ResourceManager.GetString("SPMEProgressive_waitForReadinessAgitator", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
