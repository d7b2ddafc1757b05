/*
 * Contract for an add-in running in another process: the host sends it commands, gets its window
 * handle, moves keyboard focus into it and shuts it down.
 */
namespace Telbezo.Palplus.Integration.Controls.RemoteTerminal
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Interop;

    public interface ICrossProcessAddIn
    {
        void SendCommand(string command, params string[] arguments);

        IntPtr AddInWindow { get; }

        void OnAddInAttached();

        bool TabInto(TraversalRequest request);

        void ShutDown();
    }
}
