/*
 * Places a tool station along X, using the docking position of its first gripper child plus a
 * correction offset chosen by description name. Validate refreshes the machine object and requires
 * a first child with DockingPositionLeftHead set, a transform and a visual, and a known object
 * state.
 */
using System;
using System.Linq;
using System.Windows.Media.Media3D;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    internal class ToolStationModule : Module
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        protected internal override bool Validate()
        {
            // The object is refreshed with actual values; if the lookup returns null, the previous
            // object is kept.
            MachineObject = Robot.GetMachineObject(MachineObjectReference, ParameterFragment.Actual) ?? MachineObject;
            if (MachineObject == null)
            {
                return false;
            }

            MachineObjectReference[] grippersReferences = MachineObject.Children.ToArray();
            if (!grippersReferences.Any())
            {
                return false;
            }

            var IGripper = Robot.GetMachineObject(grippersReferences[0], ParameterFragment.Actual);
            return TransformObject != null && MainVisual != null && IGripper != null && IGripper.IsSet("DockingPositionLeftHead") && MachineObject.ObjectState != DataObjectState.Unknown;
        }

        /// <summary>
        /// Returns the left-head docking position unless it equals the zero vector in "m", in which
        /// case it returns the right-head position. Returns the zero vector when there is no
        /// machine object or gripper, when a value is missing, or when a PalException is thrown.
        /// </summary>
        private Vector GetDockingPositionVector()
        {
            var vector = new Vector(0, 0, 0, "m");
            if (MachineObject == null)
            {
                return vector;
            }

            var gripperReference = MachineObject.Children.ToArray().FirstOrDefault();
            if (gripperReference == null)
            {
                return vector;
            }


            try
            {
                Vector dockingPositionVectorHead1;
                var   gripper = Robot.GetMachineObject(gripperReference, ParameterFragment.Actual);
                if (!gripper.TryGetValue("DockingPositionLeftHead", out dockingPositionVectorHead1))
                {
                    return vector;
                }

                if (!dockingPositionVectorHead1.Equals(vector))
                    return dockingPositionVectorHead1;

                if (!gripper.TryGetValue("DockingPositionRightHead", out dockingPositionVectorHead1))
                {
                    return vector;
                }

                return dockingPositionVectorHead1;
            }
            catch (PalException ex)
            {
                logger.Debug("Error while reading slot object. {0}", ex.Message);
            }
            return vector;
        }

        /// <summary>
        /// Slots are 0.098 apart along y: slot 1 gives 0 and slot 3 gives 0.196.
        /// </summary>
        protected static Vector3D GetSlotOffset(int slotIndex)
        {
            return new Vector3D(0, 0.098 * (slotIndex - 1), 0);
        }

        protected override void UpdateSpatial()
        {
            // Only OffsetX is written, so the transform's Y and Z offsets keep their values.
            TransformObject.OffsetX = GetDockingPositionVector().X + correctionOffsets[MachineObject.DescriptionName];
        }
    }
}
