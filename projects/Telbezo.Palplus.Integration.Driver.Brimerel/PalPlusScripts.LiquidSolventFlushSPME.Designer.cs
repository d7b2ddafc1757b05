namespace Telbezo.Palplus.Integration.Driver.Brimerel {
    public partial class PalPlusScripts {
        public static string LiquidNeedleSolventWashEnrichment_preWashStation {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_preWashStation", resourceCulture);
            }
        }
        public static string LiquidNeedleSolventWashEnrichment_rapidModeType {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_rapidModeType", resourceCulture);
            }
        }
        public static string LiquidNeedleSolventWashEnrichment_sampleAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_sampleAspirateFlowRate", resourceCulture);
            }
        }
        public static string LiquidNeedleSolventWashEnrichment_samplePostAspirateDelay {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_samplePostAspirateDelay", resourceCulture);
            }
        }
        public static string LiquidNeedleSolventWashEnrichment_sampleRinseCycles {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_sampleRinseCycles", resourceCulture);
            }
        }
        public static string LiquidNeedleSolventWashEnrichment_sampleRinseVolume {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_sampleRinseVolume", resourceCulture);
            }
        }
        public static string LiquidNeedleSolventWashEnrichment_sampleVialDepth {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_sampleVialDepth", resourceCulture);
            }
        }
        public static string LiquidNeedleSolventWashEnrichment_sampleVialPenetrationSpeed {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_sampleVialPenetrationSpeed", resourceCulture);
            }
        }
        public static string LiquidNeedleSolventWashEnrichment_solventPenetrationDepth {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_solventPenetrationDepth", resourceCulture);
            }
        }
        public static string LiquidNeedleSolventWashEnrichment_solventPosition {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_solventPosition", resourceCulture);
            }
        }
        public static string LiquidNeedleSolventWashEnrichment_solventStation {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_solventStation", resourceCulture);
            }
        }
        public static string LiquidNeedleSolventWashEnrichment_solventVolume {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_solventVolume", resourceCulture);
            }
        }
        public static string LiquidNeedleSolventWashEnrichment_syringe {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_syringe", resourceCulture);
            }
        }
        public static string LiquidNeedleSolventWashEnrichment_washVialDepth {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_washVialDepth", resourceCulture);
            }
        }
        public static string LiquidNeedleSolventWashEnrichment_wastePortDepth {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_wastePortDepth", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_airGapVolume {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_airGapVolume", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_airVolume {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_airVolume", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_bottomSenseSampleVial {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_bottomSenseSampleVial", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_cooledStack1 {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_cooledStack1", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_cooledStack1Temperature {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_cooledStack1Temperature", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_cooledStack2 {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_cooledStack2", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_cooledStack2Temperature {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_cooledStack2Temperature", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_fillingStrokesVolume {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_fillingStrokesVolume", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_gasChromatograph {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_gasChromatograph", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_heightFromBottomSampleVial {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_heightFromBottomSampleVial", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_injectionFlowRate {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_injectionFlowRate", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_injectionMode {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_injectionMode", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_injectionSignalMode {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_injectionSignalMode", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_injector {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_injector", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_injectorPenetrationDepth {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_injectorPenetrationDepth", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_injectorPenetrationSpeed {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_injectorPenetrationSpeed", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_postInjectionDwellTime {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_postInjectionDwellTime", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_postWashAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_postWashAspirateFlowRate", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_postWashCycles {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_postWashCycles", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_postWashSolventStep1 {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_postWashSolventStep1", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_postWashSolventStep2 {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_postWashSolventStep2", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_postWashSolventStep3 {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_postWashSolventStep3", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_postWashSolventStep4 {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_postWashSolventStep4", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_postWashSolventVolume {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_postWashSolventVolume", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_postWashStation {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_postWashStation", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_preInjectionDwellTime {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_preInjectionDwellTime", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_preWashAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_preWashAspirateFlowRate", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_preWashCycles {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_preWashCycles", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_preWashSolventStep1 {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_preWashSolventStep1", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_preWashSolventStep2 {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_preWashSolventStep2", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_preWashSolventStep3 {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_preWashSolventStep3", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_preWashSolventStep4 {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_preWashSolventStep4", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_preWashSolventVolume {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_preWashSolventVolume", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_preWashStation {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_preWashStation", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_rapidModeType {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_rapidModeType", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_sampleAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_sampleAspirateFlowRate", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_samplePostAspirateDelay {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_samplePostAspirateDelay", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_sampleVialDepth {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_sampleVialDepth", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_sampleVialPenetrationSpeed {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_sampleVialPenetrationSpeed", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_solventPenetrationDepth {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_solventPenetrationDepth", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_solventPosition {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_solventPosition", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_solventStation {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_solventStation", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_solventVolume {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_solventVolume", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_syringe {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_syringe", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_washVialDepth {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_washVialDepth", resourceCulture);
            }
        }
        public static string LiquidSolventFlushDouble_wastePortDepth {
            get {
                return ResourceManager.GetString("LiquidSolventFlushDouble_wastePortDepth", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_airGapVolume {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_airGapVolume", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_airVolume {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_airVolume", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_bottomSenseSampleVial {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_bottomSenseSampleVial", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_cooledStack1 {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_cooledStack1", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_cooledStack1Temperature {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_cooledStack1Temperature", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_cooledStack2 {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_cooledStack2", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_cooledStack2Temperature {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_cooledStack2Temperature", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_delayAfterFillingStrokes {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_delayAfterFillingStrokes", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_fillingStrokesAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_fillingStrokesAspirateFlowRate", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_fillingStrokesCount {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_fillingStrokesCount", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_fillingStrokesPostDispenseDelay {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_fillingStrokesPostDispenseDelay", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_fillingStrokesVolume {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_fillingStrokesVolume", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_gasChromatograph {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_gasChromatograph", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_heightFromBottomSampleVial {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_heightFromBottomSampleVial", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_injectionFlowRate {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_injectionFlowRate", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_injectionMode {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_injectionMode", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_injectionSignalMode {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_injectionSignalMode", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_injector {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_injector", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_injectorPenetrationDepth {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_injectorPenetrationDepth", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_injectorPenetrationSpeed {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_injectorPenetrationSpeed", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_postInjectionDwellTime {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_postInjectionDwellTime", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_postWashAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_postWashAspirateFlowRate", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_postWashCycles {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_postWashCycles", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_postWashSolventStep1 {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_postWashSolventStep1", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_postWashSolventStep2 {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_postWashSolventStep2", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_postWashSolventStep3 {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_postWashSolventStep3", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_postWashSolventStep4 {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_postWashSolventStep4", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_postWashSolventVolume {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_postWashSolventVolume", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_postWashStation {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_postWashStation", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_preInjectionDwellTime {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_preInjectionDwellTime", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_preWashAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_preWashAspirateFlowRate", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_preWashCycles {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_preWashCycles", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_preWashSolventStep1 {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_preWashSolventStep1", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_preWashSolventStep2 {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_preWashSolventStep2", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_preWashSolventStep3 {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_preWashSolventStep3", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_preWashSolventStep4 {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_preWashSolventStep4", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_preWashSolventVolume {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_preWashSolventVolume", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_preWashStation {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_preWashStation", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_rapidModeType {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_rapidModeType", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_sampleAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_sampleAspirateFlowRate", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_samplePostAspirateDelay {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_samplePostAspirateDelay", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_sampleVialDepth {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_sampleVialDepth", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_sampleVialPenetrationSpeed {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_sampleVialPenetrationSpeed", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_solventPenetrationDepth {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_solventPenetrationDepth", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_solventPosition {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_solventPosition", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_solventStation {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_solventStation", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_solventVolume {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_solventVolume", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_syringe {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_syringe", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_washVialDepth {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_washVialDepth", resourceCulture);
            }
        }
        public static string LiquidSolventFlushPost_wastePortDepth {
            get {
                return ResourceManager.GetString("LiquidSolventFlushPost_wastePortDepth", resourceCulture);
            }
        }
        public static string SPME_Overlap {
            get {
                return ResourceManager.GetString("SPME_Overlap", resourceCulture);
            }
        }
        public static string SPME_Progressive {
            get {
                return ResourceManager.GetString("SPME_Progressive", resourceCulture);
            }
        }
        public static string SPME_Arrow_Overlap {
            get {
                return ResourceManager.GetString("SPME_Arrow_Overlap", resourceCulture);
            }
        }
        public static string SPME_Arrow_Progressive {
            get {
                return ResourceManager.GetString("SPME_Arrow_Progressive", resourceCulture);
            }
        }
        public static string SPMEOverlap_agitator {
            get {
                return ResourceManager.GetString("SPMEOverlap_agitator", resourceCulture);
            }
        }
        public static string SPMEOverlap_agitatorOffTime {
            get {
                return ResourceManager.GetString("SPMEOverlap_agitatorOffTime", resourceCulture);
            }
        }
        public static string SPMEOverlap_agitatorOnTime {
            get {
                return ResourceManager.GetString("SPMEOverlap_agitatorOnTime", resourceCulture);
            }
        }
        public static string SPMEOverlap_analysisTime {
            get {
                return ResourceManager.GetString("SPMEOverlap_analysisTime", resourceCulture);
            }
        }
        public static string SPMEOverlap_conditioningPort {
            get {
                return ResourceManager.GetString("SPMEOverlap_conditioningPort", resourceCulture);
            }
        }
        public static string SPMEOverlap_conditioningTemperature {
            get {
                return ResourceManager.GetString("SPMEOverlap_conditioningTemperature", resourceCulture);
            }
        }
        public static string SPMEOverlap_doAgitation {
            get {
                return ResourceManager.GetString("SPMEOverlap_doAgitation", resourceCulture);
            }
        }
        public static string SPMEOverlap_gasChromatograph {
            get {
                return ResourceManager.GetString("SPMEOverlap_gasChromatograph", resourceCulture);
            }
        }
        public static string SPMEOverlap_heatAgitator {
            get {
                return ResourceManager.GetString("SPMEOverlap_heatAgitator", resourceCulture);
            }
        }
        public static string SPMEOverlap_incubationTemperature {
            get {
                return ResourceManager.GetString("SPMEOverlap_incubationTemperature", resourceCulture);
            }
        }
        public static string SPMEOverlap_incubationTime {
            get {
                return ResourceManager.GetString("SPMEOverlap_incubationTime", resourceCulture);
            }
        }
        public static string SPMEOverlap_injectionSignalMode {
            get {
                return ResourceManager.GetString("SPMEOverlap_injectionSignalMode", resourceCulture);
            }
        }
        public static string SPMEOverlap_injector {
            get {
                return ResourceManager.GetString("SPMEOverlap_injector", resourceCulture);
            }
        }
        public static string SPMEOverlap_injectorPenetrationDepth {
            get {
                return ResourceManager.GetString("SPMEOverlap_injectorPenetrationDepth", resourceCulture);
            }
        }
        public static string SPMEOverlap_injectorPenetrationSpeed {
            get {
                return ResourceManager.GetString("SPMEOverlap_injectorPenetrationSpeed", resourceCulture);
            }
        }
        public static string SPMEOverlap_internalStdAdsorbTime {
            get {
                return ResourceManager.GetString("SPMEOverlap_internalStdAdsorbTime", resourceCulture);
            }
        }
        public static string SPMEOverlap_internalStdPenetrationDepth {
            get {
                return ResourceManager.GetString("SPMEOverlap_internalStdPenetrationDepth", resourceCulture);
            }
        }
        public static string SPMEOverlap_internalStdPosition {
            get {
                return ResourceManager.GetString("SPMEOverlap_internalStdPosition", resourceCulture);
            }
        }
        public static string SPMEOverlap_internalStdStation {
            get {
                return ResourceManager.GetString("SPMEOverlap_internalStdStation", resourceCulture);
            }
        }
        public static string SPMEOverlap_postConditioningTime {
            get {
                return ResourceManager.GetString("SPMEOverlap_postConditioningTime", resourceCulture);
            }
        }
        public static string SPMEOverlap_preConditioningTime {
            get {
                return ResourceManager.GetString("SPMEOverlap_preConditioningTime", resourceCulture);
            }
        }
        public static string SPMEOverlap_sampleDesorbTime {
            get {
                return ResourceManager.GetString("SPMEOverlap_sampleDesorbTime", resourceCulture);
            }
        }
        public static string SPMEOverlap_sampleExtractTime {
            get {
                return ResourceManager.GetString("SPMEOverlap_sampleExtractTime", resourceCulture);
            }
        }
        public static string SPMEOverlap_sampleVialDepth {
            get {
                return ResourceManager.GetString("SPMEOverlap_sampleVialDepth", resourceCulture);
            }
        }
        public static string SPMEOverlap_sampleVialPenetrationSpeed {
            get {
                return ResourceManager.GetString("SPMEOverlap_sampleVialPenetrationSpeed", resourceCulture);
            }
        }
        public static string SPMEOverlap_spmeTool {
            get {
                return ResourceManager.GetString("SPMEOverlap_spmeTool", resourceCulture);
            }
        }
        public static string SPMEOverlap_syncBeforeExtractionEndTime {
            get {
                return ResourceManager.GetString("SPMEOverlap_syncBeforeExtractionEndTime", resourceCulture);
            }
        }
        public static string SPMEOverlap_waitForReadinessAgitator {
            get {
                return ResourceManager.GetString("SPMEOverlap_waitForReadinessAgitator", resourceCulture);
            }
        }
        public static string SPMEProgressive_agitator {
            get {
                return ResourceManager.GetString("SPMEProgressive_agitator", resourceCulture);
            }
        }
        public static string SPMEProgressive_agitatorOffTime {
            get {
                return ResourceManager.GetString("SPMEProgressive_agitatorOffTime", resourceCulture);
            }
        }
        public static string SPMEProgressive_agitatorOnTime {
            get {
                return ResourceManager.GetString("SPMEProgressive_agitatorOnTime", resourceCulture);
            }
        }
        public static string SPMEProgressive_analysisTime {
            get {
                return ResourceManager.GetString("SPMEProgressive_analysisTime", resourceCulture);
            }
        }
        public static string SPMEProgressive_conditioningPort {
            get {
                return ResourceManager.GetString("SPMEProgressive_conditioningPort", resourceCulture);
            }
        }
        public static string SPMEProgressive_conditioningTemperature {
            get {
                return ResourceManager.GetString("SPMEProgressive_conditioningTemperature", resourceCulture);
            }
        }
        public static string SPMEProgressive_doAgitation {
            get {
                return ResourceManager.GetString("SPMEProgressive_doAgitation", resourceCulture);
            }
        }
        public static string SPMEProgressive_gasChromatograph {
            get {
                return ResourceManager.GetString("SPMEProgressive_gasChromatograph", resourceCulture);
            }
        }
        public static string SPMEProgressive_heatAgitator {
            get {
                return ResourceManager.GetString("SPMEProgressive_heatAgitator", resourceCulture);
            }
        }
        public static string SPMEProgressive_incubationTemperature {
            get {
                return ResourceManager.GetString("SPMEProgressive_incubationTemperature", resourceCulture);
            }
        }
        public static string SPMEProgressive_incubationTime {
            get {
                return ResourceManager.GetString("SPMEProgressive_incubationTime", resourceCulture);
            }
        }
        public static string SPMEProgressive_injectionSignalMode {
            get {
                return ResourceManager.GetString("SPMEProgressive_injectionSignalMode", resourceCulture);
            }
        }
        public static string SPMEProgressive_injector {
            get {
                return ResourceManager.GetString("SPMEProgressive_injector", resourceCulture);
            }
        }
        public static string SPMEProgressive_injectorPenetrationDepth {
            get {
                return ResourceManager.GetString("SPMEProgressive_injectorPenetrationDepth", resourceCulture);
            }
        }
        public static string SPMEProgressive_injectorPenetrationSpeed {
            get {
                return ResourceManager.GetString("SPMEProgressive_injectorPenetrationSpeed", resourceCulture);
            }
        }
        public static string SPMEProgressive_internalStdAdsorbTime {
            get {
                return ResourceManager.GetString("SPMEProgressive_internalStdAdsorbTime", resourceCulture);
            }
        }
        public static string SPMEProgressive_internalStdPenetrationDepth {
            get {
                return ResourceManager.GetString("SPMEProgressive_internalStdPenetrationDepth", resourceCulture);
            }
        }
        public static string SPMEProgressive_internalStdPosition {
            get {
                return ResourceManager.GetString("SPMEProgressive_internalStdPosition", resourceCulture);
            }
        }
        public static string SPMEProgressive_internalStdStation {
            get {
                return ResourceManager.GetString("SPMEProgressive_internalStdStation", resourceCulture);
            }
        }
        public static string SPMEProgressive_postConditioningTime {
            get {
                return ResourceManager.GetString("SPMEProgressive_postConditioningTime", resourceCulture);
            }
        }
        public static string SPMEProgressive_preConditioningTime {
            get {
                return ResourceManager.GetString("SPMEProgressive_preConditioningTime", resourceCulture);
            }
        }
        public static string SPMEProgressive_sampleDesorbTime {
            get {
                return ResourceManager.GetString("SPMEProgressive_sampleDesorbTime", resourceCulture);
            }
        }
        public static string SPMEProgressive_sampleExtractTime {
            get {
                return ResourceManager.GetString("SPMEProgressive_sampleExtractTime", resourceCulture);
            }
        }
    }
}
