/*
 * Holds the fixed text, char and number values shared across the instrument code: executable and
 * process names, a registry path, display unit symbols, event names, XML pack keys, method mode
 * and parameter names, and offline command ids with their script names. Every member is static, so
 * callers read them without an instance. Most are const; the service hostname and the process
 * names are plain static fields. Most values repeat their identifier as text, but several, noted
 * below, differ from it in word order, case or spelling.
 */
using Brimerel.TriPlusII.Services;

namespace Brimerel.TriPlusII.Definitions
{
    /// <summary>
    /// Description of Constants.
    /// </summary>
    public class Constants
    {

        /// <summary>
        /// The service hostname
        /// </summary>
        public static string SERVICE_HOSTNAME = "TriPlusII.ServiceHost.exe";

        /// <summary>
        /// A const, so its text is compiled into every assembly that uses it; changing it means
        /// rebuilding those callers as well, not only this one.
        /// </summary>
        public const string RegistryKeys_DevicesName = @"Software\Daltelix\Xcalibur\Devices\TriPlusII";
        public const string RegistryKeys_Field_Description = "Description";

        /// <summary>
        /// Unlike the const members, this and the other static strings are ordinary mutable fields,
        /// so any code can reassign them at runtime and every later reader sees the new value.
        /// </summary>
        public static string PROCESS_VIRTUALTERMINAL = "TerminalDesktop.exe";
		/// <summary>
		/// The same process name without the .exe extension; both forms are stored separately, so a
		/// rename must update both fields.
		/// </summary>
		public static string PROCESS_VIRTUALTERMINAL_NAME = "TerminalDesktop";
        public static string PROCESS_STATUSMONITOR = "PalPlusStatusMonitor.exe";
		public static string PROCESS_STATUSMONITOR_NAME = "PalPlusStatusMonitor";
        /// <summary>
        /// MICRO_CHAR is the character that begins UnitVolume_microL and UnitSpeed_microLPerSecond,
        /// and PERCENT_CHAR is the one character of UnitPercentage.
        /// </summary>
        public const char MICRO_CHAR = 'µ';
        public const char PERCENT_CHAR = '%';
        public const string UnitVolume_microL = "µL";
        public const string UnitVolume_mL = "mL";
        public const string UnitSpeed_microLPerSecond = "µL/s";
        /// <summary>
        /// The text uses a lower-case l, unlike UnitVolume_mL, so exact comparisons against this
        /// unit must use this constant rather than a retyped string.
        /// </summary>
        public const string UnitSpeed_mLPerMin = "ml/min";
        public const string UnitTime_min = "min";
        public const string UnitTime_s = "s";
        /// <summary>
        /// UnitDepth_mm and UnitLength_mm hold the same text, so an equal unit string cannot tell a
        /// depth from a length.
        /// </summary>
        public const string UnitDepth_mm = "mm";
        public const string UnitPenetrationSpeed_mmPerSecond = "mm/s";
        /// <summary>
        /// Holds the degree sign, a non-ASCII character like µ above, so anything that stores or
        /// sends these strings needs an encoding that can represent them.
        /// </summary>
        public const string UnitTemperature_C = "°C";
        public const string UnitLength_mm = "mm";
        public const string UnitPercentage = "%";
        public const string UnitFrequency_rpm = "rpm";

       //EVENT
        public const string EVENT_METHOD_EDITOR_NewMethod                           = "EVENT_METHOD_EDITOR_NewMethod";
        /// <summary>
        /// Each event constant's text equals its own identifier, so the name seen in code is
        /// exactly the string carried as the event name.
        /// </summary>
        public const string EVENT_METHOD_EDITOR_InjectionMode                       = "EVENT_METHOD_EDITOR_InjectionMode";
        public const string EVENT_METHOD_EDITOR_InjectionType                       = "EVENT_METHOD_EDITOR_InjectionType";
        
