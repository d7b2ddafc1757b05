namespace Telbezo.Palplus.Integration.Driver.Brimerel {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class PalPlusScripts {
        
        public static string HeadspaceMultipleExtraction_injectorPenetrationDepth {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_injectorPenetrationDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_injectorPenetrationSpeed {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_injectorPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_mheAdapter {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_mheAdapter", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_postInjectionDwellTime {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_postInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_postInjectionPurgeTime {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_postInjectionPurgeTime", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_preInjectionDwellTime {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_preInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_preInjectionPurgeTime {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_preInjectionPurgeTime", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_sampleAspirateFlowRate {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_sampleAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_samplePostAspirateDelay {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_samplePostAspirateDelay", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_sampleVialDepth {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_sampleVialDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_sampleVialPenetrationSpeed {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_sampleVialPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_syncBeforeIncubationEndTime {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_syncBeforeIncubationEndTime", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_syringe {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_syringe", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_syringeTemperature {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_syringeTemperature", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_ventingTime {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_ventingTime", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_waitForReadinessAgitator {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_waitForReadinessAgitator", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_waitForReadinessSyringe {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_waitForReadinessSyringe", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_washCycles {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_washCycles", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_washSolventStep1 {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_washSolventStep1", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_washSolventStep2 {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_washSolventStep2", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_washSolventStep3 {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_washSolventStep3", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_washSolventStep4 {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_washSolventStep4", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_washSolventVolume {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_washSolventVolume", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_washStation {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_washStation", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_washVialDepth {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_washVialDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceMultipleExtraction_wastePortDepth {
            get {
                return ResourceManager.GetString("HeadspaceMultipleExtraction_wastePortDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_agitator {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_agitator", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_agitatorOffTime {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_agitatorOffTime", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_agitatorOnTime {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_agitatorOnTime", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_agitatorSpeed {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_agitatorSpeed", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_analysisTime {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_analysisTime", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_continuousPurge {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_continuousPurge", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_delayAfterFillingStrokes {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_delayAfterFillingStrokes", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_dryTime {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_dryTime", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_enablePreFilling {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_enablePreFilling", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_enableWash {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_enableWash", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_fillingStrokesAspirateFlowRate {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_fillingStrokesAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_fillingStrokesCount {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_fillingStrokesCount", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_fillingStrokesVolume {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_fillingStrokesVolume", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_gasChromatograph {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_gasChromatograph", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_heatAgitator {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_heatAgitator", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_heatSyringe {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_heatSyringe", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_incubationTemperature {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_incubationTemperature", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_incubationTime {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_incubationTime", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_injectionFlowRate {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_injectionFlowRate", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_injectionSignalMode {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_injectionSignalMode", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_injector {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_injector", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_injectorPenetrationDepth {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_injectorPenetrationDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_injectorPenetrationSpeed {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_injectorPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_postInjectionDwellTime {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_postInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_postInjectionPurgeTime {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_postInjectionPurgeTime", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_preInjectionDwellTime {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_preInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_preInjectionPurgeTime {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_preInjectionPurgeTime", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_sampleAspirateFlowRate {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_sampleAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_samplePostAspirateDelay {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_samplePostAspirateDelay", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_sampleVialDepth {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_sampleVialDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_sampleVialPenetrationSpeed {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_sampleVialPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_syncBeforeIncubationEndTime {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_syncBeforeIncubationEndTime", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_syringe {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_syringe", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_syringeTemperature {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_syringeTemperature", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_waitForReadinessAgitator {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_waitForReadinessAgitator", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_waitForReadinessSyringe {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_waitForReadinessSyringe", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_washCycles {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_washCycles", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_washSolventStep1 {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_washSolventStep1", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_washSolventStep2 {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_washSolventStep2", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_washSolventStep3 {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_washSolventStep3", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_washSolventStep4 {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_washSolventStep4", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_washSolventVolume {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_washSolventVolume", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_washStation {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_washStation", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_washVialDepth {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_washVialDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceProgressive_wastePortDepth {
            get {
                return ResourceManager.GetString("HeadspaceProgressive_wastePortDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_agitator {
            get {
                return ResourceManager.GetString("HeadspaceStandard_agitator", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_agitatorOffTime {
            get {
                return ResourceManager.GetString("HeadspaceStandard_agitatorOffTime", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_agitatorOnTime {
            get {
                return ResourceManager.GetString("HeadspaceStandard_agitatorOnTime", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_agitatorSpeed {
            get {
                return ResourceManager.GetString("HeadspaceStandard_agitatorSpeed", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_analysisTime {
            get {
                return ResourceManager.GetString("HeadspaceStandard_analysisTime", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_continuousPurge {
            get {
                return ResourceManager.GetString("HeadspaceStandard_continuousPurge", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_delayAfterFillingStrokes {
            get {
                return ResourceManager.GetString("HeadspaceStandard_delayAfterFillingStrokes", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_dryTime {
            get {
                return ResourceManager.GetString("HeadspaceStandard_dryTime", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_enablePreFilling {
            get {
                return ResourceManager.GetString("HeadspaceStandard_enablePreFilling", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_enableWash {
            get {
                return ResourceManager.GetString("HeadspaceStandard_enableWash", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_fillingStrokesAspirateFlowRate {
            get {
                return ResourceManager.GetString("HeadspaceStandard_fillingStrokesAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_fillingStrokesCount {
            get {
                return ResourceManager.GetString("HeadspaceStandard_fillingStrokesCount", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_fillingStrokesVolume {
            get {
                return ResourceManager.GetString("HeadspaceStandard_fillingStrokesVolume", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_gasChromatograph {
            get {
                return ResourceManager.GetString("HeadspaceStandard_gasChromatograph", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_heatAgitator {
            get {
                return ResourceManager.GetString("HeadspaceStandard_heatAgitator", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_heatSyringe {
            get {
                return ResourceManager.GetString("HeadspaceStandard_heatSyringe", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_incubationTemperature {
            get {
                return ResourceManager.GetString("HeadspaceStandard_incubationTemperature", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_incubationTime {
            get {
                return ResourceManager.GetString("HeadspaceStandard_incubationTime", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_injectionFlowRate {
            get {
                return ResourceManager.GetString("HeadspaceStandard_injectionFlowRate", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_injectionSignalMode {
            get {
                return ResourceManager.GetString("HeadspaceStandard_injectionSignalMode", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_injector {
            get {
                return ResourceManager.GetString("HeadspaceStandard_injector", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_injectorPenetrationDepth {
            get {
                return ResourceManager.GetString("HeadspaceStandard_injectorPenetrationDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_injectorPenetrationSpeed {
            get {
                return ResourceManager.GetString("HeadspaceStandard_injectorPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_postInjectionDwellTime {
            get {
                return ResourceManager.GetString("HeadspaceStandard_postInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_postInjectionPurgeTime {
            get {
                return ResourceManager.GetString("HeadspaceStandard_postInjectionPurgeTime", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_preInjectionDwellTime {
            get {
                return ResourceManager.GetString("HeadspaceStandard_preInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_preInjectionPurgeTime {
            get {
                return ResourceManager.GetString("HeadspaceStandard_preInjectionPurgeTime", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_sampleAspirateFlowRate {
            get {
                return ResourceManager.GetString("HeadspaceStandard_sampleAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_samplePostAspirateDelay {
            get {
                return ResourceManager.GetString("HeadspaceStandard_samplePostAspirateDelay", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_sampleVialDepth {
            get {
                return ResourceManager.GetString("HeadspaceStandard_sampleVialDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_sampleVialPenetrationSpeed {
            get {
                return ResourceManager.GetString("HeadspaceStandard_sampleVialPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_syncBeforeIncubationEndTime {
            get {
                return ResourceManager.GetString("HeadspaceStandard_syncBeforeIncubationEndTime", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_syringe {
            get {
                return ResourceManager.GetString("HeadspaceStandard_syringe", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_syringeTemperature {
            get {
                return ResourceManager.GetString("HeadspaceStandard_syringeTemperature", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_waitForReadinessAgitator {
            get {
                return ResourceManager.GetString("HeadspaceStandard_waitForReadinessAgitator", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_waitForReadinessSyringe {
            get {
                return ResourceManager.GetString("HeadspaceStandard_waitForReadinessSyringe", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_washCycles {
            get {
                return ResourceManager.GetString("HeadspaceStandard_washCycles", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_washSolventStep1 {
            get {
                return ResourceManager.GetString("HeadspaceStandard_washSolventStep1", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_washSolventStep2 {
            get {
                return ResourceManager.GetString("HeadspaceStandard_washSolventStep2", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_washSolventStep3 {
            get {
                return ResourceManager.GetString("HeadspaceStandard_washSolventStep3", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_washSolventStep4 {
            get {
                return ResourceManager.GetString("HeadspaceStandard_washSolventStep4", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_washSolventVolume {
            get {
                return ResourceManager.GetString("HeadspaceStandard_washSolventVolume", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_washStation {
            get {
                return ResourceManager.GetString("HeadspaceStandard_washStation", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_washVialDepth {
            get {
                return ResourceManager.GetString("HeadspaceStandard_washVialDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceStandard_wastePortDepth {
            get {
                return ResourceManager.GetString("HeadspaceStandard_wastePortDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_agitator {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_agitator", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_agitatorOffTime {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_agitatorOffTime", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_agitatorOnTime {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_agitatorOnTime", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_agitatorSpeed {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_agitatorSpeed", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_analysisTime {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_analysisTime", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_aspiratePullupDelay {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_aspiratePullupDelay", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_bottomSenseInternalStandard {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_bottomSenseInternalStandard", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_delayAfterFillingStrokes {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_delayAfterFillingStrokes", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_dryTime {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_dryTime", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_enablePreFilling {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_enablePreFilling", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_enableWash {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_enableWash", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_fillingStrokesAspirateFlowRate {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_fillingStrokesAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_fillingStrokesCount {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_fillingStrokesCount", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_fillingStrokesVolume {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_fillingStrokesVolume", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_gasChromatograph {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_gasChromatograph", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_heatAgitator {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_heatAgitator", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_heatSyringe {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_heatSyringe", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_heightFromBottomInternalStandard {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_heightFromBottomInternalStandard", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_incubationTemperature {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_incubationTemperature", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_incubationTime {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_incubationTime", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_injectionFlowRate {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_injectionFlowRate", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_injectionSignalMode {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_injectionSignalMode", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_injector {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_injector", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_injectorPenetrationDepth {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_injectorPenetrationDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_injectorPenetrationSpeed {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_injectorPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_internalStdDepth {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_internalStdDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_intStandardIndex {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_intStandardIndex", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_intStandardPosition {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_intStandardPosition", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_intStandardVolume {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_intStandardVolume", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_intStdsyringe {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_intStdsyringe", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_overfillRate {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_overfillRate", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_postInjectionDwellTime {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_postInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_postInjectionPurgeTime {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_postInjectionPurgeTime", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_preInjectionDwellTime {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_preInjectionDwellTime", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_preInjectionPurgeTime {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_preInjectionPurgeTime", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_sampleAspirateFlowRate {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_sampleAspirateFlowRate", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_samplePostAspirateDelay {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_samplePostAspirateDelay", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_sampleVialDepth {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_sampleVialDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_sampleVialDispenseDepth {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_sampleVialDispenseDepth", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_sampleVialPenetrationSpeed {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_sampleVialPenetrationSpeed", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_syncBeforeIncubationEndTime {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_syncBeforeIncubationEndTime", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_syringe {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_syringe", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_syringeTemperature {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_syringeTemperature", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_vortexFrequency {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_vortexFrequency", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_vortexMixer {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_vortexMixer", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_vortexTime {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_vortexTime", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_waitForReadinessAgitator {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_waitForReadinessAgitator", resourceCulture);
            }
        }
        
        public static string HeadspaceWithIntStdAddition_waitForReadinessSyringe {
            get {
                return ResourceManager.GetString("HeadspaceWithIntStdAddition_waitForReadinessSyringe", resourceCulture);
            }
        }
    }
}
