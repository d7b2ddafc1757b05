/*
 * Dispatches menu command IDs for a method editor view. ExecuteCommand casts the numeric ID to
 * eMenuCommandID and handles a few entries: new, template open and save, and custom method each
 * call the matching MethodEditorView method, and syringe ranges opens the sampler module dialog
 * through EditSamplerModule. Most other listed IDs fall through with no action, and any ID outside
 * the listed cases is logged. The dialog instance stays in a field after it is opened.
 */
using System;
using System.Windows.Forms;

using Brimerel.TriPlusII.Definitions;
using Brimerel.TriPlusII.Managers;
using Brimerel.TriPlusII.Views;
using Brimerel.TriPlusII.DataObjects;
using Brimerel.TriPlusII.Utilities;

namespace Brimerel.TriPlusII.Managers
{
    public class MethodExecutionManager2017
    {
        /// <summary>
        /// Holds the dialog from the latest EditSamplerModule call; each call replaces it with a
        /// new instance.
        /// </summary>
        private EditSamplerModuleDialog m_EditSamplerModuleDialog = null;

        public MethodExecutionManager2017()
        {
        }

        /// <summary>
        /// Returns false for every command, since result keeps its initial value, so callers cannot
        /// use the return value to tell handled IDs from ignored ones.
        /// </summary>
        public bool ExecuteCommand(MethodEditorView methodEditorView, UInt32 id)
        {
            bool result = false;

            // The cast does no range check, so an ID with no matching enum member reaches the
            // default branch and is logged with its decimal text.
            switch ((eMenuCommandID)id)
            {
                case eMenuCommandID.Menu_file_open_raw:
                    break;

                case eMenuCommandID.Menu_file_open_catweb_files:
                    break;

                //New Method
                case eMenuCommandID.Menu_file_new:
                    methodEditorView.New2017();
                    break;

                case eMenuCommandID.Menu_file_open_template:
                    methodEditorView.LoadMethodTemplate();
                    break;

                case eMenuCommandID.Menu_file_save_template:
                    methodEditorView.SaveMethodTemplate();
                    break;

                //Load Custom Method
                case eMenuCommandID.Menu_file_open_script_method:
                    methodEditorView.LoadCustomMethod();
                    break;

                case eMenuCommandID.Menu_file_print_method:
                    break;

                case eMenuCommandID.Menu_view_sampler_module:
                    break;

                case eMenuCommandID.Menu_view_flush_port:
                    break;

                case eMenuCommandID.Menu_view_options:
                    break;

                case eMenuCommandID.Menu_options_system_configuration:
                    break;

                // The syringe ranges entry goes to the sampler module dialog rather than to a view
                // method.
                case eMenuCommandID.Menu_options_syringe_ranges:
                    EditSamplerModule();
                    break;

                case eMenuCommandID.Menu_options_gc_control:
                    break;

                case eMenuCommandID.Menu_reactivate:
                    break;

                case eMenuCommandID.Menu_options_autosampling:
                    break;

                case eMenuCommandID.Menu_internet_explorer:
                    break;

                case eMenuCommandID.Menu_options_vial_tray_name:
                    break;

                // Both labels share one empty body.
                case eMenuCommandID.Menu_options_scale_weighing_setting:
                case eMenuCommandID.Menu_options_add_name:
                    break;

                case eMenuCommandID.Menu_options_syringe_cooling:
                    break;

                case eMenuCommandID.Menu_options_configure_job_properties:
                    break;

                case eMenuCommandID.Menu_help_contents:
                    break;

                default:
                    LogUtility.LogMessage("MethodExecutionManager2017: Unknown command - " + id.ToString());
                    break;
            }
            return result;
        }

        public void EditSamplerModule()
        {
            LogUtility.LogMessage("MethodExecutionManager2017.EditSamplerModule");
            // The notice is modal and comes first; after the user closes it the dialog is still
            // created and shown modally, so the call blocks until both are dismissed.
            MessageBox.Show("Not Implemented", "Not Implemented", MessageBoxButtons.OK);

            m_EditSamplerModuleDialog = new EditSamplerModuleDialog();
            m_EditSamplerModuleDialog.ShowDialog();
        }
    }
}