        public const string EVENT_METHOD_EDITOR_Syringe                             = "EVENT_METHOD_EDITOR_Syringe";
        
        public const string EVENT_METHOD_EDITOR_InjectionSpeed                      = "EVENT_METHOD_EDITOR_InjectionSpeed";      
        public const string EVENT_METHOD_EDITOR_PreWashStation                      = "EVENT_METHOD_EDITOR_PreWashStation";
        
        public const string EVENT_METHOD_EDITOR_ShowDialog_LVInjectionSpeed         = "EVENT_METHOD_EDITOR_ShowDialog_LVInjectionSpeed";
        
        public const string EVENT_METHOD_EDITOR_ReadMethodScripRequested            = "EVENT_METHOD_EDITOR_ReadMethodScripRequested";
        
        /// <summary>
        /// Written over two lines only for length; the value still equals the identifier.
        /// </summary>
        public const string EVENT_METHOD_EDITOR_GetMethodParametersFromInstrumentRequested
            = "EVENT_METHOD_EDITOR_GetMethodParametersFromInstrumentRequested";
        
        public const string EVENT_METHOD_EDITOR_Menu                                = "EVENT_METHOD_EDITOR_Menu";

        public const string EVENT_METHOD_EDITOR_HSSyringeVolume                     = "EVENT_METHOD_EDITOR_HSSyringeVolume";

        public const string EVENT_METHOD_EDITOR_HSSyringeNeedleLength               = "EVENT_METHOD_EDITOR_HSSyringeNeedleLength";
       
        //Pack XML
        public const string Liquids_Syringe_Types               = "Liquids_Syringe_Types";
        /// <summary>
        /// The pack keys also hold their own identifiers as text; the _LS and _85 variants are
        /// separate, complete keys rather than suffixes applied to Liquids_Syringe_Volumes.
        /// </summary>
        public const string Liquids_Syringe_Volumes             = "Liquids_Syringe_Volumes";
        public const string Liquids_Syringe_Volumes_LS          = "Liquids_Syringe_Volumes_LS";
        public const string Liquids_Syringe_Volumes_85          = "Liquids_Syringe_Volumes_85";
        public const string Liquids_Syringe_NeedleLengths       = "Liquids_Syringe_NeedleLengths";
        public const string Liquids_Syringe_NeedleLengths_LS    = "Liquids_Syringe_NeedleLengths_LS";
        public const string Headspace_Syringe_Volumes           = "Headspace_Syringe_Volumes";
        public const string Headspace_Syringe_NeedleLengths     = "Headspace_Syringe_NeedleLengths";
        public const string Liquids_WashStation_Types           = "Liquids_WashStation_Types";
        public const string Volume                              = "Volume";
        public const string NeedleLength                        = "NeedleLength";
        public const string MaxAspirateFlowRate                 = "MaxAspirateFlowRate";
        public const string MaxDispenseFlowRate                 = "MaxDispenseFlowRate";
        /// <summary>
        /// Field, Property, Method and Item are short generic key texts; this Method is unrelated
        /// to the Method_ prefixed mode names below.
        /// </summary>
        public const string Field                               = "Field";
        public const string Property                            = "Property";
        public const string Method                              = "Method";
        public const string Item                                = "Item";
        public const string MaxWashDepth                        = "MaxWashDepth";
        public const string MaxWasteDepth                       = "MaxWasteDepth";
        public const string ConfigurationMatch                  = "ConfigurationMatch";
        public const string LVInjectionSpeed                    = "LVInjectionSpeed";
        /// <summary>
        /// PrintLinesPerPage and MaxVial are the only int constants in the class; the other members
        /// are strings or chars.
        /// </summary>
        public const int PrintLinesPerPage                      = 50;
        public const int MaxVial = 2304;

