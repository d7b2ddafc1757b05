/*
 * Hosts a tray view model as its data context and lets callers read and write which vial positions
 * and which tray holder are selected, push a tray configuration in, and set display options
 * through dependency properties. Selections go into the view model per tray and index. Reading
 * them first asks the view model to rebuild its processing list, then maps each processing entry
 * to a sample position. Size changes and tab switches recompute one uniform scale from the
 * selected holder's physical size, and the view model receives that value as both ScaleX and
 * ScaleY.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
  public partial class TraySelectionControl : System.Windows.Controls.UserControl
  {
    /// <summary>
    /// Created once in the constructor and shared by every member; whenever the configuration
    /// changes, the data context is reassigned to this same instance.
    /// </summary>
    private readonly TrayViewModel viewModel;

    public TraySelectionControl()
    {
      // ReSharper disable once ObjectCreationAsStatement
      typeof(ControlsResources).ToString();

      this.InitializeComponent();

      this.DataContext = this.viewModel = new TrayViewModel();
    }

    /// <summary>
    /// Performs an estimation regarding the size of the control.
    /// If the control has no fixed size this is necessary, because the rack
    /// is visible over the borders of the available space.
    /// </summary>
    public void MeasureDesiredSize()
    {
        // Measuring first with a different, tiny constraint keeps the second call from hitting
        // WPF's shortcut for an unchanged constraint, so the desired size is recomputed for the
        // current width with unlimited height.
        this.Measure(new System.Windows.Size(1, 1));
        this.Measure(new System.Windows.Size(this.ActualWidth, double.MaxValue));
    }

    /// <summary>
    /// Gets a list of all selected samples
    /// </summary>
    public IEnumerable<ISamplePosition> GetSelectedVialsPositions()
    {
      // The processing list must be rebuilt first, because the returned sequence is built from the
      // view model's processing entries; it is lazy, so entries are read only when the caller
      // enumerates it.
      this.ViewModel.UpdateProcessingList();
      return SelectedVialsPositions;
    }

    /// <summary>
    /// Check the GUI that correspond the vial that pass as parameter
    /// </summary>
    /// <param name="selectedVialPositions"></param>
    /// <exception cref="ArgumentNullException"></exception>
    public void SetSelectedVialPositions(IEnumerable<ISamplePosition> selectedVialPositions)
    {
      if (selectedVialPositions == null)
      {
        throw new ArgumentNullException("selectedVialPositions");
      }

      // The input is materialized so it is enumerated a single time. Vials are applied in order; a
      // vial with no tray throws DriverOperationFailedException, and the vials before it stay
      // selected in the view model. An empty input changes nothing.
      var vialsToCheck = selectedVialPositions.ToList();
      if (vialsToCheck.Any())
      {
        foreach (ISamplePosition vialToCheck in vialsToCheck)
        {
          if (null == vialToCheck.Tray)
          {
            throw new DriverOperationFailedException(String.Format("Tray of {0}", vialToCheck));
          }

          this.ViewModel.SetSelectedPositions(vialToCheck.Tray, vialToCheck.Index);
        }
      }
    }

    /// <summary>
    /// Configuration that's used by viewmodel
    /// </summary>
    public TrayConfiguration Configuration
      {
          get
          {
              return this.viewModel.ControlConfiguration;
          }
          set
          {
              // Clearing the data context and restoring the same view model raises data context
              // changes, so bindings re-read their sources even though the object is unchanged;
              // only then is the configuration assigned to the view model.
              this.DataContext = null;
              this.DataContext = this.viewModel;
              this.viewModel.ControlConfiguration = value;
          }
      }

    /// <summary>
    /// Gets the view model associated with the control.
    /// </summary>
    private TrayViewModel ViewModel
    {
      get { return this.viewModel; }
    }

    #region DependencyProperties

      /// <summary>
      /// Control option to switch between the single and multi selection mode of trays.
      /// True to enable the multi selection.
      /// </summary>
      public bool MultiSelection
      {
          get { return (bool)this.GetValue(MultiSelectionProperty); }
          set { this.SetValue(MultiSelectionProperty, value); }
      }

    /// <summary>
    /// Control option to hide the injection ordering of the selected vials.
    /// </summary>
    public bool HideInjectionOrder
    {
      get { return (bool)this.GetValue(HideInjectionOrderProperty); }
      set { this.SetValue(HideInjectionOrderProperty, value); }
    }
    
    /// <summary>
    /// Control option to switch the vial order between concecutive and selection order.
    /// </summary>
    public bool ShowConcecutiveSampleIndex
    {
      get { return (bool)this.GetValue(ConcecutiveSampleIndexProperty); }
      set { this.SetValue(ConcecutiveSampleIndexProperty, value); }
    }

      /// <summary>
      /// Defaults: multi selection on, injection order shown, and selection-order numbering rather
      /// than consecutive numbering.
      /// </summary>
      public static readonly System.Windows.DependencyProperty MultiSelectionProperty =
          System.Windows.DependencyProperty.Register("MultiSelection", typeof(bool), typeof(TraySelectionControl), new System.Windows.PropertyMetadata(true));

    public static readonly System.Windows.DependencyProperty HideInjectionOrderProperty =
      System.Windows.DependencyProperty.Register("HideInjectionOrder", typeof(bool), typeof(TraySelectionControl), new System.Windows.PropertyMetadata(false));

    public static readonly System.Windows.DependencyProperty ConcecutiveSampleIndexProperty =
      System.Windows.DependencyProperty.Register("ShowConcecutiveSampleIndex", typeof(bool), typeof(TraySelectionControl), new System.Windows.PropertyMetadata(false));

    #endregion

    /// <summary>
    /// Exposes the selected holder by its name; the getter returns null when no holder is selected.
    /// </summary>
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

        // The first holder with an equal name wins; a name that matches no holder leaves the
        // current selection as it was.
        TrayHolder trayHolder = this.ViewModel.Holders.FirstOrDefault(h => h.Name == value);
        if (trayHolder != null)
        {
            this.ViewModel.SelectedHolder = trayHolder;
        }
      }
    }

    public void SetConfiguration(UserControlDataPacket configurationPackage)
    {
      // The packet builds the TrayConfiguration, which then goes through the Configuration setter,
      // data context reset included.
      this.Configuration = configurationPackage.CreateConfiguration<TrayConfiguration>();
    }

    /// <summary>
    /// Lazy: holder names come out in the view model's Holders order each time the sequence is
    /// enumerated.
    /// </summary>
    public IEnumerable<string> TrayHolderNames
    {
      get
      {
        if (this.ViewModel == null)
        {
          yield break;
        }

        foreach (TrayHolder trayHolder in this.ViewModel.Holders)
        {
          yield return trayHolder.Name;
        }
      }
    }

    private IEnumerable<ISamplePosition> SelectedVialsPositions
    {
      get
      {
        TrayViewModel viewModel = this.ViewModel;
        if (viewModel == null)
        {
          yield break;
        }

        foreach (ProcessingEntry processingEntry in viewModel.ProcessingEntries)
        {
          // Each processing entry yields one sample position, in the order of ProcessingEntries.
          yield return processingEntry.Position.ToSamplePosition();
        }
      }
    }

    private void OnControlSizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
    {
      this.CalculateScaling();
    }

    /// <summary>
    /// Finds the scale that fits the whole rack into the tab area while keeping its aspect ratio,
    /// by taking the smaller of the two axis ratios. The rack stays at its default of 526 by 1060
    /// points when there is no view model, no selected holder, or a holder with no trays of slots.
    /// </summary>
    private void CalculateScaling()
    {
      var rackWidth = 526.0;
      var rackHeight = 1060.0;

      TrayViewModel viewModel = this.DataContext as TrayViewModel;
      if (viewModel != null)
      {
        TrayHolder holder = viewModel.SelectedHolder;
        if (null != holder && holder.TraysOfSlots.Any())
        {
          // Meter-based constants are added before converting to points and point-based ones
          // after. The width is the holder length plus the slot number column, converted, plus 6
          // points of border. If the converter does not return a double, the default width is
          // kept.
          double traysOfSlotsWidth = holder.LengthX + (SlotNumberWidth);
          object convertedWidth = MeterToPointsConverter.Instance.Convert(traysOfSlotsWidth, null, null, System.Globalization.CultureInfo.InvariantCulture);
          if (convertedWidth is double)
          {
            rackWidth = (double)convertedWidth + BorderThicknesWidth;
          }

          // The height is the holder depth plus rail and bottom margin in meters, converted, plus
          // 10 points per tray of slots and 4 points of border; with 3 trays that adds 3 × 10 + 4
          // = 34 points. A non-double conversion keeps the whole default height, slot rows
          // included.
          var rackHeightInMeters = holder.LengthY + RailHeight + BottomMargin;
          object convertedHeight = MeterToPointsConverter.Instance.Convert(rackHeightInMeters, null, null, System.Globalization.CultureInfo.InvariantCulture);
          // Slots x TraySlot.Height + borderthickness
          double slotsHeight = holder.TraysOfSlots.Count() * SlotMarginHeight + BorderThicknesHeight;
          if (convertedHeight is double)
          {
            rackHeight = (double)convertedHeight + slotsHeight;
          }
        }
      }

      // Example with the default rack: a tab 283 wide and 1094 high gives sx = (283 − 20) / 526 =
      // 0.5 and sy = (1094 − 34) / 1060 = 1, so s = 0.5 and the rack is drawn at half size on both
      // axes.
      double sx = (TrayHolderTab.ActualWidth - TrayMarginWidth) / rackWidth;
      double sy = (TrayHolderTab.ActualHeight - TabControlHeader) / rackHeight;

      double s = Math.Min(sx, sy);

      this.viewModel.ScaleX = s;
      this.viewModel.ScaleY = s;
    }

    /// <summary>
    /// RailHeight, BottomMargin and SlotNumberWidth are in meters and pass through the converter;
    /// the remaining constants are already in points.
    /// </summary>
    private const double RailHeight = 0.003;
    private const double BottomMargin = 0.001;
    private const double SlotNumberWidth = 0.006;
    private const double SlotMarginHeight = 10d;
    private const double TrayMarginWidth = 20d;
    private const double TabControlHeader = 34d;
    private const double BorderThicknesWidth = 6d;
    private const double BorderThicknesHeight = 4d;

    /// <summary>
    /// Recomputed on tab change as well as on resize, since the scale depends both on the selected
    /// holder and on the tab's actual size.
    /// </summary>
    private void TrayHolderTab_OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
      CalculateScaling();
    }
  }
}
