/*
 * Finds, starts and tracks desktop companion apps that match the firmware version of the connected
 * machine. On each driver connect, or when a search path is added while connected,
 * ScanInstallations reads the driver and machine versions, gathers candidate install folders (the
 * driver's own folder, custom paths, registry entries) and picks the best one, then loads
 * version-independent apps from the registry. Start checks that an app can run, builds the app
 * wrapper, starts it and records it in runningApps by upper-case name, where lookups, data
 * receivers and shutdown find it. CheckCompatibility compares the chosen installation with the
 * machine version and pushes the result into the information-center model.
 * StartDownloadAndInstallPALDesktopApps downloads the installer from the connected host and runs
 * it, blocking until it exits.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Apps;
using Telbezo.Palplus.Integration.Driver.DataTransfer;
using Telbezo.Palplus.Integration.Driver.Implementation.InformationCenter;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Telbezo.Palplus.PalPlusApi.Remote;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Apps
{
    /// <summary>
    /// Represents a single AppsLaunches Service
    /// </summary>
    internal class PalPlusAppsService : ServiceBase, IPalPlusAppsLauncherService, IPalAppArgumentInitializer, IDisposable
    {
        /// <summary>
        /// File name of the driver assembly; a folder only counts as an install location from the
        /// driver's own folder or a custom path if this file is present there.
        /// </summary>
        private const string DriverName = "PalPlusDriver.dll";
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        internal PalPlusDriver Driver { get { return base.Driver; } }

        /// <summary>
        /// Running app wrappers keyed by app name in upper case, so Start, GetAppWithName,
        /// IsStarted, GetDataReceiver and Remove all match names without regard to case.
        /// </summary>
        private readonly Dictionary<string, PalPlusAppInfo> runningApps = new Dictionary<string, PalPlusAppInfo>();
        /// <summary>
        /// Extra folders registered through AddLookupSearchPath, kept in insertion order without
        /// exact-string duplicates and searched after the driver's own folder.
        /// </summary>
        private readonly List<string> customLookupLocations = new List<string>();

        /// <summary>
        /// Maps a firmware version (revision forced to 0) to the set of older SDK versions
        /// (revision 0) that IsFirmwareForwardCompatible accepts for it.
        /// </summary>
        private readonly Dictionary<Version, HashSet<Version>> _allowedSubSDkVersionsForFirmware = new Dictionary<Version, HashSet<Version>>();
        /// <summary>
        /// Version-independent apps from the registry, keyed by executable file name without
        /// extension and holding the full path; entries are added or overwritten on each scan but
        /// never removed.
        /// </summary>
        private readonly Dictionary<string, string> _additionalPalApps = new Dictionary<string, string>();
        /// <summary>
        /// Set only by the constructor that takes a remote address; when null, RemoteAddress falls
        /// back to the driver's current host address.
        /// </summary>
        private readonly RemoteAddress remoteAddress;
        private IMachineMaintenanceService _maintenanceService;
        private IMachineDataService _machineDataService;


        /// <summary>
        /// Runs the base constructor chain first, so event subscriptions are already in place
        /// before the custom remote address is stored.
        /// </summary>
        internal PalPlusAppsService(PalPlusDriver driver, IMachineRemoteService machineRemoteService, IMachineMaintenanceService maintenanceService, IMachineDataService machineDataService, PalRemoteAddress remoteAddress)
            : this(driver, machineRemoteService, maintenanceService, machineDataService)
        {
            if (remoteAddress == null) throw new ArgumentNullException(nameof(remoteAddress));
            this.remoteAddress = new RemoteAddress(remoteAddress);
            MapAllowedForwardCompatibilitySdkVersions();
        }

        internal PalPlusAppsService(PalPlusDriver driver, IMachineRemoteService machineRemoteService, IMachineMaintenanceService maintenanceService, IMachineDataService machineDataService)
            : base(driver, machineRemoteService)
        {
            _machineDataService = machineDataService;
            _maintenanceService = maintenanceService;
            // Connect and disconnect events drive rescanning and resetting of the version state;
            // Dispose removes both handlers again.
            Driver.ConnectDriver += Driver_ConnectDriver;
            Driver.DisconnectDriver += Driver_DisconnectDriver;
            MapAllowedForwardCompatibilitySdkVersions();
        }

        private void MapAllowedForwardCompatibilitySdkVersions()
        {
        }

        private void MapForwardCompatibilitySdkVersion(string sdkVersion, string firmwareVersion)
        {
            var firmwareVersionParsed = new Version(firmwareVersion);
            var firmware = new Version(firmwareVersionParsed.Major, firmwareVersionParsed.Minor, firmwareVersionParsed.Build, 0);
            var sdkVersionParsed = new Version(sdkVersion);
            var sdk = new Version(sdkVersionParsed.Major, sdkVersionParsed.Minor, sdkVersionParsed.Build, 0);

            HashSet<Version> versions;
            // Creates the set on first use for a firmware version; later calls for the same
            // firmware add to that same set, and the HashSet drops repeated SDK versions.
            if (!_allowedSubSDkVersionsForFirmware.TryGetValue(firmware, out versions))
            {
                versions = _allowedSubSDkVersionsForFirmware[firmware] = new HashSet<Version>();
            }
            versions.Add(sdk);
        }

        private bool IsFirmwareForwardCompatible(Version firmwareVersion, Version sdkVersion)
        {
            firmwareVersion = new Version(firmwareVersion.Major, firmwareVersion.Minor, firmwareVersion.Build, 0);
            sdkVersion = new Version(sdkVersion.Major, sdkVersion.Minor, sdkVersion.Build, 0);

            HashSet<Version> versions;
            return _allowedSubSDkVersionsForFirmware.TryGetValue(firmwareVersion, out versions)
                && versions.Contains(sdkVersion);
        }

        /// <summary>
        /// Addes a Search Path that should be searched for apps.
        /// </summary>
        public void AddLookupSearchPath(string pathToApps)
        {
            // Throw Exception is Path is not available
            if (!Directory.Exists(pathToApps)) throw new DirectoryNotFoundException(pathToApps);

            // Comparison is exact and case-sensitive, so the same folder written in a different
            // form is stored a second time.
            if (customLookupLocations.Contains(pathToApps) == false)
            {
                customLookupLocations.Add(pathToApps);

                // Scan if still connected
                if (machineRemoteService.IsConnected)
                {
                    // Rescans without candidate logging so that the new folder can take part in
                    // choosing InstallLocation right away; when disconnected, the next connect
                    // event runs the scan instead.
                    ScanInstallations(false);
                }
            }
        }


        /// <summary>
        /// Clears the chosen installation and the machine version so that nothing from the old
        /// connection is used before the next scan; DriverProductVersion is left as it is.
        /// </summary>
        private void Driver_DisconnectDriver(object sender, EventArgs e)
        {
            InstallLocation = null;
            RobotProductVersion = null;
        }

        /// <summary>
        /// Dispose the implementation an all relates services.
        /// </summary>
        public void Dispose()
        {
            // Handlers are detached before the apps are closed, so a connect or disconnect event
            // during shutdown no longer rescans or resets state.
            Driver.ConnectDriver -= Driver_ConnectDriver;
            Driver.DisconnectDriver -= Driver_DisconnectDriver;
            CloseAllStartedApps();
        }

        public void Init(PalAppCustomArguments arguments)
        {
            // These Init overloads fill connection details into each kind of argument object; a
            // remote address that is not a valid Uri gives an empty string.
            arguments.CustomArgument = _GetRemoteAddressUri();
        }

        public void Init(PalMethodComposerArguments arguments)
        {
            // The offline configuration path is empty when system settings, network settings or
            // system information are missing; the pipe name gets a fresh Guid on every call.
            arguments.OfflineConfig = _GetOfflineFile();
            arguments.CDSType = "Generic";
            arguments.SetPipeName(_GetPipeName(arguments));
        }

        public void Init(Pal3DViewerArguments arguments)
        {
            arguments.RemoteHost = _GetRemoteAddressUri();
        }

        public void Init(VirtualTerminalArguments arguments)
        {
            arguments.RemoteHost = _GetRemoteAddressUri();
        }

        private string _GetPipeName(PalAppArguments arguments)
        {
            // Gives a unique name per call, for example "Pipe/AppX/" followed by a new Guid, so
            // two instances of the same app never share a pipe.
            return string.Format("Pipe/{0}/{1}", arguments.AppName, Guid.NewGuid());
        }

        private string _GetRemoteAddressUri()
        {
            try
            {
                // A UriFormatException is only logged, and the method then returns an empty string
                // instead of throwing.
                return RemoteAddress.ToUri().ToString();
            }
            catch (UriFormatException)
            {
                Logger.Info("Host Address is not a valid Uri: {0}", RemoteAddress);
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds the recent-configuration file path from the machine's IP address, device name and
        /// product version, so every machine and firmware gets its own offline configuration file.
        /// </summary>
        private string _GetOfflineFile()
        {
            var machineSystemSettings = _maintenanceService.GetSystemSettings();
            var systemInformation = _machineDataService.GetSystemInformation();
            // Both services are queried before the check; if either result is missing, an empty
            // string tells the caller there is no offline configuration.
            if (machineSystemSettings?.Network == null || systemInformation == null)
            {
                return string.Empty;
            }

            return RecentConnectionsHelper.GetRecentConfigurationsFilePath(
                RecentConnectionsHelper.GetRecentConfigurationFileName(
                    machineSystemSettings.Network.IPAddress.ToString(),
                    machineSystemSettings.DeviceName,
                    systemInformation.ProductVersion));
        }

        // Connect Event from driver: scans all available Apps and Adapts
        private void Driver_ConnectDriver(object sender, DriverConnectionEventArgs e)
        {
            // The pre-connect pass is skipped because the scan reads system information through
            // the configuration service, and only the main connect event runs the scan.
            if (e.PreConnectRun)
                return;
            // Passes true so every candidate installation found is written to the trace log for
            // this scan.
            ScanInstallations(true);
        }



        /// <summary>
        /// Enumerate all suitable installations. If there is no suitable installation the enumeration will be empty.
        /// </summary>
        internal IEnumerable<AppsInstallLocation> EnumerateInstalledApps()
        {
            // Is Driver DLL in the same directory
            Logger.Trace("Executing Assembly = {0} loc={1}", Assembly.GetExecutingAssembly().GetName().Name, Assembly.GetExecutingAssembly().Location);
            // The first source is the folder this assembly was loaded from; it counts only if the
            // driver DLL and at least one of the terminal or 3D viewer executables sit there.
            var sameCallPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (!string.IsNullOrEmpty(sameCallPath) && Directory.Exists(sameCallPath))
            {
                var driver = Path.Combine(sameCallPath, DriverName);
                var terminalExist = File.Exists(Path.Combine(sameCallPath, TerminalAppInfo.Name + ".exe"));
                var viewerExist = File.Exists(Path.Combine(sameCallPath, Pal3DViewerAppInfo.Name + ".exe"));
                var driverExists = (File.Exists(driver));
                var anyAppExist = terminalExist || viewerExist;
                if (driverExists && anyAppExist)
                {
                    yield return new AppsInstallLocation()
                    {
                        Path = sameCallPath,
                        Version = DriverProductVersion ?? new PalVersion(AssemblyName.GetAssemblyName(driver).Version)
                    };
                }
            }

            // Check custom locations
            foreach (var location in customLookupLocations)
            {
                // Missing or empty custom folders are skipped quietly, because a path can vanish
                // after AddLookupSearchPath checked it.
                if (string.IsNullOrEmpty(location) || !Directory.Exists(location))
                    continue;

                var info = new DirectoryInfo(location);
                if (!info.Exists)
                    continue;

                var driver = Path.Combine(location, DriverName);
                if (!File.Exists(driver))
                    continue;
                var fileVersionInfo = FileVersionInfo.GetVersionInfo(driver);
                // Custom locations are versioned by the ProductVersion in the driver DLL's file
                // version resource, not by its assembly version.
                var productVersion = PalVersion.Parse(fileVersionInfo.ProductVersion);
                yield return new AppsInstallLocation() { Path = info.FullName, Version = productVersion };
            }

            // The last source is a registry key whose value names are version strings and whose
            // values are install folders; when the key is absent, enumeration ends after the
            // custom paths.
            var appsInstalled = DriverRegistry.GetInstalledAppsRegistryKey();
            if (appsInstalled == null)
            {
                yield break;
            }

            var valueNames = appsInstalled.GetValueNames();
            foreach (var valueName in valueNames)
            {
                var folder = (string)appsInstalled.GetValue(valueName);
                if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                    continue;
                var info = new DirectoryInfo(folder);
                // A registry folder counts only if it exists and holds at least one .exe file;
                // unlike the other sources, the driver DLL is not required.
                if (!info.Exists || !info.GetFiles("*.exe").Any())
                    continue;
                yield return new AppsInstallLocation() { Path = info.FullName, Version = PalVersion.Parse(valueName) };
            }

            // The method is a lazy iterator, so the file system and registry are only read while a
            // caller enumerates it; ScanInstallations materialises the result with ToList.
            yield break;
        }

        /// <summary>
        /// Called on connect with logging and from AddLookupSearchPath without it. Any exception
        /// inside the try is logged and swallowed, so a step that fails leaves later properties at
        /// their previous values, and the additional-apps scan still runs afterwards.
        /// </summary>
        internal void ScanInstallations(bool makeCandidatesLog)
        {
            try
            {
                var driverInfo = this.Driver.Services.GetConfigurationService().SystemInformation;

                // DriverProductVersion is assigned before the enumeration because
                // EnumerateInstalledApps uses it as the version of the driver's own folder.
                DriverProductVersion = PalVersion.Parse(driverInfo.DriverProductVersion);

                RobotProductVersion = PalVersion.Parse(driverInfo.AutosamplerProductVersion);
                // Materialised once so the matching step and the candidate logging use the same
                // snapshot instead of scanning twice.
                var installations = EnumerateInstalledApps().ToList();
                InstallLocation = SearchMatchInstallation(RobotProductVersion, installations);
                if (makeCandidatesLog)
                {
                    foreach (var installation in installations)
                    {
                        Logger.Trace("Candidate:{0}", installation);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("ScanInstallations {0}", ex.Message);
                Logger.ErrorException("ScanInstallations :", ex);
            }
            Logger.Info("ScanInstallations: {0}", InstallLocation);
            if (InstallLocation == null)
            {
                Logger.Warn("No matching Installed Apps found for {0}", RobotProductVersion);
            }
            else
            {
                Logger.Info("Matching Installation {0} found for {1}", InstallLocation, RobotProductVersion);
            }
            _ScanAdditionalApps();
        }

        private void _ScanAdditionalApps()
        {
            // Reads registry values whose names are ignored and whose data are full executable
            // paths; each path is stored under its file name without extension, so a later entry
            // with the same file name overwrites an earlier one.
            var registryKey = DriverRegistry.GetVersionUnspecificAppsRegistryKey();
            if (registryKey != null)
            {
                foreach (var name in registryKey.GetValueNames())
                {
                    var path = (string)registryKey.GetValue(name);
                    var fileName = Path.GetFileNameWithoutExtension(path);

                    // Values that give no file name, such as an empty string, are skipped so no
                    // empty key is ever stored.
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        _additionalPalApps[fileName] = path;
                    }
                }
            }
        }

        /// <summary>
        /// Get Install location of the installed Apps.
        /// </summary>
        /// <returns>null if no Install Ocation was found</returns>
        internal AppsInstallLocation InstallLocation { get; private set; }

        /// <summary>
        /// Get The Version of the target PAL
        /// </summary>
        internal PalVersion RobotProductVersion { get; private set; }

        internal PalVersion DriverProductVersion { get; private set; }

        /// <summary>
        /// Keeps only installations with the same Major and Minor as the machine, sorted ascending,
        /// and returns an exact version match if there is one, else the highest candidate or null.
        /// Example: machine 2.4.3 with candidates 2.3.9, 2.4.1 and 2.4.2 gives 2.4.2, since 2.3.9
        /// is filtered out and no exact match exists.
        /// </summary>
        internal static AppsInstallLocation SearchMatchInstallation(PalVersion robotProductVersion, IEnumerable<AppsInstallLocation> installedAppsEnum)
        {
            Logger.Debug("Search for installed matching apps robot={0}", robotProductVersion);
            var appsList = installedAppsEnum.OrderBy(f => f.Version).Where(a =>
            a.Version.Version.Major == robotProductVersion.Version.Major &&
            a.Version.Version.Minor == robotProductVersion.Version.Minor).ToList();

            foreach (var f in appsList)
            {
                if (f.Version.Equals(robotProductVersion))
                {
                    return f;
                }
            }
            return appsList.LastOrDefault();
        }

        /// <summary>
        /// Get RemoteAddress. If a custom aldegt address was set it will return the custom address, otherwise the connected address is returned.
        /// </summary>
        public RemoteAddress RemoteAddress
        {
            get
            {
                // A custom address passed to the constructor wins over the driver's current host,
                // which can change between connections.
                return remoteAddress ?? Driver.GetHostAddress();
            }
        }

        public string AppsLocationFolder
        {
            get
            {
                // Null while no installation has been chosen, for example after a disconnect or a
                // failed scan.
                if (InstallLocation == null)
                    return null;
                return InstallLocation.Path;
            }
        }

        public void StartDownloadAndInstallPALDesktopApps()
        {
            // Throws when the connected firmware lacks the TargetCapabilities feature, before
            // anything is downloaded.
            if (!Driver.Features.IsActive(ProtocolFeatures.TargetCapabilities))
            {
                throw new Exceptions.DriverResourceNotAvaiableException("The target Firmware must be 2.4 or greater.");
            }
            // There are TWO possible scenarios: 
            // 1 -- connected via Backup Host Name, we would download installation from resource name
            //      TargetMachine.SystemInformation.MachineHostName + "/HostDnLoad
            // 2 -- connected via Machine IP, we would download installation from resource name 
            //      TargetMachine.SystemInformation.MachineIP + "/HostDnLoad
            // We don't know what exactly is connected to at this moment and the remote connection
            // is internal to the driver, thus we should select the path locally within this app.
            var remoteUrl = Driver.Remote.ConnectedEndpointAddress;
            // The installer is fetched from the host part of the endpoint the driver is currently
            // connected to, and is saved under a fixed name in the user's temp folder, replacing
            // any earlier download.
            var downloadAddress = $"http://{remoteUrl.Host}/HostDnLoad/DesktopIntegrationSetup.exe";
            var downloadedFileName = Path.Combine(Path.GetTempPath(), "DesktopIntegrationSetup.exe");

            var hasInformationCenter = (Driver.RobotInformationCenter != null);
            // When there is no information center, the model stays null and the reporting actions
            // below only write to the log.
            DesktopAppsActionCenterPanelModel model = hasInformationCenter ? Driver.RobotInformationCenter.DesktopAppsModel : null;

            Action<string> reportStatus = (statusMessage) =>
            {
                // Empty messages are ignored completely, so they neither clear the model's text
                // nor produce a log entry.
                if (string.IsNullOrEmpty(statusMessage)) return;
                if (model != null)
                {
                    model.StatusMessage = statusMessage;
                }
                Logger.Info($"Status Message: {statusMessage}");
            };

            Action<string> reportError = (errorMessage) =>
            {
                if (string.IsNullOrEmpty(errorMessage)) return;
                if (model != null)
                {
                    model.ErrorMessage = errorMessage;
                }
                Logger.Error($"Error Message: {errorMessage}");
            };
            reportStatus(string.Format(ControlsResources.PalPlusAppsService_DownloadApps, RobotProductVersion));
            string issues = string.Empty;
            // A failed download is reported as an error and ends the method, so no installer runs
            // and the model is not validated.
            if (!DownloadFile(downloadedFileName, downloadAddress, out issues))
            {
                reportError(issues);
                return;
            }
            reportStatus(ControlsResources.PalPlusAppsService_DownloadAppsStartSetup);

            var status = false;
            try
            {
                // Blocks the calling thread until the installer process exits; an exception from
                // starting it is reported as an error and leaves status false, which then shows
                // the canceled message.
                status = InstallDesktopApps(downloadedFileName);
            }
            catch(Exception ex)
            {
                reportError("Installation failed! " + ex.Message);
            }
            string installationResults = status ? string.Format(ControlsResources.PalPlusAppsService_DownloadAppsInstalled, RobotProductVersion) : ControlsResources.PalPlusAppsService_DownloadAppsInstallCanceled;
            reportStatus(installationResults);
            // The model is revalidated only after a successful install, so the information center
            // shows the new state.
            if (hasInformationCenter && status)
            {
                model.Validate(true);
            }
        }



        private bool DownloadFile(string downloadedFileName, string downloadAddress, out string issues)
        {
            issues = string.Empty;
            // The endpoint host is captured only for the error message; any failure during the
            // download is turned into that connection message instead of an exception.
            var remoteUrl = Driver.Remote.ConnectedEndpointAddress;

            try
            {
                using (var client = new WebClient())
                {
                    client.DownloadFile(downloadAddress, downloadedFileName);
                }
            }
            catch (Exception)
            {
                issues = string.Format(ControlsResources.PalPlusAppsService_DownloadAppsCannotConnect, remoteUrl.Host);
                return false;
            }
            return true;
        }

        private bool InstallDesktopApps(string installationFile)
        {
            // EnableRaisingEvents is needed for the Exited event, which deletes the temp installer
            // and then releases the wait below.
            var process = new Process()
            {
                StartInfo =
                    {
                        FileName = installationFile,
                        CreateNoWindow = true,
                        WindowStyle = ProcessWindowStyle.Normal
                    },

                EnableRaisingEvents = true
            };

            var waitHandler = new ManualResetEvent(false);
            process.Exited += (object sender, EventArgs args) =>
            {
                try
                {
                    File.Delete(installationFile);
                }
                catch (Exception ex)
                {
                    Logger.Error("StartDownloadAndInstallPALDesktopApps:Error Deleting Temp file!" + ex.Message);
                }
                finally
                {
                    // Set in finally so the waiting thread is always released, even when deleting
                    // the installer fails.
                    waitHandler.Set();
                }
            };

            process.ErrorDataReceived += (object sender, DataReceivedEventArgs args) =>
            {
                Logger.Error("StartDownloadAndInstallPALDesktopApps:ErrorDataReceived :" + args.Data);
            };

            process.OutputDataReceived += (object sender, DataReceivedEventArgs args) =>
            {
                Logger.Trace("StartDownloadAndInstallPALDesktopApps:OutputData :" + args.Data);
            };

            process.Start();
            // There is no timeout: the call returns only after the installer exits, and only exit
            // code 0 counts as success.
            waitHandler.WaitOne();
            var exitCode = process.ExitCode;

            if (exitCode == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Internal use for Unit tests.
        /// </summary>
        [Obsolete("Testing only")]
        internal void TESTSetVersions(PalVersion driverVersion, PalVersion targetPalVersion)
        {
            if (driverVersion.Version == new Version(0, 0, 0, 0))
            {
                InstallLocation = null;
            }
            else
            {
                InstallLocation = new AppsInstallLocation()
                {
                    Path = "test",
                    Version = driverVersion
                };
            }
            RobotProductVersion = targetPalVersion;
            DriverProductVersion = driverVersion;
        }

        /// <summary>
        /// Wraps CheckCompatibilityInternal and, when an information center exists, updates its
        /// desktop-apps model between BeginValidate and EndValidate. The return value and the issue
        /// display are independent: a passing check with a recommendation text still sets
        /// HasIssues, and the install button and download hint appear only when the firmware
        /// supports TargetCapabilities.
        /// </summary>
        public bool CheckCompatibility(out string info)
        {
            info = string.Empty;
            if (this.Driver.IsOfflineSimulation && !VisibilityEnumFlagExtension.HasFlag(this.Driver.TypeAndMode, DriverApiType.ClientMode))
            {
                info = "Simulation mode!";
                return false;
            }

            var isInstallationAvaiable = Driver.Features.IsActive(ProtocolFeatures.TargetCapabilities);
            var hasInformationCenter = (Driver.RobotInformationCenter != null);
            DesktopAppsActionCenterPanelModel model = hasInformationCenter ? Driver.RobotInformationCenter.DesktopAppsModel : null;
            if (hasInformationCenter)
            {
                model.BeginValidate();
                // The required version is set before the check so the model shows it even when no
                // installation was found.
                model.RequiredVersion = RobotProductVersion;
            }
            var compatibilityCheckPassed = CheckCompatibilityInternal(out info);
            if (!hasInformationCenter)
                return compatibilityCheckPassed;
            // Only a pass with no message counts as free of issues; a pass that carries a
            // recommendation still goes to the branch below.
            if (compatibilityCheckPassed && string.IsNullOrEmpty(info))
            {
                model.HasIssues = false;
                model.ShowInstallButton = false;
            }
            else
            {
                model.ShowInstallButton = isInstallationAvaiable;
                model.AlertMessage = info;

                if (isInstallationAvaiable)
                {
                    var alert = new StringBuilder(info);
                    alert.AppendLine();
                    alert.AppendLine();
                    alert.AppendFormat(ControlsResources.PalPlusAppsService_CheckCompatibility_CanDownload, RobotProductVersion);
                    info = alert.ToString();
                }
                model.Message = info;
                model.HasIssues = true;
            }

            model.EndValidate();
            return compatibilityCheckPassed;
        }

        private bool CheckCompatibilityInternal(out string info)
        {
            info = string.Empty;
            if (this.Driver.IsOfflineSimulation && !VisibilityEnumFlagExtension.HasFlag(this.Driver.TypeAndMode, DriverApiType.ClientMode))
            {
                info = "Simulation mode!";
                return false;
            }
            var issues = new StringBuilder();
            if (InstallLocation == null)
            {
                issues = new StringBuilder();
                issues.AppendFormat(ControlsResources.PalPlusAppsService_CheckCompatibility_PleaseInstall, RobotProductVersion);
                info = issues.ToString();
                return false;
            }

            if (RobotProductVersion.Version.Major == InstallLocation.Version.Version.Major &&
                RobotProductVersion.Version.Minor == InstallLocation.Version.Version.Minor &&
                RobotProductVersion.Version.Build == InstallLocation.Version.Version.Build)
            {
                return true;
            }

            if (RobotProductVersion.Version.Major == InstallLocation.Version.Version.Major &&
               RobotProductVersion.Version.Minor == InstallLocation.Version.Version.Minor)
            {
                // Checks whether the machine version has the installed version registered as an
                // accepted older SDK; if so the difference in Build is accepted without any
                // message.
                if (IsFirmwareForwardCompatible(RobotProductVersion.Version, InstallLocation.Version.Version))
                {
                    return true;
                }

                issues.AppendFormat(ControlsResources.PalPlusAppsService_CheckCompatibility_RecomendInstall, RobotProductVersion, InstallLocation.Version);
            }
            else
            {
                issues.AppendFormat(ControlsResources.PalPlusAppsService_CheckCompatibility_PleaseInstall, RobotProductVersion);
            }

            info = issues.ToString();
            return true;
        }

        public IPalApp Start(string appName)
        {
            // Builds custom arguments through CreatePalAppArguments so the remote address is
            // filled in before the app name is set and the app starts.
            var args = CreatePalAppArguments<PalAppCustomArguments>();
            args.SetAppName(appName);
            return Start(args);
        }

        public IPalApp Start(PalAppArguments arguments)
        {
            // Throws before anything is created if the name is null or neither an installation nor
            // a matching additional app is known.
            _CheckIfAppCanBeStarted(arguments.AppName);

            var argsPipe = arguments as PalAppNamedPipeStreamTransferArguments;

            // Arguments of the named-pipe transfer type get the pipe-capable wrapper; all other
            // arguments get the plain wrapper.
            var palPlusAppInfo = (argsPipe == null) ?
                new PalPlusAppInfo(this, arguments) :
                new PalPlusAppInfoNamedPipe(this, argsPipe);
            palPlusAppInfo.Start();

            // The app is recorded only after Start returns, and an app already stored under the
            // same upper-case name is replaced by the new one.
            runningApps[arguments.AppName.ToUpper()] = palPlusAppInfo;
            return palPlusAppInfo;
        }

        public T CreatePalAppArguments<T>() where T : PalAppArguments
        {
            try
            {
                // The true argument lets Activator use a non-public parameterless constructor; any
                // failure while creating or initialising the object surfaces as
                // NotSupportedException naming the type.
                var result = (T)Activator.CreateInstance(typeof(T), true);
                // Passes this service as the initializer, which provides the Init overloads above
                // that fill in addresses, pipe names and offline settings.
                result.Init(this);
                return result;
            }
            catch (Exception)
            {
                throw new NotSupportedException(string.Format("The type {0} is not supported.", typeof(T).FullName));
            }
        }

        public IPalDataReceiver<T> GetDataReceiver<T>(string appName)
        {
            PalPlusAppInfo app;
            // A null name becomes a null key, which Dictionary.TryGetValue rejects with
            // ArgumentNullException; an unknown name gives ArgumentException.
            if (!runningApps.TryGetValue(appName?.ToUpper(), out app))
            {
                throw new ArgumentException(string.Format("App with name \"{0}\" is not running.", appName));
            }
            // Only apps whose wrapper implements IPalApp of the requested type can hand out a
            // receiver; any other app gives NotSupportedException.
            var appT = app as IPalApp<T>;
            if (appT == null)
            {
                throw new NotSupportedException(string.Format("App with name \"{0}\" does not support receivers of type \"{1}\"", appName, typeof(T)));
            }
            return appT.DataTransfer;
        }

        private void _CheckIfAppCanBeStarted(string appName)
        {
            if (appName == null)
            {
                throw new ArgumentNullException("appName");
            }

            // An additional app counts if any registered file name contains appName as a
            // substring, case-sensitive. Without such a match, a missing installation blocks the
            // start.
            if (!_additionalPalApps.Keys.Any(x => x.Contains(appName)) && InstallLocation == null)
            {
                throw new Exceptions.DriverException(string.Format("No suitable PAL Desktop Integration found for Firmware {0}", RobotProductVersion));
            }
        }

        /// <summary>
        /// Get File path to the Executable.
        /// </summary>
        /// <param name="appName"></param>
        /// <returns></returns>
        /// <remarks>Returns <c>null</c> is not AppsLocationFolder is available</remarks> 
        internal string GetFilePath(string appName)
        {
            string fullPath;
            // Additional apps are looked up by exact, case-sensitive name and take priority over
            // the installation folder.
            if (_additionalPalApps.TryGetValue(appName, out fullPath))
            {
                return fullPath;
            }

            if (AppsLocationFolder == null)
                return null;
            return Path.Combine(AppsLocationFolder, appName + ".exe");
        }

        public bool IsAppAvailable(string appName)
        {
            // With no installation and no additional apps, nothing can exist, so the file system
            // is not checked.
            if (AppsLocationFolder == null && !_additionalPalApps.Any())
                return false;
            var file = GetFilePath(appName);
            if (file == null)
                return false;
            return File.Exists(file);
        }

        public IEnumerable<string> GetStartedAppNames()
        {
            // Returns a lazy view over the live dictionary, so the names reflect apps started or
            // removed after this call.
            return runningApps.Values.Select(a => a.Name);
        }

        public bool IsStarted(string appName)
        {
            return this.GetAppWithName(appName.ToUpper()) != null;
        }

        internal void Remove(PalPlusAppInfo palPlusAppInfo)
        {
            // Uses the wrapper's Name in upper case, matching how Start stored it; a name that is
            // not present is ignored by Dictionary.Remove.
            runningApps.Remove(palPlusAppInfo.Name.ToUpper());
        }

        public IPalApp GetAppWithName(string appName)
        {
            if (appName == null)
            {
                throw new ArgumentNullException("appName");
            }
            PalPlusAppInfo appInfo = null;
            // A missing entry leaves appInfo null, so callers such as IsStarted get null instead
            // of an exception.
            this.runningApps.TryGetValue(appName.ToUpper(), out appInfo);
            return appInfo;
        }


        public void CloseAllStartedApps()
        {
            if (runningApps.Count < 1)
            {
                return;
            }
            try
            {
                // Iterates over a copy of the values, so removing entries from runningApps during
                // the loop does not break the enumeration. Each app is closed and waited for in
                // turn, and a failure is logged without stopping the other apps.
                foreach (var app in runningApps.Values.ToList())
                {
                    try
                    {
                        app.Close();
                        app.WaitForFinish();
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("Closing " + app + " App Error:" + ex.Message, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("CloseAllStartedApps: Error" + ex.Message, ex);
            }
        }
    }
}
