/*
 * Reloads a module from the machine data service and offers only its PumpModule parameter for
 * display, or no parameter at all. LoadParameter refreshes Module, refills the list and raises
 * ParametersChanged, so that views rebuild from Parameters.
 */
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class SetupToolLcPScreenModel : SetupPalModulesScreenModel
    {
        #region Fields

        private readonly List<IParameter> parameters = new List<IParameter>();

        #endregion

        #region Constructors

        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="workflowBase"></param>
        /// <param name="palModule"></param>
        public SetupToolLcPScreenModel(ApplicationWorkflowBase workflowBase, IMachineObjectData palModule) : base(workflowBase, palModule)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called to load all parameter of a PalModule. Sets the parameter of a pump module to the screenmodel 
        /// if a PumpModule parameter is found.
        /// </summary>
        internal override void LoadParameter()
        {
            TerminalController controller = Controller;
            // Without a controller nothing is reloaded, and the earlier Module and list stay as
            // they were.
            if (controller != null)
            {
                // If the service returns null, the current Module is kept, so Module is not
                // replaced by null; only a partial parameter fragment is requested.
                Module = controller.MachineServices.DataService.GetMachineObject(Module.GetReference(), ParameterFragment.Partial) ?? Module;

                // Cleared on each load so that repeated calls do not pile up entries.
                parameters.Clear();

                // The name must match exactly and case-sensitively, and only the first match is
                // taken, so the list holds zero or one parameter.
                IParameter pumpModuleParameter = Module.Parameters.FirstOrDefault(x => x.Name.Equals("PumpModule"));
                if (pumpModuleParameter != null)
                {
                    parameters.Add(pumpModuleParameter);
                }

                // Raised even when nothing was found, so listeners also learn that the list is
                // empty.
                OnPropertyChanged(ParametersChanged);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the live list, so readers see the result of the next LoadParameter through the
        /// same reference.
        /// </summary>
        public override IEnumerable<IParameter> Parameters => parameters;

        #endregion
    }
}
