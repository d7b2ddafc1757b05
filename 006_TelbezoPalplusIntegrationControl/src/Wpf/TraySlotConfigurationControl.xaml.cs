using System.Windows;
using System.Windows.Controls;
using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
  public partial class TraySlotConfigurationControl
  {
    public TraySlotConfigurationControl()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// The slot whose rack and vial types this control edits; null by default.
    /// </summary>
    public TraySlot Slot
    {
      get { return (TraySlot)GetValue(slotProperty); }
      set { SetValue(slotProperty, value); }
    }

    /// <summary>
    /// The registration of the dependency property backing "Slot".
    /// </summary>
    private static readonly System.Windows.DependencyProperty slotProperty = System.Windows.DependencyProperty.Register(
            "Slot",
            typeof(TraySlot),
            typeof(TraySlotConfigurationControl),
            new System.Windows.PropertyMetadata(null));

    /// <summary>
    /// Identifies the Slot dependency property for XAML and binding.
    /// </summary>
    public static readonly System.Windows.DependencyProperty SlotProperty = slotProperty;
  }
}
