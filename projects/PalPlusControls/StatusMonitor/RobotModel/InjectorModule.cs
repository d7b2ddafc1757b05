/*
 * Positions the injector model in all three axes from its corrected teach position, instead of
 * only along X as the base placement does.
 */
#region Using Directives

using global::System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;
using NLog;

#endregion

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    /// <summary>
    /// Represents a injector.
    /// </summary>
    internal class InjectorModule : Module
    {
        /// <summary>
        /// Updates the spatial.
        /// </summary>
        protected override void UpdateSpatial()
        {
            var teachPoint = TeachPosition;
            var translation = Translation;


            // Y gains 0.045 and Z loses 0.225, so a teach point of (0.4, 0.1, 0.3) becomes (0.4,
            // 0.145, 0.075).
            translation.X = teachPoint.X;
            translation.Y = teachPoint.Y+ .045;
            translation.Z = teachPoint.Z -.225;

            // Vector3D is a value type, so the edited copy must be assigned back for the move to
            // take effect.
            Translation = translation;
        }
    }
}
