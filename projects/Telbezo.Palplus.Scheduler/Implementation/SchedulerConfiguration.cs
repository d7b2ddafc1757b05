/*
 * Loads scheduler settings from an XML file in the storage directory and keeps one in-memory
 * instance of them. When the file is missing or cannot be parsed, defaults are written in its
 * place. Callers get the settings wrapped in a new object, while validated changes are applied to
 * the stored instance and saved again on every write. A second class tracks a single robot
 * resource lock held for one scheduler kind. It reads the settings on each acquire to decide
 * whether terminal stop is locked along with motion. Providers must be built through CreateNew so
 * the settings are loaded before any read or write.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using NLog;
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Scheduler.DtoImplementation;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    public class SchedulerSettingsProvider: ISchedulerSettingsProvider
    {
        #region fields
        /// <summary>
        /// Inclusive bounds in seconds for BufferTime, so 0 and 3600 pass while -1 or 3601 are
        /// rejected.
        /// </summary>
        private const int BufferTimeLowerLimit = 0;
        private const int BufferTimeUpperLimit = 3600;

        /// <summary>
        /// Resolved once per instance from the configuration singleton; the same string also serves
        /// as the lock object in SaveSettings.
        /// </summary>
        private readonly string settingsFilename = Path.Combine(SchedulerConfiguration.Instance.StorageDirectory, "Scheduler.config");
        private static readonly Logger logger = LogManager.GetLogger(typeof(SchedulerSettingsProvider).FullName);
        private static readonly XmlSerializer settingsSerializer = XmlSerialization.GetXmlSerializer<SchedulerSettingsData>();
        private ISchedulerSettings _schedulerSettings;
        #endregion

        #region construction
        /// <summary>
        /// Private so that instances come only from CreateNew, which runs Initialize before handing
        /// the provider out.
        /// </summary>
        private SchedulerSettingsProvider() { }

        public static SchedulerSettingsProvider CreateNew()
        {
            var settings = new SchedulerSettingsProvider();
            settings.Initialize();
            return settings;
        }

        private void Initialize()
        {
            // Creates the storage directory if needed so that both the existence check and the
            // default save below have a folder to work in.
            Directory.CreateDirectory(Path.GetDirectoryName(settingsFilename));
            if (!File.Exists(settingsFilename))
            {
                var message = string.Format(CultureInfo.InvariantCulture, "No configuration file found. Create standard configuration file: {0}.", settingsFilename);
                logger.Warn(message);
                // A missing file is replaced by defaults written to disk, so the read below finds
                // a file to parse.
                _schedulerSettings = GetDefault;
                SaveSettings();
            }

            FileInfo fi = new FileInfo(settingsFilename);
            // Clears a read-only flag so that later SaveSettings calls can overwrite the file.
            if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                fi.Attributes &= ~FileAttributes.ReadOnly;
            }
            
            using (var reader = XmlReader.Create(settingsFilename))
            {
                // Parsing starts from a default instance and fills it through ReadXml.
                var data = GetDefault;
                try
                {
                    reader.MoveToContent();
                    data.ReadXml(reader);
                    _schedulerSettings = data;
                    // Returning here skips the fallback; only an XmlException leads to defaults
                    // being rewritten.
                    return;
                }
                catch (XmlException)
                {
                    var message = string.Format(CultureInfo.InvariantCulture, "Could not read scheduler settings, setting default.");
                    logger.Warn(message);
                    _schedulerSettings = GetDefault;
                    // The reader is closed before saving so the same file can be opened again for
                    // writing.
                    reader.Close();
                    SaveSettings();
                }
            }
        }
        #endregion

        public ISchedulerSettings ReadSettings()
        {
            return new SchedulerSettingsData(_schedulerSettings);
        }

        public ISchedulerSettings WriteSettings(ISchedulerSettings newSettings)
        {
            // Validation runs before any field changes, so a rejected BufferTime such as 4000
            // leaves the stored settings untouched.
            CheckNewSettings(newSettings);
            // Only these eight properties are copied; any other property of the stored settings
            // keeps its current value.
            _schedulerSettings.AutomaticResetOnAbort = newSettings.AutomaticResetOnAbort;
            _schedulerSettings.AutomaticResetOnError = newSettings.AutomaticResetOnError;
            _schedulerSettings.BufferTime = newSettings.BufferTime;
            _schedulerSettings.AccessMode = newSettings.AccessMode;
            _schedulerSettings.ErrorReactionMode = newSettings.ErrorReactionMode;
            _schedulerSettings.ResetRobotWhenGoingIdle = newSettings.ResetRobotWhenGoingIdle;
            _schedulerSettings.EnableDebugInExecutionLog = newSettings.EnableDebugInExecutionLog;
            _schedulerSettings.DisableTerminalStopDuringRun = newSettings.DisableTerminalStopDuringRun;
            SaveSettings();
            // Returns the stored instance itself, unlike ReadSettings, which wraps it in a new
            // object.
            return _schedulerSettings;
        }

        #region private members
        /// <summary>
        /// Builds a fresh instance on every get, so each caller can change its result without
        /// affecting others.
        /// </summary>
        internal static SchedulerSettingsData GetDefault
        {
            get { return new SchedulerSettingsData(0, true, true, true, ErrorReaction.StopProgram, "0.1", SchedulerConfiguration.Instance.MaximumScriptSize, false, false, SchedulerAccessMode.EditOnly); }
        }

        private static void CheckNewSettings(ISchedulerSettings newSettings)
        {
            if (newSettings.BufferTime < BufferTimeLowerLimit || newSettings.BufferTime > BufferTimeUpperLimit)
            {
                throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Buffer time must be inbetween {0} and {1} seconds", BufferTimeLowerLimit, BufferTimeUpperLimit));
            }
        }

        /// <summary>
        /// Overwrites the whole file as UTF-8. Serializer and IO failures are only logged, so the
        /// in-memory settings stay changed even when the file is not. Does nothing before settings
        /// have been assigned.
        /// </summary>
        private void SaveSettings()
        {
            if (_schedulerSettings == null)
                return;
            lock (settingsFilename)
            {
                try
                {
                    using (StreamWriter writer = new StreamWriter(settingsFilename, false, System.Text.Encoding.UTF8))
                    {
                        settingsSerializer.Serialize(writer, _schedulerSettings);
                    }
                }
                catch (InvalidOperationException exc)
                {
                    logger.ErrorException("Could not save configuration file.", exc);
                }
                catch (IOException exc)
                {
                    logger.ErrorException("Could not save configuration file.", exc);
                }
            }
        }
        #endregion
    }
}

namespace Telbezo.Palplus.Scheduler.Implementation
{
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.SampleLibrary;

    /// <summary>
    /// Holds at most one robot lock at a time and remembers which scheduler kind took it, so that
    /// only that kind can return it.
    /// </summary>
    public class RobotResoureLockController : IResourceLocking
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.Scheduler.RobotResoureLockController");
        private readonly IMachineControlService controlService;
        private readonly ISchedulerSettingsProvider _settingsProvider;
        /// <summary>
        /// hasLock decides ownership; whoHasLock is only consulted while hasLock is true.
        /// </summary>
        private bool hasLock;
        private SchedulerKind whoHasLock;

        /// <summary>
        /// Instantiates a RobotResoureLockController.
        /// </summary>
        /// <param name="controlService">The MachineControlService for locking and unlocking robot resources.</param>
        /// <param name="settingsProvider">The scheduler settings provider.</param>
        public RobotResoureLockController(IMachineControlService controlService, ISchedulerSettingsProvider settingsProvider)
        {
            if (controlService == null)
                throw new ArgumentNullException("controlService");
            this.controlService = controlService;
            this._settingsProvider = settingsProvider;
            hasLock = false;
            whoHasLock = SchedulerKind.None;
        }

        /// <summary>
        /// Acquires a robot resource lock.
        /// </summary>
        /// <returns>true if lock successfully acquired, otherwise false.</returns>
        public bool AcquireLock(SchedulerKind schedulerKind)
        {
            // A second acquire without a return is treated as a usage error and throws instead of
            // returning false.
            if (hasLock)
                throw new InvalidOperationException("Has already robot resource lock!");

            var settings = _settingsProvider.ReadSettings();

            // RobotResources.TerminalStop is set if the corresponding setting is true
            var robotResources = RobotResources.MotionMaster | (settings.DisableTerminalStopDuringRun ? RobotResources.TerminalStop : 0);

            // With DisableTerminalStopDuringRun true the request is MotionMaster|TerminalStop;
            // with false it is MotionMaster alone.
            var success = controlService.LockResource(MachineAccessHelper.SchedulerClientId, robotResources);

            if (!success)
            {
                logger.Error(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Could not acquire robot resource lock"));
            }
            else
            {
                logger.Info(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Acquired robot resource lock successfully for {0}", schedulerKind));
                try
                {
                    // If entering activity execution mode fails, the resources just locked are
                    // unlocked again and the call reports false, so no half-acquired state
                    // remains.
                    controlService.EnterActivityExecutionMode(MachineAccessHelper.SchedulerClientId);
                }
                catch (PalException e)
                {
                    logger.ErrorException("Unable to enter Activity execution mode.", e);
                    // Unlocks the robot resource lock
                    controlService.UnlockResource(MachineAccessHelper.SchedulerClientId, robotResources);
                    hasLock = false;
                    success = false;
                }
            }
            hasLock = success;
            // whoHasLock is recorded even on failure; HasRobotLock checks hasLock first, so that
            // value is then ignored.
            whoHasLock = schedulerKind;
            return success;
        }

        /// <summary>
        /// Returns a robot resource lock.
        /// </summary>
        public void ReturnLock(SchedulerKind schedulerKind)
        {
            if (!hasLock)
                throw new InvalidOperationException("Has no robot resource lock, cannot return lock!");
            if (whoHasLock != schedulerKind)
                throw new InvalidOperationException("Other scheduler returns robot resource lock than has lock");
            logger.Info(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Returning robot resource lock for {0}", schedulerKind));
            // Both flags are unlocked regardless of whether TerminalStop was part of the acquire.
            controlService.UnlockResource(MachineAccessHelper.SchedulerClientId, RobotResources.MotionMaster | RobotResources.TerminalStop);
            hasLock = false;
            // Raised after hasLock is cleared, so handlers can acquire the lock again.
            if (RobotLockFree != null)
                RobotLockFree();
        }

        /// <summary>
        /// True if given scheduler kind has robot lock.
        /// </summary>
        public bool HasRobotLock(SchedulerKind schedulerKind)
        {
            if (!hasLock)
                return false;
            if (whoHasLock != schedulerKind)
                return false;
            return true;
        }

        /// <summary>
        /// Checks only the None and Auto kinds; a lock held by any other kind is not reported here.
        /// </summary>
        public bool HasAnyLock()
        {
            return (HasRobotLock(SchedulerKind.None) || HasRobotLock(SchedulerKind.Auto));
        }

        /// <summary>
        /// Event that is fired when robot resource lock is unlocked.
        /// </summary>
        public event Action RobotLockFree;
    }
}
