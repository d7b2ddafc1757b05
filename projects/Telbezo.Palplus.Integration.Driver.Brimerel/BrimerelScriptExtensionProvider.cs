/*
 * Supplies a fixed catalogue of scripts, each pairing a name with text from PalPlusScripts, and
 * exposes the full resource set of that class. GetScripts is an iterator, so each ScriptResource
 * is built, and its resource property read, only when the caller reaches it during enumeration.
 * GetResources returns every entry the ResourceManager finds, not just the listed scripts.
 */
using System.Collections.Generic;
using System.Resources;
using System.Threading;

namespace Telbezo.Palplus.Integration.Driver.Brimerel
{
    /// <summary>
    /// Holds no fields, so every instance behaves the same and can be shared freely.
    /// </summary>
    public class BrimerelScriptExtensionProvider : IScriptExtensionProvider
    {
        /// <summary>
        /// Enumerating twice reruns the body and creates new ScriptResource objects. The yields fix
        /// the order callers see. Each name is a literal string that only matches its property by
        /// convention, so renaming a property leaves the string unchanged.
        /// </summary>
        public IEnumerable<ScriptResource> GetScripts()
        {
            // The blank-line groups follow name prefixes only; no code here treats the groups
            // differently.
            yield return new ScriptResource("DoublePro_Liquid_Basic", PalPlusScripts.DoublePro_Liquid_Basic);
            yield return new ScriptResource("DoublePro_Internal_Standard_Double", PalPlusScripts.DoublePro_Internal_Standard_Double);
            yield return new ScriptResource("DoublePro_Internal_Standard_Post", PalPlusScripts.DoublePro_Internal_Standard_Post);
            yield return new ScriptResource("DoublePro_Needle_Solvent_Wash", PalPlusScripts.DoublePro_Needle_Solvent_Wash);
            yield return new ScriptResource("DoublePro_Solvent_Flush_Double", PalPlusScripts.DoublePro_Solvent_Flush_Double);
            yield return new ScriptResource("DoublePro_Solvent_Flush_Post", PalPlusScripts.DoublePro_Solvent_Flush_Post);

            yield return new ScriptResource("DoublePro_Headspace", PalPlusScripts.DoublePro_Headspace);
            yield return new ScriptResource("Headspace_Enrichment", PalPlusScripts.Headspace_Enrichment);
            yield return new ScriptResource("Headspace_Enrichment_Progressive", PalPlusScripts.Headspace_Enrichment_Progressive);
            yield return new ScriptResource("Headspace_Multiple_Extraction", PalPlusScripts.Headspace_Multiple_Extraction);

            // Liquid_ names mirror several DoublePro_ names above, but each pairs with its own
            // property.
            yield return new ScriptResource("Liquid_Basic", PalPlusScripts.Liquid_Basic);
            yield return new ScriptResource("Liquid_Basic_Enrichment", PalPlusScripts.Liquid_Basic_Enrichment);
            yield return new ScriptResource("Liquid_Internal_Standard_Double", PalPlusScripts.Liquid_Internal_Standard_Double);
            yield return new ScriptResource("Liquid_Internal_Standard_Post", PalPlusScripts.Liquid_Internal_Standard_Post);
            yield return new ScriptResource("Liquid_Needle_Solvent_Wash", PalPlusScripts.Liquid_Needle_Solvent_Wash);
            yield return new ScriptResource("Liquid_Needle_Solvent_Wash_Enrichment", PalPlusScripts.Liquid_Needle_Solvent_Wash_Enrichment);
            yield return new ScriptResource("Liquid_Solvent_Flush_Double", PalPlusScripts.Liquid_Solvent_Flush_Double);
            yield return new ScriptResource("Liquid_Solvent_Flush_Post", PalPlusScripts.Liquid_Solvent_Flush_Post);

            yield return new ScriptResource("SPME_Overlap", PalPlusScripts.SPME_Overlap);
            yield return new ScriptResource("SPME_Progressive", PalPlusScripts.SPME_Progressive);

            yield return new ScriptResource("SPME_Arrow_Overlap", PalPlusScripts.SPME_Arrow_Overlap);
            yield return new ScriptResource("SPME_Arrow_Progressive", PalPlusScripts.SPME_Arrow_Progressive);
            yield return new ScriptResource("ITEX_Overlap", PalPlusScripts.ITEX_Overlap);

            // Cmd_ entries are yielded through the same sequence as every other script.
            yield return new ScriptResource("Cmd_Fiber_Conditioning", PalPlusScripts.Cmd_Fiber_Conditioning);
            yield return new ScriptResource("Cmd_Headspace_Syringe_Wash", PalPlusScripts.Cmd_Headspace_Syringe_Wash);
            yield return new ScriptResource("Cmd_Read_Barcode", PalPlusScripts.Cmd_Read_Barcode);
            yield return new ScriptResource("Cmd_Syringe_Wash", PalPlusScripts.Cmd_Syringe_Wash);
            yield return new ScriptResource("Cmd_ITEX_Conditioning", PalPlusScripts.Cmd_ITEX_Conditioning);
        }

        /// <summary>
        /// The culture is read on each call, so threads with different UI cultures may get
        /// different sets. The PalPlusScripts getters pass resourceCulture instead of the thread's
        /// culture.
        /// </summary>
        public ResourceSet GetResources()
        {
            // Get all resources defined for current
            // culture, tracking back to the Neutral language by begining 
            // from CurrentUICulture of the current thread.
            return PalPlusScripts.ResourceManager.GetResourceSet(Thread.CurrentThread.CurrentUICulture, true, true);
        }
    }
}
