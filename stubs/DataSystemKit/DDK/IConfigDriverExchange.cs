// Stand-in for the data system's driver kit: what the data system hands a configuration dialog.
using System.Windows.Forms;

namespace Dionex.Chromeleon.DDK
{
    /// <summary>The data system's side of a configuration dialog.</summary>
    public interface IConfigDriverExchange
    {
        /// <summary>The window that owns the dialog.</summary>
        IWin32Window ParentWindow { get; }
    }
}
