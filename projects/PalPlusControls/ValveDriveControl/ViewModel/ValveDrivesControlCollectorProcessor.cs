/*
 * Turns each collected row, whose key is a string dictionary, into an update on a valve drive view
 * model, addressed by the row's GUID.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Integration.Driver.Controls.Collectors;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.ViewModel
{
    /// <summary>
    /// 双缓冲数据处理类
    /// </summary>
    internal class ValveDrivesControlCollectorProcessor : ControlCollectorDataProcessor
    {
        internal readonly ValveDrivesViewModel Model;

        internal ValveDrivesControlCollectorProcessor(ValveDrivesViewModel viewModel)
        {
            if (viewModel == null) return;
            this.Model = viewModel;
        }

        protected override void Process(ControlDataCollectorRow dataCollectorRow)
        {
            if (dataCollectorRow == null) return;
            var data = dataCollectorRow.Key as IDictionary<string, string>;
            if (data == null) return;
            string portName = null;
            string status = null;
            string showLocation = null;

            string guidStr;
            if (!data.TryGetValue("GUID", out guidStr)) return;
            // Throws FormatException if the GUID text is not in a GUID format.
            var guid = new Guid(guidStr);

            // The non-short-circuiting & runs all three lookups, so each out value is filled; the
            // row is dropped only when all three keys are missing.
            if (!data.TryGetValue("Port", out portName) &
                !data.TryGetValue("Status", out status) &
                !data.TryGetValue("ShowLocation", out showLocation))
            {
                return;
            }

            // A ShowLocation entry takes priority, and Port and Status are then ignored.
            if (showLocation != null)
            {
                // bool.Parse accepts "true" or "false" in any letter case and throws on anything
                // else.
                var show = bool.Parse(showLocation);
                Model.UpdateShowLocation(guid, show);
                return;
            }
            // Port or status may be null here if its key was absent.
            Model.UpdateValveDrive(guid, portName, status);
        }

    }
}
