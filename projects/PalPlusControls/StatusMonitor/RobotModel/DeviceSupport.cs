#region Using Directives

using global::System;
using global::System.Windows.Media.Media3D;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;

#endregion

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    /// <summary>
    /// Represents a PAL device support.
    /// </summary>
    internal class DeviceSupport : Module
    {
        /// <summary>
        /// Updates the data.
        /// </summary>
        protected override void UpdateData()
        {
            // device support doesn't have data
        }

        /// <summary>
        /// Updates the spatial.
        /// </summary>
        protected override void UpdateSpatial()
        {
            // The robot length is read in metres.
            Quantity rl = new Quantity(Robot.LengthX, "m");

            //cube size is 120mm
            Quantity dsCubeSize = new Quantity(120, "mm");

            // A zero or negative length falls back to 835 mm.
            if (rl.ValueSI <= 0)
            {
                rl = new Quantity(835, "mm");
            }

            // Places the 120 mm cube flush with the far end of the X axis; with the 835 mm
            // fallback X is 0.835 - 0.120 = 0.715 m.
            var translation = new Vector(rl.ValueSI - dsCubeSize.ValueSI, 0, 0, dsCubeSize.Unit.SIUnit);

            // Only X changes; Y and Z keep their current values.
            var vector3D = Translation;
            vector3D.X = translation.X;
            Translation = vector3D;
        }

        /// <summary>
        /// Validates the module.
        /// </summary>
        /// <returns><c>true</c> if valid; otherwise <c>false</c>.</returns>
        protected internal override bool Validate()
        {
            // Always valid because a device support has no data to check.
            return true;
        }
    }
}
