namespace Telbezo.Palplus.Integration.Driver.Brimerel {
    public partial class PalPlusScripts {
        
        public static string DoubleProSolventFlushPost_postWashStation {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_postWashStation", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_preInjectionDwellTime {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_preInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_preWashAspirateFlowRate {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_preWashAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_preWashCycles {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_preWashCycles", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_preWashSolventStep1 {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_preWashSolventStep1", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_preWashSolventStep2 {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_preWashSolventStep2", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_preWashSolventStep3 {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_preWashSolventStep3", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_preWashSolventStep4 {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_preWashSolventStep4", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_preWashSolventVolume {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_preWashSolventVolume", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_preWashStation {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_preWashStation", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_rapidModeType {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_rapidModeType", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_sample2AirVolume {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_sample2AirVolume", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_sample2AspirateFlowRate {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_sample2AspirateFlowRate", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_sample2BottomSenseSampleVial {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_sample2BottomSenseSampleVial", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_sample2DelayAfterFillingStrokes {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_sample2DelayAfterFillingStrokes", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_sample2FillingStrokesCount {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_sample2FillingStrokesCount", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_sample2FillingStrokesVolume {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_sample2FillingStrokesVolume", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_sample2HeightFromBottomSampleVial {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_sample2HeightFromBottomSampleVial", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_sample2Index {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_sample2Index", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_sample2InjectionFlowRate {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_sample2InjectionFlowRate", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_sample2InjectionMode {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_sample2InjectionMode", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_sample2Injector {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_sample2Injector", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_sample2InjectorPenetrationDepth {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_sample2InjectorPenetrationDepth", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_sample2InjectorPenetrationSpeed {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_sample2InjectorPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_sample2PostAspirateDelay {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_sample2PostAspirateDelay", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_sample2PostInjectionDwellTime {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_sample2PostInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_sample2PreInjectionDwellTime {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_sample2PreInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_sample2Rack {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_sample2Rack", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_sample2VialDepth {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_sample2VialDepth", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_sample2Volume {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_sample2Volume", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_sampleAspirateFlowRate {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_sampleAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_samplePostAspirateDelay {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_samplePostAspirateDelay", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_sampleVialDepth {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_sampleVialDepth", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_sampleVialPenetrationSpeed {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_sampleVialPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_solventPenetrationDepth {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_solventPenetrationDepth", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_solventPosition {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_solventPosition", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_solventStation {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_solventStation", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_solventVolume {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_solventVolume", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_syringe {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_syringe", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_washVialDepth {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_washVialDepth", resourceCulture);
            }
        }
        
        public static string DoubleProSolventFlushPost_wastePortDepth {
            get {
                return ResourceManager.GetString("DoubleProSolventFlushPost_wastePortDepth", resourceCulture);
            }
        }
        
        public static string Headspace_Enrichment {
            get {
                return ResourceManager.GetString("Headspace_Enrichment", resourceCulture);
            }
        }
        
        public static string Headspace_Enrichment_Progressive {
            get {
                return ResourceManager.GetString("Headspace_Enrichment_Progressive", resourceCulture);
            }
        }
        
        public static string Headspace_Multiple_Extraction {
            get {
                return ResourceManager.GetString("Headspace_Multiple_Extraction", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_agitator {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_agitator", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_agitatorOffTime {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_agitatorOffTime", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_agitatorOnTime {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_agitatorOnTime", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_agitatorSpeed {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_agitatorSpeed", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_analysisTime {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_analysisTime", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_continuousPurge {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_continuousPurge", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_delayAfterFillingStrokes {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_delayAfterFillingStrokes", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_dryTime {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_dryTime", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_enablePreFilling {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_enablePreFilling", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_enableWash {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_enableWash", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_enrichmentCount {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_enrichmentCount", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_enrichmentDelay {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_enrichmentDelay", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_fillingStrokesAspirateFlowRate {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_fillingStrokesAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_fillingStrokesCount {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_fillingStrokesCount", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_fillingStrokesVolume {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_fillingStrokesVolume", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_gasChromatograph {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_gasChromatograph", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_heatAgitator {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_heatAgitator", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_heatSyringe {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_heatSyringe", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_incubationTemperature {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_incubationTemperature", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_incubationTime {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_incubationTime", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_injectionFlowRate {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_injectionFlowRate", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_injectionSignalMode {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_injectionSignalMode", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_injector {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_injector", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_injectorPenetrationDepth {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_injectorPenetrationDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_injectorPenetrationSpeed {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_injectorPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_postInjectionDwellTime {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_postInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_postInjectionPurgeTime {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_postInjectionPurgeTime", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_preInjectionDwellTime {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_preInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_preInjectionPurgeTime {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_preInjectionPurgeTime", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_sampleAspirateFlowRate {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_sampleAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_samplePostAspirateDelay {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_samplePostAspirateDelay", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_sampleVialDepth {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_sampleVialDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_sampleVialPenetrationSpeed {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_sampleVialPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_syncBeforeIncubationEndTime {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_syncBeforeIncubationEndTime", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_syringe {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_syringe", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_syringeTemperature {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_syringeTemperature", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_waitForReadinessAgitator {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_waitForReadinessAgitator", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_waitForReadinessSyringe {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_waitForReadinessSyringe", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_washCycles {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_washCycles", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_washSolventStep1 {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_washSolventStep1", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_washSolventStep2 {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_washSolventStep2", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_washSolventStep3 {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_washSolventStep3", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_washSolventStep4 {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_washSolventStep4", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_washSolventVolume {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_washSolventVolume", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_washStation {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_washStation", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_washVialDepth {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_washVialDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichment_wastePortDepth {
            get {
                return ResourceManager.GetString("HeadspaceEnrichment_wastePortDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_agitator {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_agitator", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_agitatorOffTime {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_agitatorOffTime", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_agitatorOnTime {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_agitatorOnTime", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_agitatorSpeed {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_agitatorSpeed", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_analysisTime {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_analysisTime", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_continuousPurge {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_continuousPurge", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_delayAfterFillingStrokes {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_delayAfterFillingStrokes", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_dryTime {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_dryTime", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_enablePreFilling {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_enablePreFilling", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_enableWash {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_enableWash", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_enrichmentCount {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_enrichmentCount", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_enrichmentDelay {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_enrichmentDelay", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_fillingStrokesAspirateFlowRate {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_fillingStrokesAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_fillingStrokesCount {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_fillingStrokesCount", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_fillingStrokesVolume {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_fillingStrokesVolume", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_gasChromatograph {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_gasChromatograph", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_heatAgitator {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_heatAgitator", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_heatSyringe {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_heatSyringe", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_incubationTemperature {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_incubationTemperature", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_incubationTime {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_incubationTime", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_injectionFlowRate {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_injectionFlowRate", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_injectionSignalMode {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_injectionSignalMode", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_injector {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_injector", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_injectorPenetrationDepth {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_injectorPenetrationDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_injectorPenetrationSpeed {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_injectorPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_postInjectionDwellTime {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_postInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_postInjectionPurgeTime {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_postInjectionPurgeTime", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_preInjectionDwellTime {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_preInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_preInjectionPurgeTime {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_preInjectionPurgeTime", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_sampleAspirateFlowRate {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_sampleAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_samplePostAspirateDelay {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_samplePostAspirateDelay", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_sampleVialDepth {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_sampleVialDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_sampleVialPenetrationSpeed {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_sampleVialPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_syncBeforeIncubationEndTime {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_syncBeforeIncubationEndTime", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_syringe {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_syringe", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_syringeTemperature {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_syringeTemperature", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_waitForReadinessAgitator {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_waitForReadinessAgitator", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_waitForReadinessSyringe {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_waitForReadinessSyringe", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_washCycles {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_washCycles", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_washSolventStep1 {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_washSolventStep1", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_washSolventStep2 {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_washSolventStep2", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_washSolventStep3 {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_washSolventStep3", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_washSolventStep4 {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_washSolventStep4", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_washSolventVolume {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_washSolventVolume", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_washStation {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_washStation", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_washVialDepth {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_washVialDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceEnrichmentProgressive_wastePortDepth {
            get {
                return ResourceManager.GetString("HeadspaceEnrichmentProgressive_wastePortDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_agitator {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_agitator", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_agitatorOffTime {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_agitatorOffTime", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_agitatorOnTime {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_agitatorOnTime", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_agitatorSpeed {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_agitatorSpeed", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_analysisTime {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_analysisTime", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_continuousPurge {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_continuousPurge", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_delayAfterFillingStrokes {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_delayAfterFillingStrokes", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_dryTime {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_dryTime", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_enableWash {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_enableWash", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_fillingStrokesAspirateFlowRate {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_fillingStrokesAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_fillingStrokesCount {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_fillingStrokesCount", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_fillingStrokesVolume {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_fillingStrokesVolume", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_gasChromatograph {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_gasChromatograph", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_heatAgitator {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_heatAgitator", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_heatSyringe {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_heatSyringe", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_incubationTemperature {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_incubationTemperature", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_incubationTime {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_incubationTime", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_injectionFlowRate {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_injectionFlowRate", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_injectionSignalMode {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_injectionSignalMode", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_injector {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_injector", resourceCulture);
            }
        }
    }
}
