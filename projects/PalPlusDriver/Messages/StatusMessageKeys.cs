/*
 * Supplies a fixed set of status message identifiers as read-only static string properties, and
 * each property returns a literal spelled exactly like its own name. Nothing is computed or
 * cached: every getter hands back its compile-time string, so callers get the same text on every
 * call. These are properties rather than const fields, so the strings are not copied into calling
 * assemblies at compile time, and changing a literal here reaches callers without recompiling
 * them.
 */
namespace Telbezo.Palplus.Integration.Driver.Messages {
    
    
    /// <summary>
    /// The class is static and holds no state, so no instance is needed and the order of calls
    /// never matters; reads need no locking because nothing here changes.
    /// </summary>
    public static class StatusMessageKeys {
        
        /// <summary>
        /// The prefix is part of the returned text, so this yields a different string from
        /// FillingStrokes further down, and the two are not interchangeable wherever strings are
        /// compared exactly.
        /// </summary>
        public static string ActivityMessage_FillingStrokes {
            get {
                return "ActivityMessage_FillingStrokes";
            }
        }
        
        /// <summary>
        /// AddInternalStandard and the IntStd-named keys such as AdsorbIntStd and AspirateIntStd
        /// are distinct strings; each is returned exactly as written.
        /// </summary>
        public static string AddInternalStandard {
            get {
                return "AddInternalStandard";
            }
        }
        
        public static string AdsorbIntStd {
            get {
                return "AdsorbIntStd";
            }
        }
        
        public static string AdsorbSample {
            get {
                return "AdsorbSample";
            }
        }
        
        public static string ApplyPressure {
            get {
                return "ApplyPressure";
            }
        }
        
        /// <summary>
        /// The Aspirate* keys share a prefix, but each returns its own full name, so a prefix test
        /// would treat AspirateAirGap, AspirateIntStd, AspirateSample and AspirateSolvent alike
        /// where a whole-string comparison keeps them apart.
        /// </summary>
        public static string AspirateAirGap {
            get {
                return "AspirateAirGap";
            }
        }
        
        public static string AspirateIntStd {
            get {
                return "AspirateIntStd";
            }
        }
        
        public static string AspirateSample {
            get {
                return "AspirateSample";
            }
        }
        
        public static string AspirateSolvent {
            get {
                return "AspirateSolvent";
            }
        }
        
        public static string ChangeTool {
            get {
                return "ChangeTool";
            }
        }
        
        public static string CompensatePressure {
            get {
                return "CompensatePressure";
            }
        }
        
        public static string ConditionFiber {
            get {
                return "ConditionFiber";
            }
        }
        
        /// <summary>
        /// This differs from ConditionFiber only by its suffix; both exist side by side, and
        /// WaitForSync further down is a third, separate key.
        /// </summary>
        public static string ConditionFiberWaitForSync {
            get {
                return "ConditionFiberWaitForSync";
            }
        }
        
        /// <summary>
        /// Casing is part of the key, and this returns its all-capitals suffix exactly, so a
        /// comparison with a different casing fails unless the comparer ignores case.
        /// </summary>
        public static string ConditionITEX {
            get {
                return "ConditionITEX";
            }
        }
        
        public static string CoolDownTrap {
            get {
                return "CoolDownTrap";
            }
        }
        
        /// <summary>
        /// Disable and Enable, like TurnOff and TurnOn, are separate keys with no shared value or
        /// flag; each getter returns only its own word.
        /// </summary>
        public static string Disable {
            get {
                return "Disable";
            }
        }
        
        public static string DispenseSample {
            get {
                return "DispenseSample";
            }
        }
        
        public static string DisposeTip {
            get {
                return "DisposeTip";
            }
        }
        
        public static string Enable {
            get {
                return "Enable";
            }
        }
        
        public static string Enrichment {
            get {
                return "Enrichment";
            }
        }
        
        public static string EnrichmentInjection {
            get {
                return "EnrichmentInjection";
            }
        }
        
        public static string ExtractSample {
            get {
                return "ExtractSample";
            }
        }
        
        public static string FastInjection {
            get {
                return "FastInjection";
            }
        }
        
        public static string FillingStrokes {
            get {
                return "FillingStrokes";
            }
        }
        
        /// <summary>
        /// Heat is a bare key, and the Heat* variants that follow (agitator, conditioning station,
        /// stirrer, syringe and trap) each return their full compound name.
        /// </summary>
        public static string Heat {
            get {
                return "Heat";
            }
        }
        
        public static string HeatAgitator {
            get {
                return "HeatAgitator";
            }
        }
        
        public static string HeatConditioningStation {
            get {
                return "HeatConditioningStation";
            }
        }
        
        public static string HeatStirrer {
            get {
                return "HeatStirrer";
            }
        }
        
        public static string HeatSyringe {
            get {
                return "HeatSyringe";
            }
        }
        
        public static string HeatTrap {
            get {
                return "HeatTrap";
            }
        }
        
        /// <summary>
        /// Injected and Injection differ only in their endings and are kept as two separate
        /// strings.
        /// </summary>
        public static string Injected {
            get {
                return "Injected";
            }
        }
        
        public static string Injection {
            get {
                return "Injection";
            }
        }
        
