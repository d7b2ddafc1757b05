/*
 * Code-behind that exposes one TraySlot through a Slot dependency property, so the XAML can bind
 * to it and a parent can hand a slot in. The property starts as null until a slot is assigned or
 * bound.
 */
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

    public TraySlot Slot
    {
      get { return (TraySlot)GetValue(SlotProperty); }
      set { SetValue(SlotProperty, value); }
    }

    /// <summary>
    /// Identifies the Slot dependency property for XAML and binding.
    /// </summary>
    public static readonly System.Windows.DependencyProperty SlotProperty = System.Windows.DependencyProperty.Register(
            "Slot",
            typeof(TraySlot),
            typeof(TraySlotConfigurationControl),
            new System.Windows.PropertyMetadata(null));
  }
}
