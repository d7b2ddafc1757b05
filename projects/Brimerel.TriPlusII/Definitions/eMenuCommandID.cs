/*
 * Numbers the commands that menus can issue: two placeholders at 0 and 1, then a block starting at
 * 15000 where each following member counts up by one. A second group of Menu_ names either reuses
 * an existing value or continues the count after the last plain command.
 */
namespace Brimerel.TriPlusII.Definitions
{
    public enum eMenuCommandID
    {
        None = 0,
        None_LS,
        /// <summary>
        /// The explicit 15000 restarts the count, so SendMethodToAS is 15001 and
        /// StartITEXConditioningCycleOffline ends up at 15025.
        /// </summary>
        GetMethodFromAS = 15000,
        SendMethodToAS,
        LoadMethodTemplate,
        SaveMethodTemplate,
        StartSyringeOfflineCleanCycle,
        InjectOfflineSample,
        StopASOperation,
        ManualOfflineCommand,
        ValidateMethod,
        EditMethodConfiguration,
        ShowStatusView,
        ShowVirtualTerminal,
        ShowTrayConfiguration,
        StartLCInjPortCleanCycleOffline,
        StartFiberConditioningCycleOffline,
        LoadCustomMethod,
        SaveAs,
        ReadBarCode,
        NewMethodTemplate,
        GetFirmwareVersion,
        ShowReadOnlyVirtualTerminal,
        ShowInstSetup,
        ShowSyringeConfiguration,
        ShowSyringeConfigurationLS,
        ShowSamplerView,
        /// <summary>
        /// Menu_file_open_raw is defined as this member plus one (15026). A member added right
        /// after this line would also get 15026, and a member inserted earlier would shift every
        /// later value.
        /// </summary>
        StartITEXConditioningCycleOffline,
        // The menu commands of the method editor's host.
        Menu_file_new = NewMethodTemplate,
        /// <summary>
        /// These names alias existing commands and share their values, so a switch cannot have case
        /// labels for both an alias and its original.
        /// </summary>
        Menu_file_open_template = LoadMethodTemplate,
        Menu_file_save_template = SaveMethodTemplate,
        Menu_file_open_script_method = LoadCustomMethod,
        Menu_file_open_raw = StartITEXConditioningCycleOffline + 1,
        Menu_file_open_catweb_files,
        Menu_file_print_method,
        Menu_view_sampler_module,
        Menu_view_flush_port,
        Menu_view_options,
        Menu_options_system_configuration,
        Menu_options_syringe_ranges,
        Menu_options_gc_control,
        Menu_reactivate,
        Menu_options_autosampling,
        Menu_internet_explorer,
        Menu_options_vial_tray_name,
        Menu_options_scale_weighing_setting,
        Menu_options_add_name,
        Menu_options_syringe_cooling,
        Menu_options_configure_job_properties,
        Menu_help_contents,
    }
}
