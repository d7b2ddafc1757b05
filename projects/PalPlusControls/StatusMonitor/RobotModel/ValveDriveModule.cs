/*
 * Places a valve drive along X from the first teach point of a gripper found two levels down. The
 * module's first child must be described by "LcInjectorValveDescription", and the first child of
 * that slide is the gripper. A correction offset keyed by description name is added to X when
 * present; otherwise a warning is logged. Each spatial update copies only X into the translation
 * and keeps Y and Z.
 */
using System;
using System.Linq;
using System.Windows.Media.Media3D;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    internal class ValveDriveModule : Module
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel.ValveDriveModule");

        protected override void UpdateSpatial()
        {
            // TeachPosition refetches the machine objects on every read.
            var teachPosition = TeachPosition;
            var translation = Translation;


            translation.X = teachPosition.X ;
            Translation = translation;
        }

        protected Vector TeachPosition
        {
            get
            {
                Vector teachPoint;
                    
                if (TryGetTeachPoint(out teachPoint))
                {
                    // Without an offset for this description name, the uncorrected teach point is
                    // returned.
                    if (!correctionOffsets.ContainsKey(MachineObject.DescriptionName))
                    {
                        logger.Warn("No correction offset found for module: {0}",MachineObject);
                    }
                    else
                    {
                        teachPoint = new Vector(teachPoint.X + correctionOffsets[MachineObject.DescriptionName], teachPoint.Y, teachPoint.Z);
                    }
                }
                return teachPoint;
            }
        }

        protected internal override bool Validate()
        {
            Vector teachPoint;
            // The MachineObject null check runs before TryGetTeachPoint refreshes the object. The
            // module also needs a teach point, a known object state, a transform and a visual.
            return (MachineObject != null) && TryGetTeachPoint(out teachPoint) && MachineObject.ObjectState != Telbezo.Palplus.PalPlusApi.DataObjectState.Unknown
                    && TransformObject != null && MainVisual != null;
        }

        /// <summary>
        /// Each failure path returns false with Vector.Zero: no children, a first child with
        /// another description, no slide, no placements, or a gripper that is missing or has no
        /// teach points for RobotResources.Axes.
        /// </summary>
        private bool TryGetTeachPoint(out Vector teachPoint)
        {
            teachPoint = Vector.Zero;
            // The object is refreshed with actual values; if the lookup returns null, the previous
            // object is kept.
            MachineObject = Robot.GetMachineObject(MachineObjectReference, ParameterFragment.Actual) ?? MachineObject;

            var children = MachineObject != null ?
                MachineObject.Children.ToArray() :new MachineObjectReference[0];

            if (children.Count() > 0 && children[0].DescriptionName.Equals("LcInjectorValveDescription"))
            {
                var slide = Robot.GetMachineObject(children[0], ParameterFragment.Actual);
                if (slide == null)
                {
                    return false;
                }
                var placements = MachineObject != null ? slide.Children.ToArray() : new MachineObjectReference[0];

                if (placements.Count() > 0)
                {
                    var gripper = Robot.GetMachineObject(placements[0], ParameterFragment.Actual);

                    if( gripper == null || !gripper.GetTeachPoints(RobotResources.Axes).Any())
                    {
                        return false;
                    }

                    // Only the first teach point of the gripper is used.
                    teachPoint = gripper.GetTeachPoints(RobotResources.Axes).FirstOrDefault();
                    return true;
                }
                return false;
            }
            return false;
        }
    }
}
