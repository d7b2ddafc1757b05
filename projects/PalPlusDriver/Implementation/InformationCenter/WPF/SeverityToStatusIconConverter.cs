using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;
using Telbezo.Palplus.Integration.Driver.Implementation.InformationCenter;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.Integration.Driver.Implementation.InformationCenter.WPF {
  /// <summary>Converts a MessageSeverity icon to either a red stop sign or yellow warning sign. Returns null if neither</summary>
  public class SeverityToStatusIconConverter : IValueConverter {

    /// <summary>Overridden</summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      // The unboxing cast throws for null or any value that is not a MessageSeverity.
      MessageSeverity severity = (MessageSeverity)value;
      if (severity == MessageSeverity.Error) // Return a red error X for errors
        return ResourcesWpfMapper.TerminalImages.GetBitmapSource("ErrorSmall");
      if (severity == MessageSeverity.Warning) // Return a yellow error icon for warnings
        return ResourcesWpfMapper.TerminalImages.GetBitmapSource("WarningSmall");

      // Severities other than Error and Warning show no icon.
      return null;
    }

    /// <summary>Overridden, not supported</summary>
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
      throw new NotSupportedException();
    }
  }
}
