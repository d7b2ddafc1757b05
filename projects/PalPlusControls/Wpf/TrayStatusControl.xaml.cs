/*
 * Hosts a tray view model and exposes it to callers. Tray holder selection goes through it, and it
 * carries collector updates, vial state changes and status messages. The view model is created in
 * the constructor and then follows the DataContext. A PropertyChanged subscription on whichever
 * view model is current turns SelectedPosition changes into the SelecetdSamplePositionChanged
 * event. CalculateScaling runs on size and tab selection changes. It fits the selected holder's
 * converted size into the tab control with one uniform scale factor, which it stores on the view
 * model.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Telbezo.Palplus.Integration.Controls.TrayControls;
using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.Collectors;
using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;
using System.ComponentModel;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    public partial class TrayStatusControl
    {
        /// <summary>
        /// Registered under the name "ShowConcecutiveSampleIndex", which differs from the field
        /// name. It defaults to false and has no change callback.
        /// </summary>
        public static readonly DependencyProperty ConcecutiveSampleIndexProperty = DependencyProperty.Register("ShowConcecutiveSampleIndex", typeof(bool), typeof(TrayStatusControl), new PropertyMetadata(false));
        /// <summary>
        /// Defaults to false. Its change callback copies each new value into the view model's
        /// UseVialHistory.
        /// </summary>
        public static readonly DependencyProperty UseVialHistoryProperty = DependencyProperty.Register("UseVialHistory", typeof(bool), typeof(TrayStatusControl), new PropertyMetadata(false, TrayStatusControl.UpdateUseVialHistory));
        /// <summary>
        /// Starts as the instance created in the constructor and is replaced whenever a non-null
        /// TrayStatusViewModel becomes the DataContext. CalculateScaling can also reassign it.
        /// </summary>
        private TrayStatusViewModel viewModel;

        /// <summary>
        /// Occurs when the selected position changes.
        /// </summary>
        public EventHandler<TraySampleSelectedEventArgs> SelecetdSamplePositionChanged;

        #region ScaleFactors
        /// <summary>
        /// RailHeight, BottomMargin and SlotNumberWidth are added to holder lengths in meters
        /// before conversion. The constants after them are added or subtracted in points after
        /// conversion.
        /// </summary>
        private const Double RailHeight = 0.003;
        private const Double BottomMargin = 0.001;
        private const Double SlotNumberWidth = 0.006;
        /// <summary>
        /// Added once per entry in the selected holder's TraysOfSlots when computing the control
        /// height.
        /// </summary>
        private const Double SlotMarginHeight = 10;
        private const Double TrayMarginWidth = 20;
        private const Double TabControlHeader = 34;
        private const Double BorderThicknesWidth = 6;
        private const Double BorderThicknesHeight = 4;
        #endregion

        private static void UpdateUseVialHistory(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TrayStatusControl control = d as TrayStatusControl;
            if (control != null)
            {
                control.UpdateVialHistory((bool)e.NewValue);
            }
        }

        public TrayStatusControl()
        {
            typeof(Telbezo.Palplus.Resources.ControlsResources).ToString();
            this.InitializeComponent();

            // The field and the DataContext start as the same instance. DataContextChanged is
            // hooked only after this assignment, so the PropertyChanged subscription for this
            // first view model is made explicitly on the next lines.
            this.DataContext = this.viewModel = new TrayStatusViewModel();
            this.DataContextChanged += TrayStatusControl_DataContextChanged;
            this.viewModel.PropertyChanged += ViewModel_PropertyChanged;
            MultiSelection = false;
        }

        /// <summary>
        /// Moves the PropertyChanged subscription from the old view model to the new DataContext. A
        /// null DataContext is ignored, so the field keeps the previous view model. A non-null
        /// DataContext that is not a TrayStatusViewModel makes the cast throw.
        /// </summary>
        private void TrayStatusControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.DataContext != null)
            {
                if (this.viewModel != null)
                {
                    this.viewModel.PropertyChanged -= ViewModel_PropertyChanged;
                }

                this.viewModel = (TrayStatusViewModel)this.DataContext;
                this.viewModel.PropertyChanged += ViewModel_PropertyChanged;
            }
        }

        public void ResetVialStats()
        {
            // Goes through the named element control rather than this instance, and resets every
            // position to VialStates.Undefined.
            this.control.ApplyPositionVialStats(VialStates.Undefined);
        }

        /// <summary>
        /// Measure skips work when called again with an unchanged constraint. Measuring at 1x1
        /// first changes the constraint, so the unconstrained pass that follows recomputes
        /// DesiredSize.
        /// </summary>
        public void MeasureDesiredSize()
        {
            // this makes sure the layout is up-to-date:
            this.Measure(new Size(1.0, 1.0));
            this.Measure(new Size(double.MaxValue, double.MaxValue));
        }

        public void SetConfiguration(UserControlDataPacket configurationPackage)
        {
            // Assigned through the Configuration setter, which also rebinds the DataContext.
            Configuration = configurationPackage.CreateConfiguration<TrayConfiguration>();
        }
        /// <summary>
        /// Gets or sets whether the control shows vial history.
        /// </summary>
        public Boolean UseVialHistory
        {
            get { return (bool)this.GetValue(UseVialHistoryProperty); }
            set { this.SetValue(UseVialHistoryProperty, value); }
        }

        private void UpdateVialHistory(Boolean state)
        {
            this.viewModel.UseVialHistory = state;

        }
        /// <summary>
        /// Gets or sets whether the control hides the status information
        /// at the bottom of the tray control.
        /// </summary>
        public Boolean HideStatusMessage
        {
            get { return this.viewModel.HideStatusMessage; }
            set { this.viewModel.HideStatusMessage = value; }
        }

        public TrayConfiguration Configuration
        {
            get { return this.viewModel.ControlConfiguration; }
            set
            {
                // Clearing and then restoring the DataContext makes bindings re-read the view
                // model. The null step is ignored by the DataContextChanged handler. The restore
                // step unsubscribes and resubscribes the same handler, so it is not attached
                // twice.
                this.DataContext = null;
                this.DataContext = this.viewModel;
                this.viewModel.ControlConfiguration = value;
            }
        }

        internal TrayStatusViewModel ViewModel
        {
            get
            {
                return this.viewModel;
            }
        }

        public string SelectedTrayHolder
        {
            get
            {
                if (this.ViewModel == null)
                {
                    return null;
                }

                if (this.ViewModel.SelectedHolder == null)
                {
                    return null;
                }

                return this.ViewModel.SelectedHolder.Name;
            }
            set
            {
                if (this.ViewModel == null)
                {
                    return;
                }

                // Matches holders by exact name and takes the first match. An unknown name leaves
                // the current selection unchanged.
                var trayHolderByName = this.ViewModel.Holders.FirstOrDefault(h => h.Name == value);

                if (trayHolderByName != null)
                {
                    this.ViewModel.SelectedHolder = trayHolderByName;
                }
            }
        }

        /// <summary>
        /// Get all TrayHolder names from TrayStatusViewModel
        /// </summary>
        public IEnumerable<String> TrayHolderNames
        {
            // Lazy iterator: the holders are read when the sequence is enumerated, not when the
            // property is read.
            get
            {
                if (this.ViewModel == null)
                {
                    yield break;
                }

                foreach (var holder in this.ViewModel.Holders)
                {
                    yield return holder.Name;
                }
            }
        }

        /// <summary>
        /// A plain CLR property, so it cannot be bound. The constructor sets it to false.
        /// </summary>
        public Boolean MultiSelection { get; set; }

        public Boolean ShowConcecutiveSampleIndex
        {
            get { return (bool)this.GetValue(ConcecutiveSampleIndexProperty); }
            set { this.SetValue(ConcecutiveSampleIndexProperty, value); }
        }

        /// <summary>
        /// Only the "SelectedPosition" property name raises the event. Its Sample is converted
        /// again from the current selection through SelectedSamplePosition.
        /// </summary>
        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.SelecetdSamplePositionChanged != null && e.PropertyName.Equals("SelectedPosition"))
            {
                this.SelecetdSamplePositionChanged(this, new TraySampleSelectedEventArgs() { Sample = this.SelectedSamplePosition });
            }
        }

        public ISamplePosition SelectedSamplePosition
        {
            // Returns null when there is no view model or no selected position. Otherwise each
            // read converts the selection with ToSamplePosition.
            get { return this.viewModel == null || this.viewModel.SelectedPosition == null ? null : this.viewModel.SelectedPosition.ToSamplePosition(); }
        }

        public void Update(ControlCollectorDataPackage collectorDataPackage)
        {
            this.viewModel.Update(collectorDataPackage);
        }

        /// <summary>
        /// A sample position string that the view model cannot resolve is ignored without error.
        /// </summary>
        public void UpdateVialStatus(string samplePosition, SamplePositionHistory historyEntry)
        {
            Position position = this.viewModel.GetPosition(samplePosition);

            if (position == null)
            {
                return;
            }

            this.UpdateVialStatus(position, historyEntry);
        }

        public void UpdateStatusMessage(string message)
        {
            this.control.ViewModel.StatusMessage = message;
        }
        /// <summary>
        /// Updates the position's state
        /// </summary>
        /// <param name="samplePosition">Position to update</param>
        /// <param name="historyEntry">History entry holding the state of the position</param>
        public void UpdateVialStatus(ISamplePosition samplePosition, SamplePositionHistory historyEntry)
        {
            // Looks the position up by container name, slot index and position index. An
            // unresolved position is ignored.
            Position position = this.viewModel.GetPosition(samplePosition.ContainerName, samplePosition.SlotIndex, samplePosition.Index);
            if (position == null)
            {
                return;
            }

            this.UpdateVialStatus(position, historyEntry);
        }

        /// <summary>
        /// The public overloads already return on a null position, so this check guards other
        /// callers.
        /// </summary>
        private void UpdateVialStatus(Position position, SamplePositionHistory historyEntry)
        {
            if (position == null)
            {
                throw new ArgumentNullException("position");
            }

            position.VialState = historyEntry.State;
            // Overwrites the view model's BatchId on every call, so the most recent history
            // entry's batch is the one shown.
            this.ViewModel.BatchId = historyEntry.BatchID;
        }

        internal void ApplyPositionVialStats(VialStates state)
        {
            // Called off the UI thread, this blocks on Dispatcher.Invoke and re-enters itself on
            // the dispatcher thread, so positions are only changed on that thread.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(
                    DispatcherPriority.Normal,
                    (Action)(() => this.ApplyPositionVialStats(state)));
                return;
            }

            foreach (TrayHolder holder in this.viewModel.Holders)
            {
                foreach (TraySlot slot in holder.Slots)
                {
                    // Slots without a tray are skipped.
                    if (slot.Tray != null)
                    {
                        foreach (var position in slot.Tray.Positions)
                        {
                            // Reset vial state
                            position.VialState = state;
                            position.ClearHistory();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Any resize of the control recomputes the scale.
        /// </summary>
        private void OnControlSizeChanged(object sender, SizeChangedEventArgs e)
        {
            CalculateScaling();
        }

        /// <summary>
        /// Switching tabs can change the selected holder, so the scale is recomputed against that
        /// holder.
        /// </summary>
        private void Tabcontrol_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CalculateScaling();
        }

        /// <summary>
        /// We calculate a scale factor. scale factor * number of slots can be the max. value
        /// because we freeze the scaleX an scaleY to be the same
        /// </summary>   
        private void CalculateScaling()
        {
            // Defaults in points, used when no holder is selected or a conversion does not return
            // a double.
            var controlWidthInPoints = 526.0;
            var controlHeightInPoints = 1060.0;

            // Picks up the current DataContext when it is a TrayStatusViewModel, and otherwise
            // keeps the field.
            viewModel = this.DataContext as TrayStatusViewModel ?? viewModel;
            if (viewModel != null && this.viewModel.SelectedHolder != null)
            {
                var holder = this.viewModel.SelectedHolder;
                var defaultWidth = controlWidthInPoints;
                var defaultHeight = controlHeightInPoints;
                // SlotNumberWidth is added in meters before converting to points. Six points of
                // border are then added to the converted width.
                var width = holder.LengthX + SlotNumberWidth; 

                var holderWidthInPoints = MeterToPointsConverter.Instance.Convert(width, null, null, CultureInfo.InvariantCulture);
                // Add 6points for borders of tray window
                controlWidthInPoints = (holderWidthInPoints is double) ? (double) holderWidthInPoints + BorderThicknesWidth : defaultWidth;   

                var holderHeightInPoints = MeterToPointsConverter.Instance.Convert(holder.LengthY + RailHeight + BottomMargin, null, null, CultureInfo.InvariantCulture);
                // Per-slot margins and the border are in points, so they are added after
                // converting the holder height. That height already includes RailHeight and
                // BottomMargin in meters.
                var slotMarginHeight = holder.TraysOfSlots.Count() * SlotMarginHeight + BorderThicknesHeight;
                // Add 4 points for borders of tray window and rail and bottom margin in Meter

                controlHeightInPoints = (holderHeightInPoints is double) ? (double) holderHeightInPoints + slotMarginHeight : defaultHeight;
            }

            double scaleX = (this.tabcontrol.ActualWidth - TrayMarginWidth) / controlWidthInPoints;
            double scaleY = (this.tabcontrol.ActualHeight - TabControlHeader) / controlHeightInPoints;
            // The smaller ratio keeps both dimensions inside the tab control. For example, with no
            // holder and a tab of 1072 by 1094, scaleX = (1072 - 20) / 526 = 2 and scaleY = (1094
            // - 34) / 1060 = 1, so the scale is 1.
            double scale = Math.Min(scaleX, scaleY);
            if (viewModel != null)
            {
                // X and Y receive the same value, so content keeps its aspect ratio.
                this.ViewModel.ScaleX = scale;
                this.ViewModel.ScaleY = scale;
            }
        }
    }
}
