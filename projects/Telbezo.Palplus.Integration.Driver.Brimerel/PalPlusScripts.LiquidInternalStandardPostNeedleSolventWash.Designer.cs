namespace Telbezo.Palplus.Integration.Driver.Brimerel {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class PalPlusScripts {
        
        public static string LiquidInternalStandardDouble_syringe {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_syringe", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_washVialDepth {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_washVialDepth", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_wastePortDepth {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_wastePortDepth", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_airGapVolume {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_airGapVolume", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_airVolume {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_airVolume", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_bottomSenseInternalStandard {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_bottomSenseInternalStandard", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_bottomSenseSampleVial {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_bottomSenseSampleVial", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_cooledStack1 {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_cooledStack1", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_cooledStack1Temperature {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_cooledStack1Temperature", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_cooledStack2 {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_cooledStack2", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_cooledStack2Temperature {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_cooledStack2Temperature", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_delayAfterFillingStrokes {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_delayAfterFillingStrokes", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_fillingStrokesAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_fillingStrokesAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_fillingStrokesCount {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_fillingStrokesCount", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_fillingStrokesPostDispenseDelay {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_fillingStrokesPostDispenseDelay", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_fillingStrokesVolume {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_fillingStrokesVolume", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_gasChromatograph {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_gasChromatograph", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_heightFromBottomInternalStandard {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_heightFromBottomInternalStandard", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_heightFromBottomSampleVial {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_heightFromBottomSampleVial", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_injectionFlowRate {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_injectionFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_injectionMode {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_injectionMode", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_injectionSignalMode {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_injectionSignalMode", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_injector {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_injector", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_injectorPenetrationDepth {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_injectorPenetrationDepth", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_injectorPenetrationSpeed {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_injectorPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_internalStandardIndex {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_internalStandardIndex", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_internalStandardPenetrationDepth {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_internalStandardPenetrationDepth", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_internalStandardPosition {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_internalStandardPosition", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_internalStandardRinseCycles {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_internalStandardRinseCycles", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_internalStandardRinseVolume {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_internalStandardRinseVolume", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_internalStandardVolume {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_internalStandardVolume", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_postInjectionDwellTime {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_postInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_postWashAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_postWashAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_postWashCycles {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_postWashCycles", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_postWashSolventStep1 {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_postWashSolventStep1", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_postWashSolventStep2 {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_postWashSolventStep2", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_postWashSolventStep3 {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_postWashSolventStep3", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_postWashSolventStep4 {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_postWashSolventStep4", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_postWashSolventVolume {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_postWashSolventVolume", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_postWashStation {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_postWashStation", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_preInjectionDwellTime {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_preInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_preWashAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_preWashAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_preWashCycles {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_preWashCycles", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_preWashSolventStep1 {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_preWashSolventStep1", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_preWashSolventStep2 {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_preWashSolventStep2", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_preWashSolventStep3 {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_preWashSolventStep3", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_preWashSolventStep4 {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_preWashSolventStep4", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_preWashSolventVolume {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_preWashSolventVolume", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_preWashStation {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_preWashStation", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_rapidModeType {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_rapidModeType", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_sampleAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_sampleAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_samplePostAspirateDelay {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_samplePostAspirateDelay", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_sampleVialDepth {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_sampleVialDepth", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_sampleVialPenetrationSpeed {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_sampleVialPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_syringe {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_syringe", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_washVialDepth {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_washVialDepth", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardPost_wastePortDepth {
            get {
                return ResourceManager.GetString("LiquidInternalStandardPost_wastePortDepth", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_airGapVolume {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_airGapVolume", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_airVolume {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_airVolume", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_bottomSenseSampleVial {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_bottomSenseSampleVial", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_cooledStack1 {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_cooledStack1", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_cooledStack1Temperature {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_cooledStack1Temperature", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_cooledStack2 {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_cooledStack2", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_cooledStack2Temperature {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_cooledStack2Temperature", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_delayAfterFillingStrokes {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_delayAfterFillingStrokes", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_fillingStrokesAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_fillingStrokesAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_fillingStrokesCount {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_fillingStrokesCount", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_fillingStrokesPostDispenseDelay {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_fillingStrokesPostDispenseDelay", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_fillingStrokesVolume {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_fillingStrokesVolume", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_finalVolume {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_finalVolume", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_gasChromatograph {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_gasChromatograph", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_heightFromBottomSampleVial {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_heightFromBottomSampleVial", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_initialFlowrate {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_initialFlowrate", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_initialPenetrationDepth {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_initialPenetrationDepth", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_initialVolume {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_initialVolume", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_injectionFlowRate {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_injectionFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_injectionMode {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_injectionMode", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_injectionSignalMode {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_injectionSignalMode", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_injector {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_injector", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_injectorPenetrationDepth {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_injectorPenetrationDepth", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_injectorPenetrationSpeed {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_injectorPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_postInjectionDwellTime {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_postInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_postWashAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_postWashAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_postWashCycles {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_postWashCycles", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_postWashSolventStep1 {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_postWashSolventStep1", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_postWashSolventStep2 {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_postWashSolventStep2", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_postWashSolventStep3 {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_postWashSolventStep3", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_postWashSolventStep4 {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_postWashSolventStep4", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_postWashSolventVolume {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_postWashSolventVolume", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_postWashStation {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_postWashStation", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_preInjectionDwellTime {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_preInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_preWashAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_preWashAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_preWashCycles {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_preWashCycles", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_preWashSolventStep1 {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_preWashSolventStep1", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_preWashSolventStep2 {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_preWashSolventStep2", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_preWashSolventStep3 {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_preWashSolventStep3", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_preWashSolventStep4 {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_preWashSolventStep4", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_preWashSolventVolume {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_preWashSolventVolume", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_preWashStation {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_preWashStation", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_rapidModeType {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_rapidModeType", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_sampleAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_sampleAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_samplePostAspirateDelay {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_samplePostAspirateDelay", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_sampleRinseCycles {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_sampleRinseCycles", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_sampleRinseVolume {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_sampleRinseVolume", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_sampleVialDepth {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_sampleVialDepth", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_sampleVialPenetrationSpeed {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_sampleVialPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_solventPenetrationDepth {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_solventPenetrationDepth", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_solventPosition {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_solventPosition", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_solventStation {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_solventStation", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_solventVolume {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_solventVolume", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_syringe {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_syringe", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_transitionFlowrate {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_transitionFlowrate", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_washVialDepth {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_washVialDepth", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWash_wastePortDepth {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWash_wastePortDepth", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_airGapVolume {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_airGapVolume", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_airVolume {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_airVolume", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_bottomSenseSampleVial {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_bottomSenseSampleVial", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_cooledStack1 {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_cooledStack1", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_cooledStack1Temperature {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_cooledStack1Temperature", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_cooledStack2 {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_cooledStack2", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_cooledStack2Temperature {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_cooledStack2Temperature", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_delayAfterFillingStrokes {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_delayAfterFillingStrokes", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_enrichmentCount {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_enrichmentCount", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_enrichmentDelay {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_enrichmentDelay", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_fillingStrokesAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_fillingStrokesAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_fillingStrokesCount {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_fillingStrokesCount", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_fillingStrokesPostDispenseDelay {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_fillingStrokesPostDispenseDelay", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_fillingStrokesVolume {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_fillingStrokesVolume", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_gasChromatograph {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_gasChromatograph", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_heightFromBottomSampleVial {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_heightFromBottomSampleVial", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_injectionFlowRate {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_injectionFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_injectionMode {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_injectionMode", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_injectionSignalMode {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_injectionSignalMode", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_injector {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_injector", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_injectorPenetrationDepth {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_injectorPenetrationDepth", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_injectorPenetrationSpeed {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_injectorPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_postInjectionDwellTime {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_postInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_postWashAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_postWashAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_postWashCycles {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_postWashCycles", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_postWashSolventStep1 {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_postWashSolventStep1", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_postWashSolventStep2 {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_postWashSolventStep2", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_postWashSolventStep3 {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_postWashSolventStep3", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_postWashSolventStep4 {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_postWashSolventStep4", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_postWashSolventVolume {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_postWashSolventVolume", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_postWashStation {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_postWashStation", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_preInjectionDwellTime {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_preInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_preWashAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_preWashAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_preWashCycles {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_preWashCycles", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_preWashSolventStep1 {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_preWashSolventStep1", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_preWashSolventStep2 {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_preWashSolventStep2", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_preWashSolventStep3 {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_preWashSolventStep3", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_preWashSolventStep4 {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_preWashSolventStep4", resourceCulture);
            }
        }
        
        public static string LiquidNeedleSolventWashEnrichment_preWashSolventVolume {
            get {
                return ResourceManager.GetString("LiquidNeedleSolventWashEnrichment_preWashSolventVolume", resourceCulture);
            }
        }
    }
}
