using System.Windows.Forms.Integration;

namespace Telbezo.Palplus.Integration.Controls.Base
{
    /// <summary>
    /// The host of a WPF control inside the Windows Forms shells of the controls (and of the
    /// information center).
    /// </summary>
    public class ElementHost2 : ElementHost
    {
    }
}
