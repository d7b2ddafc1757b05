/*
 * Positions the stand-alone LC injector model in all three axes from its corrected teach position,
 * replacing the base placement that moves the model only along X.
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
    internal class InjectorLcStandAloneModule : Module
    {
        /// <summary>
        /// Updates the spatial.
        /// </summary>
        protected override void UpdateSpatial()
        {
            var teachPoint = TeachPosition;
            var translation = Translation;

            // Y is raised by 0.059 and Z lowered by 0.245, so a teach point of (0.4, 0.1, 0.3)
            // yields a translation of (0.4, 0.159, 0.055).
            translation.X = teachPoint.X;
            translation.Y = teachPoint.Y + .059;
            translation.Z = teachPoint.Z - .245;

            Translation = translation;
        }
    }
}
