/*
 * Help topic numbers for the sampler's dialogs, method pages and panel buttons, followed by alias
 * names that reuse those numbers so UI code can name the element it shows instead of the topic.
 */
namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// Help context numbers must match the topic map in the help file; keep existing values
    /// unchanged.
    /// </summary>
    public enum HelpTopicIDs
    {
        /// <summary>
        /// Zero is the default for any HelpTopicIDs field, so an unset value means no topic; Empty
        /// below resolves to the same 0.
        /// </summary>
        None = 0,
        /// <summary>
        /// Numbers are spaced by ten, in groups per hundred, which leaves room to insert new
        /// topics.
        /// </summary>
        IDH_LCTRIPLUS_RSH_CONFIGURATION_DIALOG_WINDOW = 100,
        IDH_CONNECTION = 110,
        IDH_MODE = 120,
        IDH_SEQUENCE_ERROR_HANDLING = 130,
        IDH_VIRTUAL_HANDHELD_CONTROLLER = 210,
        IDH_TRAY_CONFIGURATION = 220,
        IDH_LCTRIPLUS_RSH_INSTRUMENT_SETUP_MENU = 300,
        IDH_SET_PELTIER_STACK_TEMPERATURE = 400,
        IDH_CLEAN_SYRINGE = 410,
        IDH_PRIME_FAST_WASH = 420,
        IDH_READ_BARCODE = 430,
        IDH_PRIME_LCMS_P = 440,
        IDH_CLEAN_LC_INJECTOR = 450,
        IDH_InstMetPage_Parameters_InstrumentMethodSettings = 490,
        // LCBrimerelTriPlusAutosampler
        IDH_InstMetPage_LCBrimerelTriPlusRSH_LCMS_P_tool_Fast_CVD_ParametersSetup_Page = 500,
        IDH_InstMetPage_LCBrimerelTriPlusRSH_LCMS_P_tool_Fast_CVD_Description_Page = 510,
        IDH_InstMetPage_LCBrimerelTriPlusRSH_LCMS_P_tool_Fast_Sandwich_ParametersSetup_Page = 520,
        IDH_InstMetPage_LCBrimerelTriPlusRSH_LCMS_P_tool_Fast_Sandwich_Description_Page = 530,
        IDH_InstMetPage_LCBrimerelTriPlusRSH_LCMS_P_tool_Fast_Standard_ParametersSetup_Page = 540,
        IDH_LCMS_Standard_Injection_Description_Page = 550,
        IDH_InstMetPage_LCBrimerelTriPlusRSH_UniversalLiquidSyringeTool_Standard_ParametersSetup_Page = 560,
        IDH_InstMetPage_LCBrimerelTriPlusRSH_UniversalLiquidSyringeTool_Standard_Description_Page = 570,
        IDH_InstMetPage_LCBrimerelTriPlusRSH_UniversalLiquidSyringeTool_OnlineSPE_ParametersSetup_Page = 580,
        IDH_InstMetPage_LCBrimerelTriPlusRSH_UniversalLiquidSyringeTool_OnlineSPE_Description_Page = 590,
        /// <summary>
        /// The method setup pages jump from the 500s to 700, so no topic uses the 600s.
        /// </summary>
        IDH_InstMetPage_LCBrimerelTriPlusRSH_CustomMethod_Setup_Page = 700,
        IDH_InstMetPage_LCBrimerelTriPlusRSH_Create_New_Page = 710,
        IDH_MethodTemplate_Page = 720,
        /// <summary>
        /// Every name from here down reuses an existing number, so a switch cannot list an alias
        /// and its target as separate cases, and ToString on such a value may return either name.
        /// </summary>
        Empty = None,
        ConnectionSection = IDH_CONNECTION,
        ModeSection = IDH_MODE,
        ErrorHandlingSection = IDH_SEQUENCE_ERROR_HANDLING,
        /// <summary>
        /// LoadTemplateDialog and EqiInjectionDlg_ConditionalCommands both resolve to 720, so two
        /// different dialogs open the same topic.
        /// </summary>
        LoadTemplateDialog = IDH_MethodTemplate_Page,
        EqiInjectionDlg_ConditionalCommands = IDH_MethodTemplate_Page,
        TriPlusLC_PanelControl_PeltierStackTemperature = IDH_SET_PELTIER_STACK_TEMPERATURE,
        TriPlusLC_PanelControl_CleanInjectorSyringe = IDH_CLEAN_SYRINGE,
        TriPlusLC_PanelControl_PrimeFastWash = IDH_PRIME_FAST_WASH,
        TriPlusLC_PanelControl_ReadBarcode = IDH_READ_BARCODE,
        TriPlusLC_PanelControl_PrimeLCMS_PButton = IDH_PRIME_LCMS_P,
        TriPlusLC_PanelControl_CleanLCInjector = IDH_CLEAN_LC_INJECTOR,
        TriPlusLC_PanelControl_ShowTrayConfiguration = IDH_TRAY_CONFIGURATION,
        /// <summary>
        /// The virtual terminal panel button opens the handheld controller topic, 210, which sits
        /// in the 200 group beside tray configuration at 220.
        /// </summary>
        TriPlusLC_PanelControl_ShowVirtualTerminal = IDH_VIRTUAL_HANDHELD_CONTROLLER,
    }
}
