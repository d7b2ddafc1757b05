/*
 * Loads one of two sets of coordinates for a pre-taught obstacle, selected by SetupProcess, and
 * supplies a matching illustration. Origin selects CenterX, CenterY and OriginZ, and Extent
 * selects ExtensionX, ExtensionY and ExtensionZ, in that order; any other value leaves the list
 * empty. SetupProcess has to be set before LoadParameter, because both the parameter choice and
 * the image read it. LoadParameter raises both ParametersChanged and ImageChanged, so the view
 * refreshes the list and the picture together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Image = System.Drawing.Image;
using TerminalController = Telbezo.Palplus.LocalTerminal.Application.Main.TerminalController;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class SetupPretaughtObstacleScreenModel : SetupPalModulesScreenModel
    {
        private readonly IList<IParameter> parameters = new List<IParameter>();

        public SetupPretaughtObstacleScreenModel(ApplicationWorkflowBase workflowBase, IMachineObjectData palModule)
            : base(workflowBase, palModule)
        {
        }

        internal override void LoadParameter()
        {
            TerminalController controller = Controller;
            if (controller == null)
                return;

            // A fresh copy of the module is fetched with its parameters, and the current copy is
            // kept when the service returns null.
            Module = controller.MachineServices.DataService.GetMachineObject(Module.GetReference(), ParameterFragment.Instance) ?? Module;

            parameters.Clear();
            // The model object supplies the parameter names that are matched against the module's
            // parameter list.
            PreTaughtObstacle obstacle = Module.ToModelObject<PreTaughtObstacle>();

            if (SetupProcess == SetupProcess.Origin)
            {
                // Each parameter the module lacks is skipped, so the list can hold fewer than
                // three entries.
                IParameter setupModulesParameter = Module.Parameters.FirstOrDefault(p => p.Name.Equals(obstacle.CenterX.Name));
                if (setupModulesParameter != null)
                {
                    parameters.Add(setupModulesParameter);
                }

                setupModulesParameter = Module.Parameters.FirstOrDefault(p => p.Name.Equals(obstacle.CenterY.Name));
                if (setupModulesParameter != null)
                {
                    parameters.Add(setupModulesParameter);
                }

                setupModulesParameter = Module.Parameters.FirstOrDefault(p => p.Name.Equals(obstacle.OriginZ.Name));
                if (setupModulesParameter != null)
                {
                    parameters.Add(setupModulesParameter);
                }
            }
            else if (SetupProcess == SetupProcess.Extent)
            {
                IParameter setupModulesParameter = Module.Parameters.FirstOrDefault(p => p.Name.Equals(obstacle.ExtensionX.Name));
                if (setupModulesParameter != null)
                {
                    parameters.Add(setupModulesParameter);
                }

                setupModulesParameter = Module.Parameters.FirstOrDefault(p => p.Name.Equals(obstacle.ExtensionY.Name));
                if (setupModulesParameter != null)
                {
                    parameters.Add(setupModulesParameter);
                }

                setupModulesParameter = Module.Parameters.FirstOrDefault(p => p.Name.Equals(obstacle.ExtensionZ.Name));
                if (setupModulesParameter != null)
                {
                    parameters.Add(setupModulesParameter);
                }
            }

            // Both notifications are raised even when no parameter was found.
            OnPropertyChanged(ParametersChanged);
            OnPropertyChanged(ImageChanged);
        }

        #region Property

        public override IEnumerable<IParameter> Parameters
        {
            get { return parameters; }
        }

        /// <summary>
        /// The Origin process gets the origin picture; every other value, including Extent, gets
        /// the extent picture. Returns null without a controller.
        /// </summary>
        internal Image Image
        {
            get
            {
                TerminalController controller = Controller;
                if (controller == null)
                {
                    return null;
                }

                if (SetupProcess == SetupProcess.Origin)
                {
                    return controller.ImageLocator.GetImageByName("PretaughtObstacleOrigin");
                }
                return controller.ImageLocator.GetImageByName("PretaughtObstacleExtent");
                
            }
        }

        /// <summary>
        /// Read by both LoadParameter and Image; changing it has no effect until LoadParameter runs
        /// again.
        /// </summary>
        internal SetupProcess SetupProcess { get; set; }
        internal const string ImageChanged = "Image";

        #endregion
    }
}
