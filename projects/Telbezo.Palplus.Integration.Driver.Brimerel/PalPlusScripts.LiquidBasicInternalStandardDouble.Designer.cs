namespace Telbezo.Palplus.Integration.Driver.Brimerel {
    public partial class PalPlusScripts {
        
        public static string HeadspaceWithIntStdAddition_washCycles {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_washCycles", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_washDepth {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_washDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_washPosition {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_washPosition", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_washSolventStep1 {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_washSolventStep1", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_washSolventStep2 {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_washSolventStep2", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_washSolventStep3 {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_washSolventStep3", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_washSolventStep4 {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_washSolventStep4", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_washSolventVolume {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_washSolventVolume", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_washStation {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_washStation", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_washVialDepth {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_washVialDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_wasteDepth {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_wasteDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_wastePortDepth {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_wastePortDepth", resourceCulture);
            }
        }
        
        public static string ITEX_Overlap {
            get {
                return ResourceManager.GetString("ITEX_Overlap", resourceCulture);
            }
        }
        
        public static string Liquid_Basic {
            get {
                return ResourceManager.GetString("Liquid_Basic", resourceCulture);
            }
        }
        
        public static string Liquid_Basic_Enrichment {
            get {
                return ResourceManager.GetString("Liquid_Basic_Enrichment", resourceCulture);
            }
        }
        
        public static string Liquid_Internal_Standard_Double {
            get {
                return ResourceManager.GetString("Liquid_Internal_Standard_Double", resourceCulture);
            }
        }
        
        public static string Liquid_Internal_Standard_Post {
            get {
                return ResourceManager.GetString("Liquid_Internal_Standard_Post", resourceCulture);
            }
        }
        
        public static string Liquid_Needle_Solvent_Wash {
            get {
                return ResourceManager.GetString("Liquid_Needle_Solvent_Wash", resourceCulture);
            }
        }
        
        public static string Liquid_Needle_Solvent_Wash_Enrichment {
            get {
                return ResourceManager.GetString("Liquid_Needle_Solvent_Wash_Enrichment", resourceCulture);
            }
        }
        
        public static string Liquid_Solvent_Flush_Double {
            get {
                return ResourceManager.GetString("Liquid_Solvent_Flush_Double", resourceCulture);
            }
        }
        
        public static string Liquid_Solvent_Flush_Post {
            get {
                return ResourceManager.GetString("Liquid_Solvent_Flush_Post", resourceCulture);
            }
        }
        
        public static string LiquidBasic_airVolume {
            get {
                return ResourceManager.GetString("LiquidBasic_airVolume", resourceCulture);
            }
        }
        
        public static string LiquidBasic_bottomSenseSampleVial {
            get {
                return ResourceManager.GetString("LiquidBasic_bottomSenseSampleVial", resourceCulture);
            }
        }
        
        public static string LiquidBasic_cooledStack1 {
            get {
                return ResourceManager.GetString("LiquidBasic_cooledStack1", resourceCulture);
            }
        }
        
        public static string LiquidBasic_cooledStack1Temperature {
            get {
                return ResourceManager.GetString("LiquidBasic_cooledStack1Temperature", resourceCulture);
            }
        }
        
        public static string LiquidBasic_cooledStack2 {
            get {
                return ResourceManager.GetString("LiquidBasic_cooledStack2", resourceCulture);
            }
        }
        
        public static string LiquidBasic_cooledStack2Temperature {
            get {
                return ResourceManager.GetString("LiquidBasic_cooledStack2Temperature", resourceCulture);
            }
        }
        
        public static string LiquidBasic_delayAfterFillingStrokes {
            get {
                return ResourceManager.GetString("LiquidBasic_delayAfterFillingStrokes", resourceCulture);
            }
        }
        
        public static string LiquidBasic_fillingStrokesAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidBasic_fillingStrokesAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidBasic_fillingStrokesCount {
            get {
                return ResourceManager.GetString("LiquidBasic_fillingStrokesCount", resourceCulture);
            }
        }
        
        public static string LiquidBasic_fillingStrokesPostDispenseDelay {
            get {
                return ResourceManager.GetString("LiquidBasic_fillingStrokesPostDispenseDelay", resourceCulture);
            }
        }
        
        public static string LiquidBasic_fillingStrokesVolume {
            get {
                return ResourceManager.GetString("LiquidBasic_fillingStrokesVolume", resourceCulture);
            }
        }
        
        public static string LiquidBasic_finalVolume {
            get {
                return ResourceManager.GetString("LiquidBasic_finalVolume", resourceCulture);
            }
        }
        
        public static string LiquidBasic_gasChromatograph {
            get {
                return ResourceManager.GetString("LiquidBasic_gasChromatograph", resourceCulture);
            }
        }
        
        public static string LiquidBasic_heightFromBottomSampleVial {
            get {
                return ResourceManager.GetString("LiquidBasic_heightFromBottomSampleVial", resourceCulture);
            }
        }
        
        public static string LiquidBasic_initialFlowrate {
            get {
                return ResourceManager.GetString("LiquidBasic_initialFlowrate", resourceCulture);
            }
        }
        
        public static string LiquidBasic_initialPenetrationDepth {
            get {
                return ResourceManager.GetString("LiquidBasic_initialPenetrationDepth", resourceCulture);
            }
        }
        
        public static string LiquidBasic_initialVolume {
            get {
                return ResourceManager.GetString("LiquidBasic_initialVolume", resourceCulture);
            }
        }
        
        public static string LiquidBasic_injectionFlowRate {
            get {
                return ResourceManager.GetString("LiquidBasic_injectionFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidBasic_injectionMode {
            get {
                return ResourceManager.GetString("LiquidBasic_injectionMode", resourceCulture);
            }
        }
        
        public static string LiquidBasic_injectionSignalMode {
            get {
                return ResourceManager.GetString("LiquidBasic_injectionSignalMode", resourceCulture);
            }
        }
        
        public static string LiquidBasic_injector {
            get {
                return ResourceManager.GetString("LiquidBasic_injector", resourceCulture);
            }
        }
        
        public static string LiquidBasic_injectorPenetrationDepth {
            get {
                return ResourceManager.GetString("LiquidBasic_injectorPenetrationDepth", resourceCulture);
            }
        }
        
        public static string LiquidBasic_injectorPenetrationSpeed {
            get {
                return ResourceManager.GetString("LiquidBasic_injectorPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string LiquidBasic_postInjectionDwellTime {
            get {
                return ResourceManager.GetString("LiquidBasic_postInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string LiquidBasic_postWashAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidBasic_postWashAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidBasic_postWashCycles {
            get {
                return ResourceManager.GetString("LiquidBasic_postWashCycles", resourceCulture);
            }
        }
        
        public static string LiquidBasic_postWashSolventStep1 {
            get {
                return ResourceManager.GetString("LiquidBasic_postWashSolventStep1", resourceCulture);
            }
        }
        
        public static string LiquidBasic_postWashSolventStep2 {
            get {
                return ResourceManager.GetString("LiquidBasic_postWashSolventStep2", resourceCulture);
            }
        }
        
        public static string LiquidBasic_postWashSolventStep3 {
            get {
                return ResourceManager.GetString("LiquidBasic_postWashSolventStep3", resourceCulture);
            }
        }
        
        public static string LiquidBasic_postWashSolventStep4 {
            get {
                return ResourceManager.GetString("LiquidBasic_postWashSolventStep4", resourceCulture);
            }
        }
        
        public static string LiquidBasic_postWashSolventVolume {
            get {
                return ResourceManager.GetString("LiquidBasic_postWashSolventVolume", resourceCulture);
            }
        }
        
        public static string LiquidBasic_postWashStation {
            get {
                return ResourceManager.GetString("LiquidBasic_postWashStation", resourceCulture);
            }
        }
        
        public static string LiquidBasic_preInjectionDwellTime {
            get {
                return ResourceManager.GetString("LiquidBasic_preInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string LiquidBasic_preWashAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidBasic_preWashAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidBasic_preWashCycles {
            get {
                return ResourceManager.GetString("LiquidBasic_preWashCycles", resourceCulture);
            }
        }
        
        public static string LiquidBasic_preWashSolventStep1 {
            get {
                return ResourceManager.GetString("LiquidBasic_preWashSolventStep1", resourceCulture);
            }
        }
        
        public static string LiquidBasic_preWashSolventStep2 {
            get {
                return ResourceManager.GetString("LiquidBasic_preWashSolventStep2", resourceCulture);
            }
        }
        
        public static string LiquidBasic_preWashSolventStep3 {
            get {
                return ResourceManager.GetString("LiquidBasic_preWashSolventStep3", resourceCulture);
            }
        }
        
        public static string LiquidBasic_preWashSolventStep4 {
            get {
                return ResourceManager.GetString("LiquidBasic_preWashSolventStep4", resourceCulture);
            }
        }
        
        public static string LiquidBasic_preWashSolventVolume {
            get {
                return ResourceManager.GetString("LiquidBasic_preWashSolventVolume", resourceCulture);
            }
        }
        
        public static string LiquidBasic_preWashStation {
            get {
                return ResourceManager.GetString("LiquidBasic_preWashStation", resourceCulture);
            }
        }
        
        public static string LiquidBasic_rapidModeType {
            get {
                return ResourceManager.GetString("LiquidBasic_rapidModeType", resourceCulture);
            }
        }
        
        public static string LiquidBasic_sampleAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidBasic_sampleAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidBasic_samplePostAspirateDelay {
            get {
                return ResourceManager.GetString("LiquidBasic_samplePostAspirateDelay", resourceCulture);
            }
        }
        
        public static string LiquidBasic_sampleRinseCycles {
            get {
                return ResourceManager.GetString("LiquidBasic_sampleRinseCycles", resourceCulture);
            }
        }
        
        public static string LiquidBasic_sampleRinseVolume {
            get {
                return ResourceManager.GetString("LiquidBasic_sampleRinseVolume", resourceCulture);
            }
        }
        
        public static string LiquidBasic_sampleVialDepth {
            get {
                return ResourceManager.GetString("LiquidBasic_sampleVialDepth", resourceCulture);
            }
        }
        
        public static string LiquidBasic_sampleVialPenetrationSpeed {
            get {
                return ResourceManager.GetString("LiquidBasic_sampleVialPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string LiquidBasic_syringe {
            get {
                return ResourceManager.GetString("LiquidBasic_syringe", resourceCulture);
            }
        }
        
        public static string LiquidBasic_transitionFlowrate {
            get {
                return ResourceManager.GetString("LiquidBasic_transitionFlowrate", resourceCulture);
            }
        }
        
        public static string LiquidBasic_washVialDepth {
            get {
                return ResourceManager.GetString("LiquidBasic_washVialDepth", resourceCulture);
            }
        }
        
        public static string LiquidBasic_wastePortDepth {
            get {
                return ResourceManager.GetString("LiquidBasic_wastePortDepth", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_airVolume {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_airVolume", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_bottomSenseSampleVial {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_bottomSenseSampleVial", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_cooledStack1 {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_cooledStack1", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_cooledStack1Temperature {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_cooledStack1Temperature", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_cooledStack2 {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_cooledStack2", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_cooledStack2Temperature {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_cooledStack2Temperature", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_delayAfterFillingStrokes {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_delayAfterFillingStrokes", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_enrichmentCount {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_enrichmentCount", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_enrichmentDelay {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_enrichmentDelay", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_fillingStrokesAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_fillingStrokesAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_fillingStrokesCount {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_fillingStrokesCount", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_fillingStrokesPostDispenseDelay {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_fillingStrokesPostDispenseDelay", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_fillingStrokesVolume {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_fillingStrokesVolume", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_gasChromatograph {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_gasChromatograph", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_heightFromBottomSampleVial {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_heightFromBottomSampleVial", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_injectionFlowRate {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_injectionFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_injectionMode {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_injectionMode", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_injectionSignalMode {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_injectionSignalMode", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_injector {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_injector", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_injectorPenetrationDepth {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_injectorPenetrationDepth", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_injectorPenetrationSpeed {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_injectorPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_postInjectionDwellTime {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_postInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_postWashAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_postWashAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_postWashCycles {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_postWashCycles", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_postWashSolventStep1 {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_postWashSolventStep1", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_postWashSolventStep2 {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_postWashSolventStep2", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_postWashSolventStep3 {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_postWashSolventStep3", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_postWashSolventStep4 {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_postWashSolventStep4", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_postWashSolventVolume {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_postWashSolventVolume", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_postWashStation {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_postWashStation", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_preInjectionDwellTime {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_preInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_preWashAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_preWashAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_preWashCycles {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_preWashCycles", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_preWashSolventStep1 {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_preWashSolventStep1", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_preWashSolventStep2 {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_preWashSolventStep2", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_preWashSolventStep3 {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_preWashSolventStep3", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_preWashSolventStep4 {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_preWashSolventStep4", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_preWashSolventVolume {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_preWashSolventVolume", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_preWashStation {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_preWashStation", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_rapidModeType {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_rapidModeType", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_sampleAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_sampleAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_samplePostAspirateDelay {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_samplePostAspirateDelay", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_sampleRinseCycles {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_sampleRinseCycles", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_sampleRinseVolume {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_sampleRinseVolume", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_sampleVialDepth {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_sampleVialDepth", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_sampleVialPenetrationSpeed {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_sampleVialPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_syringe {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_syringe", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_washVialDepth {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_washVialDepth", resourceCulture);
            }
        }
        
        public static string LiquidBasicEnrichment_wastePortDepth {
            get {
                return ResourceManager.GetString("LiquidBasicEnrichment_wastePortDepth", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_airGapVolume {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_airGapVolume", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_airVolume {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_airVolume", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_bottomSenseInternalStandard {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_bottomSenseInternalStandard", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_bottomSenseSampleVial {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_bottomSenseSampleVial", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_cooledStack1 {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_cooledStack1", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_cooledStack1Temperature {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_cooledStack1Temperature", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_cooledStack2 {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_cooledStack2", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_cooledStack2Temperature {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_cooledStack2Temperature", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_fillingStrokesVolume {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_fillingStrokesVolume", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_gasChromatograph {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_gasChromatograph", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_heightFromBottomInternalStandard {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_heightFromBottomInternalStandard", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_heightFromBottomSampleVial {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_heightFromBottomSampleVial", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_injectionFlowRate {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_injectionFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_injectionMode {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_injectionMode", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_injectionSignalMode {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_injectionSignalMode", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_injector {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_injector", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_injectorPenetrationDepth {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_injectorPenetrationDepth", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_injectorPenetrationSpeed {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_injectorPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_internalStandardIndex {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_internalStandardIndex", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_internalStandardPenetrationDepth {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_internalStandardPenetrationDepth", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_internalStandardPosition {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_internalStandardPosition", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_internalStandardVolume {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_internalStandardVolume", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_postInjectionDwellTime {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_postInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_postWashAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_postWashAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_postWashCycles {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_postWashCycles", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_postWashSolventStep1 {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_postWashSolventStep1", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_postWashSolventStep2 {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_postWashSolventStep2", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_postWashSolventStep3 {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_postWashSolventStep3", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_postWashSolventStep4 {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_postWashSolventStep4", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_postWashSolventVolume {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_postWashSolventVolume", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_postWashStation {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_postWashStation", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_preInjectionDwellTime {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_preInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_preWashAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_preWashAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_preWashCycles {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_preWashCycles", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_preWashSolventStep1 {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_preWashSolventStep1", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_preWashSolventStep2 {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_preWashSolventStep2", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_preWashSolventStep3 {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_preWashSolventStep3", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_preWashSolventStep4 {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_preWashSolventStep4", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_preWashSolventVolume {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_preWashSolventVolume", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_preWashStation {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_preWashStation", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_rapidModeType {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_rapidModeType", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_sampleAspirateFlowRate {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_sampleAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_samplePostAspirateDelay {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_samplePostAspirateDelay", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_sampleVialDepth {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_sampleVialDepth", resourceCulture);
            }
        }
        
        public static string LiquidInternalStandardDouble_sampleVialPenetrationSpeed {
            get {
                return ResourceManager.GetString("LiquidInternalStandardDouble_sampleVialPenetrationSpeed", resourceCulture);
            }
        }
    }
}
