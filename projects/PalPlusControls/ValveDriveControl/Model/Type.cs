using System.Windows;
using System.Windows.Media.Imaging;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model
{
    /// <summary>
    ///     Type-Datenhaltung
    /// </summary>
    public class Type
    {
        /// <summary>
        ///     Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Point
        /// </summary>
        public Point Point { get; set; }

        /// <summary>
        ///     Icon
        /// </summary>
        public BitmapSource Icon { get; set; }
    }
}
