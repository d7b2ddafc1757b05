/*
 * Places a 3D module model from the machine object it stands for. UpdateData fetches that object's
 * definition from the robot. TeachPosition then reads the object's first Function teach point,
 * falls back to the first Movement point when that equals the zero vector set in
 * InitializeSpatial, and shifts X by a per-description offset from a static table. UpdateSpatial
 * copies only that X into the model's translation, while OnAttach and OnDetach add or remove the
 * main visual under the parent's attach visual. TeachPosition therefore needs MachineObject to be
 * set by UpdateData first.
 */
#region Using Directives

using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Windows.Media.Media3D;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;
using NLog;

#endregion

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    /// <summary>
    /// Represents a PAL module.
    /// </summary>
    internal class Module : Part
    {
        private static readonly Logger logger =
            LogManager.GetLogger("Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel.Module");

        /// <summary>
        /// Shared by all modules and reassigned to a zero millimetre vector by each
        /// InitializeSpatial call; TeachPosition treats a Function teach point equal to it as
        /// undefined.
        /// </summary>
        private static Vector undefinedTeachPosition;

        /// <summary>
        /// Initializes the spatial.
        /// </summary>
        protected override void InitializeSpatial()
        {
            undefinedTeachPosition = new Vector(Vector.Zero, UnitPool.GetUnit("mm"));

            // Both lookups use as-casts, so a missing or differently typed interaction object
            // leaves the property null, and a null MainVisual makes OnAttach and OnDetach do
            // nothing.
            TransformObject = InteractionModel.GetInteractionObject("LocalTransform") as TranslateTransform3D;

            MainVisual = InteractionModel.GetInteractionObject(InteractionModel.InteractionRoot) as ModelVisual3D;
        }

        /// <summary>
        /// Gets the teach position of this module.
        /// </summary>
        protected Vector TeachPosition
        {
            get
            {
                IMachineObjectData moduleStateObject = MachineObject;

                var teachPoint = moduleStateObject.GetTeachPoints(RobotResources.Function).FirstOrDefault();

                // A zero Function teach point counts as unset, so the first Movement teach point
                // is used instead.
                if (teachPoint.Equals(undefinedTeachPosition))
                {
                    teachPoint = moduleStateObject.GetTeachPoints(RobotResources.Movement).FirstOrDefault();
                }

                // Descriptions missing from the table keep their raw X, and the warning is logged
                // again on every read of this property.
                if (correctionOffsets.ContainsKey(moduleStateObject.DescriptionName))
                {
                    // Only X is corrected; for an agitator, a teach X of 0.500 becomes 0.500 +
                    // (-0.021) = 0.479.
                    teachPoint = new Vector(teachPoint.X + correctionOffsets[moduleStateObject.DescriptionName], teachPoint.Y, teachPoint.Z);
                }
                else
                {
                    logger.Warn("No correction offset found for module: {0}", MachineObject);
                }

                return teachPoint;
            }
        }

        /// <summary>
        /// Called when the module is added as child from spatial parent.
        /// </summary>
        protected override void OnAttach()
        {
            Spatial parent = Parent;

            ModelVisual3D mainVi = MainVisual;

            // Attaching needs a parent, a parent attach visual and a main visual; if any of them
            // is null, the module is silently not shown.
            if ((parent != null) && (parent.AttachVisual != null) && (mainVi != null))
            {
                parent.AttachVisual.Children.Add(mainVi);
            }
        }

        /// <summary>
        /// Called when the status module is detach from the robot.
        /// </summary>
        protected override void OnDetach()
        {
            Spatial parent = Parent;

            ModelVisual3D mainVi = MainVisual;

            if (parent != null && parent.AttachVisual != null && mainVi != null)
            {
                // Like OnAttach, this skips a parent without an attach visual.
                parent.AttachVisual.Children.Remove(mainVi);
            }
        }

        /// <summary>
        /// X corrections in metres, keyed by the machine object's description name and filled once
        /// by the static constructor; Dictionary.Add throws on a repeated key, so each name may
        /// appear only once.
        /// </summary>
        protected static readonly Dictionary<string, double> correctionOffsets =
            new Dictionary<string, double>();

        /// <summary>
        /// Runs once before the first use of Module, so the table is complete before any
        /// TeachPosition read.
        /// </summary>
        static Module()
        {
            /** 
             * Units are in [m]
             * 
             */
            correctionOffsets.Add("AgitatorDescription", -0.021);
            correctionOffsets.Add("LargeVolumeSolventStationDescription", -0.0145);
            correctionOffsets.Add("LargeVolumeWashStationDescription", -0.0145);
            correctionOffsets.Add("MheModuleDescription", -0.0145);
            correctionOffsets.Add("BarcodeReaderDescription", -0.0145);
            correctionOffsets.Add("TrayHolderRectangleDescription", -0.0600);
            correctionOffsets.Add("TrayPlateRectangleDescription", -0.0600);
            correctionOffsets.Add("InjectorDescription", -0.005);
            correctionOffsets.Add("CocInjectorDescription", -0.005);
            correctionOffsets.Add("OcInjectorDescription", -0.005);
            correctionOffsets.Add("StandardWashStationDescription", -0.0145);
            correctionOffsets.Add("TrayCoolerRectangleDescription", -0.06550);
            correctionOffsets.Add("VortexMixerDescription", -0.055);
            correctionOffsets.Add("ParkStationDescription", -0.0261);
            correctionOffsets.Add("ChangeStationDescription", -0.0035);
            correctionOffsets.Add("Stack6DWDescription", -0.0615);
            correctionOffsets.Add("Stack12MTDescription", -0.0615);
            correctionOffsets.Add("PeltierStack2DW2TDescription", -0.0619);
            correctionOffsets.Add("PeltierStack6DW2TDescription", -0.0619);
            correctionOffsets.Add("FiberConditioningStationDescription", -0.0145);
            correctionOffsets.Add("SPMEArrowCondDescription", -0.0145);
            correctionOffsets.Add("ValveDriveDescription", -0.0115);
            correctionOffsets.Add("FastWashStationDescription", -0.0115);
            correctionOffsets.Add("LcMsWashStationDescription", -0.0115);
            correctionOffsets.Add("InjectorLcStandAloneDescription", -0.005);
            correctionOffsets.Add("HeatexStirrerDescription", -0.041);
            correctionOffsets.Add("DeCapperDescription", +0.0535);
            correctionOffsets.Add("GSTmVAPDescription", +0.023);
            correctionOffsets.Add("Centrifuge8x2mLDescription", -0.10505);
            correctionOffsets.Add("Centrifuge6x10mLDescription", -0.10505);
            correctionOffsets.Add("CentrifugeCombiDescription", -0.10505);
            correctionOffsets.Add("TrayCoolerDescription", -0.09490);
        }

    /// <summary>
    /// Gets or sets the machine object.
    /// </summary>
    /// <value>The machine object.</value>
    protected IMachineObjectData MachineObject { get; set; }

        /// <summary>
        /// Updates the data in the module.
        /// </summary>
        protected override void UpdateData()
        {
            // Fetches the definition fragment of the object behind MachineObjectReference;
            // Validate rejects the module if this yields null.
            MachineObject = this.Robot.GetMachineObject(MachineObjectReference, ParameterFragment.Definition);
        }

        /// <summary>
        /// Updates the spatial data in the module.
        /// </summary>
        protected override void UpdateSpatial()
        {
            // Only X follows the teach point; Y and Z keep whatever the translation already held,
            // and subclasses override this method to set them.
            Vector teachPoint = TeachPosition;
            Vector3D translation = Translation;
            translation.X = teachPoint.X;
            Translation = translation;
        }

        /// <summary>
        /// Validates the module.
        /// </summary>
        /// <returns><c>true</c> if valid; otherwise <c>false</c>.</returns>
        protected internal override bool Validate()
        {
            // The null check comes first so the later calls never run on a null object; a module
            // also needs at least one Function teach point, must be installed and must pass the
            // base checks.
            return MachineObject != null &&
                   MachineObject.GetTeachPoints(RobotResources.Function).Any() &&
                   MachineObject.ObjectState != DataObjectState.NotInstalled && base.Validate();
        }
    }
}
