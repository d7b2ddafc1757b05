namespace Telbezo.Palplus.LocalTerminal.Application.Extensions
{
    using System.Collections.Generic;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.LocalTerminal.Application.Screens;
    using Telbezo.Palplus.LocalTerminal.UIFramework;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// Specifies a custom screen for a smart object.
    /// </summary>
    public class SmartObjectCustomScreenBuilder : ITerminalCustomMachineObjectScreen
    {
        /// <summary>
        /// Gets a list of machine objects, for which this extension may get a selectable user action.
        /// IMMO names can be used for creating MachineObjectReferences.
        /// </summary>
        public IEnumerable<MachineObjectReference> Targets
        {
            get
            {
                // Both smart description kinds share one custom screen. The names must match the
                // descriptions exactly.
                yield return MachineObjectReference.FromDescription("SmartSyringeDescription");
                yield return MachineObjectReference.FromDescription("SmartSpmeDescription");
            }
        }

        /// <summary>
        /// Is called if a screen for a IMachineObjectData should be built. If no such object can be created, set the parameters to null. This will then be handled by the ScreenBuilder.
        /// </summary>
        /// <param name="dataObject">Object for which a screen should be created</param>
        /// <param name="screenView">Out-Parameter, AbstractScreenView which should be used for the screen.</param>
        /// <param name="screenModel">Out-Parameter, AbstractScreenModel which should be used for the screen.</param>
        public void CreateScreen(IMachineObjectData dataObject, out AbstractScreenView screenView, out AbstractScreenModel screenModel)
        {
            // Both out values are always set, so this builder never leaves the null case to the
            // ScreenBuilder. Because the model is a ModuleScreenModel, menu options that require a
            // module screen can also attach to these screens.
            screenView = new SmartObjectScreenView();
            screenModel = new ModuleScreenModel(dataObject);
        }
    }
}
