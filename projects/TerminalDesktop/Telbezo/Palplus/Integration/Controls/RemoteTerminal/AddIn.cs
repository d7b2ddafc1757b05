/*
 * Hosts a WPF control inside a child window that another process embeds, and serves as the
 * remoting object that process calls. Calls from the host are marshalled onto the HwndSource's
 * dispatcher thread. Key messages pumped on this thread are first offered to the host's
 * TranslateAccelerator, and tabbing past the last tab stop hands focus back through the host's
 * TabOut. Both host calls go through one shared worker dispatcher instead of the UI thread.
 * ShutDown disposes the window and stops the dispatcher, which ends the message loop the launcher
 * runs.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;

namespace Telbezo.Palplus.Integration.Controls.RemoteTerminal
{
    class AddIn : MarshalByRefObject, ICrossProcessAddIn, IKeyboardInputSite
    {
        /// <summary>
        /// Static, so one worker thread serves every instance in the process; its constructor
        /// blocks until the worker's dispatcher exists.
        /// </summary>
        private static readonly DispatcherWorkerThread _workerThread = new DispatcherWorkerThread();
        /// <summary>
        /// Only key-down, key-up and system key messages are offered to the host; plain WM_CHAR is
        /// absent from the list, so ordinary character input stays with the hosted control.
        /// </summary>
        private static readonly uint[] KeyMsgsToBubble = new[] {Win32.WM_KEYDOWN, Win32.WM_KEYUP, Win32.WM_SYSKEYDOWN, Win32.WM_SYSKEYUP, Win32.WM_SYSCHAR, Win32.WM_SYSDEADCHAR};

        private readonly ICrossProcessAddInSite _hostSite;
        private readonly HwndSource _hwndSource;

        internal AddIn(ICrossProcessAddInSite site, Control hostedControl)
        {
            _hostSite = site;

            // Created with no window style and then turned into a child window so the host can
            // parent it inside its own window.
            _hwndSource = new HwndSource(new HwndSourceParameters("AddIn") { WindowStyle = 0 });
            Win32.ConvertToChildWindow(_hwndSource.Handle);
            // The background color is set through the composition target, so construction fails at
            // once if there is none.
            if (_hwndSource.CompositionTarget == null)
                throw new InvalidOperationException("Error while getting the composition target.");
            _hwndSource.CompositionTarget.BackgroundColor = Colors.White;
            _hwndSource.SizeToContent = SizeToContent.Manual;
            _hwndSource.RootVisual = hostedControl;
            
            // Continue lets Tab leave the hosted control's last element, which makes WPF call
            // OnNoMoreTabStops and return focus to the host.
            KeyboardNavigation.SetTabNavigation(hostedControl, KeyboardNavigationMode.Continue);
            KeyboardNavigation.SetControlTabNavigation(hostedControl, KeyboardNavigationMode.Continue);
            ((IKeyboardInputSink) _hwndSource).KeyboardInputSite = this;

            // Registered only after the window, visual and keyboard site are set up, so the host
            // never sees a half-built add-in.
            site.SetAddIn(this);

            // Hooks messages pumped on the constructing thread, and the static event also keeps
            // this instance reachable.
            ComponentDispatcher.ThreadPreprocessMessage += ThreadPreprocessMessage;
        }

        /// <summary>
        /// A null lease means the remoting object never expires while the host holds its proxy.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        // called by host, in UI thread of their [rendering] process
        public void SendCommand(string command, params string[] arguments)
        {
            // Invoke is synchronous: the host's call returns only after the command has run. A
            // root visual that is not a TerminalAddinControl is ignored.
            _hwndSource.Dispatcher.Invoke(new Action(delegate
            {
                var hostedControl = _hwndSource.RootVisual as TerminalAddinControl;
                if (hostedControl != null)
                {
                    hostedControl.ProcessCommand(command, arguments);
                }
            }));
        }

        #region ICrossProcessAddIn members

        IntPtr ICrossProcessAddIn.AddInWindow
        {
            get { return _hwndSource.Handle; }
        }

        void ICrossProcessAddIn.OnAddInAttached()
        {
            _hwndSource.Dispatcher.BeginInvoke(new Action(delegate
            {
            }));
        }

        bool ICrossProcessAddIn.TabInto(TraversalRequest request)
        {
            // Runs TabInto on the window's own dispatcher thread and returns its result to the
            // host.
            return (bool) _hwndSource.Dispatcher.Invoke(new DispatcherOperationCallback(tr => ((IKeyboardInputSink) _hwndSource).TabInto((TraversalRequest) tr)), request
);
        }

        void ICrossProcessAddIn.ShutDown()
        {
            // Disposes the window before shutting the dispatcher down; the shutdown makes
            // Dispatcher.Run in the launcher return.
            _hwndSource.Dispatcher.Invoke(new Action(delegate
            {
                _hwndSource.Dispose();
                _hwndSource.Dispatcher.InvokeShutdown();
            }));
        }

        #endregion

        private void ThreadPreprocessMessage(ref MSG msg, ref bool handled)
        {

            var message = (uint) msg.message;
            // Messages another handler already consumed are not passed on to the host.
            if (!handled && KeyMsgsToBubble.Contains(message))
            {
                // _workerThread to avoid deadlock, because TranslateAccelerator will invoke on _hwndSource's HwndTarget, who may be waiting for a message to return. 
                handled = (bool) _workerThread.Dispatcher.Invoke(new DispatcherOperationCallback(m => _hostSite.TranslateAccelerator((MSG) m)), msg)
;
            }
        }

        #region IWindowTarget members


        private IntPtr OnWindowMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            return IntPtr.Zero;
        }

        #endregion

        #region IKeyboardInputSite members
        void IKeyboardInputSite.Unregister()
        {
        }

        IKeyboardInputSink IKeyboardInputSite.Sink
        {
            get { return _hwndSource; }
        }

        bool IKeyboardInputSite.OnNoMoreTabStops(TraversalRequest request)
        {
            // Goes through the worker dispatcher for the same deadlock reason as
            // TranslateAccelerator, and returns whether the host took focus.
            return (bool) _workerThread.Dispatcher.Invoke(new
                DispatcherOperationCallback(tr => _hostSite.TabOut((TraversalRequest) tr)), request);
        }

        #endregion
    }
}
