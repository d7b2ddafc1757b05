using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// The environment of the running application: cultures, the clock of the machine, the file
    /// locations, the requested kind of termination and the registered application services.
    /// </summary>
    public static class AppEnvironment
    {
        private static readonly ApplicationServices services = new ApplicationServices();
        private static TimeSpan timeOffset = TimeSpan.Zero;
        private static TerminateState requestedTermination = TerminateState.SoftTermination;
        private static int minimalStrokesPerSampleToConsider = 1;

        /// <summary>
        /// Gets the culture of the user interface (texts, translations).
        /// </summary>
        public static CultureInfo CurrentUICulture
        {
            get { return Thread.CurrentThread.CurrentUICulture; }
        }

        /// <summary>
        /// Gets the culture for formatting numbers and dates.
        /// </summary>
        public static CultureInfo CurrentCulture
        {
            get { return Thread.CurrentThread.CurrentCulture; }
        }

        /// <summary>
        /// Gets or sets the difference between the clock of the machine and the local clock.
        /// </summary>
        public static TimeSpan TimeOffset
        {
            get { return timeOffset; }
            set { timeOffset = value; }
        }

        /// <summary>
        /// Gets the current local time of the machine (the local clock corrected by <see cref="TimeOffset"/>).
        /// </summary>
        public static DateTime CurrentTime
        {
            get { return DateTime.Now + timeOffset; }
        }

        /// <summary>
        /// Gets the directory of the application (without a trailing separator); it holds the
        /// base Startup.config.
        /// </summary>
        public static string BasePath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar); }
        }

        /// <summary>
        /// Gets the root directory of the file system the application runs from; a Startup.config
        /// there overrides the base settings.
        /// </summary>
        public static string RootPath
        {
            get { return Path.GetPathRoot(AppDomain.CurrentDomain.BaseDirectory); }
        }

        /// <summary>
        /// Gets the directory of the object data store (configuration, methods, settings).
        /// </summary>
        public static string ObjectDataStorePath
        {
            get { return Path.Combine(BasePath, "ObjectDataStore"); }
        }

        /// <summary>
        /// Gets the directory where scripts are stored.
        /// </summary>
        public static string ScriptPath
        {
            get { return Path.Combine(ObjectDataStorePath, "Scripts"); }
        }

        /// <summary>
        /// Gets a value indicating whether the application runs on Windows CE (the robot's own
        /// controller); on any other system it is a client or a simulation.
        /// </summary>
        public static bool IsWindowsCE
        {
            get { return Environment.OSVersion.Platform == PlatformID.WinCE; }
        }

        /// <summary>
        /// Gets or sets the minimal number of strokes per sample that a smart tool must have made
        /// before its per-sample usage is written back.
        /// </summary>
        public static int MinimalStrokesPerSampleToConsider
        {
            get { return minimalStrokesPerSampleToConsider; }
            set { minimalStrokesPerSampleToConsider = value; }
        }

        /// <summary>
        /// Gets or sets the kind of termination requested for the application.
        /// </summary>
        public static TerminateState RequestedTermination
        {
            get { return requestedTermination; }
            set { requestedTermination = value; }
        }

        /// <summary>
        /// Gets the application services of the process.
        /// </summary>
        public static ApplicationServices Services
        {
            get { return services; }
        }

        /// <summary>
        /// Frees memory before a long-running piece of work: collects garbage and, if requested, waits
        /// for the pending finalizers.
        /// </summary>
        /// <param name="waitForPendingFinalizers">Whether to wait for the finalizers.</param>
        public static void RunOptimization(bool waitForPendingFinalizers)
        {
            GC.Collect();
            if (waitForPendingFinalizers)
            {
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
        }
    }
}
