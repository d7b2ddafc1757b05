using System.Waf.Applications;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

using Telbezo.Palplus.Integration.Driver.Implementation.InformationCenter;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.Integration.Driver.Implementation.InformationCenter.WPF{
  /// <summary>
  /// User control for Robot Information Center GUI
  /// </summary>
  public partial class InformationCenterWpfControl : UserControl {

    /// <summary>
    /// Creates new Information Center WPF control
    /// </summary>
    public InformationCenterWpfControl() {

      // Touching the type forces its assembly to load before XAML resolves static references to
      // these resources during InitializeComponent.
      var type = typeof(ControlsResources);//GUI uses static bindings to these resources, we must load this explicitly to ensure that assemblies are loaded correctly
      InitializeComponent();
    }

    /// <summary>
    /// Measures the required size for showing this control (Stopscreen-App needs this for layouting)
    /// </summary>
    public void MeasureDesiredSize() {
      // Measuring twice, first at 1x1 and then unbounded, makes layout run again so DesiredSize
      // reflects the full unconstrained content.
      this.Measure(new Size(1, 1));
      this.Measure(new Size(double.MaxValue, double.MaxValue));
    }

    internal RobotInformationCenter InformationCenter {
      get {
        // A DataContext of any other type makes this cast throw.
        return ((RobotInformationCenter)DataContext);
      }
      set {
        DataContext = value;
      }
    }
  }
}
