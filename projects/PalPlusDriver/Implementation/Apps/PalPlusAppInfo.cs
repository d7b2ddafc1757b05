/*
 * Wraps one external application process that the launcher service starts and tracks. The
 * constructor checks that the executable exists at the path the launcher resolves from the app
 * name. Start then builds the process, attaches its handlers and launches it. Close, Kill,
 * WaitForFinish and the Exited handler each pass the instance back to the launcher through Remove.
 * A ManualResetEvent connects the end of the process to callers blocked in WaitForFinish; the
 * Exited handler and Close set it. The named-pipe subclass starts listening on its pipe just
 * before the process starts and closes the connection when Finished is raised.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Telbezo.Palplus.Integration.Driver.Apps;
using Telbezo.Palplus.Integration.Driver.DataTransfer;
using Telbezo.Palplus.Integration.Driver.Implementation.DataTransfer;
using Telbezo.Palplus.Integration.Driver.Implementation.DataTransfer.NamedPipe;
using Telbezo.Palplus.PalPlusApi;
using NLog;
using Process = System.Diagnostics.Process;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Apps
{
    internal class PalPlusAppInfo : IPalApp
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Starts unsignaled and is set by Close or by the Exited handler; being manual-reset, it
        /// stays signaled, so every later WaitForFinish call returns at once.
        /// </summary>
        private readonly ManualResetEvent _waitHandler = new ManualResetEvent(false);

        /// <summary>
        /// Resolves the executable path from the app name and tracks running apps; every way an app
        /// ends calls its Remove.
        /// </summary>
        private PalPlusAppsService _launcher;
        /// <summary>
        /// Created only in Start, so Start must run before Close, HasFinished, MainWindowTitle,
        /// Kill or the wait methods, all of which use it.
        /// </summary>
        private Process _process;
        private bool _closed;

        protected PalPlusAppsService Launcher;
        protected PalAppArguments Arguments;

        public event EventHandler Finished;

        internal string FileName
        {
            // Resolved again on each access, so Name must already be set; the constructor assigns
            // Name before its File.Exists check for that reason.
            get { return _launcher.GetFilePath(this.Name); }
        }

        internal PalPlusAppInfo(
            PalPlusAppsService launcher, 
            PalAppArguments arguments)
        {
            this._launcher = launcher;
            this.Arguments = arguments;
            this.Name = arguments.AppName;

            // Construction fails before any process object exists when the resolved path has no
            // file.
            if (!File.Exists(FileName))
            {
                throw new FileNotFoundException(this.Name + " does not exist!");
            }
        }

        public string MainWindowTitle
        {
            get
            {
                // Blocks until the app's message loop is idle, so the main window exists and its
                // title can be read.
                _process.WaitForInputIdle();
                return this._process.MainWindowTitle;
            }
        }

        public string Name { get; private set; }

        public void Close()
        {
            // If the process has already exited, this block is skipped and the wait handle is left
            // to the Exited handler, which sets it when the process ends.
            if (!HasFinished)
            {
                try
                {
                    // The app is first asked to close its main window and given up to 10000 ms (10
                    // s) to exit; only then is it killed and waited on without a limit.
                    _process.CloseMainWindow();
                    if (!_process.WaitForExit(10000))
                    {
                        _process.Kill();
                        _process.WaitForExit();
                    }
                    _process.Close();
                    _closed = true;
                }
                finally
                {
                    // Runs even if closing throws, so callers blocked in WaitForFinish are always
                    // released by Close.
                    _waitHandler.Set();
                }
            }
            // Runs whether or not the process was still running, so Remove can be reached more
            // than once for one app, since the Exited handler also calls it.
            _launcher.Remove(this);
        }

        public bool HasFinished
        {
            // Once Close has released the process handle, HasExited would throw; the app has
            // finished then.
            get { return _closed || _process.HasExited; }
        }

        public void WaitForInputIdle()
        {
            _process.WaitForInputIdle();
        }

        /// <summary>
        /// Returns at once for an exited process, and any exception from the wait is swallowed, so
        /// the caller cannot tell whether the idle state was reached.
        /// </summary>
        public void WaitForInputIdle(int miliseconds)
        {
            try
            {
                // BUGFIX: Does not throw exception on 64-bit systems.
                if (_process.HasExited)
                {
                    return;
                }

                _process.WaitForInputIdle(miliseconds);
            }
            catch (Exception)
            {
            } 
        }

        public void WaitForFinish()
        {
            try
            {
                // Waits with no timeout until Close or the Exited handler sets the handle.
                this._waitHandler.WaitOne();
            }
            finally
            {
                _launcher.Remove(this);
            }
        }

        public override string ToString()
        {
            return string.Format("PalPlusApp: {0}",
                                 this.Name);
        }

        internal void Kill()
        {
            try
            {
                // Kill does not set the wait handle itself; blocked WaitForFinish callers are
                // released by the Exited handler once the process ends.
                _process.Kill();
            }
            finally 
            {
                _launcher.Remove(this);
            }

        }

        protected virtual void BeforeStart()
        {
        }

        internal void Start()
        {
            // EnableRaisingEvents must be true for Exited to fire, and Exited drives Finished and
            // the wait handle; the command line is the arguments object's ToString.
            _process = new Process
            {
                StartInfo =
                    {
                        FileName = FileName,
                        CreateNoWindow = true,
                        WindowStyle = ProcessWindowStyle.Normal,
                        Arguments = Arguments.ToString()
                    },
                EnableRaisingEvents = true
            };

            // Subscribers to Finished run first; the finally block then sets the wait handle and
            // removes the app from the launcher even if a subscriber throws.
            _process.Exited += (sender, args) =>
                               {
                                   try
                                   {
                                       if (Finished != null)
                                       {
                                           Finished(sender, args);
                                       }
                                   }
                                   finally
                                   {
                                       _waitHandler.Set();
                                       _launcher.Remove(this);
                                   }
                               };

            _process.ErrorDataReceived += (sender, args) => 
                                          {
                                              Logger.Error("Error data " + args.Data);
                                          };

            // Runs after the handlers are attached and before the process starts, so a subclass
            // can ready a resource, such as a pipe server, that the app connects to on launch.
            this.BeforeStart();
            _process.Start();
        }
    }

    /// <summary>
    /// Adds a stream transfer server on a named pipe whose name comes from the arguments.
    /// </summary>
    internal class PalPlusAppInfoNamedPipe : PalPlusAppInfo, IPalApp<Stream>
    {
        private readonly String _pipeName;
   
        internal PalPlusAppInfoNamedPipe(
            PalPlusAppsService launcher,
            PalAppNamedPipeStreamTransferArguments arguments) 
            : base(launcher, arguments)
        {
            this._pipeName = arguments.PipeName;

            this.DataTransfer = new PalStreamTransferServer(
                new PalNamedPipeStreamTransferServer(_pipeName));
        }

        protected override void BeforeStart()
        {
            // Listening has to begin before the process launches so the pipe is there when the app
            // connects; the connection is closed from Finished, which the Exited handler raises.
            this.DataTransfer.StartListening();
            this.Finished += (sender, args) =>
                             {
                                 this.DataTransfer.CloseConnection();
                             };
            base.BeforeStart();
        }

        public IPalDataTransferServer<Stream> DataTransfer { get; private set; }
    }

    /// <summary>
    /// Pairs a version with an install path; ToString gives "[version] at path".
    /// </summary>
    internal class AppsInstallLocation
    {
        internal PalVersion Version { get; set; }
        internal string Path { get; set; }

        public override string ToString()
        {
            return string.Format("[{0}] at {1}", Version, Path);
        }
    }
}
