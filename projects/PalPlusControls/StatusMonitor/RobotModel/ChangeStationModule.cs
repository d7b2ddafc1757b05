#region Using Directives

using global::System;
using global::System.Windows.Media.Media3D;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;
using NLog;

#endregion

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    /// <summary>
    /// Represents a standalone tool station.
    /// </summary>
    internal class ChangeStationModule : ToolStationModule
    {
    }
}
