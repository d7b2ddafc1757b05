/*
 * Turns collector rows into updates on the tray view model. A row whose Data is a
 * SamplePositionHistory updates the vial named by the row's Key. Rows keyed "StatusMessageChanged"
 * or "JobBatchCompleted" replace the status message.
 */
using System;

using Telbezo.Palplus.Integration.Driver.Controls.Collectors;
using Telbezo.Palplus.Integration.Controls.TrayControls;
using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    internal class TrayStatusControlCollectedDataProcessor : ControlCollectorDataProcessor
    {
        private TrayStatusViewModel _control;

        internal TrayStatusControlCollectedDataProcessor(TrayStatusViewModel control)
        {
            _control = control;
        }

        protected override void Process(ControlDataCollectorRow data)
        {
            // Key is cast to string, so a non-string key throws here.
            var samplePosition = (string)data.Key;

            var vialHistory = data.Data as SamplePositionHistory;
            if (vialHistory != null)
            {
                _control.UpdateVialStatus(samplePosition, vialHistory);
            }
            
            // The history check and this switch both run for every row. A row is handled by both
            // if its Data is a history entry and its Key matches a case. For example,
            // JobBatchCompleted with Data 42 produces "Batch 42 completed."
            switch ((string)data.Key)
            {
                case "StatusMessageChanged":
                    this._control.StatusMessage = (string)data.Data;
                    break;

                case "JobBatchCompleted":
                    this._control.StatusMessage = String.Format("Batch {0} completed.", data.Data);
                    break;
            }
        }
    }
}
