using System.Windows;
using System.Windows.Controls;
using Telbezo.Palplus.Integration.Driver.Implementation.InformationCenter;

namespace Telbezo.Palplus.Integration.Driver.Implementation.InformationCenter.WPF
{
  /// <summary>
  /// Selects data templates for Information Center WPF control based on the type of panel model
  /// </summary>
  public class InformationCenterPanelTemplateSelector : DataTemplateSelector {

    /// <summary>
    /// Template used for all other panels
    /// </summary>
    public DataTemplate DefaultDataTemplate { get; set; }

    /// <summary>
    /// Desktop Apps
    /// </summary>
    public DataTemplate DesktopAppsDataTemplate { get; set; }

    /// <summary>
    /// Selects a DataTemplate based on the type of object provided to the selector
    /// </summary>
    /// <param name="item">The item that is set as DataContext</param>
    /// <param name="container">The object to which the template is applied.</param>
    /// <returns>The DataTemplate to use for the specified type instance</returns>
    public override DataTemplate SelectTemplate(object item, DependencyObject container) {
      // Any subclass of DesktopAppsActionCenterPanelModel gets the desktop apps template; every
      // other item, null included, gets the default template.
      if (item is DesktopAppsActionCenterPanelModel) {
        return DesktopAppsDataTemplate;
      }
      return DefaultDataTemplate;
    }
  }
}
