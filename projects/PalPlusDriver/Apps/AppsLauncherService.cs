/*
 * Declares the contracts for launching external apps and tracking them. The public launcher
 * service starts an app by name or from an argument object, creates typed argument objects and
 * data receivers, and reports which apps are started. It can also close all started apps. Each
 * start returns an app handle that exposes a finish event and blocking waits for input idle and
 * for finish. Internal interfaces add per-type argument setup and a typed data-transfer server for
 * an app.
 */
namespace Telbezo.Palplus.Integration.Driver.Apps
{
    using System;
    using System.Collections.Generic;

    using Telbezo.Palplus.Integration.Driver.DataTransfer;

    public interface IPalApp
    {
        event EventHandler Finished;

        string MainWindowTitle { get; }

        string Name { get; }

        bool HasFinished { get; }

        void Close();

        void WaitForInputIdle();

        void WaitForInputIdle(int miliseconds);

        void WaitForFinish();
    }

    /// <summary>
    /// Has one Init overload per argument class, so the compiler picks the overload from the
    /// argument's static type.
    /// </summary>
    internal interface IPalAppArgumentInitializer
    {
        void Init(PalAppCustomArguments arguments);

        void Init(PalMethodComposerArguments arguments);

        void Init(Pal3DViewerArguments arguments);

        void Init(VirtualTerminalArguments arguments);
    }

    /// <summary>
    /// Gives an app a server endpoint that receives data of type T, on top of the plain handle.
    /// </summary>
    internal interface IPalApp<T> : IPalApp
    {
        IPalDataTransferServer<T> DataTransfer { get; }
    }

    public interface IPalPlusAppsLauncherService
    {
        /// <summary>
        /// Remote address which is used to startup apps
        /// </summary>
        RemoteAddress RemoteAddress { get; }

        string AppsLocationFolder { get; }
        
        void AddLookupSearchPath(string pathToApps);

        bool CheckCompatibility(out string info);

        IPalApp Start(string appName);

        IPalApp Start(PalAppArguments arguments);

        /// <summary>
        /// The type parameter is limited to PalAppArguments and its subclasses.
        /// </summary>
        T CreatePalAppArguments<T>() where T : PalAppArguments;

        IPalDataReceiver<T> GetDataReceiver<T>(string appName);

        bool IsAppAvailable(string appName);

        IEnumerable<string> GetStartedAppNames();
        
        bool IsStarted(string appName);
        
        IPalApp GetAppWithName(string appName);
        
        void CloseAllStartedApps();
    }
    
}
