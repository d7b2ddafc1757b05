/*
 * Lets callers read and set which tray holder, slot and vials are selected, with a tray view model
 * serving as the control's own data context. A configuration built from a data packet is handed to
 * the view model. The holder and slot setters pick the matching view model entry, then check that
 * the current vial selection still agrees with it. Vial positions are read from the view model's
 * processing entries. They are written by clearing selections, checking every position against the
 * chosen holder and slot, and marking each matching position as selected.
 */
namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Windows;

    using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;
    using Telbezo.Palplus.Integration.Driver;
    using Telbezo.Palplus.Integration.Driver.Controls;
    using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;
    using Telbezo.Palplus.Resources;

    public partial class TrayVialPickerControl
        : System.Windows.Controls.UserControl
    {
        #region Ctor

        public TrayVialPickerControl()
        {
            var forceResourceLoad = typeof(ControlsResources).ToString();

            InitializeComponent();

            this.DataContext = this.viewModel = new TrayViewModel();
        }

        #endregion

        #region Methods

        public void SetConfiguration(UserControlDataPacket configurationPackage)
        {
            // The packet builds a typed TrayConfiguration, which then goes through the
            // Configuration setter so bindings refresh.
            this.Configuration = configurationPackage.CreateConfiguration<TrayConfiguration>();
        }

        public void MeasureDesiredSize()
        {
            // WPF skips a Measure call whose constraint matches the previous one, so a throwaway
            // 1x1 pass makes sure the real pass below runs.
            this.Measure(new Size(1, 1));
            // Width is fixed to the current width and height is unbounded, so DesiredSize gives
            // the height the content needs at this width.
            this.Measure(new Size(this.ActualWidth, double.MaxValue));
        }

        public void ApplyDesiredSize()
        {
            // The nested control is measured first so that its DesiredSize is current before it is
            // read.
            control.MeasureDesiredSize();

            var desiredSize = control.DesiredSize;
            // The int cast truncates before the padding is added; for example, a desired size of
            // 200.7 x 300.2 gives 232 x 396.
            this.Width      = (int)desiredSize.Width  + 32;
            this.Height     = (int)desiredSize.Height + 96;
        }

        public IEnumerable<ISamplePosition> GetSelectedVialsPositions()
        {
            // The processing list is refreshed first. The returned sequence is lazy, so it
            // reflects the processing entries when it is enumerated, not when it is returned.
            this.ViewModel.UpdateProcessingList();

            return this.SelectedVialsPositions;
        }

        public void SetSelectedVialsPositions(IEnumerable<ISamplePosition> vials)
        {
            // Existing selections are cleared before the new list is checked, so a list that fails
            // the check leaves nothing selected.
            this.ViewModel.ClearSelections();
            this.SelectedVialsPositions = vials;
        }

        private void CheckSelectedVialsPositions(IEnumerable<ISamplePosition> vials)
        {
            // An empty holder name and a slot of -1 both mean "no constraint". For example, with
            // slot 2 selected, a vial with SlotIndex 3 throws.
            if( !String.IsNullOrEmpty(this.SelectedTrayHolder) &&
                vials.Any(x => !x.ContainerName.Equals(SelectedTrayHolder)) )
            {
                throw new ArgumentException("List of selected vials contains elements which differs from the selected tray holder.");
            }

            if( this.SelectedSlot != -1 &&
                vials.Any(x => !x.SlotIndex.Equals(this.SelectedSlot)) )
            {
                throw new ArgumentException("List of selected vials contains elements which differs from the selected slot.");
            }
        }

        #endregion

        #region Props

        public TrayConfiguration Configuration
        {
            get
            {
                return this.viewModel.ControlConfiguration;
            }
            set
            {
                // Setting DataContext to the same object raises no change, so clearing it first
                // forces every binding to re-evaluate against the view model.
                this.DataContext = null;
                this.DataContext = this.viewModel;
                this.viewModel.ControlConfiguration = value;
            }
        }

        private TrayViewModel ViewModel
        {
            get
            {
                return this.viewModel;
            }
        }

        public Int32 SelectedSlot
        {

            get
            {
                // Returns -1 when there is no view model, no selected holder or no selected tray,
                // which is the same sentinel CheckSelectedVialsPositions treats as unconstrained.
                return this.ViewModel                                   == null
                    || this.ViewModel.SelectedHolder                    == null
                    || this.ViewModel.SelectedHolder.SelectedTray       == null
                    ? -1
                    : this.ViewModel.SelectedHolder.SelectedTray.DisplayIndex
                    ;
            }
            set
            {
                if(this.ViewModel == null)
                {
                    return;
                }
                if(this.ViewModel.SelectedHolder == null)
                {
                    return;
                }
                // When no tray has this DisplayIndex, the current tray stays selected, but the
                // consistency check below still runs.
                var newValue = this.ViewModel.SelectedHolder.TraysOfSlots.FirstOrDefault(t => t.DisplayIndex.Equals(value));
                if(newValue != null)
                {
                    this.ViewModel.SelectedHolder.SelectedTray = newValue;
                }

                var currentValues = this.GetSelectedVialsPositions();

                // The check runs after the tray has changed, so the new tray stays selected even
                // when the exception is thrown.
                if (    currentValues.Any()
                    &&  this.SelectedVialsPositions.Any(x => !x.SlotIndex.Equals(this.SelectedSlot)) )
                {
                    throw new ArgumentException("Selected slot differs from the slots in the selected vial list.");
                }
            }
        }

        public string SelectedTrayHolder
        {
            get
            {
                return this.ViewModel               == null
                    || this.ViewModel.SelectedHolder == null
                    ? null
                    : this.ViewModel.SelectedHolder.Name
                    ;
            }
            set
            {
                if (this.ViewModel == null)
                {
                    return;
                }

                // Names are compared with ==, so an unknown name leaves the current holder in
                // place.
                var newValue = this.ViewModel.Holders.FirstOrDefault(h => h.Name == value);
                if(newValue != null)
                {
                    this.ViewModel.SelectedHolder = newValue;
                }

                var currentValues = this.GetSelectedVialsPositions();

                if( currentValues.Any()
                    && this.SelectedVialsPositions.Any(x => !x.ContainerName.Equals(this.SelectedTrayHolder)) )
                {
                    throw new ArgumentException("Selected tray holder differs from the tray holder in the selected vial list.");
                }
            }
        }

        public IEnumerable<string> TrayHolderNames
        {
            get
            {
                // The sequence is lazy, so it reads the holders as they are when it is enumerated.
                if (ViewModel == null)
                {
                    yield break;
                }
                foreach (var holder in ViewModel.Holders)
                {
                    yield return holder.Name;
                }
            }
        }

        public bool MultiSelection
        {
            get
            {
                return (bool)GetValue(MultiSelectionProperty);
            }
            set
            {
                SetValue(MultiSelectionProperty, value);
            }
        }

        /// <summary>
        /// The default is true, so the setter below marks every given position unless
        /// multi-selection is turned off.
        /// </summary>
        public static readonly DependencyProperty MultiSelectionProperty = DependencyProperty.Register(
            nameof(MultiSelection),
            typeof(bool),
            typeof(TrayVialPickerControl),
            new PropertyMetadata(true)
        );

        private readonly TrayViewModel viewModel;

        private IEnumerable<ISamplePosition> SelectedVialsPositions
        {
            get
            {
                var currentViewModel = ViewModel;
                if (currentViewModel == null)
                {
                    yield break;
                }
                foreach (var processingEntry in currentViewModel.ProcessingEntries)
                {
                    // Each enumeration converts the entries again, so repeated enumeration yields
                    // fresh ISamplePosition objects.
                    yield return processingEntry.Position.ToSamplePosition();
                }
            }
            set
            {
                if(value == null)
                {
                    // A null list marks nothing; combined with SetSelectedVialsPositions, this
                    // leaves the tray with no selection.
                    return;
                }

                // The input is materialized once, so the check and the marking loop see the same
                // items even if the source is lazy.
                var selectedPositions = value.ToList();
                this.CheckSelectedVialsPositions(selectedPositions);

                if(selectedPositions.Count > 0)
                {
                    foreach(var selectedPosition in selectedPositions)
                    {
                        // The position is looked up by container name, slot index and vial index
                        // in the view model and marked as selected.
                        this.ViewModel.GetPosition(selectedPosition.ContainerName, selectedPosition.SlotIndex, selectedPosition.Index).IsSelected = true;
                        // When MultiSelection is false, the loop stops after the first position, so
                        // only one vial is marked.
                        if(!this.MultiSelection)
                        {
                            break;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
