/*
 * Host-side counterpart to ICrossProcessAddIn: exposes the host process id, accepts the add-in,
 * and handles focus leaving it and accelerator messages.
 */
namespace Telbezo.Palplus.Integration.Controls.RemoteTerminal
{
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Interop;

    public interface ICrossProcessAddInSite
    {
        int HostProcessId { get; }

        void SetAddIn(ICrossProcessAddIn addin);

        bool TabOut(TraversalRequest request);

        bool TranslateAccelerator(MSG msg);
    }
}