        /// <summary>
        /// Message, Message2Values and Message3Values each return only their own name; this class
        /// holds no values or format text of its own.
        /// </summary>
        public static string Message {
            get {
                return "Message";
            }
        }
        
        public static string Message2Values {
            get {
                return "Message2Values";
            }
        }
        
        public static string Message3Values {
            get {
                return "Message3Values";
            }
        }
        
        /// <summary>
        /// MoveTo is the shortest key of the MoveTo* family, and the longer keys below each return
        /// their complete name: for example, MoveToSampleIndex returns "MoveToSampleIndex", not
        /// "MoveToSample".
        /// </summary>
        public static string MoveTo {
            get {
                return "MoveTo";
            }
        }
        
        public static string MoveToHome {
            get {
                return "MoveToHome";
            }
        }
        
        public static string MoveToInjector {
            get {
                return "MoveToInjector";
            }
        }
        
        public static string MoveToIntStd {
            get {
                return "MoveToIntStd";
            }
        }
        
        public static string MoveToMountEjectPosition {
            get {
                return "MoveToMountEjectPosition";
            }
        }
        
        public static string MoveToSample {
            get {
                return "MoveToSample";
            }
        }
        
        public static string MoveToSampleIndex {
            get {
                return "MoveToSampleIndex";
            }
        }
        
        public static string MoveToSolvent {
            get {
                return "MoveToSolvent";
            }
        }
        
        public static string MoveToVialIndex {
            get {
                return "MoveToVialIndex";
            }
        }
        
        /// <summary>
        /// This returns the word "None", which is a non-empty string, so it is not null and a check
        /// such as string.IsNullOrEmpty treats it as a real value.
        /// </summary>
        public static string None {
            get {
                return "None";
            }
        }
        
        public static string PickUpTip {
            get {
                return "PickUpTip";
            }
        }
        
        public static string PickUpTipIndex {
            get {
                return "PickUpTipIndex";
            }
        }
        
        /// <summary>
        /// PostWash, PostWash1 and PostWashStart are three distinct strings, because the digit and
        /// the suffix are part of the returned text; the same holds for the PreWash and Wash
        /// groups.
        /// </summary>
        public static string PostWash {
            get {
                return "PostWash";
            }
        }
        
        public static string PostWash1 {
            get {
                return "PostWash1";
            }
        }
        
        public static string PostWashStart {
            get {
                return "PostWashStart";
            }
        }
        
        public static string PreWash {
            get {
                return "PreWash";
            }
        }
        
        public static string PreWash1 {
            get {
                return "PreWash1";
            }
        }
        
        public static string PreWashStart {
            get {
                return "PreWashStart";
            }
        }
        
        public static string ProgrammedInjection {
            get {
                return "ProgrammedInjection";
            }
        }
        
        public static string PurgeVial {
            get {
                return "PurgeVial";
            }
        }
        
        public static string ReleasePressure {
            get {
                return "ReleasePressure";
            }
        }
        
        public static string ReturnTip {
            get {
                return "ReturnTip";
            }
        }
        
        public static string RinseWithIntStd {
            get {
                return "RinseWithIntStd";
            }
        }
        
        public static string RinseWithSample {
            get {
                return "RinseWithSample";
            }
        }
        
        public static string SampleIncubation {
            get {
                return "SampleIncubation";
            }
        }
        
        public static string SamplePreFill {
            get {
                return "SamplePreFill";
            }
        }
        
        public static string SelectTool {
            get {
                return "SelectTool";
            }
        }
        
        /// <summary>
        /// SyringePurgeStart and SyringePurgeStop are a pair of separate keys, and neither getter
        /// tracks whether a purge is running.
        /// </summary>
        public static string SyringePurgeStart {
            get {
                return "SyringePurgeStart";
            }
        }
        
        public static string SyringePurgeStop {
            get {
                return "SyringePurgeStop";
            }
        }
        
        /// <summary>
        /// TransportVial and TransportVialHome are separate keys that keep the Home suffix, in the
        /// same way as MoveTo and MoveToHome.
        /// </summary>
        public static string TransportVial {
            get {
                return "TransportVial";
            }
        }
        
        public static string TransportVialHome {
            get {
                return "TransportVialHome";
            }
        }
        
        public static string TurnOff {
            get {
                return "TurnOff";
            }
        }
        
        public static string TurnOn {
            get {
                return "TurnOn";
            }
        }
        
        public static string VortexVial {
            get {
                return "VortexVial";
            }
        }
        
        /// <summary>
        /// The wait-related keys return abbreviated text exactly as written, so
        /// "WaitDelayBetweenInj" is matched only with its short ending.
        /// </summary>
        public static string WaitDelayBetweenInj {
            get {
                return "WaitDelayBetweenInj";
            }
        }
        
        public static string WaitEnrichmentDelay {
            get {
                return "WaitEnrichmentDelay";
            }
        }
        
        public static string WaitForSync {
            get {
                return "WaitForSync";
            }
        }
        
        public static string Wash {
            get {
                return "Wash";
            }
        }
        
        public static string Wash1 {
            get {
                return "Wash1";
            }
        }
        
        /// <summary>
        /// This is the last key; the members are ordered alphabetically, which has no effect on
        /// behaviour.
        /// </summary>
        public static string WashFiber {
            get {
                return "WashFiber";
            }
        }
    }
}
