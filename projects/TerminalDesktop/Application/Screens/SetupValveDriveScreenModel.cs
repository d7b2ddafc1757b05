/*
 * Builds the setup parameter list for a valve drive module. LoadParameter reloads the module with
 * its setup parameters, keeps only the parameter named after the drive's valve type, and raises a
 * change notification so the Parameters list is read again.
 */
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class SetupValveDriveScreenModel : SetupPalModulesScreenModel
    {
        #region fields

        private readonly List<IParameter> parameters = new List<IParameter>();

        #endregion

        public SetupValveDriveScreenModel(ApplicationWorkflowBase workflowBase, IMachineObjectData palModule)
            : base(workflowBase, palModule)
        {
        }

        internal override void LoadParameter()
        {
            var controller = Controller;
            if (controller == null)
                return;

            // If the data service returns null, the module already held is kept and the lookup
            // below runs on it.
            Module = controller.MachineServices.DataService.GetMachineObject(Module.GetReference(), ParameterFragment.SetupParameters) ?? Module;

            // Cleared first so that repeated loads replace the list instead of adding duplicates.
            parameters.Clear();

            var valveDrive = Module.ToModelObject<PalPlusObjects.MachineObjects.ValveDrive>();
            var valveTypeParameter = ((IParameterContainer)Module).Parameters.FirstOrDefault(x => x.Name.Equals(valveDrive.ValveType.Name));
            // When no parameter carries the valve type's name, the list stays empty.
            if (valveTypeParameter != null)
                parameters.Add(valveTypeParameter);

            OnPropertyChanged(ParametersChanged);
        }
        
        #region SetupPalModulesScreenModel

        /// <summary>
        ///     Gets the parameter enumeration.
        /// </summary>
        public override IEnumerable<IParameter> Parameters
        {
            get { return parameters; }
        }

        #endregion
    }
}
