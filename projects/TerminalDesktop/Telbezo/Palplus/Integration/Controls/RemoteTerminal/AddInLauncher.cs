/*
 * Runs the add-in process: args[1] holds the URI of the host's site object, which becomes a
 * remoting proxy. An IPC server channel is registered, a watchdog thread ends the process when the
 * host process dies, and an AddIn wraps a new TerminalAddinControl. The main thread then pumps its
 * dispatcher until the host calls ShutDown. DispatcherWorkerThread provides a second, dedicated
 * dispatcher thread.
 */
using System;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Threading;

namespace Telbezo.Palplus.Integration.Controls.RemoteTerminal
{
    class AddinLauncher
    {
        public static void StartAddin(string[] args)
        {
            // Needs at least two arguments; args[0] is never read here.
            if(args.Length < 2 || string.IsNullOrEmpty(args[1])) {
                MessageBox.Show("URI missing in command line argument to Virtual Terminal.");
                return;
            }
            
            // GetObject only creates a proxy; the host is first contacted when a member such as
            // HostProcessId is used.
            var site = (ICrossProcessAddInSite) Activator.GetObject(typeof (ICrossProcessAddInSite), args[1]);
            // Registered before the AddIn is built, so the AddIn handed to the host through
            // SetAddIn can be called back across processes.
            AddInUtils.RegisterServerChannel("WPFAddIn");

            var normalExit = false;
            // host may terminate the signal halting process without shutting down the add-in; self-terminate by monitoring the host process 
            new Thread(delegate()
            {
                Thread.CurrentThread.IsBackground = true;

                var host = Process.GetProcessById(site.HostProcessId);
                host.WaitForExit();
                if (!normalExit)
                {
                    // Exit code 2 marks a host that vanished without shutting the add-in down.
                    Environment.Exit(2);
                }
            }).Start();

            var hostedControl = new TerminalAddinControl();
            // Not stored in a variable; the ThreadPreprocessMessage subscription and the host's
            // reference keep it alive.
            new AddIn(site, hostedControl);

            Dispatcher.Run();
            // pump messages; when host calls shutdown on the root Dispatcher, the This call will return
            normalExit = true;
        }
    }

    public static class AddInUtils
    {
        public static IpcServerChannel RegisterServerChannel(string baseServerName)
        {
            var serverSinkProvider = new BinaryServerFormatterSinkProvider
            {
                TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low,
            };

            // The process id in the port name gives each add-in process its own IPC endpoint, e.g.
            // "WPFAddIn-4312".
            var chan = new IpcServerChannel(null, baseServerName + "-" + Process.GetCurrentProcess().Id, serverSinkProvider);
            ChannelServices.RegisterChannel(chan, false);
            return chan;
        }
    }

    /// <summary>
    /// Gets a dedicated dispatcher working thread
    /// </summary>
    public class DispatcherWorkerThread
    {
        /// <summary>
        /// Worker thread's Dispatcher
        /// </summary>
        public Dispatcher Dispatcher { get; private set; }

        public DispatcherWorkerThread()
        {
            // Blocks the constructor until the new thread has set Dispatcher, so callers never see
            // it unset.
            var ready = new ManualResetEvent(false);
            new Thread(() =>
            {
                Dispatcher = Dispatcher.CurrentDispatcher;
                ready.Set();
                // pump messages accepting invocations on this dispatcher until the dispatcher is shutdown
                Dispatcher.Run();
            })
            {
                // A background thread, so it never keeps the process alive after the main
                // dispatcher exits.
                IsBackground = true,
                Name = "Dispatcher worker"
            }.Start();
            ready.WaitOne();
        }
    }
}
