/*
 * Turns a model name or a machine object into an initialized 3D object. CreateSpatial strips a
 * trailing "Description" from machine object description names and maps a few stack variants to
 * "Stack". CreateSpatialInternal then loads the XAML visual of that name through VisualFactory,
 * finds the interaction model whose root equals the name, and instantiates the class registered
 * for it, or Module when none is registered. The static constructor fills the name-to-type table
 * before first use. Null is returned when there is no resource, no matching interaction model, or
 * the type cannot be created as a Spatial.
 */
namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.Windows.Media.Media3D;

    using Telbezo.Palplus.Base.Exceptions;

    using Interaction;

    using NLog;

    using PalPlusApi;

    /// <summary>A static factory for creating 3D objects.</summary>
    internal class SpatialFactory
    {
        #region Static Fields

        /// <summary>
        /// The logger.
        /// </summary>
        internal static readonly Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Types of spatial.
        /// </summary>
        private static readonly Dictionary<string, System.Type> spatialTypes = new Dictionary<string, System.Type>();

        #endregion

        #region Constructors and Destructors

        /// <summary>Initializes static members of the <see cref="SpatialFactory" /> class.</summary>
        static SpatialFactory()
        {
            // Several names share one class, for example three injector names for InjectorModule
            // and all tool names for Tool. The name selects the XAML resource and interaction
            // root, while the class supplies the behavior.
            RegisterSpatialType<StackModule>("Stack");
            RegisterSpatialType<ParkStationModule>("ParkStation");
            RegisterSpatialType<ChangeStationModule>("ChangeStation");
            RegisterSpatialType<TrayHolderModule>("TrayHolderRectangle");
            RegisterSpatialType<TrayPlateModule>("TrayPlateRectangle");
            RegisterSpatialType<TrayCoolerModule>("TrayCoolerRectangle");
            RegisterSpatialType<InjectorModule>("Injector");
            RegisterSpatialType<InjectorModule>("OcInjector");
            RegisterSpatialType<InjectorModule>("CocInjector");
            RegisterSpatialType<InjectorLcStandAloneModule>("InjectorLcStandAlone");
            RegisterSpatialType<StackModule>("PeltierStack12MT2T");
            RegisterSpatialType<StackModule>("PeltierStack6DW2T");
            RegisterSpatialType<Tray>("RackTypeVT15");
            RegisterSpatialType<Tray>("RackTypeVT54");
            RegisterSpatialType<Tray>("RackTypeR60");
            RegisterSpatialType<Tray>("RackTypeVT12");
            RegisterSpatialType<Tray>("RackTypeDWP96");
            RegisterSpatialType<Tray>("RackTypeMTP96");
            RegisterSpatialType<Tray>("RackTypeMTP384");
            RegisterSpatialType<Tray>("RackTypeITSP DWP96");
            RegisterSpatialType<Tray>("RackTypeITSP MTP96");
            RegisterSpatialType<Tray>("RackTypeITSP Tray 96");
            RegisterSpatialType<Tray>("RackTypeR32 LiqCooled");
            RegisterSpatialType<Tool>("ToolFiber");
            RegisterSpatialType<Tool>("ToolGripper");
            RegisterSpatialType<Tool>("ToolGas");
            RegisterSpatialType<Tool>("ToolLiquid");
            RegisterSpatialType<Tool>("ToolSPMEArrow");
            RegisterSpatialType<Tool>("ToolCOC");
            RegisterSpatialType<Tool>("ToolTMOGasbench_55");
            RegisterSpatialType<Tool>("ToolTMOGasbench_120");
            RegisterSpatialType<ValveDriveModule>("ValveDrive");
            RegisterSpatialType<DeviceSupport>("DeviceSupport");
            RegisterSpatialType<RobotHead>("RobotArm");
            RegisterSpatialType<RobotHead>("RobotArmBasic");
            RegisterSpatialType<InjectorModule>("AGIInjector");
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>The register spatial type.</summary>
        /// <typeparam name="TSpatial">the spatial type.</typeparam>
        /// <param name="interactionRoot">The module name.</param>
        public static void RegisterSpatialType<TSpatial>(string interactionRoot)
            where TSpatial : Spatial, new()
        {
            // Dictionary.Add throws on a name that is already registered, so each interaction root
            // can be registered only once.
            spatialTypes.Add(interactionRoot, typeof(TSpatial));
        }

        /// <summary>The create spatial.</summary>
        /// <param name="machineObject">The machine object.</param>
        /// <returns>The <see cref="Spatial"/>.</returns>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="machineObject"/> is <c>null</c>.</exception>
        public static Spatial CreateSpatial(IMachineObjectData machineObject)
        {
            if (machineObject == null)
            {
                throw new ArgumentNullException("machineObject");
            }

            string modelName = machineObject.DescriptionName;
            // Removes the 11-character suffix "Description", so for example "StackDescription"
            // becomes "Stack". Names without the suffix are used as they are.
            modelName = modelName.EndsWith("Description") ? modelName.Remove(modelName.Length - 11) : modelName;
            if (modelName == "PeltierStack2DW2T" || modelName == "PeltierStack2DW" || modelName == "Stack2DW")
            {
                modelName = "Stack"; // The special Stack models without Peltier elements use the Stack resource file
            }

            return CreateSpatialInternal(modelName);
        }

        /// <summary>The create spatial.</summary>
        /// <param name="modelName">The model name.</param>
        /// <returns>The <see cref="Spatial"/>.</returns>
        public static Spatial CreateSpatial(string modelName)
        {
            // Unlike the machine object overload, the name is used as given, without suffix
            // removal or stack mapping.
            return CreateSpatialInternal(modelName);
        }

        /// <summary>The create spatial internal.</summary>
        /// <param name="interactionRoot">The interaction root.</param>
        /// <returns>The <see cref="Spatial"/>.</returns>
        private static Spatial CreateSpatialInternal(string interactionRoot)
        {
            Spatial result = null;

            // VisualFactory returns null when no embedded resource exists for the name, and then
            // no object is created.
            ModelVisual3D visual = VisualFactory.CreateVisual(interactionRoot);
            if (visual != null)
            {
                // A visual may hold several interaction models, and only the one rooted at the
                // requested name is used.
                var interactionModel =
                    InteractionFactory.GetInteractionModels(visual).FirstOrDefault(
                        candidate => candidate.InteractionRoot == interactionRoot);

                if (interactionModel != null)
                {
                    System.Type spatialType;
                    spatialTypes.TryGetValue(interactionModel.InteractionRoot, out spatialType);

                    if (spatialType == null)
                    {
                        // Names without a registration still get an object as long as a resource
                        // and a matching interaction model exist; they become plain modules.
                        spatialType = typeof(Module);
                    }

                    // The new() constraint on RegisterSpatialType ensures that registered types
                    // have the parameterless constructor Activator needs.
                    result = System.Activator.CreateInstance(spatialType) as Spatial;

                    if (result != null)
                    {
                        // Initialize runs InitializeSpatial, so the returned object already has
                        // its transforms and visuals resolved. Callers such as Robot then set
                        // Parent and call Attach.
                        result.Initialize(interactionModel);
                    }
                }
            }

            return result;
        }

        #endregion
    }
}