        //Tri+ Modes
        public const string Method_SPME_Overlap                  = "SPME_Overlap";        
        /// <summary>
        /// Mode texts drop the Method_ prefix, for example Method_SPME_Progressive holds
        /// "SPME_Progressive".
        /// </summary>
        public const string Method_SPME_Progressive              = "SPME_Progressive";
        public const string Method_SPME_Arrow_Overlap            = "SPME_Arrow_Overlap";
        public const string Method_SPME_Arrow_Progressive        = "SPME_Arrow_Progressive";
        /// <summary>
        /// The text reverses the identifier's word order, putting DoublePro before Headspace, so it
        /// cannot be derived by stripping the prefix.
        /// </summary>
        public const string Method_Headspace_DoublePro           = "DoublePro_Headspace";
        public const string Method_Headspace_Enrichment_Progressive = "Headspace_Enrichment_Progressive";    
        public const string Method_Headspace_Enrichment          = "Headspace_Enrichment";
        public const string Method_Headspace_Multiple_Extraction = "Headspace_Multiple_Extraction";
         public const string Method_ITEX_Overlap                       = "ITEX_Overlap";
        /// <summary>
        /// Parameter texts are camelCase, as in sampleRack and sampleIndex; Overlappable below is
        /// the one that starts with a capital letter.
        /// </summary>
        public const string Method_Parameter_ProgressiveTime        = "progressiveTime";
        public const string Method_Parameter_IncubationTime         = "incubationTime";
        public const string Method_Parameter_ExtractTime            = "sampleExtractTime";
        public const string Method_Parameter_SampleDelta            = "sampleDelta";
        public const string Method_Parameter_SampleRack             = "sampleRack";
        public const string Method_Parameter_SampleIndex            = "sampleIndex";
        public const string Method_Parameter_Sample2Rack            = "sample2Rack";
        public const string Method_Parameter_Sample2Index           = "sample2Index";
        public const string Method_Parameter_Syringe                = "syringe";
        /// <summary>
        /// The SPME, SPME Arrow and ITEX entries hold spmeTool, spmeArrowTool and itexTool, ending
        /// in Tool although their identifiers end in Syringe.
        /// </summary>
        public const string Method_Parameter_SPMESyringe            = "spmeTool";
        public const string Method_Parameter_SPMEArrowSyringe       = "spmeArrowTool";
        public const string Method_Parameter_ITEXSyringe            = "itexTool";
        public const string Method_Parameter_Tool                   = "tool";
        public const string Method_Parameter_Sample_Volume          = "sampleVolume";
        public const string Method_Parameter_Sample2_Volume         = "sample2Volume";
        public const string Method_Parameter_Overlappable           = "Overlappable";
        public const string Method_Parameter_FrontVolume            = "frontVolume";

        //Offline Commands  
        public const string Offline_Command_Syringe_Wash = "Offline_Command_Syringe_Wash";
        public const string Offline_Command_Headspace_Syringe_Wash = "Offline_Command_Headspace_Syringe_Wash";
        public const string Offline_Command_Read_Barcode = "Offline_Command_Read_Barcode";
        public const string Offline_Command_Fiber_Conditioning = "Offline_Command_Fiber_Conditioning";
        public const string Offline_Command_ITEX_Conditioning = "Offline_Command_ITEX_Conditioning";
        /// <summary>
        /// Each Offline_Command_ id above has a matching _ScriptName entry here; these script names
        /// follow a Cmd_ pattern except CmdReadBarcode, which has no underscore.
        /// </summary>
        public const string Offline_Command_Syringe_Wash_ScriptName = "Cmd_Syringe_Wash";
		public const string Offline_Command_Headspace_Syringe_Wash_ScriptName = "Cmd_Headspace_Syringe_Wash";
        public const string Offline_Command_Read_Barcode_ScriptName = "CmdReadBarcode";
        public const string Offline_Command_Fiber_Conditioning_ScriptName = "Cmd_Fiber_Conditioning";
        public const string Offline_Command_ITEX_Conditioning_ScriptName = "Cmd_ITEX_Conditioning";
    }
}
