/*
 * Loads the minimum needle penetration depth parameter of an injector module and offers it as the
 * only entry in Parameters. LoadParameter first fetches a fresh copy of the module with its
 * parameter fragment, keeping the old copy when the data service returns null. It then finds the
 * parameter by name and raises ParametersChanged so the view rebuilds its list.
 */
using System.Collections.Generic;
using System.Linq;

using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class SetupInjectorScreenModel : SetupPalModulesScreenModel
    {
        private readonly List<IParameter> parameters = new List<IParameter>();

        public SetupInjectorScreenModel(ApplicationWorkflowBase workflowBase, IMachineObjectData palModule)
            : base(workflowBase, palModule)
        {
        }

        internal override void LoadParameter()
        {
            TerminalController controller = Controller;
            if (controller == null)
                return;

            // Without a controller, LoadParameter returns before this point and the list keeps its
            // previous contents.
            Module = controller.MachineServices.DataService.GetMachineObject(Module.GetReference(), ParameterFragment.Instance) ?? Module;

            parameters.Clear();
            IMinPenetrationDepthTarget injector = Module.ToModelObject<IMinPenetrationDepthTarget>();
            
            // The parameter is found by matching the model object's parameter name; if none
            // matches, the list stays empty.
            IParameter minNdlPenetrationDepthParameter = Module.Parameters.FirstOrDefault(x => x.Name.Equals(injector.MinNdlPenetrDepth.Name));
            if (minNdlPenetrationDepthParameter != null)
            {
                parameters.Add(minNdlPenetrationDepthParameter);
            }

            // This is raised even when the list is empty, so the view clears any old rows.
            OnPropertyChanged(ParametersChanged);
        }

        public override IEnumerable<IParameter> Parameters
        {
            get { return parameters; }
        }
    }
}
