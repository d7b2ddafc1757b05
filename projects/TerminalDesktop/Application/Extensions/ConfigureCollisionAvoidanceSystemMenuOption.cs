namespace Telbezo.Palplus.LocalTerminal.Application.Extensions
{
    using System.Collections.Generic;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.LocalTerminal.Application.Screens;
    using Telbezo.Palplus.LocalTerminal.UIFramework;
    using Telbezo.Palplus.PalPlusApi;

    using NLog;

    /// <summary>
    /// Provides an extension that supplies the collision avoidance system configuration screen.
    /// </summary>
    public class ConfigureCollisionAvoidanceSystemMenuOption : ITerminalCustomMachineObjectScreen
    {
        /// <summary>
        /// The logger for this class.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(ConfigureCollisionAvoidanceSystemMenuOption).FullName);

        #region ITerminalCustomMachineObjectScreen Members

        /// <summary>
        /// Gets the references of the machine objects that the extension targets.
        /// </summary>
        public IEnumerable<MachineObjectReference> Targets
        {
            get
            {
                // This extension replaces the whole screen for the target rather than adding a
                // menu option to it.
                yield return MachineObjectReference.FromDescription("CollisionAvoidanceSystemDescription");
            }
        }

        /// <summary>
        /// Creates a new screen for the given data object
        /// </summary>
        /// <param name="dataObject">The data object.</param>
        /// <param name="screenView">The screen view.</param>
        /// <param name="screenModel">The screen model.</param>
        public void CreateScreen(IMachineObjectData dataObject, out AbstractScreenView screenView, out AbstractScreenModel screenModel)
        {
            // Both out values are always assigned, with a fresh view and model on every call.
            screenView = new CollisionAvoidanceSystemScreenView();
            // The data object is passed on unchecked, so a null here reaches the screen model
            // constructor unchanged.
            screenModel = new CollisionAvoidanceSystemScreenModel(dataObject);
        }

        #endregion
    }
}
