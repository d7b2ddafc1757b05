/*
 * Hosts a tray view model for setting up trays. It uses the same configuration handling and rack
 * scaling as the selection control, but flags every slot of every holder so its tray type can be
 * chosen. The flag is applied after the view model is created and again each time a configuration
 * is assigned, so it covers the holders present at that moment. Resizes and tab switches recompute
 * a single scale that fits the selected holder's rack into the tab area.
 */
using System;
using System.Linq;
using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
  /// <summary>
  /// Interaction logic for TraySetupControl.xaml
  /// </summary>
  public partial class TraySetupControl : System.Windows.Controls.UserControl
  {
    private readonly TrayViewModel viewModel;

    public TraySetupControl()
    {
      // ReSharper disable once ObjectCreationAsStatement
      typeof(ControlsResources).ToString();

      this.InitializeComponent();
      this.DataContext = this.viewModel = new TrayViewModel();
      // Runs after the view model exists so that its holders can be walked.
      EnableTrayTypeSelection();
    }

    /// <summary>
    /// Performs an estimation regarding the size of the control.
    /// If the control has no fixed size this is necessary, because the rack
    /// is visible over the borders of the available space.
    /// </summary>
    public void MeasureDesiredSize()
    {
      this.Measure(new System.Windows.Size(1, 1));
      // The 1×1 pass makes the second constraint differ, so layout is not skipped; here the width
      // comes from selectionGrid rather than from the control itself.
      this.Measure(new System.Windows.Size(selectionGrid.ActualWidth, double.MaxValue));
    }

    public void SetConfiguration(UserControlDataPacket configurationPackage)
    {
      this.Configuration = configurationPackage.CreateConfiguration<TrayConfiguration>();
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
        // Resetting the data context to the same instance makes bindings re-read; the tray type
        // flag is set again afterwards, once the new configuration is in the view model.
        this.DataContext = null;
        this.DataContext = this.viewModel;
        this.viewModel.ControlConfiguration = value;
        EnableTrayTypeSelection();
      }
    }

    /// <summary>
    /// Gets the view model associated with the control.
    /// </summary>
    private TrayViewModel ViewModel
    {
      get { return this.viewModel; }
    }

    public void EnableTrayTypeSelection()
    {
      // Sets CanSelectTrayType on every slot the view model's holders have right now; holders
      // added later are not covered unless this runs again.
      foreach (TrayHolder trayHolder in ViewModel.Holders)
      {
        foreach (TraySlot slot in trayHolder.Slots)
        {
          slot.CanSelectTrayType = true;
        }
      }
    }

    private void OnControlSizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
    {
      this.CalculateScaling();
    }

    private void TrayHolderTab_OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
      CalculateScaling();
    }

    private void CalculateScaling()
    {
      // The default rack of 526 by 1060 points applies when there is no holder or the holder has
      // no trays of slots. Otherwise the meter lengths plus rail, margin and slot number width are
      // converted to points, then the point-based borders and 10 points per tray row are added.
      var rackWidth = 526.0;
      var rackHeight = 1060.0;

      TrayViewModel viewModel = this.DataContext as TrayViewModel;
      if (viewModel != null)
      {
        TrayHolder holder = viewModel.SelectedHolder;
        if (null != holder && holder.TraysOfSlots.Any())
        {
          double traysOfSlotsWidth = holder.LengthX + (SlotNumberWidth);
          object convertedWidth = MeterToPointsConverter.Instance.Convert(traysOfSlotsWidth, null, null, System.Globalization.CultureInfo.InvariantCulture);
          if (convertedWidth is double)
          {
            rackWidth = (double)convertedWidth + BorderThicknesWidth;
          }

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

      // -20 für grid Margin 10, wegen des Scrollens
      var sx = (TrayHolderTab.ActualWidth - TrayMarginWidth) / rackWidth;
      // The smaller ratio wins so the rack fits both ways: with the default rack, a tab 546 wide
      // and 564 high gives sx = 526 / 526 = 1 and sy = 530 / 1060 = 0.5, so s = 0.5.
      var sy = (TrayHolderTab.ActualHeight - TabControlHeader) / rackHeight;

      double s = Math.Min(sx, sy);

      this.viewModel.ScaleX = s;
      this.viewModel.ScaleY = s;
    }

    /// <summary>
    /// The first three constants are meters fed to the converter; the rest are points.
    /// </summary>
    private const double RailHeight = 0.003;
    private const double BottomMargin = 0.001;
    private const double SlotNumberWidth = 0.006;
    private const double SlotMarginHeight = 10d;
    private const double TrayMarginWidth = 20d;
    private const double TabControlHeader = 34d;
    private const double BorderThicknesWidth = 6d;
    private const double BorderThicknesHeight = 4d;
  }
}
